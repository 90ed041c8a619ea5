/*
 * Plays one video clip full-screen from a URL in the launching intent, then leaves by starting the
 * app's launch activity when playback ends or fails, or when the user closes it. OnResume wires
 * the view's handlers and calls HandleIntent, which first probes the URL with an HTTP HEAD
 * request. If the probe fails, it fetches a fresh token, rebuilds the URL and retries through
 * HandleIntentNewToken. HandlePrepared starts playback and sets up the analytics plugin; below SDK
 * level 17 it also starts a one-second timer that infers buffering from a stalled position. OnStop
 * unhooks the handlers and ends sessions, and OnDestroy releases views and the screen receiver.
 */
using System;
using System.Net;
using System.Threading;

using Android.OS;
using Android.App;
using Android.Content.PM;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Media;
using Android.Graphics;
using System.Collections.Generic;
using Android.Content.Res;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using System.Linq;

using Com.Lorvetec.Android.Analytics;
using Com.Fennonia;

namespace SyleNia.UI
{	
	/// <summary>
	/// Because orientation and screen-size changes are declared here, rotation does not recreate
	/// the activity; OnConfigurationChanged resizes the video instead.
	/// </summary>
	[Activity (Label = "Live News", NoHistory = true, Theme = "@android:style/Theme.Holo.NoActionBar.Fullscreen", LaunchMode = LaunchMode.SingleInstance, FinishOnTaskLaunch = true, ClearTaskOnLaunch = true, ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
	public class ClipsPlayerActivity : Activity, IPluginCallBacks
	{
		#region Classes
		/// <summary>
		/// Pauses the video when the screen turns off; a screen-on broadcast is received but does
		/// nothing. It is registered in OnCreate and unregistered in OnDestroy.
		/// </summary>
		public class ScreenReceiver : BroadcastReceiver {
			ClipsPlayerActivity activity;
			
			public ScreenReceiver(ClipsPlayerActivity activity) {
				this.activity = activity;
			}
			
			public override void OnReceive (Context context, Intent intent)
			{
				if(intent.Action.Equals(Intent.ActionScreenOff)) {
					activity.VideoView.Pause();
				} else if(intent.Action.Equals(Intent.ActionScreenOn)) {

                }
			}			
		}
		#endregion
		
		
		#region Members
		View progressPane;
		TopClipsEntry myEntry;
		
		CustomVideoView VideoView { get; set; }
		public const string EXTRA_VIDEO_KEY = "video";
		public const string EXTRA_ASSET_ID = "asset_id";
		public const string EXTRA_CLIP_TYPE = "clip_type";
		
		/// <summary>
		/// -1 means no session is open; OnStop cleans up only a non-negative id and then resets it
		/// to -1.
		/// </summary>
		int sessionID = -1;
		AnalyticsPlugin akaPlugin;
		/// <summary>
		/// Assigned in HandlePrepared from the prepared player; the IPluginCallBacks members read
		/// from it.
		/// </summary>
		MediaPlayer mPlayer;
		int currentPos;
		/// <summary>
		/// State for HandleTimedCheck: the position seen on the previous tick and whether a
		/// buffering start was already reported, so each start and each end is reported once.
		/// </summary>
		bool isBuffering;
		bool alreadyBuffering;
		int lastSecond;
		System.Threading.Timer PosTimer;
		View closeButton;
		View view;
		BroadcastReceiver mReceiver;

        /// <summary>
        /// Last known video dimensions, from the prepared player or a size-change event; they stay
        /// zero until then, and AdaptVideoSize treats zero as unknown.
        /// </summary>
        int videoWidth;
		int videoHeight;
		#endregion
		
		#region Methods
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			SetContentView(Resource.Layout.ClipsPlayerView);
			VideoView = FindViewById<CustomVideoView>(Resource.Id.VideoView);
      
            // The controller targets the view and is anchored to it, which gives the on-screen
            // play and seek controls.
            using(var mediaController = new MediaController(this)) {				
				mediaController.SetMediaPlayer (VideoView);
				mediaController.SetAnchorView (VideoView);
				VideoView.SetMediaController (mediaController);
			}
			
			//Enable Seeking
			VideoView.EnableCanSeekBackwards = VideoView.EnableCanSeekForward = true;
			
			this.progressPane = FindViewById<View>(Resource.Id.progressPane);
			
			closeButton = FindViewById<View> (Resource.Id.close_button);
			
			// The root content view, kept so OnDestroy can unbind its drawables.
			view = Window.DecorView.FindViewById<View>(Android.Resource.Id.Content);
			
			//Screen On/Off         
        using (var intentFilter = new IntentFilter(Intent.ActionScreenOn)) {
				intentFilter.AddAction(Intent.ActionScreenOff);
				// One receiver handles both screen-on and screen-off; it holds this activity so it
				// can pause VideoView.
				mReceiver = new ScreenReceiver (this);
				this.RegisterReceiver (mReceiver, intentFilter);
			}		

		}		

		/// <summary>
		/// Stops playback and ends any session before leaving through OnBackPressed.
		/// </summary>
		void HandleCloseClicked (object sender, EventArgs e)
		{
            VideoView.StopPlayback();
            CleanSessions();
			OnBackPressed();
		}
		
		protected override void OnDestroy ()
		{
			base.OnDestroy ();

			// Releases drawables and disposables, then nulls the fields so the activity stops
			// referencing them.
			UIUtils.UnbindDrawables(view);
			UIUtils.ClearAndDispose(view, VideoView, progressPane, akaPlugin, mPlayer, PosTimer, closeButton);
			view = null;
			VideoView = null;
			progressPane = null;
			myEntry = null;
			akaPlugin = null;
			mPlayer = null;
			PosTimer = null;
			closeButton = null;

			// Pairs with the RegisterReceiver call in OnCreate.
			UnregisterReceiver(mReceiver);
			mReceiver.Dispose();
			mReceiver = null;

			GC.Collect();
		}
		
		/// <summary>
		/// Disposing the timer stops further HandleTimedCheck ticks. The null check lets
		/// HandlePrepared call this before a timer exists.
		/// </summary>
		void StopPosTimer()
		{	
			if(PosTimer != null){
				PosTimer.Dispose();
				PosTimer = null;
			}			
		}

		/// <summary>
		/// Releases the session only when the config flag is on, and leaves sessionID unchanged.
		/// </summary>
		private void CleanSessions ()
		{
			if (AppLogic.Instance.GlobalConfig.IsFennoniaActive ())
			{
				LivePass.CleanupSession (sessionID);				
			}
		}

        /// <summary>
        /// Ends the session, reports the error code (e.What as text) to the analytics plugin if one
        /// exists, then leaves the player.
        /// </summary>
        void HandleError(object sender, MediaPlayer.ErrorEventArgs e)
		{					
			CleanSessions();
			
			if(AppLogic.Instance.GlobalConfig.IsLorvetecActive() && akaPlugin != null) {
				akaPlugin.HandleError(e.What.ToString());
			}			
			
			SwitchToOldView();
		}
		
		/// <summary>
		/// Finishes this activity and starts the package's launch intent. The close button, back,
		/// errors, completion, the licence dialog and a missing URL all leave through here.
		/// </summary>
		public void SwitchToOldView ()
		{
			Finish();
			using(Intent launchNext = AppLogic.Context.PackageManager.GetLaunchIntentForPackage(AppLogic.Context.PackageName)) {
				AppLogic.Context.StartActivity(launchNext);
			}
		}
		
		public override void OnBackPressed ()
		{				
			SwitchToOldView();
		}
		
		/// <summary>
		/// Called on a thread-pool thread once a second on older SDKs. A position of 0, or one that
		/// has not moved past the previous tick, counts as buffering. Example: previous tick 5000
		/// ms and now 5000 ms means buffering; now 6000 ms means not buffering.
		/// </summary>
		void HandleTimedCheck(object state)
		{			
			currentPos = VideoView.CurrentPosition;						
			isBuffering = currentPos == 0 ? true : currentPos <= lastSecond;									
			lastSecond = currentPos;
			
			// Sends a synthetic BufferingEnd only when a buffering spell ends while playing, and
			// BufferingStart only when one begins. Both are skipped while paused, so a paused,
			// unmoving position does not show the progress pane.
			if(alreadyBuffering) {
				if(!isBuffering && VideoView.IsPlaying) {				
					alreadyBuffering = isBuffering;
					if(!VideoView.IsPaused) {
                        HandleInfo(null, new MediaPlayer.InfoEventArgs(false, null, MediaInfo.BufferingEnd, 0));
					}
				}				
			} else if(isBuffering) {
				alreadyBuffering = isBuffering;
				if(!VideoView.IsPaused) {
                    HandleInfo(null, new MediaPlayer.InfoEventArgs(false, null, MediaInfo.BufferingStart, 0));
				}				
			}						
		}
		
		/// <summary>
		/// Works like HandleError, but reports a normal play end to the plugin.
		/// </summary>
		void HandleCompleted(object sender, EventArgs e)
		{
            if(AppLogic.Instance.GlobalConfig.IsFennoniaActive())
			{				
				LivePass.CleanupSession(sessionID);				
			}
			
			if(AppLogic.Instance.GlobalConfig.IsLorvetecActive() && akaPlugin != null)
			{								
				akaPlugin.HandlePlayEnd(EndReasonCodes.PlayEndDetected.ToString());
			}
			
			SwitchToOldView();
		}
		
		/// <summary>
		/// Undoes the subscriptions made in OnResume, stops the timer and closes any open session.
		/// It then reports a play end whenever a plugin exists.
		/// </summary>
		protected override void OnStop ()
		{
			base.OnStop ();
			
			VideoView.Prepared -= HandlePrepared;
			VideoView.Completion -= HandleCompleted;
			VideoView.Error -= HandleError;
			closeButton.Click -= HandleCloseClicked;
            this.StopPosTimer ();
			
			// Unlike CleanSessions, this does not check the config flag, and it marks the session
			// closed.
			if(sessionID >= 0)
			{
				LivePass.CleanupSession(sessionID);
				sessionID = -1;
			}		
			if(akaPlugin != null)
			{				
				akaPlugin.HandlePlayEnd(EndReasonCodes.PlayEndDetected.ToString());
			}
		}
		
		protected override void OnPause ()
		{		
			base.OnPause ();

			// Network reachability tracking is off while paused and is turned back on in OnResume.
			AppLogic.StopTrackingNetworkReachability();
		}
		
		protected override void OnResume ()
		{
			base.OnResume ();
			
			// Removing each handler before adding it keeps it subscribed once, however many times
			// the activity resumes.
			closeButton.Click -= HandleCloseClicked;
			VideoView.Prepared -= HandlePrepared;
			VideoView.Completion -= HandleCompleted;
			VideoView.Error -= HandleError;
			closeButton.Click += HandleCloseClicked;
			VideoView.Prepared += HandlePrepared;
			VideoView.Completion += HandleCompleted;
			VideoView.Error += HandleError;
			// Lets other code, such as the dialogs raised from HandleIntentNewToken, use this
			// activity as the current one.
			AppLogic.Instance.CurrentActivity = this;
            HandleIntent(this.Intent);
			
			AppLogic.TrackNetworkReachability();
		}
		
		/// <summary>
		/// Runs when the view's player is ready; the sender is the prepared MediaPlayer.
		/// </summary>
		void HandlePrepared (object sender, EventArgs e)
		{
			var mp = sender as MediaPlayer;
			mPlayer = mp;
			
			if(mp != null) {					
				videoWidth = mp.VideoWidth;
				videoHeight = mp.VideoHeight;
                mp.Info += HandleInfo;
				
				// The polling timer is used only below API 17; from level 17 up, only the player's
				// own Info events drive the progress pane.
				if((int)Build.VERSION.SdkInt < 17) {
					StopPosTimer();
                    PosTimer = new Timer(HandleTimedCheck, null, TimeSpan.FromSeconds(1d), TimeSpan.FromSeconds(1d));
				}
				
				mp.VideoSizeChanged += HandleVideoSizeChanged;
				
				// A new plugin is created on each prepare and gets this activity as its callback
				// source. Its title and event name come from myEntry, which HandleIntent sets.
				if(AppLogic.Instance.GlobalConfig.IsLorvetecActive()) {
					akaPlugin = new AnalyticsPlugin(AppLogic.Context, AppLogic.Instance.GlobalConfig.GetLorvetecUrl());				
					akaPlugin.SetPluginCallBack(this);						
					AnalyticsPlugin.SetViewerId("1234567890");
					akaPlugin.HandleSessionInit(null, false);						
					
					akaPlugin.SetData("title", myEntry.ArticleNameNoDate);
					akaPlugin.SetData("eventName", myEntry.ArticleNameNoDate);
					akaPlugin.SetData("device", "Android");
					akaPlugin.SetData("playerId", "Broadcaster.Android.VideoView");
					akaPlugin.SetData("deliveryType", "O");
					akaPlugin.SetData("viewerId", "1234567890");				
				}						
				
				// Playback starts only after preparation completes.
				VideoView.Start();
			}
		}

		void HandleVideoSizeChanged (object sender, MediaPlayer.VideoSizeChangedEventArgs e)
		{
			videoWidth = e.Width;
			videoHeight = e.Height;
			
			AdaptVideoSize();
		}

		/// <summary>
		/// Fits the video inside the screen and keeps its aspect ratio. Example: a 1920x1080 video
		/// (ratio 1.78) on a 1080x1920 portrait screen (ratio 0.5625) is relatively wider, so it
		/// gets width 1080 and height 1080/1.78 = 607. Otherwise the height fills the screen and
		/// the width is scaled.
		/// </summary>
		private void AdaptVideoSize()
		{
			// Zero means the size is not known yet; it would also make the ratio divide by zero.
			if (videoWidth == 0 || videoHeight == 0)
				return;
			float proportion = (float) videoWidth / videoHeight;
			
			int screenWidth = WindowManager.DefaultDisplay.Width;
			int screenHeight = WindowManager.DefaultDisplay.Height;
			float screenProportion = (float)screenWidth/screenHeight;
			
			ViewGroup.LayoutParams lp = VideoView.LayoutParameters;
			
			if(proportion > screenProportion) {
				lp.Width = screenWidth;
				lp.Height = (int)(screenWidth / proportion);
			} else {
				lp.Width = (int)(proportion * screenHeight);
				lp.Height = screenHeight;
			}			
			VideoView.LayoutParameters = lp;
		}

		public override void OnConfigurationChanged (Configuration newConfig)
		{
            base.OnConfigurationChanged(newConfig);

			// Only landscape or portrait trigger a resize; other orientation values are ignored.
			if(newConfig.Orientation == Android.Content.Res.Orientation.Landscape || newConfig.Orientation == Android.Content.Res.Orientation.Portrait) {
				AdaptVideoSize();
			}			 
		}

        /// <summary>
        /// Shows the progress pane at buffering start and hides it at buffering end. Events come
        /// from the player, or from HandleTimedCheck with a null sender.
        /// </summary>
        void HandleInfo(object sender, MediaPlayer.InfoEventArgs e)
		{						
            NonBlockingConsole.WriteLine("Video info: {0}", e.What);
            string what = e.What.ToString();
            // The string test also hides the pane when the info code prints as "3".
            if (e.What == MediaInfo.BufferingEnd || what.Equals("3"))
            {
                HideVideoProgressBar(true);
            }
            else if (e.What == MediaInfo.BufferingStart)
            {
                HideVideoProgressBar(false);
            }
		}

        public void HideVideoProgressBar(bool hide) {

			// Posted to the UI thread because HandleTimedCheck calls in from a timer thread.
			RunOnUiThread(() => {			    
					progressPane.Visibility = hide ? ViewStates.Gone : ViewStates.Visible;			   
			});
		}		

		/// <summary>
		/// Replaces the activity's Intent so that OnResume, which reads this.Intent, sees the new
		/// extras; the intent is also handled right away.
		/// </summary>
		protected override void OnNewIntent(Intent intent)
		{
			base.OnNewIntent(intent);			
			Intent = intent;
			HandleIntent(intent);
		}			

		
		/// <summary>
		/// Leaves the player when the licence dialog is cancelled or dismissed, then unhooks itself
		/// from the dialog.
		/// </summary>
		void HandleDialogCanceled(object sender, EventArgs args) {
			SwitchToOldView();
            (sender as Android.App.AlertDialog).CancelEvent -= HandleDialogCanceled;
            (sender as Android.App.AlertDialog).DismissEvent -= HandleDialogCanceled;
		}

		/// <summary>
		/// Reads the clip URL and asset id, and leaves if there is no URL. If the HEAD probe
		/// succeeds, the view gets the path and myEntry is looked up in the cached top clips by
		/// asset id. When the config flag is on, a monitoring session is then created for the view.
		/// </summary>
		async void HandleIntent(Intent intent)
		{
			if(intent != null) {
				
				string videoUrl = intent.GetStringExtra (EXTRA_VIDEO_KEY);	
				int id = intent.GetIntExtra(EXTRA_ASSET_ID, -1);				
                
				
				if(videoUrl != null) {
					HttpWebRequest webreq = WebRequest.Create(videoUrl) as HttpWebRequest;					
					webreq.Method = "HEAD";
					
					try {
						using(var webresp = await webreq.GetResponseAsync()) {
						}						
					} catch(WebException ex) {
                        if (ex.Response != null)
                            ex.Response.Close();

                        //This is just a workaround because 
                        //extension could be another .m3u8 sub file
                        string urlWithoutToken = videoUrl.Substring(0, videoUrl.IndexOf(".m3u8") + 5);
                        // The old query is dropped by cutting the URL just after ".m3u8", so
                        // "h/a.m3u8?x=1" becomes "h/a.m3u8". The clip type chooses the prospect or
                        // standard token request. The callback appends the token as
                        // "?CookieName=UrlParams", stores the URL back in the intent and retries.
                        string assetType = intent.GetStringExtra(EXTRA_CLIP_TYPE);

                        Action action = delegate
                        {
                            AppLogic.Instance.TokenLoader.RequestToken((token) =>
                            {
                                string newVideoUrl = string.Format("{0}?{1}={2}", urlWithoutToken, token.CookieName, token.UrlParams);
                                intent.PutExtra(EXTRA_VIDEO_KEY, newVideoUrl);
                                HandleIntentNewToken(intent);
                            }, assetType == "PROSPECT USER" ? TokenLoader.CLIP_TYPE.VOD_PROSPECT : TokenLoader.CLIP_TYPE.VOD);

                        };
                        action();

                        // Returning here keeps the failed URL off the view; the retry sets the new
                        // one.
                        return;
					}
					
					VideoView.SetVideoPath(videoUrl);
					
					// Gives null when no cached clip has this id; the id is -1 when the extra is
					// missing.
					myEntry = AppLogic.Instance.GlobalCache.GetTopClips().FirstOrDefault(e => (e as TopClipsEntry).AssetId == id) as TopClipsEntry;
					
					if(AppLogic.Instance.GlobalConfig.IsFennoniaActive())
					{			
						// Asset metadata for the session; both URL keys carry the first
						// sub-asset's protected HLS link.
						Dictionary<string, string> assetInfo = new Dictionary<string, string>();
						
						var link = myEntry.SubAssets.FirstOrDefault().VideoUrlHLSProtected;
						assetInfo.Add("asset_media_url_hls", link);
						assetInfo.Add("asset_media_url", link);
						assetInfo.Add("asset_type", "Sport");
						assetInfo.Add("asset_id", myEntry.AssetId.ToString());
						assetInfo.Add("asset_title", myEntry.ArticleNameNoDate);
						assetInfo.Add("asset_subtitle", string.Empty);
						assetInfo.Add("Player_Version", AppLogic.Instance.GlobalConfig.AppVersion);
						
						string contentInfoTitle = string.Concat(myEntry.AssetId, " ", myEntry.ArticleNameNoDate);
						
						FennoniaContentInfo contentInfo = new FennoniaContentInfo(contentInfoTitle, assetInfo);
						contentInfo.DefaultReportingCdnName = "LORVETEC";
						contentInfo.IsLive = Java.Lang.Boolean.False;
						contentInfo.StreamUrl = link;
						contentInfo.PlayerName = "ca";
						contentInfo.ViewerId = "1234567890";
						
						sessionID = LivePass.CreateSession(VideoView, contentInfo);
					}
				} else {
					SwitchToOldView();
				}
			}
		}

        /// <summary>
        /// Follows the same flow as HandleIntent, but a failed HEAD here is final. HTTP 403 shows
        /// the licence dialog; any other HTTP status, or a failure with no response, shows a crash
        /// message named by the status. Closing either one leaves the player.
        /// </summary>
        async void HandleIntentNewToken(Intent intent)
        {
            if (intent != null)
            {

                string videoUrl = intent.GetStringExtra(EXTRA_VIDEO_KEY);

                if (videoUrl != null)
                {
                    HttpWebRequest webreq = WebRequest.Create(videoUrl) as HttpWebRequest;
                    webreq.Method = "HEAD";

                    try
                    {
                        using (var webresp = await webreq.GetResponseAsync())
                        {
                        }
                    }
                    catch (WebException ex)
                    {

                        if (ex.Response != null)
                        {
                            if ((ex.Response as HttpWebResponse).StatusCode == HttpStatusCode.Forbidden)
                            {
                                // The dialog is built on the UI thread of whichever activity is
                                // current.
                                AppLogic.Instance.CurrentActivity.RunOnUiThread(HandleLicenceError);
                            }
                            else
                            {
                                AppLogic.Instance.ShowCrashMessage((ex.Response as HttpWebResponse).StatusCode.ToString(), SwitchToOldView);
                            }

                            //Close Stream
                            ex.Response.Close();
                        }
                        else
                        {
                            AppLogic.Instance.ShowCrashMessage(ex.Status.ToString(), SwitchToOldView);
                        }

                        return;
                    }


                    // VideoView is null after OnDestroy, which can run while the token request and
                    // HEAD probe are pending.
                    if (VideoView != null)
                    {
                        VideoView.SetVideoPath(videoUrl);
                    }
                    myEntry = AppLogic.Instance.GlobalCache.GetTopClips().FirstOrDefault(e => (e as TopClipsEntry).AssetId == intent.GetIntExtra(EXTRA_ASSET_ID, -1)) as TopClipsEntry;


                    if (AppLogic.Instance.GlobalConfig.IsFennoniaActive())
                    {
                        Dictionary<string, string> assetInfo = new Dictionary<string, string>();

                        var link = myEntry.SubAssets.FirstOrDefault().VideoUrlHLSProtected;
                        assetInfo.Add("asset_media_url_hls", link);
                        assetInfo.Add("asset_media_url", link);
                        assetInfo.Add("asset_type", "Sport");
                        assetInfo.Add("asset_id", myEntry.AssetId.ToString());
                        assetInfo.Add("asset_title", myEntry.ArticleNameNoDate);
                        assetInfo.Add("asset_subtitle", string.Empty);
                        assetInfo.Add("Player_Version", AppLogic.Instance.GlobalConfig.AppVersion);

                        string contentInfoTitle = string.Concat(myEntry.AssetId, " ", myEntry.ArticleNameNoDate);

                        FennoniaContentInfo contentInfo = new FennoniaContentInfo(contentInfoTitle, assetInfo);
                        contentInfo.DefaultReportingCdnName = "LORVETEC";
                        contentInfo.IsLive = Java.Lang.Boolean.False;
                        contentInfo.StreamUrl = link;
                        contentInfo.PlayerName = "ca";
                        contentInfo.ViewerId = "1234567890";

                        sessionID = LivePass.CreateSession(VideoView, contentInfo);
                    }

                }
                else
                {
                    SwitchToOldView();
                }
            }
        }
		#endregion
		
		#region IPluginCallBacks implementation

		/// <summary>
		/// These members supply playback figures to the analytics plugin. Bytes loaded, dropped
		/// frames and playback rate are reported as 0, and the server IP as "-".
		/// </summary>
		public long BytesLoaded()
		{						
			return 0;
		}

		public int DroppedFrames ()
		{			
			return 0;
		}

		public float PlayBackRate ()
		{
			return 0;
		}

		public string ServerIP ()
		{			
			return "-";
		}

		public float StreamHeadPosition ()
		{			
			// Position and duration come from the prepared player, in milliseconds.
			return mPlayer.CurrentPosition;
		}

		public float StreamLength ()
		{			
			return mPlayer.Duration;
		}

		public string StreamURL ()
		{			
			return myEntry.SubAssets.FirstOrDefault().VideoUrlHLSProtected;
		}

		public string VideoSize ()
		{			
			// Formatted as "widthxheight", e.g. "1280x720"; ViewSize uses the same format for the
			// on-screen view.
			return mPlayer.VideoWidth + "x" + mPlayer.VideoHeight;
		}

		public string ViewSize ()
		{			
			return VideoView.Width + "x" + VideoView.Height;
		}

		public float Fps {
			get {
				return 30f;
			}
		}

		public bool IsLive {
			get {
				return false;
			}
		}

		public bool IsPlaying {
			get {
				return mPlayer.IsPlaying;
			}
		}
		#endregion
		
		/// <summary>
		/// Shows the licence error text from the app's message table with a close button; closing
		/// or cancelling the dialog leaves the player.
		/// </summary>
		void HandleLicenceError()
		{
			AlertDialog.Builder builder = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);					
			builder.SetMessage(AppLogic.Instance.ErrorMessager[StringsSettings.ERROR_KEY_LICENCE_ERROR]);
			builder.SetPositiveButton(AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonClose"), delegate(object obj, DialogClickEventArgs events) {
				SwitchToOldView();
			});
			builder.SetOnCancelListener(new DialogCancelHandler(HandleDialogCanceled));
			builder.SetCancelable(true);
			builder.Show();
		}
	}
}
