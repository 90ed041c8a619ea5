/*
 * Android implementation of AVideoAudioPlayer. Video plays through a CustomVideoView, audio
 * through one lazily created MediaPlayer, and clips by launching ClipsPlayerActivity. Each play
 * entry point first runs a blocking HEAD request, CheckIfGeoBlocked, that treats HTTP 403 as
 * geo-blocked. State changes go to OnPlaybackStateChanged on thread-pool threads. When
 * GlobalConfig enables them, playVideo opens a Fennonia session and a Lorvetec AnalyticsPlugin;
 * the completion, error and stop paths close them. Below SDK 17 a one-second timer polls the
 * position to synthesize buffering events for HandleInfo, which raises Prepared(100) when
 * buffering ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Android.Media;
using Android.Runtime;
using Android.Net;
using ZalreVia;
using Com.Lorvetec.Android.Analytics;
using Com.Fennonia;
using Thread = Java.Lang.Thread;
using SyleNia.UI;
using ZalreVia.Control.Tops;
using Android.Support.V4.App;
using Android.Content;
using Android.Content.PM;
using Java.Lang;
using Android.Views;
using Android.Widget;
using Android.App;
using AudioVideoPlayerController = ZalreVia.Control.AudioVideoPlayerController;
using PLAYING_STATE = ZalreVia.Control.AudioVideoPlayerController.PLAYING_STATE;
using CONTENT_TYPE = ZalreVia.Control.AudioVideoPlayerController.CONTENT_TYPE;
using Android.Graphics;

namespace ZalreVia.Control
{
	public class AndroidVideoAudioPlayer : AVideoAudioPlayer, IDisposable
	{
		/// <summary>
		/// Created anew by each playVideo call when Lorvetec is active; stays null otherwise, and
		/// every use checks for null.
		/// </summary>
		private AnalyticsPlugin akaPlugin;
		/// <summary>
		/// Static snapshot shared by all instances, written by SavePlayerState before a clip is
		/// launched.
		/// </summary>
		private static PLAYING_STATE audioState;
		private int currentPos;
	    private bool isBuffering=false;
		private int lastSecond;
		private static PLAYING_STATE videoState;
		private bool alreadyBuffering;

		/// <summary>
		/// -1 means no open Fennonia session; every cleanup resets it to -1 so the same session is
		/// not cleaned up twice.
		/// </summary>
		private int sessionID=-1;
		public AndroidVideoAudioPlayer ()
		{
		}

        /// <summary>
        /// Only created in HandlePrepared on SDK levels below 17; StopPosTimer disposes it and sets
        /// it back to null.
        /// </summary>
        private System.Threading.Timer PosTimer;

		public CustomVideoView VideoView { get; set; }

        /// <summary>
        /// Gets the audio player.
        /// </summary>
        /// <value>The audio player.</value>
        public MediaPlayer AudioPlayer { get; private set; }

        public MediaController AudioController { get; set; }

		public event Action<int> Prepared;

		/// <summary>
		/// Synchronous HEAD request, so the calling thread blocks until the server answers. Returns
		/// true only for a 403 response, after queuing a licence-error dialog on the UI thread. A
		/// success, another status code or no response at all returns false, and playback goes
		/// ahead.
		/// </summary>
		public static bool CheckIfGeoBlocked()
		{
			HttpWebRequest req = (HttpWebRequest)WebRequest.Create ("http://www.media-host.example/res/gb/DE_AT/geoblockDevice.zip");
			req.Method = "HEAD";
			HttpWebResponse resp = null;

			try {
				using(resp = (HttpWebResponse)req.GetResponse())
				{
					// Nothing. Geo not blocked
				}
			} catch(WebException wex) {
                if (wex.Response != null && (int)((HttpWebResponse)wex.Response).StatusCode == 403)
                {
                    // GEO Blocking
                    AppLogic.Instance.CurrentActivity.RunOnUiThread(() =>
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);
                        alert.SetMessage(AppLogic.Instance.ErrorMessager[StringsSettings.ERROR_KEY_LICENCE_ERROR]);
                        alert.SetPositiveButton(AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonClose"), (obj, events) => { });
                        alert.SetCancelable(true);
                        alert.Create().Show();
                    });

                    // The error response is closed on both the 403 path and the other-failure
                    // path.
                    wex.Response.Close();

                    return true;
                }
                if (wex.Response != null)
                    wex.Response.Close();
			}

			return false;
		}

		/// <summary>
		/// Closes the Fennonia session and reports the error code to the plugin when their flags
		/// are on. Then, for a real error on a non-file URL, it probes LastUsedUrl with HEAD. If
		/// the server answers, nothing more happens. If the probe fails, it shows the crash
		/// message, stops the view and reports STOPPED.
		/// </summary>
		private void HandleMoviePlaybackError(MediaPlayer.ErrorEventArgs e)
		{
			if (AppLogic.Instance.GlobalConfig.IsFennoniaActive()) {
				if(sessionID >= 0) {
					LivePass.CleanupSession(sessionID);
					sessionID = -1;
				}
			}
			if (AppLogic.Instance.GlobalConfig.IsLorvetecActive ()) {
				if (akaPlugin != null && e != null) {
					akaPlugin.HandleError (e.What.ToString ());
				}
			}
			// A null argument, as passed by stopVideo, skips the probe, and so do local URLs
			// starting with "file".
			if (e != null && !LastUsedUrl.StartsWith ("file")) {
				HttpWebRequest req = WebRequest.Create (LastUsedUrl) as HttpWebRequest;
				req.Method = "HEAD";
				HttpWebResponse resp = null;

				try {
					using (resp = (HttpWebResponse)req.GetResponse ()) {
						// Nothing. Server answers. Maybe a local player problem.
					}
				} catch (WebException wex) {
					AppLogic.Instance.ShowCrashMessage(string.Empty,null);

					if(wex.Response!=null)
					{
						wex.Response.Close();
					}

					VideoView.StopPlayback ();
					ThreadPool.QueueUserWorkItem (_ => {
						OnPlaybackStateChanged (PLAYING_STATE.STOPPED, CONTENT_TYPE.VIDEO);
					});
				}
			}
		}

		private static void SavePlayerState()
		{
			audioState = AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState;
			videoState = AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState;
		}
		
		public static event Action ClipPlaybackFinished;

		public static void OnClipPlaybackFinished()
		{
			if (ClipPlaybackFinished != null) {
				ClipPlaybackFinished ();
			}
		}

		/// <summary>
		/// Runs on the calling thread: geo check, player-state snapshot, then a token request whose
		/// callback builds the protected URL and starts ClipsPlayerActivity.
		/// </summary>
		public static void PlaybackClip (FragmentActivity activity, TopClipsEntry clip)
		{
			if (CheckIfGeoBlocked ()) {
				return;
			}
			SavePlayerState();

			Action action = () => {
				// The token type is FREE when ContentSubscription is exactly "PROSPECT USER", SKY
				// otherwise.
				AppLogic.Instance.TokenLoader.RequestToken((token) => {
					Dictionary<string, FilterCategory> categories = AppLogic.Instance.TopNewsClipsLoader.LoadClipsCategories(false);
					if (categories != null && clip != null && clip.SubAssets != null) {
						// Only the first sub-asset is used. For example, base "v.m3u8", cookie
						// name "a" and params "b" give "v.m3u8?a=b".
						string videoUrl = string.Format("{0}?{1}={2}", clip.SubAssets[0].VideoUrlHLSProtected, token.CookieName, token.UrlParams);
						AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer.LastUsedUrl = videoUrl;
						if (AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == PLAYING_STATE.PLAYING) {
							AppLogic.Instance.AudioVideoPlayerController.PauseAudioStream();
						}
						Intent intent = new Intent(activity, typeof(ClipsPlayerActivity));
						intent.PutExtra("video", videoUrl);
						intent.PutExtra("asset_id", clip.AssetId);
						intent.PutExtra("clip_type", clip.ContentSubscription);
						Android.Support.V4.App.Fragment playerFragment = activity.SupportFragmentManager.FindFragmentByTag("player_fragment");
						if (playerFragment != null) {
							// Marks an existing player fragment's arguments with resume_audio, set
							// only when the fragment is found.
							playerFragment.Arguments.PutBoolean("resume_audio", true);
						}
						activity.StartActivity(intent);
					} else {
						AppLogic.Instance.ShowCrashMessage(string.Empty, null);
					}
				}, clip.ContentSubscription == "PROSPECT USER" ? TokenLoader.CLIP_TYPE.FREE : TokenLoader.CLIP_TYPE.SKY);
			};

			action();
		}

		public override void AudioPlayBackObserve (string keyPath)
		{

		}

		public void Dispose ()
		{
		}

		/// <summary>
		/// Session cleanup here runs whether or not Fennonia is flagged active; the -1 reset keeps
		/// it from closing a session that was already cleaned up. The position timer is always
		/// stopped.
		/// </summary>
		private void HandlePlaybackError (MediaPlayer.ErrorEventArgs e)
		{
			HandleMoviePlaybackError (e);

			if (akaPlugin != null && e != null) {
				akaPlugin.HandleError (e.What.ToString());
			}
			if (sessionID >= 0) {
				LivePass.CleanupSession (sessionID);
				sessionID = -1;
			}
			StopPosTimer ();
		}

		/// <summary>
		/// After the geo check, all setup runs on the view's UI thread through Post. PLAYING is
		/// reported before preparation begins. Nothing happens when VideoView is null.
		/// </summary>
		public override void playVideo (string url)
		{
            if (CheckIfGeoBlocked())
            {
                return;
            }
			if (VideoView != null) {
				VideoView.Post (() => {
					ThreadPool.QueueUserWorkItem (_ => {
						OnPlaybackStateChanged (PLAYING_STATE.PLAYING, CONTENT_TYPE.VIDEO);
					});
					// A null Tag marks a view that has not been set up yet. The controller and the
					// completion, pause and error handlers are attached once, and storing the
					// controller in Tag stops later calls from adding them again.
					if(VideoView.Tag == null)
					{
						CustomMediaController ctrl = new CustomMediaController (VideoView.Context);
						VideoView.SetMediaController (ctrl);
						VideoView.Completion+= (sender, e) => {
							OnPlaybackStateChanged (PLAYING_STATE.STOPPED, CONTENT_TYPE.VIDEO);
							if (akaPlugin != null) {
								akaPlugin.HandlePlayEnd (EndReasonCodes.PlayEndDetected.ToString());
							}
							if (sessionID >= 0) {
								LivePass.CleanupSession (sessionID);
								sessionID = -1;
							}
							StopPosTimer();
						};
						VideoView.PauseTriggered+= () => {
							if (akaPlugin != null) {
								akaPlugin.HandlePause();
							}
							OnPlaybackStateChanged(PLAYING_STATE.PAUSED, CONTENT_TYPE.VIDEO);
						};
						VideoView.Error += (sender, e) => {
							HandlePlaybackError(e);
						};
						VideoView.Tag = ctrl;
						ctrl.HudTimerCallback += HandleHudTimerCallback;
						ctrl.HudHideCallback +=HandleHudHideCallback;
					}
					// Added on every call; HandlePrepared removes itself, so it runs once per
					// playback.
					VideoView.Prepared += HandlePrepared;
					// The Uri wrapper is disposed right after being handed to the view.
					using (Android.Net.Uri u = Android.Net.Uri.Parse(url)) {
						VideoView.SetVideoURI (u);
					}
					if (AppLogic.Instance.GlobalConfig.IsFennoniaActive()) {
						Dictionary<string, string> playerInfoMap = new Dictionary<string, string>();

						playerInfoMap["asset_media_url_hls"] = url;
						playerInfoMap["asset_media_url"] = url;
						playerInfoMap["Player_Version"] = AppLogic.Instance.GlobalConfig.AppVersion;
						FennoniaContentInfo contentInfo = new FennoniaContentInfo("127 StreamChannel", playerInfoMap);

						contentInfo.DefaultReportingCdnName = "LORVETEC";
						contentInfo.IsLive = Java.Lang.Boolean.True;
						contentInfo.StreamUrl = url;
						contentInfo.PlayerName = "ca";
						contentInfo.ViewerId = "1234567890";
						// The returned id is kept for later cleanup; the content metadata is fixed
						// apart from the URL and app version.
						sessionID = LivePass.CreateSession (VideoView, contentInfo);
					}
					if (AppLogic.Instance.GlobalConfig.IsLorvetecActive()) {
						// A fresh plugin replaces any previous one, and its session is initialised
						// before the metadata is set.
						akaPlugin = new AnalyticsPlugin(AppLogic.Context, AppLogic.Instance.GlobalConfig.GetLorvetecUrl());
						AnalyticsPlugin.SetViewerId("1234567890");

						akaPlugin.HandleSessionInit(null, false);

						akaPlugin.SetData("title", "StreamChannel");
						akaPlugin.SetData("eventName", "StreamChannel");
						akaPlugin.SetData("device", "Android");
						akaPlugin.SetData("playerId", "Example.Android.VideoView");
						akaPlugin.SetData("deliveryType", "L");
						akaPlugin.SetData("viewerId", "1234567890");
					}
				});
			}
		}

		/// <summary>
		/// Polling fallback for buffering detection, run each second by PosTimer. The player counts
		/// as buffering if the position is 0 or has not moved past the last tick. For example, 5000
		/// then 5000 counts as buffering, and 5000 then 6000 does not. alreadyBuffering makes only
		/// transitions raise an info event, and none is raised while paused.
		/// </summary>
		void HandleTimedCheck (object state)
		{
            // Stops polling once the view is gone or its native handle has been released.
            if (VideoView == null || VideoView.Handle == IntPtr.Zero)
            {
                StopPosTimer();
                return;
            }
            currentPos = VideoView.CurrentPosition;
            isBuffering = currentPos == 0 ? true : currentPos <= lastSecond;
            lastSecond = currentPos;

            if (alreadyBuffering)
            {
                // Leaving the buffering state also requires IsPlaying, so a stalled but
                // non-playing view stays marked as buffering.
                if (!isBuffering && VideoView.IsPlaying)
                {
                    alreadyBuffering = isBuffering;
                    if (!VideoView.IsPaused)
                    {
                        HandleInfo(null, new MediaPlayer.InfoEventArgs(false, null, MediaInfo.BufferingEnd, 0));
                    }
                }
            }
            else
            {
                if (isBuffering)
                {
                    alreadyBuffering = isBuffering;
                    if (!VideoView.IsPaused)
                    {
                        HandleInfo(null, new MediaPlayer.InfoEventArgs(false, null, MediaInfo.BufferingStart, 0));
                    }
                }
            }
		}

        public event Action HudHideCallback;

        /// <summary>
        /// Forwards the controller's hide notification to outside subscribers.
        /// </summary>
        private void HandleHudHideCallback()
        {
            if (HudHideCallback != null)
                HudHideCallback();
        }

        public event Action<int> HudTimerCallback;

        /// <summary>
        /// Forwards the controller's show timeout to outside subscribers.
        /// </summary>
        private void HandleHudTimerCallback(int timeout)
        {
            if (HudTimerCallback != null)
                HudTimerCallback(timeout);
        }

		private void StopPosTimer()
		{
            if (PosTimer != null)
            {
                PosTimer.Dispose();
                PosTimer = null;
            }
		}

		public Size LastVideoSize { get; private set; }

		/// <summary>
		/// On SDK levels above 17, re-anchors the controller to the view of the anchor_video_view
		/// fragment. This expects the current activity to be a FragmentActivity holding that
		/// fragment. It then records the size and resizes the view.
		/// </summary>
		private void HandleVideoSizeChanged(object sender, MediaPlayer.VideoSizeChangedEventArgs e)
		{
			if ((int)Android.OS.Build.VERSION.SdkInt > 17) {
				var activity = AppLogic.Instance.CurrentActivity as FragmentActivity;
				var anchorFragment = activity.SupportFragmentManager.FindFragmentById (SyleNia.Resource.Id.anchor_video_view);
				var customMediaController = (VideoView.Tag as CustomMediaController);
				customMediaController.SetAnchorView (anchorFragment.View);
			}
			LastVideoSize = new Size(e.Width, e.Height);

			AdaptVideoSize(e);
		}

		/// <summary>
		/// Fits the video inside its parent and keeps its aspect ratio. A 1920x1080 video (1.78) in
		/// a 1000x1000 parent (1.0) gets 1000x562. A 640x480 video (1.33) in a 1600x900 parent
		/// (1.78) gets 1200x900. A zero width or height returns early, before any division.
		/// </summary>
		private void AdaptVideoSize(MediaPlayer.VideoSizeChangedEventArgs e)
		{
			int videoWidth = e.Width;
			int videoHeight = e.Height;
			if (videoWidth == 0 || videoHeight == 0)
				return;
			float videoAspectRatio = (float)videoWidth / videoHeight;

			ViewGroup customVideoViewParent = VideoView.Parent as ViewGroup;

			int containerWidth = customVideoViewParent.Width;
			int containerHeight = customVideoViewParent.Height;
			float containerAspectRatio = (float)containerWidth / containerHeight;

			ViewGroup.LayoutParams customVideoViewLayoutParams = VideoView.LayoutParameters;

			if (videoAspectRatio > containerAspectRatio)
			{
				customVideoViewLayoutParams.Width = containerWidth;
				customVideoViewLayoutParams.Height = (int)( containerWidth/videoAspectRatio);
			}
			else
			{
				customVideoViewLayoutParams.Width = (int)(videoAspectRatio * containerHeight);
				customVideoViewLayoutParams.Height = containerHeight;
			}

			VideoView.LayoutParameters = customVideoViewLayoutParams;
		}

	
		
		/// <summary>
		/// Raises its events after the base Hide and Show; playVideo wires them to
		/// HandleHudHideCallback and HandleHudTimerCallback.
		/// </summary>
		class CustomMediaController : MediaController
		{
         
			public CustomMediaController (Android.Content.Context context) : base(context)
			{
			}

            public event Action<int> HudTimerCallback;

            public event Action HudHideCallback;

			public override void Hide ()
			{
				base.Hide ();

                if (HudHideCallback != null)
                    HudHideCallback();
			}

            public override void Show(int timeout)
            {
                base.Show(timeout);

                if (HudTimerCallback != null)
                    HudTimerCallback(timeout);
            }
		}
		
		/// <summary>
		/// Unsubscribes itself, then attaches handlers to the prepared MediaPlayer. Info is removed
		/// before being added, so at most one HandleInfo stays attached. The player is stored in
		/// the controller's Tag before playback starts.
		/// </summary>
		private void HandlePrepared (object sender, EventArgs e)
		{
			VideoView.Prepared -= HandlePrepared;
			(sender as MediaPlayer).BufferingUpdate += (sender2, e2) => {
				NonBlockingConsole.WriteLine("Buffer updates {0}",e2.Percent);
			};
			(sender as MediaPlayer).Info -= HandleInfo;
			(sender as MediaPlayer).Info += HandleInfo;

			(sender as MediaPlayer).VideoSizeChanged += HandleVideoSizeChanged;
			(VideoView.Tag as CustomMediaController).Tag = sender as MediaPlayer;

			VideoView.Start ();

			if (akaPlugin != null) {
				akaPlugin.HandlePlay ();
			}
			// The polling timer is only used below SDK 17; any earlier timer is stopped first so
			// only one runs.
			if ((int)Android.OS.Build.VERSION.SdkInt < 17) {
				StopPosTimer ();
				PosTimer = new System.Threading.Timer (HandleTimedCheck, null, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
			}
		}

		/// <summary>
		/// BufferingEnd raises Prepared with 100, as does an info code whose string form is "3".
		/// BufferingStart reports PLAYING from a pool thread.
		/// </summary>
		private void HandleInfo (object sender, MediaPlayer.InfoEventArgs e)
		{
			NonBlockingConsole.WriteLine ("Video info: {0}", e.What);
			string theType = e.What.ToString ();

			if (e.What == MediaInfo.BufferingEnd || theType.Equals ("3")) {
				if(Prepared!=null)
				{
					Prepared(100);
				}
			} else if (e.What == MediaInfo.BufferingStart) {
				ThreadPool.QueueUserWorkItem (_ => {
					OnPlaybackStateChanged (PLAYING_STATE.PLAYING, CONTENT_TYPE.VIDEO);
				});
			}
		}

		public override void pauseVideo ()
		{
			if (VideoView != null) {
				VideoView.Pause ();
			}
		}

		public override void resumeVideo ()
		{
			if (VideoView != null) {
				VideoView.Resume ();
				if (akaPlugin != null) {
					akaPlugin.HandleResume (true);
				}
			}
		}

		/// <summary>
		/// Sends play-end to the plugin, then HandlePlaybackError with null: no server probe, but
		/// the session is cleaned up and the timer stopped before STOPPED is reported.
		/// </summary>
		public override void stopVideo ()
		{
			if (VideoView != null) {
				VideoView.StopPlayback ();
				if (akaPlugin != null) {
					akaPlugin.HandlePlayEnd (EndReasonCodes.PlayEndDetected.ToString());
				}
				HandlePlaybackError (null);
				ThreadPool.QueueUserWorkItem (_ => {
					OnPlaybackStateChanged (PLAYING_STATE.STOPPED, CONTENT_TYPE.VIDEO);
				});
			}
		}

		/// <summary>
		/// Reuses a single MediaPlayer. Stop and Reset return an existing one to the idle state so
		/// SetDataSource is allowed again. The first call creates it and wires its handlers once.
		/// Playback starts from the Prepared handler when PrepareAsync completes. PLAYING is
		/// reported before preparation.
		/// </summary>
		public override void playAudio (string url)
		{
			if (!CheckIfGeoBlocked ()) {
				ThreadPool.QueueUserWorkItem(_=> {
					OnPlaybackStateChanged(PLAYING_STATE.PLAYING,CONTENT_TYPE.AUDIO);
				});

				if (AudioPlayer != null) {
					AudioPlayer.Stop ();
					AudioPlayer.Reset();
				} else {
					AudioPlayer = new MediaPlayer ();
					AudioPlayer.SetAudioStreamType (global::Android.Media.Stream.Music);
					
					AudioPlayer.Completion += (sender, e) => {
						ThreadPool.QueueUserWorkItem (_ => {
							OnPlaybackStateChanged (PLAYING_STATE.STOPPED, CONTENT_TYPE.AUDIO);
						});
					};

					AudioPlayer.Error += (sender, e) => {
						AppLogic.Instance.ShowCrashMessage (string.Empty, null);
						ThreadPool.QueueUserWorkItem (_ => {
							OnPlaybackStateChanged (PLAYING_STATE.STOPPED, CONTENT_TYPE.AUDIO);
						});
					};
					
					AudioPlayer.Info += (sender, e) => {
					};
					
					AudioPlayer.Prepared += (sender, e) => {
						(sender as MediaPlayer).Start ();
					};
				}
				AudioPlayer.SetDataSource (url);
				AudioPlayer.PrepareAsync();
			}
		}

		/// <summary>
		/// Requires an earlier playAudio call, since AudioPlayer is null until then.
		/// </summary>
		public override void pauseAudio ()
		{
			AudioPlayer.Pause ();
			ThreadPool.QueueUserWorkItem (_ => {
				OnPlaybackStateChanged (PLAYING_STATE.PAUSED, CONTENT_TYPE.AUDIO);
			});
		}

		public override void resumeAudio ()
		{
			AudioPlayer.Start ();
			ThreadPool.QueueUserWorkItem (_ => {
				OnPlaybackStateChanged (PLAYING_STATE.PLAYING, CONTENT_TYPE.AUDIO);
			});
		}

		public override void stopAudio ()
		{
			// A stopped player stays allocated; the next playAudio resets and reuses it.
			AudioPlayer.Stop ();
			ThreadPool.QueueUserWorkItem (_ => {
				OnPlaybackStateChanged (PLAYING_STATE.STOPPED, CONTENT_TYPE.AUDIO);
			});
		}
	}
}
