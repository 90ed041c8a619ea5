// Stand-in for Mono.Android's Android.Widget.VideoView and MediaController (see README: stubs/Android).
// As on Android, the video view opens a new MediaPlayer for each source (and on Resume) and plays it once prepared
// if Start was asked for; its events come from that player (sender: the MediaPlayer).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class VideoView : View, MediaController.IMediaPlayerControl
	{
		bool targetPlaying;
		int seekWhenPrepared;

		public VideoView(Context context) : base(context) { }

		public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public VideoView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		protected VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string VideoPath { get; private set; }

		public MediaController MediaController { get; private set; }

		// The player of the current source, for the device.
		public MediaPlayer Player { get; private set; }

		bool InPlayback
		{
			get { return Player != null && Player.State >= MediaPlayer.PlayerState.Prepared && Player.State != MediaPlayer.PlayerState.Error && Player.State != MediaPlayer.PlayerState.End; }
		}

		public virtual int CurrentPosition { get { return InPlayback ? Player.CurrentPosition : 0; } }

		public virtual int Duration { get { return InPlayback ? Player.Duration : -1; } }

		public virtual bool IsPlaying { get { return InPlayback && Player.IsPlaying; } }

		public event EventHandler Completion;

		public event EventHandler<MediaPlayer.ErrorEventArgs> Error;

		public event EventHandler Prepared;

		public virtual bool CanPause() { return true; }

		public virtual bool CanSeekBackward() { return true; }

		public virtual bool CanSeekForward() { return true; }

		// As Android's VideoView: a touch while it plays back shows its controller, or hides it when shown.
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (e.Action == MotionEventActions.Down && InPlayback && MediaController != null)
			{
				if (MediaController.IsShowing)
					MediaController.Hide();
				else
					MediaController.Show();
			}
			return base.DispatchTouchEvent(e);
		}

		public virtual void Pause()
		{
			if (InPlayback && Player.IsPlaying)
				Player.Pause();
			targetPlaying = false;
		}

		public virtual void Resume() { OpenVideo(); }

		public virtual void SeekTo(int msec)
		{
			if (InPlayback)
			{
				Player.SeekTo(msec);
				seekWhenPrepared = 0;
			}
			else
				seekWhenPrepared = msec;
		}

		public void SetMediaController(MediaController controller)
		{
			MediaController?.Hide();
			MediaController = controller;
			if (controller == null)
				return;
			controller.SetMediaPlayer(this);
			controller.SetAnchorView(Parent as View ?? this);
		}

		public void SetVideoPath(string path)
		{
			VideoPath = path;
			seekWhenPrepared = 0;
			OpenVideo();
		}

		public void SetVideoURI(Android.Net.Uri uri) { SetVideoPath(uri == null ? null : uri.ToString()); }

		public virtual void Start()
		{
			if (InPlayback)
				Player.Start();
			targetPlaying = true;
		}

		public virtual void StopPlayback()
		{
			if (Player == null)
				return;
			Player.Stop();
			Player.Release();
			Player = null;
			targetPlaying = false;
		}

		void OpenVideo()
		{
			if (VideoPath == null)
				return;
			Player?.Release();
			var player = Player = new MediaPlayer { HasVideo = true };
			player.Prepared += (sender, e) => {
				Prepared?.Invoke(player, e);
				if (player != Player)
					return;
				if (seekWhenPrepared != 0)
					SeekTo(seekWhenPrepared);
				if (targetPlaying)
				{
					Start();
					MediaController?.Show(3000);
				}
			};
			player.Completion += (sender, e) => {
				targetPlaying = false;
				MediaController?.Hide();
				Completion?.Invoke(player, e);
			};
			player.Error += (sender, e) => {
				targetPlaying = false;
				MediaController?.Hide();
				Error?.Invoke(player, e);
			};
			player.SetDataSource(VideoPath);
			player.PrepareAsync();
		}
	}

	// As Android's controller: shown in the anchor's window with its pause/play button and its seek bar (position of
	// duration in 1000 steps), which act on the player it was given.
	public class MediaController : FrameLayout
	{
		const int DefaultTimeout = 3000;
		readonly ImageButton pauseButton;
		readonly SeekBar progress;
		IMediaPlayerControl player;
		View anchor;
		int shown;

		public MediaController(Context context) : base(context)
		{
			// The ids of Android's own controller layout.
			pauseButton = new ImageButton(context, null) { Id = ResourceTable.IdOrNew("pause") };
			pauseButton.Click += (sender, e) => {
				if (player.IsPlaying)
					player.Pause();
				else
					player.Start();
				Show(DefaultTimeout);
			};
			progress = new SeekBar(context, null) { Id = ResourceTable.IdOrNew("mediacontroller_progress"), Max = 1000 };
			progress.ProgressChanged += (sender, e) => {
				if (!e.FromUser)
					return;
				player.SeekTo((int)((long)player.Duration * e.Progress / 1000));
				Show(DefaultTimeout);
			};
			AddView(pauseButton);
			AddView(progress);
		}

		public bool IsShowing { get; private set; }

		public virtual void Hide()
		{
			if (IsShowing)
				(Parent as ViewGroup)?.RemoveView(this);
			IsShowing = false;
		}

		public void SetAnchorView(View view) { anchor = view; }

		public virtual void SetMediaPlayer(IMediaPlayerControl player) { this.player = player; }

		public virtual void Show() { Show(DefaultTimeout); }

		// Shown for timeout ms (0: until Hide), as Android's controller fades out.
		public virtual void Show(int timeout)
		{
			if (!IsShowing && anchor != null)
			{
				pauseButton.Enabled = player.CanPause();
				progress.Enabled = player.CanSeekBackward() || player.CanSeekForward();
				(anchor.RootView.FindViewById(Android.Resource.Id.Content) as ViewGroup)?.AddView(this);
				IsShowing = true;
			}
			pauseButton.SetImageResource(player.IsPlaying ? Android.Resource.Drawable.IcMediaPause : Android.Resource.Drawable.IcMediaPlay);
			if (player.Duration > 0)
				progress.Progress = (int)(1000L * player.CurrentPosition / player.Duration);
			int show = ++shown;
			if (timeout != 0)
				PostDelayed(() => {
					if (show == shown && IsShowing)
						Hide();
				}, timeout);
		}

		public interface IMediaPlayerControl : IJavaObject
		{
			int CurrentPosition { get; }
			int Duration { get; }
			bool IsPlaying { get; }
			bool CanPause();
			bool CanSeekBackward();
			bool CanSeekForward();
			void Pause();
			void SeekTo(int pos);
			void Start();
		}
	}
}
