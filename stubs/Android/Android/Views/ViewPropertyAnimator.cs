// Stand-in for Mono.Android's Android.Views.ViewPropertyAnimator (see README: stubs/Android).
using Android.Animation;

namespace Android.Views
{
	public class ViewPropertyAnimator : Java.Lang.Object
	{
		internal ViewPropertyAnimator(View view) { View = view; }

		internal View View { get; }

		internal long Duration { get; private set; } = 300;

		internal Animator.IAnimatorListener Listener { get; private set; }

		public ViewPropertyAnimator Alpha(float value) { View.Alpha = value; return this; }

		public ViewPropertyAnimator SetDuration(long duration) { Duration = duration; return this; }

		public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener) { Listener = listener; return this; }
	}
}
