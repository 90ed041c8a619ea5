// Stand-in for Mono.Android's Android.Views.Animations types: Animation, TranslateAnimation, Transformation, IInterpolator, LinearInterpolator (see README: stubs/Android).
// A started animation is driven on the UI thread by ticks of its view: ApplyTransformation from 0 to 1 over Duration.
using System;
using Android.Runtime;

namespace Android.Views.Animations
{
	public abstract class Animation : Java.Lang.Object
	{
		readonly Transformation transformation = new Transformation();
		View view;
		long startTime;
		int run, repeated;
		bool started, ended;

		public long Duration { get; set; }

		public IInterpolator Interpolator { get; set; }

		public int RepeatCount { get; set; }

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }

		public virtual bool WillChangeBounds() { return true; }

		internal void Start(View target)
		{
			view = target;
			started = ended = false;
			repeated = 0;
			int current = ++run;
			target.Post(() => Tick(current));
		}

		// As Animation.detach on View.ClearAnimation: a running animation ends.
		internal void Detach()
		{
			run++;
			if (started && !ended)
			{
				ended = true;
				AnimationEnd?.Invoke(this, new AnimationEndEventArgs());
			}
		}

		void Tick(int current)
		{
			if (current != run || view.Animation != this || view.Handle == IntPtr.Zero)
				return;
			long now = Environment.TickCount64;
			if (!started)
			{
				started = true;
				startTime = now;
			}
			float time = Duration <= 0 ? 1f : Math.Min(1f, (now - startTime) / (float)Duration);
			ApplyTransformation(Interpolator != null ? Interpolator.GetInterpolation(time) : time == 1f ? 1f : (float)(Math.Cos((time + 1) * Math.PI) / 2 + 0.5), transformation);
			if (current != run)
				return;
			if (time == 1f && (RepeatCount == -1 || repeated < RepeatCount))
			{
				repeated++;
				startTime = now;
			}
			else if (time == 1f)
			{
				ended = true;
				AnimationEnd?.Invoke(this, new AnimationEndEventArgs());
				if (view.Animation == this)
					view.ClearAnimation();
				return;
			}
			if (current == run)
				view.PostDelayed(() => Tick(current), Math.Max(16, Duration / 60));
		}

		public partial class AnimationEndEventArgs : EventArgs
		{
		}
	}

	public class TranslateAnimation : Animation
	{
		public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta) { }
	}

	public class Transformation : Java.Lang.Object
	{
	}

	public interface IInterpolator : IJavaObject
	{
		float GetInterpolation(float input);
	}

	public class LinearInterpolator : Java.Lang.Object, IInterpolator
	{
		public float GetInterpolation(float input) { return input; }
	}
}
