// Stand-in for Mono.Android's Android.Media.MediaPlayer with its event args, MediaInfo and MediaError (see README: stubs/Android).
using System;

namespace Android.Media
{
	public class MediaPlayer : Java.Lang.Object
	{
		public MediaPlayer() { }

		public string DataSource { get; private set; }

		public Stream AudioStreamType { get; private set; }

		public virtual int CurrentPosition { get { return 0; } }

		public virtual int Duration { get { return 0; } }

		public virtual bool IsPlaying { get; private set; }

		public virtual int VideoHeight { get { return 0; } }

		public virtual int VideoWidth { get { return 0; } }

		public event EventHandler<BufferingUpdateEventArgs> BufferingUpdate;

		public event EventHandler Completion;

		public event EventHandler<ErrorEventArgs> Error;

		public event EventHandler<InfoEventArgs> Info;

		public event EventHandler Prepared;

		public event EventHandler<VideoSizeChangedEventArgs> VideoSizeChanged;

		public virtual void Pause() { IsPlaying = false; }

		public virtual void PrepareAsync() { }

		public virtual void Reset() { IsPlaying = false; DataSource = null; }

		public void SetAudioStreamType(Stream streamtype) { AudioStreamType = streamtype; }

		public void SetDataSource(string path) { DataSource = path; }

		public virtual void Start() { IsPlaying = true; }

		public virtual void Stop() { IsPlaying = false; }

		public partial class BufferingUpdateEventArgs : EventArgs
		{
			public BufferingUpdateEventArgs(MediaPlayer mp, int percent) { Mp = mp; Percent = percent; }

			public MediaPlayer Mp { get; }

			public int Percent { get; }
		}

		public partial class ErrorEventArgs : EventArgs
		{
			public ErrorEventArgs(bool handled, MediaPlayer mp, MediaError what, int extra) { Handled = handled; Mp = mp; What = what; Extra = extra; }

			public int Extra { get; }

			public bool Handled { get; set; }

			public MediaPlayer Mp { get; }

			public MediaError What { get; }
		}

		public partial class InfoEventArgs : EventArgs
		{
			public InfoEventArgs(bool handled, MediaPlayer mp, MediaInfo what, int extra) { Handled = handled; Mp = mp; What = what; Extra = extra; }

			public int Extra { get; }

			public bool Handled { get; set; }

			public MediaPlayer Mp { get; }

			public MediaInfo What { get; }
		}

		public partial class VideoSizeChangedEventArgs : EventArgs
		{
			public VideoSizeChangedEventArgs(MediaPlayer mp, int width, int height) { Mp = mp; Width = width; Height = height; }

			public int Height { get; }

			public MediaPlayer Mp { get; }

			public int Width { get; }
		}
	}

	public enum MediaInfo
	{
		Unknown = 1,
		BufferingStart = 701,
		BufferingEnd = 702,
	}

	public enum MediaError
	{
		Unknown = 1,
		ServerDied = 100,
	}
}
