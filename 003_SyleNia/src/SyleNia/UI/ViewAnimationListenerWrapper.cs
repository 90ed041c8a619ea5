using System;
using Android.Animation;

namespace SyleNia.UI
{
	/// <summary>
	/// Hands an animator's events on as (event, id of the animation).
	/// </summary>
	public class ViewAnimationListenerWrapper : Java.Lang.Object, Animator.IAnimatorListener
	{
		public enum TYPE
		{
			START,
			END,
			CANCEL,
			REPEAT
		}

		private Action<TYPE, int> callback;
		private int id;

		public ViewAnimationListenerWrapper(Action<TYPE, int> callback, int id)
		{
			this.callback = callback;
			this.id = id;
		}

		public void OnAnimationStart(Animator animation)
		{
			callback(TYPE.START, id);
		}

		public void OnAnimationEnd(Animator animation)
		{
			callback(TYPE.END, id);
		}

		public void OnAnimationCancel(Animator animation)
		{
			callback(TYPE.CANCEL, id);
		}

		public void OnAnimationRepeat(Animator animation)
		{
			callback(TYPE.REPEAT, id);
		}
	}
}
