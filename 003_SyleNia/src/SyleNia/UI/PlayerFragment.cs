/*
 * Runs the live audio/video player pane: it inflates the player layout, wires its buttons to the
 * shared AppLogic player controller, and reacts to the controller's state-change events. Resume
 * subscribes to the controller and player events and Pause unsubscribes them, so these handlers
 * fire only between those two calls; Pause also sets an argument flag that the next Resume reads
 * and clears. When video starts or stops, the player pane expands or collapses with an animation,
 * and the end of that animation reapplies the layout and the orientation lock. Fullscreen and
 * rotation handling save pane heights and later restore them. While audio plays, an ongoing
 * notification offers play/pause and stop buttons, whose clicks come back as broadcasts to a
 * static receiver that drives the controller.
 */
using System;
using System.Drawing;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using ZalreVia.Control;
using Java.Lang;
using System.Threading;
using Xamarin.Auth;

namespace SyleNia.UI
{
	public class PlayerFragment : ResumableFragment
	{
		/// <summary>
		/// The same ID is passed to Notify and Cancel, so rebuilding the notification replaces it
		/// and cancelling removes it.
		/// </summary>
		private const int PLAYER_NOTIFICATION_ID = 12345;
		/// <summary>
		/// This action string is used both by the IntentFilter registered in OnCreate and by the
		/// button intents built in BuildPlayerNotification; they must match for button clicks to
		/// reach the receiver.
		/// </summary>
		private const string PLAYER_NOTIFICATION_BUTTON_INTENT_FILTER = "de.sky.livenews.buttonclicked";
		private const string PLAYER_NOTIFICATION_BUTTON_EXTRA_LABEL = "button";
		/// <summary>
		/// The receiver compares the extra only against the stop value, so any other value,
		/// including a missing one, toggles pause and resume.
		/// </summary>
		private const string PLAYER_NOTIFICATION_BUTTON_EXTRA_PAUSE_PLAY = "play_pause";
		private const string PLAYER_NOTIFICATION_BUTTON_EXTRA_STOP = "stop";

		/// <summary>
		/// A single static instance, registered with the application context in OnCreate.
		/// </summary>
		public static readonly BroadcastReceiver receiver = new ButtonClickReceiver();

		/// <summary>
		/// Fade time in milliseconds for showing and hiding the HUD overlay.
		/// </summary>
		private const long HIDE_SHOW_DURATION = 300l;

		/// <summary>
		/// HandleAnimation treats ANIM_ID_HUD as the overlay pane and any other id as the social
		/// select pane.
		/// </summary>
		private const int ANIM_ID_HUD = 0;
		private const int ANIM_ID_SOCIAL = 1;

		/// <summary>
		/// Resume reads both argument keys and then resets them to false, so each request applies
		/// to one resume only.
		/// </summary>
		public const string PLAYER_EXTRA_ARG_RESUME_AUDIO = "resume_audio";
		public const string PLAYER_EXTRA_ARG_NOT_RESUME_VIDEO = "resume_video";

		ImageButton videoButton;
		ImageButton videoCloseButton;
		View logoImage;
		View playerPane;
		CustomVideoView videoView;
		RelativeLayout progressPane;
		ImageButton audioButton;
		ImageButton socialButton;
		View twitterButton;
		View socialSelectPane;
		View facebookButton;
		View view;
		NotificationManager notificationmanager;
		public SocialPageFragment SocialFragment {
			get; private set;
		}
		private View overlayPane {
			get; set;
		}

		/// <summary>
		/// Loaded lazily by SwitchLayout, then disposed and nulled in OnDestroyView, so the next
		/// SwitchLayout loads them again.
		/// </summary>
		BitmapDrawable ssn_livestream_window_logo;
		BitmapDrawable logo_livestream;
		BitmapDrawable ssn_livestream_window_large_bg;
		BitmapDrawable bg_livestream_small;

		/// <summary>
		/// A single listener, shared by the fade-in and the fade-out, that forwards start and end
		/// events to HandleAnimation with ANIM_ID_HUD.
		/// </summary>
		ViewAnimationListenerWrapper hudAnimHandler;

		/// <summary>
		/// Kept as a field so that Pause removes the same delegate instance Resume added; a fresh
		/// lambda would not match and would stay subscribed.
		/// </summary>
		private Action<int> preparedAction;

		public PlayerFragment()
		{
			init();	
		}

		View upperPane;
		View videoViewPane;
		bool showHud;
		bool isFullscreen;
		/// <summary>
		/// The last orientation HandleRotation saw, used to detect portrait-to-landscape
		/// transitions.
		/// </summary>
		bool landscape;
		protected bool layoutBig;

		public bool IsFullscreen {
			get {
				return isFullscreen;
			}
		}

