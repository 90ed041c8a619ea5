// Stand-in for Mono.Android's Android.Media.MediaPlayer with its event args, MediaInfo and MediaError (see README: stubs/Android).
// A player that decodes nothing: it goes through Android's states, checks once on prepare that its source can be
// fetched (a playlist with #EXT-X-ENDLIST gives the duration, anything else plays without end), lets the position run
// with the clock while started, and raises its events on the UI thread.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Android.OS;

namespace Android.Media
{
	public class MediaPlayer : Java.Lang.Object
	{
		readonly Handler handler = new Handler(Looper.MainLooper);
		int duration, position, version;
		long startedAt;
		bool rendered;

		public PlayerState State { get; private set; }

		public string DataSource { get; private set; }

		internal bool HasVideo { get; set; }

		public virtual int CurrentPosition
		{
			get
			{
				if (State != PlayerState.Started)
					return position;
				long now = position + Environment.TickCount64 - startedAt;
				return (int)(duration > 0 ? Math.Min(now, duration) : now);
			}
		}

		public virtual int Duration { get { return InPlayback ? duration : 0; } }

		public virtual bool IsPlaying { get { return State == PlayerState.Started; } }

		public virtual int VideoHeight { get { return HasVideo && InPlayback ? 720 : 0; } }

		public virtual int VideoWidth { get { return HasVideo && InPlayback ? 1280 : 0; } }

		bool InPlayback { get { return State >= PlayerState.Prepared && State <= PlayerState.PlaybackCompleted; } }

		public event EventHandler<BufferingUpdateEventArgs> BufferingUpdate;

		public event EventHandler Completion;

		public event EventHandler<ErrorEventArgs> Error;

		public event EventHandler<InfoEventArgs> Info;

		public event EventHandler Prepared;

		public event EventHandler<VideoSizeChangedEventArgs> VideoSizeChanged;

		public virtual void Pause()
		{
			if (State == PlayerState.Started)
			{
				position = CurrentPosition;
				Enter(PlayerState.Paused);
			}
			else if (State != PlayerState.Paused && State != PlayerState.PlaybackCompleted)
				Fail();
		}

		public virtual void PrepareAsync()
		{
			if (State != PlayerState.Initialized && State != PlayerState.Stopped)
				throw new InvalidOperationException("prepareAsync called in state " + State);
			Enter(PlayerState.Preparing);
			int current = version;
			var source = DataSource;
			Task.Run(() => Probe(source)).ContinueWith(probe => handler.Post(() => {
				if (current != version)
					return;
				if (!probe.IsCompletedSuccessfully || probe.Result == null)
				{
					Fail();
					return;
				}
				duration = probe.Result.Value;
				position = 0;
				rendered = false;
				Enter(PlayerState.Prepared);
				BufferingUpdate?.Invoke(this, new BufferingUpdateEventArgs(100));
				Prepared?.Invoke(this, EventArgs.Empty);
			}));
		}

		public void Release()
		{
			Enter(PlayerState.End);
		}

		public virtual void Reset()
		{
			Enter(PlayerState.Idle);
			DataSource = null;
			position = 0;
		}

		public virtual void SeekTo(int msec)
		{
			if (!InPlayback || State == PlayerState.Stopped)
			{
				Fail();
				return;
			}
			position = Math.Max(0, duration > 0 ? Math.Min(msec, duration) : msec);
			if (State == PlayerState.Started)
				Play();
		}

		public void SetAudioStreamType(Stream streamtype) { }

		public void SetDataSource(string path)
		{
			if (State != PlayerState.Idle)
				throw new InvalidOperationException("setDataSource called in state " + State);
			DataSource = path;
			State = PlayerState.Initialized;
		}

		public virtual void Start()
		{
			if (State == PlayerState.Started)
				return;
			if (State != PlayerState.Prepared && State != PlayerState.Paused && State != PlayerState.PlaybackCompleted)
			{
				Fail();
				return;
			}
			if (State == PlayerState.PlaybackCompleted)
				position = 0;
			Play();
			if (HasVideo && !rendered)
			{
				rendered = true;
				handler.Post(() => {
					if (!InPlayback)
						return;
					VideoSizeChanged?.Invoke(this, new VideoSizeChangedEventArgs(VideoWidth, VideoHeight));
					Info?.Invoke(this, new InfoEventArgs(true, this, (MediaInfo)3, 0));
				});
			}
		}

