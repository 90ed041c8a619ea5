// Stand-in for Mono.Android's Android.Views.Animations types: Animation, TranslateAnimation, Transformation, IInterpolator, LinearInterpolator (see README: stubs/Android).
using System;
using Android.Runtime;

namespace Android.Views.Animations
{
	public abstract class Animation : Java.Lang.Object
	{
		protected Animation() { }

		public long Duration { get; set; }

		public IInterpolator Interpolator { get; set; }

		public int RepeatCount { get; set; }

		public event EventHandler<AnimationEndEventArgs> AnimationEnd;

		protected virtual void ApplyTransformation(float interpolatedTime, Transformation t) { }

		public virtual bool WillChangeBounds() { return true; }

		internal void RaiseAnimationEnd() { AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)); }

		public partial class AnimationEndEventArgs : EventArgs
		{
			public AnimationEndEventArgs(Animation animation) { Animation = animation; }

			public Animation Animation { get; }
		}
	}

	public class TranslateAnimation : Animation
	{
		public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
		{
			FromXDelta = fromXDelta;
			ToXDelta = toXDelta;
			FromYDelta = fromYDelta;
			ToYDelta = toYDelta;
		}

		internal float FromXDelta { get; }
		internal float ToXDelta { get; }
		internal float FromYDelta { get; }
		internal float ToYDelta { get; }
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
