// Stand-in for Mono.Android's Android.Widget.ProgressBar and SeekBar (see README: stubs/Android).
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class ProgressBar : View
	{
		int progress;

		public ProgressBar(Context context) : base(context) { }

		public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public bool Indeterminate { get; set; }

		public int Max { get; set; } = 100;

		public int Progress
		{
			get { return progress; }
			set { SetProgress(value, false); }
		}

		internal virtual void SetProgress(int value, bool fromUser) { progress = Math.Max(0, Math.Min(Max, value)); }
	}

	public class SeekBar : ProgressBar
	{
		public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

		// The thumb follows the finger: progress from its x position across the bar.
		public override bool DispatchTouchEvent(MotionEvent e)
		{
			if (!Enabled)
				return false;
			if (Width > 0)
				SetProgress((int)Math.Round(Max * e.X / Width), true);
			return true;
		}

		internal override void SetProgress(int value, bool fromUser)
		{
			var old = Progress;
			base.SetProgress(value, fromUser);
			if (old != Progress)
				ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(Progress, fromUser));
		}

		public partial class ProgressChangedEventArgs : EventArgs
		{
			public ProgressChangedEventArgs(int progress, bool fromUser) { Progress = progress; FromUser = fromUser; }

			public bool FromUser { get; }

			public int Progress { get; }
		}
	}
}
