/*
 * A video view subclass that raises events when playback is paused or resumed, keeps a paused
 * flag, and lets callers decide whether seeking is allowed. IsPaused is set to true only by Pause
 * and cleared by Resume, Start and StopPlayback. Pause and Resume fire their events after the base
 * call but before the flag changes, so handlers still see the previous state.
 */
using System;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Util;
using Android.App;
using Android.Media;

namespace SyleNia.UI
{
	public class CustomVideoView : VideoView
	{
		public CustomVideoView(Context context)
			: base (context)
		{
			Initialize ();
		}

		public CustomVideoView(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
			Initialize();
		}

		public CustomVideoView(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
			Initialize();
		}

		public CustomVideoView(IntPtr javaRef, Android.Runtime.JniHandleOwnership transfer)
			: base (javaRef, transfer)
		{
			Initialize ();
		}

		public event Action PauseTriggered;
		public event Action ResumeTriggered;

		public bool IsPaused { get; private set; }

		void Initialize()
		{
			
		}

		public override void Pause()
		{
			base.Pause();
			if (PauseTriggered != null)
			{
				PauseTriggered();
			}
			IsPaused = true;
		}

		public override void Resume()
		{
			base.Resume();
			if (ResumeTriggered != null)
			{
				ResumeTriggered();
			}
			IsPaused = false;
		}

		public override void StopPlayback()
		{
			base.StopPlayback();
			IsPaused = false;
		}

		public override void Start()
		{
			base.Start();
			IsPaused = false;
		}

		/// <summary>
		/// Defaults to false, so CanSeekBackward reports no backward seeking until a caller sets
		/// it.
		/// </summary>
		public bool EnableCanSeekBackwards { get; set; }

		public override bool CanSeekBackward()
		{
			return EnableCanSeekBackwards;
		}

		public bool EnableCanSeekForward { get; set; }

		public override bool CanSeekForward()
		{
			return EnableCanSeekForward;
		}

		/// <summary>
		/// Pausing is reported as possible whatever media is loaded, so the controller can always
		/// offer pause.
		/// </summary>
		public override bool CanPause()
		{
			return true;
		}
	}
}
