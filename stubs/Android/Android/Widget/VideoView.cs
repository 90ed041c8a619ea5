// Stand-in for Mono.Android's Android.Widget.VideoView and MediaController (see README: stubs/Android).
using System;
using Android.Content;
using Android.Media;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class VideoView : View, MediaController.IMediaPlayerControl
	{
		public VideoView(Context context) : base(context) { }

		public VideoView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public VideoView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

		protected VideoView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public string VideoPath { get; private set; }

		public MediaController MediaController { get; private set; }

		public virtual int BufferPercentage { get { return 0; } }

		public virtual int CurrentPosition { get { return 0; } }

		public virtual int Duration { get { return -1; } }

		public virtual bool IsPlaying { get; private set; }

		public event EventHandler Completion;

		public event EventHandler<MediaPlayer.ErrorEventArgs> Error;

		public event EventHandler Prepared;

		public virtual bool CanPause() { return true; }

		public virtual bool CanSeekBackward() { return true; }

		public virtual bool CanSeekForward() { return true; }

		public virtual void Pause() { IsPlaying = false; }

		public virtual void Resume() { }

		public virtual void SeekTo(int msec) { }

		public void SetMediaController(MediaController controller) { MediaController = controller; }

		public void SetVideoPath(string path) { VideoPath = path; }

		public void SetVideoURI(Android.Net.Uri uri) { VideoPath = uri == null ? null : uri.ToString(); }

		public virtual void Start() { IsPlaying = true; }

		public virtual void StopPlayback() { IsPlaying = false; }
	}

	public class MediaController : FrameLayout
	{
		public MediaController(Context context) : base(context) { }

		internal View AnchorView { get; private set; }

		internal IMediaPlayerControl Player { get; private set; }

		public bool IsShowing { get; private set; }

		public virtual void Hide() { IsShowing = false; }

		public void SetAnchorView(View view) { AnchorView = view; }

		public virtual void SetMediaPlayer(IMediaPlayerControl player) { Player = player; }

		public virtual void Show(int timeout) { IsShowing = true; }

		public interface IMediaPlayerControl : IJavaObject
		{
			int BufferPercentage { get; }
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