		public virtual void Stop()
		{
			if (State == PlayerState.Idle || State == PlayerState.Initialized || State == PlayerState.Error)
				Fail();
			else
			{
				position = 0;
				Enter(PlayerState.Stopped);
			}
		}

		void Enter(PlayerState state)
		{
			version++;
			State = state;
		}

		void Play()
		{
			Enter(PlayerState.Started);
			startedAt = Environment.TickCount64;
			if (duration <= 0)
				return;
			int current = version;
			handler.PostDelayed(() => {
				if (current != version)
					return;
				position = duration;
				Enter(PlayerState.PlaybackCompleted);
				Completion?.Invoke(this, EventArgs.Empty);
			}, duration - position);
		}

		// As Android: a call in the wrong state (other than Idle) moves the player to Error and reports it.
		void Fail()
		{
			if (State == PlayerState.Idle || State == PlayerState.End)
				return;
			Enter(PlayerState.Error);
			int current = version;
			handler.Post(() => {
				if (current != version)
					return;
				var args = new ErrorEventArgs(true, MediaError.Unknown);
				Error?.Invoke(this, args);
				if (!args.Handled)
					Completion?.Invoke(this, EventArgs.Empty);
			});
		}

		// The duration in ms (-1: no end) if the source can be fetched, else null. A loopback URL is fetched directly,
		// any other through the default proxy.
		static async Task<int?> Probe(string source)
		{
			try
			{
				if (!System.Uri.TryCreate(source, UriKind.Absolute, out var uri))
					return null;
				if (uri.IsFile)
					return File.Exists(uri.LocalPath) ? -1 : (int?)null;
				if (uri.Scheme != "http" && uri.Scheme != "https")
					return null;
				using (var client = new HttpClient(new HttpClientHandler { UseProxy = !uri.IsLoopback }) { Timeout = TimeSpan.FromSeconds(30) })
				using (var response = await client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
				{
					if (!response.IsSuccessStatusCode)
						return null;
					if (!uri.AbsolutePath.EndsWith(".m3u8", StringComparison.OrdinalIgnoreCase))
						return -1;
					var lines = (await response.Content.ReadAsStringAsync()).Split('\n').Select(l => l.Trim()).ToList();
					int variant = lines.FindIndex(l => l.StartsWith("#EXT-X-STREAM-INF", StringComparison.Ordinal));
					if (variant >= 0 && variant + 1 < lines.Count)
						return await Probe(new System.Uri(uri, lines[variant + 1]).ToString());
					if (!lines.Contains("#EXT-X-ENDLIST"))
						return -1;
					return (int)(1000 * lines.Select(l => Regex.Match(l, @"^#EXTINF:([0-9.]+)")).Where(m => m.Success)
						.Sum(m => double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture)));
				}
			}
			catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException || e is IOException)
			{
				return null;
			}
		}

		public enum PlayerState
		{
			Idle,
			Initialized,
			Preparing,
			Prepared,
			Started,
			Paused,
			Stopped,
			PlaybackCompleted,
			Error,
			End,
		}

		public partial class BufferingUpdateEventArgs : EventArgs
		{
			public BufferingUpdateEventArgs(int percent) { Percent = percent; }

			public int Percent { get; }
		}

		public partial class ErrorEventArgs : EventArgs
		{
			public ErrorEventArgs(bool handled, MediaError what) { Handled = handled; What = what; }

			public bool Handled { get; set; }

			public MediaError What { get; }
		}

		public partial class InfoEventArgs : EventArgs
		{
			public InfoEventArgs(bool handled, MediaPlayer mp, MediaInfo what, int extra) { What = what; }

			public MediaInfo What { get; }
		}

		public partial class VideoSizeChangedEventArgs : EventArgs
		{
			public VideoSizeChangedEventArgs(int width, int height) { Width = width; Height = height; }

			public int Height { get; }

			public int Width { get; }
		}
	}

	public enum MediaInfo
	{
		BufferingStart = 701,
		BufferingEnd = 702,
	}

	public enum MediaError
	{
		Unknown = 1,
	}
}
