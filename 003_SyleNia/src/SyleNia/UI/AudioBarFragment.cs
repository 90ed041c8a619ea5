/*
 * Shows a collapsible audio control bar with play/pause, stop and a music-volume slider, and
 * collapses it again six seconds after it finishes expanding or after the play/pause button is
 * pressed. While the fragment is between Resume and Pause, audio state changes update the
 * play/pause icon and call Show, which syncs the slider to the system volume and passes on to
 * MinMaxAudioBar. MinMaxAudioBar runs a HideCollapseAnimation that grows or shrinks the bar across
 * a 50 dp height. That animation also switches window fullscreen, resizes the status bar
 * fragment's view and, on full expansion, arms the shared timer. When the timer fires it posts
 * Show(false) to the UI thread, which collapses the bar. OnCreateView must run first, because it
 * creates the timer and looks up every view the other members use.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Content.Res;
using Android.Views.Animations;
using ZalreVia.Control;
using Android.Webkit;
using Android.Support.V4.App;
using Android.Graphics;
using System.Threading;

namespace SyleNia.UI
{
	public class AudioBarFragment : ResumableFragment
	{
        /// <summary>
        /// Due time and period in milliseconds for the auto-hide timer: once armed, the bar
        /// collapses 6000 ms later unless the countdown is restarted.
        /// </summary>
        public const int TIMER_INTERVAL = 6000;

		private MediaController controller;
        private View rewindButton; 
        private View playPauseButton;
        private View stopButton;

        private SeekBar volumeBar;
        private Android.Support.V4.App.Fragment statusBarFragment;
        private Android.Media.AudioManager AudioMgr = null;
        /// <summary>
        /// Pixel height of the system status bar, read once in OnCreateView; ToggleFullScreen gives
        /// the status bar fragment's view this height when entering fullscreen and 0 when leaving
        /// it.
        /// </summary>
        private int statusBarHeight;
        View view;

        /// <summary>
        /// Last state requested through MinMaxAudioBar; starts false (collapsed), and requests
        /// matching it are ignored, so repeated Show calls with the same value do not restart the
        /// animation.
        /// </summary>
        bool maxed;

        /// <summary>
        /// Created without a due time, so it stays idle until Change arms it; its callback
        /// collapses the bar.
        /// </summary>
        protected Timer timer; 

		public AudioBarFragment ()
		{
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Disposing the timer first stops further callbacks; a callback that was already
            // posted still checks view for null before calling Show.
            timer.Dispose();
            timer = null;
            UIUtils.ClearAndDispose(controller, rewindButton, playPauseButton, stopButton, volumeBar, view);
            controller = null; 
            rewindButton = null;
            playPauseButton = null;
            stopButton = null;
            volumeBar = null;
            statusBarFragment = null;
            AudioMgr = null;
            view = null;
        }

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            view = inflater.Inflate(Resource.Layout.audio_bar, container, false);
            playPauseButton = view.FindViewById(Resource.Id.playPauseAudioButton);
            rewindButton = view.FindViewById(Resource.Id.audioRewindButton);
            stopButton = view.FindViewById(Resource.Id.stopAudioButton);
            volumeBar = view.FindViewById(Resource.Id.volumeBar) as SeekBar;

            AudioMgr = view.Context.GetSystemService(Context.AudioService) as Android.Media.AudioManager;
            // The slider range equals the music stream's maximum volume index, so progress maps
            // one-to-one to a volume index: with a max of 15, progress 7 sets index 7.
            volumeBar.Max = AudioMgr.GetStreamMaxVolume(Android.Media.Stream.Music);
            volumeBar.ProgressChanged += HandleProgressChanged;
            playPauseButton.Click += HandlePlayPauseClicked;
            rewindButton.Click += HandleRewindClicked;
            // The initial icon comes from the controller's current state, because state change
            // events only arrive after Resume subscribes.
            stopButton.Click += HandleStopClicked;
            (playPauseButton as ImageButton).SetImageResource(AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING?Android.Resource.Drawable.IcMediaPause:Android.Resource.Drawable.IcMediaPlay);

            statusBarHeight = GetStatusBarHeight();


            // Requires a fragment with this id and an already created view in the same
            // FragmentManager; its view is turned black here and later resized by
            // ToggleFullScreen.
            statusBarFragment = FragmentManager.FindFragmentById(Resource.Id.statusbar_fragment);
            statusBarFragment.View.SetBackgroundColor(Color.Black);

            // The timer callback runs on a thread-pool thread, so it posts to the application's
            // main SynchronizationContext before touching views; view is null once OnDestroyView
            // has run.
            timer = new Timer((_) => {
                Android.App.Application.SynchronizationContext.Post((state) => {
                    if (view != null)
                        Show(false);
                }, null);
            });

            return view;
		}

		void HandleStopClicked (object sender, EventArgs e)
		{
            AppLogic.Instance.AudioVideoPlayerController.StopAudioStream();
		}

		void HandleVideoAudioPlayerStateChanged (AudioVideoPlayerController.PLAYING_STATE state, AudioVideoPlayerController.CONTENT_TYPE type)
		{
            // Video events are ignored. The update is posted to the view so the icon and bar
            // change on the UI thread; every state except STOPPED expands the bar, and STOPPED
            // collapses it.
            if (type == AudioVideoPlayerController.CONTENT_TYPE.AUDIO)
            {
                View.Post(() =>
                          {
                              (playPauseButton as ImageButton).SetImageResource(state == AudioVideoPlayerController.PLAYING_STATE.PLAYING ? Android.Resource.Drawable.IcMediaPause : Android.Resource.Drawable.IcMediaPlay);
                              Show(state != AudioVideoPlayerController.PLAYING_STATE.STOPPED);
                          });
            }
		}
		
		public override void Resume ()
		{
            // Each Resume adds one handler, so Resume and Pause must be called in pairs; two
            // Resumes without a Pause would handle every event twice.
            AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged += HandleVideoAudioPlayerStateChanged;
		}
		
		public override void Pause ()
		{
            AppLogic.Instance.AudioVideoPlayerController.VideoAudioPlayerStateChanged -= HandleVideoAudioPlayerStateChanged;
		}
		
		public override void Refresh ()
		{
		}

		void HandleProgressChanged (object sender, SeekBar.ProgressChangedEventArgs e)
		{
			// Setting Progress in Show also raises ProgressChanged, with FromUser false; this
			// check stops that sync from writing the volume back and playing the feedback sound.
			if(e.FromUser)
			{
				AudioMgr.SetStreamVolume(Android.Media.Stream.Music, e.Progress, Android.Media.VolumeNotificationFlags.PlaySound);
			}
		}

        public void Show(bool show)
        {
            // Reads the current system music volume first, so changes made outside the slider (for
            // example with the hardware keys) show up before the bar expands or collapses.
            volumeBar.Progress = AudioMgr.GetStreamVolume(Android.Media.Stream.Music);
            MinMaxAudioBar(show, this.View); 
        }

        private void HandleRewindClicked (object sender, EventArgs e)
        {
        }
			
        void ToggleFullScreen(bool goFullScreen)
        {
            // Entering fullscreen sets the status bar fragment's view to the system bar height,
            // and leaving it collapses that view to 0; the two window flags are swapped so that
            // only one of them is set at a time.
            if(goFullScreen)
            {
                this.Activity.Window.AddFlags(WindowManagerFlags.Fullscreen);
                this.Activity.Window.ClearFlags(WindowManagerFlags.ForceNotFullscreen);
                statusBarFragment.View.LayoutParameters.Height = statusBarHeight;
            }
            else
            {
                this.Activity.Window.AddFlags(WindowManagerFlags.ForceNotFullscreen);
                this.Activity.Window.ClearFlags(WindowManagerFlags.Fullscreen);
                statusBarFragment.View.LayoutParameters.Height = 0;
            }
        }

        public int GetStatusBarHeight()
        {
            int result = 0;
            // Looks up the platform's status_bar_height dimension by name; GetIdentifier returns 0
            // when it is missing, and then the height stays 0.
            int resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
            if (resourceId > 0)
            {
                result = Resources.GetDimensionPixelSize(resourceId);
            }
            return result;
        }

        /// <summary>
        /// Animates the bar height between 0 and target. When expanding, it enters fullscreen at
        /// time 0, grows the height and arms the auto-hide timer at time 1. When collapsing, it
        /// shrinks the height, then at time 1 hides the view and leaves fullscreen.
        /// </summary>
        private class HideCollapseAnimation : Animation
        {
            View v;

            int target;

            bool max;

            View view;
            AudioBarFragment fragment;

            public HideCollapseAnimation(AudioBarFragment fragment, View v, int target, bool max)
            {
                this.v = v;
                this.target = target;
                this.max = max;
                this.fragment = fragment;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                if (max)
                {
                    // Snaps to the exact target at the end; with target 100 px, time 0.5 gives 50
                    // px and time 1 gives exactly 100 px.
                    v.LayoutParameters.Height = interpolatedTime == 1 ? target : (int)(target * interpolatedTime);

                    if (interpolatedTime == 0f)
                    {
                        fragment.ToggleFullScreen(true);
                    }
                    else
                    {
                        // fragment.timer is null after OnDestroyView, so an animation that ends
                        // after teardown leaves the timer alone.
                        if (interpolatedTime == 1f && fragment != null && fragment.timer != null)
                        {
                            fragment.timer.Change(TIMER_INTERVAL,TIMER_INTERVAL);
                        }

                        v.RequestLayout();
                    }
                }
                else
                {
                    // Collapsing ends with the view Gone instead of left at height 0, so it takes
                    // no layout space.
                    if (interpolatedTime == 1)
                    {
                        v.Visibility = ViewStates.Gone;
                        fragment.ToggleFullScreen(false);
                    }
                    else
                    {
                        // With target 100 px and time 0.25, the height is 100 - 25 = 75 px.
                        v.LayoutParameters.Height = target - (int)(target * interpolatedTime);
                        v.RequestLayout();
                    }
                }
            }

            /// <summary>
            /// Tells the framework the animation changes layout bounds, not just drawing.
            /// </summary>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }
			
        private void HandlePlayPauseClicked (object sender, EventArgs e)
        {
            // Stopping and re-arming restarts the countdown, so the bar stays a full 6000 ms after
            // each click.
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            timer.Change(TIMER_INTERVAL, TIMER_INTERVAL);


            // Any state other than PLAYING, paused or stopped alike, resumes the stream.
            if(AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING)
            {
                AppLogic.Instance.AudioVideoPlayerController.PauseAudioStream();
            }
            else
            {
                AppLogic.Instance.AudioVideoPlayerController.ResumeAudioStream();
            }
        }

        public void MinMaxAudioBar(bool max, View v)
        {
            // Repeated requests for the current state return here, before the timer or the
            // animation is touched.
            if (maxed == max)
            {
                return;
            }
            
            maxed = max;
            // Stops any pending hide so it cannot fire mid-animation; the expand animation re-arms
            // it when it ends, and the collapse path leaves it stopped.
            timer.Change(Timeout.Infinite, Timeout.Infinite);
            v.Measure(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            // The target height is a fixed 50 dp converted to pixels, for example 100 px at
            // density 2.0.
            int height = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 50, v.Context.Resources.DisplayMetrics);
            
            if (max)
            {
                // Expansion starts from zero height with the view made visible, so it grows in
                // from nothing.
                v.LayoutParameters.Height = 0;
                v.Visibility = ViewStates.Visible;
            }

            Animation animation = new HideCollapseAnimation(this, v, height, max);
            // The duration is the dp height times 4 ms: 100 px / 2.0 = 50, and 50 × 4 = 200 ms;
            // the int cast can drop a fraction at non-integral densities.
            animation.Duration = (int)(height / v.Context.Resources.DisplayMetrics.Density) * 4;
            
            v.StartAnimation(animation);
        }
	}
}
