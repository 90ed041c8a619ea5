/*
 * Wraps one AVideoAudioPlayer, mirrors its audio and video playback states, and re-raises each
 * change to subscribers of VideoAudioPlayerStateChanged. Starting a stream first stops the other
 * content type. It then asynchronously requests a live token and builds the URL from the global
 * config. After that, the player's PlaybackStateChanged event drives the two state properties.
 * Pause, resume and stop calls go to the player without state checks, and only when a player is
 * attached.
 */
using System;
using Android.Util;

namespace ZalreVia.Control
{
	public class AudioVideoPlayerController
	{
		public enum PLAYING_STATE
		{
			STOPPED = 0,
			PLAYING,
			PAUSED
		};

		public enum CONTENT_TYPE
		{
			VIDEO =0,
			AUDIO
		};

		/// <summary>
		/// Both state properties change only through HandlePlaybackStateChanged and start as
		/// STOPPED, the enum's zero value.
		/// </summary>
		public PLAYING_STATE VideoPlaybackState { private set; get; }

		public PLAYING_STATE AudioPlaybackState { private set; get; }

		internal AudioVideoPlayerController (AVideoAudioPlayer avp)
		{
			VideoAudioPlayer = avp;
		}


		private AVideoAudioPlayer aVideoAudioPlayer;
		public AVideoAudioPlayer VideoAudioPlayer {
			get {
				return aVideoAudioPlayer;
			}
			// The old player is unsubscribed before the new one is subscribed, so a replaced
			// player no longer feeds state into this controller.
			internal set {
				if (aVideoAudioPlayer != null) {
					aVideoAudioPlayer.PlaybackStateChanged -= HandlePlaybackStateChanged;
				}
				aVideoAudioPlayer = value;
				aVideoAudioPlayer.PlaybackStateChanged += HandlePlaybackStateChanged;
			}
		}

		/// <summary>
		/// Stores the state in the property for its content type before forwarding the same pair to
		/// subscribers, so handlers already read the updated property.
		/// </summary>
		void HandlePlaybackStateChanged (AudioVideoPlayerController.PLAYING_STATE state, AudioVideoPlayerController.CONTENT_TYPE type)
		{
			if (type == CONTENT_TYPE.AUDIO)
				AudioPlaybackState = state;
			else
				VideoPlaybackState = state;

			if (VideoAudioPlayerStateChanged != null) {
				VideoAudioPlayerStateChanged (state, type);
			}
		}


		public event Action<PLAYING_STATE, CONTENT_TYPE> VideoAudioPlayerStateChanged;

		/// <summary>
		/// GetInvocationList returns a copied array, so removing each delegate inside the loop does
		/// not disturb the iteration.
		/// </summary>
		public void ClearEvents()
		{ 
			if (VideoAudioPlayerStateChanged == null)
				return;
			var list = VideoAudioPlayerStateChanged.GetInvocationList ();
			foreach (var item in list) {
				VideoAudioPlayerStateChanged -= (item as Action<PLAYING_STATE,CONTENT_TYPE>);
			}
		}

		public void StartVideoStream (Action TokenFetchedHandler, string proxyPraefix = null, bool force = false)
		{
			// A stream that is already playing or paused is left alone unless force is set; with
			// force, playVideo is called again.
			if (force || (VideoPlaybackState != PLAYING_STATE.PLAYING && VideoPlaybackState != PLAYING_STATE.PAUSED)) {
				if (VideoAudioPlayer != null) {
					if (AudioPlaybackState != PLAYING_STATE.STOPPED) {
						VideoAudioPlayer.stopAudio ();
					}

					// Without a subscription no token is requested and TokenFetchedHandler is
					// never called.
					if (AppLogic.Instance.IsSubscribed) {
						AppLogic.Instance.TokenLoader.RequestToken ((token) => {

							if (token.Code == TOKEN_CODE.OK) {									
								// Token parameters are appended only when the configured base URL
								// contains the substring hdnea. Otherwise the base URL is used
								// unchanged. With proxyPraefix "p/" and base "b", the played URL
								// is "p/b".
								var url = AppLogic.Instance.GlobalConfig.GetVideoBaseUrl().Contains("hdnea") ? AppLogic.Instance.GlobalConfig.GetVideoBaseUrl() + token.UrlParams : AppLogic.Instance.GlobalConfig.GetVideoBaseUrl(); 														
								VideoAudioPlayer.LastUsedUrl = proxyPraefix != null ? string.Format("{0}{1}",proxyPraefix,url):url;
								VideoAudioPlayer.playVideo(VideoAudioPlayer.LastUsedUrl);
							} else {
								// On a token failure the state is pushed to PLAYING and then
								// STOPPED. Listeners therefore see a transition ending in STOPPED
								// before the error message is shown.
								HandlePlaybackStateChanged (PLAYING_STATE.PLAYING,CONTENT_TYPE.VIDEO);
								HandlePlaybackStateChanged (PLAYING_STATE.STOPPED,CONTENT_TYPE.VIDEO);
								AppLogic.Instance.ShowCrashMessage (token.Code.ToString (), null);
							}

							// Runs after either outcome, once the token request has returned.
							TokenFetchedHandler ();
						}, TokenLoader.CLIP_TYPE.LIVE);
					}
				}
			}
		}

		public void PauseVideoStream ()
		{
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.pauseVideo ();
			}
		}

		public void ResumeVideoStream ()
		{
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.resumeVideo ();
			}
		}

		public void StopVideoStream ()
		{
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.stopVideo ();
			}
		}

		public void StartAudioStream (Action TokenFetchedHandler , bool force = false)
		{
			// Same guard as the video start. Unlike video, the token is requested without a
			// subscription check, and its parameters are always appended to the audio base URL.
			if (force || (AudioPlaybackState != PLAYING_STATE.PLAYING && AudioPlaybackState != PLAYING_STATE.PAUSED)) {
				if (VideoAudioPlayer != null) {
					if (VideoPlaybackState != PLAYING_STATE.STOPPED) {
						VideoAudioPlayer.stopVideo ();
					}

					AppLogic.Instance.TokenLoader.RequestToken ((token) => {

						if (token.Code == TOKEN_CODE.OK) {	
							var url = AppLogic.Instance.GlobalConfig.GetAudioBaseUrl() + token.UrlParams; 
							VideoAudioPlayer.playAudio(url);
						} else {
							HandlePlaybackStateChanged (PLAYING_STATE.PLAYING,CONTENT_TYPE.AUDIO);
							HandlePlaybackStateChanged (PLAYING_STATE.STOPPED,CONTENT_TYPE.AUDIO);
							AppLogic.Instance.ShowCrashMessage (token.Code.ToString (), null);
						}

						TokenFetchedHandler();
											
					}, TokenLoader.CLIP_TYPE.LIVE);
				}
			}
		}

		public void PauseAudioStream ()
		{
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.pauseAudio ();
			}
		}

		public void ResumeAudioStream ()
		{
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.resumeAudio ();
			}
		}

		public void StopAudioStream ()
		{
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.stopAudio ();
			}
		}


		public void AudioPlayBackObserveStateValue(string key){
			if (VideoAudioPlayer != null) {
				VideoAudioPlayer.AudioPlayBackObserve(key);
			}
		}
	}
}
