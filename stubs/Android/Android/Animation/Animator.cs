// Stand-in for Mono.Android's Android.Animation.Animator and its listener interface (see README: stubs/Android).
using Android.Runtime;

namespace Android.Animation
{
	public abstract class Animator : Java.Lang.Object
	{
		[Register("android/animation/Animator$AnimatorListener", "", "Android.Animation.Animator/IAnimatorListenerInvoker")]
		public interface IAnimatorListener : IJavaObject
		{
			void OnAnimationCancel(Animator animation);
			void OnAnimationEnd(Animator animation);
			void OnAnimationRepeat(Animator animation);
			void OnAnimationStart(Animator animation);
		}
	}
}