		void init()
		{
			SocialFragment = new SocialPageFragment();
			hudAnimHandler = new ViewAnimationListenerWrapper((t, id) => {
				HandleAnimation(t, id);
			}, ANIM_ID_HUD);
			// Guarantees Arguments exists, so Resume and Pause can read and write their flags
			// without a null check.
			if(Arguments == null)
			{
				Arguments = new Bundle();
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Activity.ApplicationContext.RegisterReceiver(receiver, new IntentFilter(PLAYER_NOTIFICATION_BUTTON_INTENT_FILTER));
			// A percentage of 100 hides the progress overlay; any other value shows it.
			this.preparedAction = new Action<int>((int percentage) => {
				HideVideoProgressBar(percentage == 100);
			});

		   	notificationmanager = (NotificationManager)Activity.GetSystemService(Context.NotificationService);

		}



		#region implemented abstract members of ResumableFragment

		public override void Resume()
		{
			// upper_pane lives in the activity layout, outside this fragment's own view.
			upperPane = Activity.FindViewById(Resource.Id.upper_pane);
			AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged += HandleVideoAudioPlayerStateChanged;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).Prepared += this.preparedAction;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).HudHideCallback += HandleHudHideCallback;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).HudTimerCallback += HandleHudTimerCallback;
			// Audio takes priority: paused audio with the resume flag set is resumed after 1000
			// ms. Otherwise, playing video is restarted after 1200 ms unless the not-resume flag
			// is set. Because Pause sets that flag and this method clears it, this class itself
			// lets the video branch run only when no Pause came since the previous Resume.
			if(AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PAUSED && Arguments.GetBoolean(PLAYER_EXTRA_ARG_RESUME_AUDIO))
			{
				// PostDelayed runs on the UI thread and needs videoView, so OnCreateView must
				// already have run.
				videoView.PostDelayed(AppLogic.Instance.AudioVideoPlayerController.ResumeAudioStream, 1000l);
			} else if(AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING && !Arguments.GetBoolean(PLAYER_EXTRA_ARG_NOT_RESUME_VIDEO))
			{
				videoView.PostDelayed(() => {
					AppLogic.Instance.AudioVideoPlayerController.StartProxiedVideoStream(() => {
					}, true);
				}, 1200l);
			}
			Arguments.PutBoolean(PLAYER_EXTRA_ARG_RESUME_AUDIO, false);
			Arguments.PutBoolean(PLAYER_EXTRA_ARG_NOT_RESUME_VIDEO, false);
		}

		public override void Refresh()
		{
		}
		#endregion


		/// <summary>
		/// On START the pane is made visible so the fade can be seen. On END it is hidden only if
		/// its alpha reached 0, so a finished fade-in leaves it visible.
		/// </summary>
		private void HandleAnimation(ViewAnimationListenerWrapper.TYPE type, int id)
		{
			if(type == ViewAnimationListenerWrapper.TYPE.END)
			{
				if(id == ANIM_ID_HUD)
				{
					if(this.overlayPane.Alpha == 0F)
					{
						this.overlayPane.Visibility = ViewStates.Gone;
					}
				} else
				{
					if(this.socialSelectPane.Alpha==0f)
					{
						this.socialSelectPane.Visibility = ViewStates.Gone;
					}
				}
			} else if(type == ViewAnimationListenerWrapper.TYPE.START)
			{
				if(id == ANIM_ID_HUD)
				{
					this.overlayPane.Visibility = ViewStates.Visible;
				} else
				{
					this.socialSelectPane.Visibility = ViewStates.Visible;
				}
			}
		}

		/// <summary>
		/// Fades the HUD overlay in; the listener makes it visible first.
		/// </summary>
		void HandleHudTimerCallback(int timeout)
		{
			this.showHud = true;
			this.overlayPane.Animate()
								.SetDuration(HIDE_SHOW_DURATION)
								.SetListener(hudAnimHandler)
								.Alpha(1f);
		}

		/// <summary>
		/// Fades the HUD overlay out; HandleAnimation sets it Gone once alpha is 0.
		/// </summary>
		void HandleHudHideCallback()
		{
			this.showHud = false;
			this.overlayPane.Animate()
								.SetDuration(HIDE_SHOW_DURATION)
								.SetListener(hudAnimHandler)
								.Alpha(0f);
		}

		public override void Pause()
		{
			AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged -= HandleVideoAudioPlayerStateChanged;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).Prepared -= this.preparedAction;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).HudHideCallback -= HandleHudHideCallback;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).HudTimerCallback -= HandleHudTimerCallback;
			// Blocks the next Resume from restarting video; see Resume.
			Arguments.PutBoolean(PLAYER_EXTRA_ARG_NOT_RESUME_VIDEO, true);
		}

		public override View OnCreateView(
		   LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// attachToRoot is false because the fragment manager attaches the returned view
			// itself.
			view =  inflater.Inflate(Resource.Layout.player, container, false);
			videoButton = view.FindViewById(Resource.Id.videoButton) as ImageButton;
			audioButton = view.FindViewById(Resource.Id.audioButton) as ImageButton;
			videoCloseButton = view.FindViewById(Resource.Id.close_video) as ImageButton;
			logoImage = view.FindViewById(Resource.Id.logo_livestream);
			playerPane = view.FindViewById(Resource.Id.video_player_container);
			videoView = view.FindViewById(Resource.Id.videoView1) as CustomVideoView;
			videoViewPane = view.FindViewById(Resource.Id.video_player_pane);
			progressPane = view.FindViewById(Resource.Id.progressPane) as RelativeLayout;
			overlayPane = view.FindViewById(Resource.Id.overlay_pane);
			socialButton = view.FindViewById<ImageButton>(Resource.Id.social_button);
			socialSelectPane = view.FindViewById(Resource.Id.social_select_pane);
			twitterButton = view.FindViewById(Resource.Id.twitter_button);
			facebookButton = view.FindViewById(Resource.Id.facebook_button);

			// set the custom data
			overlayPane.Alpha=0F;
			overlayPane.Visibility = ViewStates.Gone;
			socialSelectPane.Visibility = ViewStates.Gone;
			(AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer).VideoView = videoView;

			// A video state other than STOPPED (playing or paused) means stop. When stopped,
			// subscribers start the stream and non-subscribers are sent to the loop tab.
			videoButton.Click += (object sender, EventArgs e) => {

				if( AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState!=AudioVideoPlayerController.PLAYING_STATE.STOPPED)
				{
					AppLogic.Instance.AudioVideoPlayerController.StopVideoStream();
				} else
				{
					if(AppLogic.Instance.IsSubscribed)
					{
						AppLogic.Instance.AudioVideoPlayerController.StartProxiedVideoStream(() => {
						});
					} else
					{
						var tabs = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
						tabs.SetCurrentTab(TabsFragment.INDEX_LOOP);
					}
				}
			};

			// Unlike the video button, active audio is not stopped here; the audio bar is shown
			// instead.
			audioButton.Click += (object sender, EventArgs e) => {

				if(AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState!=AudioVideoPlayerController.PLAYING_STATE.STOPPED)
				{
					var bar = FragmentManager.FindFragmentById(Resource.Id.audio_bar) as AudioBarFragment;
					bar.Show(true);
				} else
				{
					if(AppLogic.Instance.IsSubscribed)
					{
						AppLogic.Instance.AudioVideoPlayerController.StartAudioStream(() => {
						});
					} else
					{
						var tabs = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
						tabs.SetCurrentTab(TabsFragment.INDEX_LOOP);
					}
				}
			};

			// Collapsing the pane is left to HandleVideoAudioPlayerStateChanged.
			videoCloseButton.Click += (object sender, EventArgs e) => {
				socialSelectPane.Visibility = ViewStates.Gone;
				AppLogic.Instance.AudioVideoPlayerController.StopVideoStream();
			};

			socialButton.Click +=  HandleSocialButtonClicked;

			twitterButton.Click += HandleTwitterButtonClicked;


			facebookButton.Click += HandleFacebookButtonClicked;

			(videoView.Parent as ViewGroup).LayoutParameters.Height = 0;

			// The video container's height was just set to 0, so the pane starts collapsed until
			// MinMaxVideoPane(true) grows it.
			return view;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			// After disposal every field is nulled, so anything posted later that uses these views
			// will find null.
			UIUtils.ClearAndDispose(videoButton, 
				videoCloseButton, 
				logoImage, 
				playerPane, 
				videoView, 
				progressPane, 
				audioButton, 
				socialButton, 
				twitterButton, 
				socialSelectPane, 
				facebookButton, 
				view
				,
				ssn_livestream_window_logo
				,logo_livestream
				,ssn_livestream_window_large_bg
				,bg_livestream_small
				,videoViewPane
				,overlayPane);
			videoButton = null;
			videoCloseButton = null;
			logoImage = null;
			playerPane = null;
			videoView = null;
			progressPane = null;
			audioButton = null;
			socialButton = null;
			twitterButton = null;
			socialSelectPane = null;
			facebookButton = null;
			view = null;
			ssn_livestream_window_logo = null;
			logo_livestream = null;
			ssn_livestream_window_large_bg = null;
			bg_livestream_small = null;
			videoViewPane = null;
			overlayPane = null;
		}


		/// <summary>
		/// The type is set first, so either path shows the newly chosen network. An already added
		/// page is only refreshed, which avoids adding the fragment twice.
		/// </summary>
		void HandleFacebookButtonClicked (object sender, EventArgs e)
		{
			SocialFragment.SocialType = SocialPageFragment.TYPE.FB;
			if(SocialFragment.IsAdded)
			{
				SocialFragment.Refresh();
			} else
			{
				ShowHidePageSocialPage(true);
			}
		}

		void HandleTwitterButtonClicked (object sender, EventArgs e)
		{
			SocialFragment.SocialType = SocialPageFragment.TYPE.TWITTER;
			if(SocialFragment.IsAdded)
			{
				SocialFragment.Refresh();
			} else
			{
				ShowHidePageSocialPage(true);
			}
		}

		void HandleSocialButtonClicked (object sender, EventArgs e)
		{
			// Toggles the chooser and swaps the share icon to its hover look while the chooser is
			// open.
			socialSelectPane.Visibility = socialSelectPane.Visibility == ViewStates.Visible ? ViewStates.Gone : ViewStates.Visible;
			socialButton.SetBackgroundResource(socialSelectPane.Visibility==ViewStates.Visible ? Resource.Drawable.social_share_button_hover : Resource.Drawable.social_share_button);
		}

		/// <summary>
		/// Showing adds the social page to tab_overlay_container with slide animations, and hiding
		/// removes it. The chooser is closed in both cases, and a show request for a page already
		/// added does nothing.
		/// </summary>
		public void ShowHidePageSocialPage(bool show)
		{
			socialSelectPane.Visibility = ViewStates.Gone;
			var manager = FragmentManager;
			if (show && SocialFragment.IsAdded)
			{
				//if we already did this,
				//and let's say we clicked
				//"another" social button, just
				//reload it
				return;
			}
			var transaction = manager.BeginTransaction();
			transaction.SetCustomAnimations(Resource.Animation.animator_slide_from_bottom,Resource.Animation.animator_slide_to_top);
			if (show)
			{
				transaction.Add(Resource.Id.tab_overlay_container, SocialFragment);
			} else
			{
				transaction.Remove(SocialFragment);
			}
			transaction.Commit();
		}




		/// <summary>
		/// Saved by SwitchToFullscreen(true) and restored on exit; they hold meaningful values only
		/// after an entry into fullscreen.
		/// </summary>
		int oldTabsHeight;
		int oldUpperPaneHeight;
		int oldPlayerPaneHeight;
		int oldVideoPlayerHeight;
		int oldOuterViewHeight;

		/// <summary>
		/// The body is posted to the UI thread, so the controller may raise this event from any
		/// thread.
		/// </summary>
		public void HandleVideoAudioPlayerStateChanged(AudioVideoPlayerController.PLAYING_STATE state, AudioVideoPlayerController.CONTENT_TYPE type)
		{
			View.Post(() => {
				// Keeps at most one stream playing. If both are playing, the stream that did not
				// just change is stopped; for example, audio starting while video plays stops the
				// video.
				if(state == AudioVideoPlayerController.PLAYING_STATE.PLAYING && AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING && AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING)
				{
					if(type == AudioVideoPlayerController.CONTENT_TYPE.AUDIO)
					{
						AppLogic.Instance.AudioVideoPlayerController.StopVideoStream();
					} else
					{
						AppLogic.Instance.AudioVideoPlayerController.StopAudioStream();
					}
				}
				if(type==AudioVideoPlayerController.CONTENT_TYPE.VIDEO)
				{


					// PAUSED leaves the pane as it is. PLAYING expands it and any other state
					// collapses it; both show the progress overlay until Prepared reports 100.
					if(state != AudioVideoPlayerController.PLAYING_STATE.PAUSED)
					{
							socialSelectPane.Visibility = ViewStates.Gone;
							HideVideoProgressBar(false);
							MinMaxVideoPane(state == AudioVideoPlayerController.PLAYING_STATE.PLAYING);
					}
				} else if(type==AudioVideoPlayerController.CONTENT_TYPE.AUDIO && AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState == AudioVideoPlayerController.PLAYING_STATE.STOPPED)
				{
						// An audio change while video is stopped only reapplies the button and
						// background art.
						SwitchLayout(layoutBig);
				}
				// Audio PLAYING creates the notification and STOPPED removes it; PAUSED leaves it
				// for HandlePlayerNotificationOnStateChange to update.
				if(type==AudioVideoPlayerController.CONTENT_TYPE.AUDIO)
				{
						if(state == AudioVideoPlayerController.PLAYING_STATE.PLAYING)
							BuildPlayerNotification();
						else if(state == AudioVideoPlayerController.PLAYING_STATE.STOPPED)
							CancelPlayerNotification();
				}
			});
		}

		private void AdjustButtons()
		{
			var vState = AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState;
			var aState = AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState;
			// When both streams are stopped, the idle art is chosen by layoutBig. Otherwise each
			// button shows the small active art if its own stream is not stopped.
			if(aState == AudioVideoPlayerController.PLAYING_STATE.STOPPED && vState == AudioVideoPlayerController.PLAYING_STATE.STOPPED)
			{
				videoButton.SetBackgroundResource(layoutBig ? Resource.Drawable.play_video_button_live_hover_big : Resource.Drawable.play_video_button_live_hover_small);
				audioButton.SetBackgroundResource(layoutBig ? Resource.Drawable.play_audio_button_live_hover_big : Resource.Drawable.play_audio_button_live_hover_small);
			} else
			{
				videoButton.SetBackgroundResource(vState == AudioVideoPlayerController.PLAYING_STATE.STOPPED ? Resource.Drawable.play_video_button_live_hover_small : Resource.Drawable.play_video_button_live_hover_active_small);
				audioButton.SetBackgroundResource(aState == AudioVideoPlayerController.PLAYING_STATE.STOPPED ? Resource.Drawable.play_audio_button_live_hover_small : Resource.Drawable.play_audio_button_live_hover_active_small);
			}
			var isOnlyMediaPlayAndSmall = AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState == AudioVideoPlayerController.PLAYING_STATE.STOPPED && AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.STOPPED;
			RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
			// Dip values become pixels for the display density; for example, 230 dip at density
			// 2.0 gives 460 px.
			var left = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 230, (videoView.Parent as ViewGroup).Context.Resources.DisplayMetrics);
			var left2 = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 300, (videoView.Parent as ViewGroup).Context.Resources.DisplayMetrics);
			var top = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 12, (videoView.Parent as ViewGroup).Context.Resources.DisplayMetrics);
			var top2 = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 4, (videoView.Parent as ViewGroup).Context.Resources.DisplayMetrics);
			lp.SetMargins(layoutBig && isOnlyMediaPlayAndSmall ? left : left2, layoutBig && isOnlyMediaPlayAndSmall ? top : top2,0,0);
		}

		/// <summary>
		/// Display size in pixels for the current orientation.
		/// </summary>
		int ScreenHeight { get { return Activity.WindowManager.DefaultDisplay.Height; } }
		int ScreenWidth { get { return Activity.WindowManager.DefaultDisplay.Width; } }

		private void AdaptVideoSize()
		{
			AdaptVideoSize(false);
		}

		/// <summary>
		/// Fits the stream inside the frame, keeping its aspect ratio. For example, 1280x720 (ratio
		/// 1.78) in a 1080x1920 frame (0.5625) is limited by width and becomes 1080x607. A 4:3
		/// stream in a 1920x1080 frame is limited by height and becomes 1440x1080. An empty size
		/// leaves the layout unchanged.
		/// </summary>
		private  void AdaptVideoSize(bool fullscreen)
		{
			var videoPlayer = AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayer as AndroidVideoAudioPlayer;
			System.Drawing.Size videoSize = videoPlayer.LastVideoSize;
			if (!videoSize.IsEmpty)
			{
				int streamWidth = videoSize.Width;
				int streamHeight = videoSize.Height;

				float streamRatio = (float) streamWidth / streamHeight;
				ViewGroup parent = (videoView.Parent as ViewGroup);
				int frameWidth = fullscreen ? ScreenWidth : parent.Width;
				int frameHeight = fullscreen ? ScreenHeight : parent.Height;
				float frameRatio = (float)frameWidth / frameHeight;

				var layoutParams = videoView.LayoutParameters;
				if (streamRatio > frameRatio)
				{
					layoutParams.Width = frameWidth;
					layoutParams.Height = (int) (frameWidth / streamRatio);
				}
				else
				{
					layoutParams.Width = (int) (streamRatio * frameHeight);
					layoutParams.Height = frameHeight;
				}
				videoView.LayoutParameters=layoutParams;

			}
		}



		/// <summary>
		/// Entering fullscreen saves the heights of the tabs, upper pane, player pane, video pane
		/// and outer view, sets the video pane to the screen height and collapses the rest to 0.
		/// Leaving it restores the saved values. Runs at once on the UI thread and is posted
		/// otherwise.
		/// </summary>
		public void SwitchToFullscreen(bool fullscreen)
		{
			isFullscreen=fullscreen;

			Action action = () => {
				var supportFragmentManager = FragmentManager;
				if(isFullscreen)
				{
					var tabs = supportFragmentManager.FindFragmentById(Resource.Id.tabs);
					oldTabsHeight = tabs.View.LayoutParameters.Height;
					tabs.View.LayoutParameters.Height = 0;
					oldUpperPaneHeight = upperPane.LayoutParameters.Height;
					upperPane.LayoutParameters.Height = 0;
					oldPlayerPaneHeight = playerPane.LayoutParameters.Height;
					playerPane.LayoutParameters.Height = 0;
					oldVideoPlayerHeight = videoViewPane.LayoutParameters.Height;
					videoViewPane.LayoutParameters.Height = ScreenHeight;
					var outerView = View.Parent as ViewGroup;
					oldOuterViewHeight = outerView.LayoutParameters.Height;
					outerView.LayoutParameters.Height = videoViewPane.LayoutParameters.Height;
					// The screen size is used because the parent has not been laid out at its new
					// size yet.
					AdaptVideoSize(true);
					
				} else
				{
					var tabs = supportFragmentManager.FindFragmentById(Resource.Id.tabs);
					tabs.View.LayoutParameters.Height = oldTabsHeight;
					upperPane.LayoutParameters.Height = oldUpperPaneHeight;
					playerPane.LayoutParameters.Height = oldPlayerPaneHeight;
					videoViewPane.LayoutParameters.Height = oldVideoPlayerHeight;
					var outerView = View.Parent as ViewGroup;
					outerView.LayoutParameters.Height = oldOuterViewHeight;
				}
				ToggleFullScreen(isFullscreen);
				(upperPane.Parent as ViewGroup).RequestLayout();
				// Posted so the resize runs after the layout pass, against the parent's new size.
				View.Post(AdaptVideoSize);
			};

			if(Looper.MainLooper.Equals(Looper.MyLooper()))
			{
				action();
			} else
			{
				View.Post(action);
			}
		}

		public void HideVideoProgressBar(bool hide)
		{
			// Posted so it can be called from player callbacks on any thread.
			View.Post(() => {
				progressPane.Visibility=hide ? ViewStates.Gone : ViewStates.Visible;
			});
		}

		/// <summary>
		/// Records the last applied state, so a repeated request with the same value starts no new
		/// animation; the check runs inside the posted action, so posting order decides.
		/// </summary>
		bool maxed;
		public void MinMaxVideoPane(bool max)
		{
			View.Post(() => {

				if(maxed == max)
				{
					return;
				}

				maxed = max;

				// Fullscreen is left first, so the pane animates from the restored heights.
				if(isFullscreen)
				{
					SwitchToFullscreen(false);
				}
				
				MinMaxVideoPane(max, videoView.Parent as ViewGroup);
			});
		}

		private void ToggleFullScreen(bool goFullScreen)
		{
			// One of Fullscreen and ForceNotFullscreen is set and the other cleared, so they never
			// conflict.
			if (goFullScreen) 
			{
				Activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
				Activity.Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
			}
			else
			{
				Activity.Window.AddFlags(WindowManagerFlags.ForceNotFullscreen);
				Activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
			}
		}
		/// <summary>
		/// Expanding grows the height linearly from 0 and sets the exact target at the end.
		/// Collapsing shrinks from the target and sets the view Gone at the end. For example, with
		/// a 400 px target at time 0.25, expand gives 100 px and collapse gives 300 px.
		/// </summary>
		class HideCollapseAnimation : Animation
		{
			View v;
			int target;
			public bool max;
			private PlayerFragment fragment;

			public HideCollapseAnimation(PlayerFragment fragment, View v, int target, bool max)
			{
				this.v = v;
				this.target = target;
				this.max = max;
				this.fragment = fragment;
			}

			protected override void ApplyTransformation(float interpolatedTime, Transformation t)
			{
				if(max)
				{
					v.LayoutParameters.Height = interpolatedTime == 1 ? target : (int)(target * interpolatedTime);
					if(interpolatedTime == 0)
					{
					} else
					{
						v.RequestLayout();
					}
				} else
				{
					if(interpolatedTime == 1)
					{
						v.Visibility = ViewStates.Gone;
					} else
					{
						v.LayoutParameters.Height = target - (int)(target * interpolatedTime);
						v.RequestLayout();
					}
				}
			}

			/// <summary>
			/// Tells the framework that the animation changes layout bounds, since it edits the
			/// view's height.
			/// </summary>
			public override bool WillChangeBounds()
			{
				return true;
			}
		}

		/// <summary>
		/// The target is 200 dip in pixels, and the duration is that pixel count divided by
		/// density, so it stays near 200 ms on any screen; for example, 400 px at density 2.0 gives
		/// 200 ms.
		/// </summary>
		public void MinMaxVideoPane(bool max, View v)
		{
			var targetHeight = (int) TypedValue.ApplyDimension (ComplexUnitType.Dip, 200, v.Context.Resources.DisplayMetrics);

			v.Measure (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			if(max)
			{
				(v.Parent as View).Visibility = ViewStates.Visible;
				// Expanding starts from a visible 1 px view inside a visible parent, so the
				// animation has something laid out to grow.
				v.LayoutParameters.Height = 1;
				v.Visibility = ViewStates.Visible;
				v.RequestLayout();
			}

			v.Post (() => {
				// Skips the animation if the fragment's view has gone before the post runs.
				if(View != null)
				{
					var animation = new HideCollapseAnimation(this, v, targetHeight, max);
					animation.Duration = (int) (targetHeight / v.Context.Resources.DisplayMetrics.Density);
					animation.AnimationEnd += HandleAnimationEnd;
					v.StartAnimation (animation);
				}
			});
		}

		/// <summary>
		/// Collapsing locks the screen to portrait and expanding unlocks it. The data center
		/// fragment is resized only if it is added, and the handler unsubscribes from this
		/// animation instance.
		/// </summary>
		private void HandleAnimationEnd(object sender, Animation.AnimationEndEventArgs e)
		{
			SwitchLayout(layoutBig);
			Activity.RequestedOrientation = (sender as HideCollapseAnimation).max ? Android.Content.PM.ScreenOrientation.Unspecified : Android.Content.PM.ScreenOrientation.Portrait;
			var dataFrag = (FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).dataCenterFragment as DatacenterFragment;
			if(dataFrag.IsAdded)
			{
				dataFrag.AdaptSize();
			}
			(sender as HideCollapseAnimation).AnimationEnd -= HandleAnimationEnd;
		}

		public void SwitchLayout(bool big)
		{
			// True only when neither stream is playing or paused; only then, with layoutBig set,
			// is the large artwork used.
			var isOnlyMediaPlayAndSmall = AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState == AudioVideoPlayerController.PLAYING_STATE.STOPPED && AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.STOPPED;

			layoutBig = big;
			AdjustButtons();
			// All four drawables are loaded together, so checking one of them is enough.
			if(ssn_livestream_window_logo==null)
			{
					ssn_livestream_window_logo = View.Resources.GetDrawable (Resource.Drawable.ssn_livestream_window_logo) as BitmapDrawable;
					logo_livestream = View.Resources.GetDrawable (Resource.Drawable.logo_livestream) as BitmapDrawable;
					ssn_livestream_window_large_bg = View.Resources.GetDrawable (Resource.Drawable.ssn_livestream_window_large_bg) as BitmapDrawable;
					bg_livestream_small = View.Resources.GetDrawable (Resource.Drawable.bg_livestream_small) as BitmapDrawable;
			}
			logoImage.SetBackgroundDrawable (layoutBig && isOnlyMediaPlayAndSmall ? ssn_livestream_window_logo : logo_livestream);
			logoImage.Visibility = ViewStates.Invisible;
			playerPane.SetBackgroundDrawable (layoutBig && isOnlyMediaPlayAndSmall ? ssn_livestream_window_large_bg : bg_livestream_small);
		}

		/// <summary>
		/// Also detaches the notification state handler, so later events no longer re-notify.
		/// </summary>
		public void CancelPlayerNotification()
		{
			notificationmanager.Cancel(PLAYER_NOTIFICATION_ID);
			AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged -= HandlePlayerNotificationOnStateChange;
		}

		protected RemoteViews remoteViews;
		Notification notification;


		public void BuildPlayerNotification()
		{

			// The RemoteViews and the built notification are kept in fields so the state handler
			// can change the play/pause icon and notify again.
			remoteViews = new RemoteViews (Activity.PackageName, Resource.Layout.player_notification);

			Intent notificationIntent = Activity.PackageManager.GetLaunchIntentForPackage(Activity.PackageName);
			PendingIntent contentIntent = PendingIntent.GetActivity (Activity, 0, notificationIntent, PendingIntentFlags.UpdateCurrent);


			var builder = new NotificationCompat.Builder(Activity)
			.SetOngoing(true)
				.SetSmallIcon (Resource.Drawable.ssn_logo_notification)
				.SetTicker("Sport News HD Stream ....")
			.SetAutoCancel(false)
			.SetContentIntent(contentIntent)
				.SetContent(remoteViews)
				;

			Intent playpause = new Intent(PLAYER_NOTIFICATION_BUTTON_INTENT_FILTER);
			playpause.PutExtra (PLAYER_NOTIFICATION_BUTTON_EXTRA_LABEL, PLAYER_NOTIFICATION_BUTTON_EXTRA_PAUSE_PLAY);
			// The two button intents differ only in their extras, which PendingIntent matching
			// ignores, so different request codes (0 and 1) keep UpdateCurrent from merging them
			// into one intent.
			PendingIntent playPausePendingIntent = PendingIntent.GetBroadcast(Activity, 0, playpause, PendingIntentFlags.UpdateCurrent);
			remoteViews.SetOnClickPendingIntent (Resource.Id.playpause, playPausePendingIntent);

			Intent stop = new Intent(PLAYER_NOTIFICATION_BUTTON_INTENT_FILTER);
			stop.PutExtra (PLAYER_NOTIFICATION_BUTTON_EXTRA_LABEL, PLAYER_NOTIFICATION_BUTTON_EXTRA_STOP);
			PendingIntent stopPendingIntent = PendingIntent.GetBroadcast(Activity, 1, stop, PendingIntentFlags.UpdateCurrent);
			remoteViews.SetOnClickPendingIntent (Resource.Id.stop, stopPendingIntent);

			// Removing before adding keeps a single subscription when the notification is built
			// more than once.
			AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged -= HandlePlayerNotificationOnStateChange;
			AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged += HandlePlayerNotificationOnStateChange;
			notification = builder.Build ();
			notificationmanager.Notify (PLAYER_NOTIFICATION_ID, notification);
		}

		/// <summary>
		/// Audio PLAYING shows the pause icon and PAUSED shows the play icon, posted to the
		/// application's main context; any other audio state removes the notification.
		/// </summary>
		private void HandlePlayerNotificationOnStateChange(AudioVideoPlayerController.PLAYING_STATE state, AudioVideoPlayerController.CONTENT_TYPE type)
		{
			if(type == AudioVideoPlayerController.CONTENT_TYPE.AUDIO)
			{
				if(state == AudioVideoPlayerController.PLAYING_STATE.PLAYING)
				{
					Android.App.Application.SynchronizationContext.Post (_ => 
						{
							remoteViews.SetImageViewResource (Resource.Id.playpause, Android.Resource.Drawable.IcMediaPause);
							this.notificationmanager.Notify (PLAYER_NOTIFICATION_ID, notification );
						}, null);
					
				}
				else if(state == AudioVideoPlayerController.PLAYING_STATE.PAUSED)
				{
					Android.App.Application.SynchronizationContext.Post (_ => 
						{
							remoteViews.SetImageViewResource (Resource.Id.playpause, Android.Resource.Drawable.IcMediaPlay);
							this.notificationmanager.Notify (PLAYER_NOTIFICATION_ID, notification );
						}, null);
				} else
				{
					CancelPlayerNotification();
				}
			}
		}

		/// <summary>
		/// Stop stops the audio stream. Any other click pauses audio unless it is already paused,
		/// in which case it resumes.
		/// </summary>
		public class ButtonClickReceiver : BroadcastReceiver
		{
			public ButtonClickReceiver()
			{
			}
			public override void OnReceive (Context context, Intent intent)
			{
				var val = intent.GetStringExtra(PLAYER_NOTIFICATION_BUTTON_EXTRA_LABEL);
				NonBlockingConsole.WriteLine("Button {0} Click Event received !!!", val);
				if(PLAYER_NOTIFICATION_BUTTON_EXTRA_STOP.Equals(val))
				{
					AppLogic.Instance.AudioVideoPlayerController.StopAudioStream();
				} else
				{
					if(AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState != AudioVideoPlayerController.PLAYING_STATE.PAUSED)
					{
						AppLogic.Instance.AudioVideoPlayerController.PauseAudioStream();
					} else
					{
						AppLogic.Instance.AudioVideoPlayerController.ResumeAudioStream();
					}
				}
			}
		}

		/// <summary>
		/// Acts only while video is not stopped. Turning to landscape enters fullscreen, or resizes
		/// the video pane and outer view if already fullscreen. Turning back to portrait while
		/// fullscreen leaves it. Other transitions change nothing except the stored orientation.
		/// </summary>
		public void HandleRotation(Configuration newConfig)
		{
			View.Post(() => {
				var oldLandscape = landscape;
				landscape = newConfig.Orientation == Android.Content.Res.Orientation.Landscape;
				if( AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState!=AudioVideoPlayerController.PLAYING_STATE.STOPPED)
				{
					if(!isFullscreen && !oldLandscape && landscape)
					{
						SwitchToFullscreen(true);
					} else if(isFullscreen && !oldLandscape && landscape)
					{
						videoViewPane.LayoutParameters.Height = landscape ? ScreenWidth : ScreenHeight;
						var outerView = View.Parent as ViewGroup;
						outerView.LayoutParameters.Height = videoViewPane.LayoutParameters.Height;
					} else if(isFullscreen && oldLandscape && !landscape)
					{
						SwitchToFullscreen(false);
					}
				}
			});
		}
	}
}
