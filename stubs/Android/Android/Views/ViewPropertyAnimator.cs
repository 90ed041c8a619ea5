// Stand-in for Mono.Android's Android.Views.ViewPropertyAnimator (see README: stubs/Android).
// The properties asked for in one UI turn start together on the next; after the duration they take their end values.
// A new animation of a view cancels the one still running, as both animate the same property (only Alpha is used).
using Android.Animation;

namespace Android.Views
{
	public class ViewPropertyAnimator : Java.Lang.Object
	{
		readonly View view;
		long duration = 300;
		Animator.IAnimatorListener listener;
		Run pending, running;

		internal ViewPropertyAnimator(View view) { this.view = view; }

		public ViewPropertyAnimator Alpha(float value)
		{
			if (pending == null)
			{
				pending = new Run();
				view.Post(Start);
			}
			pending.Alpha = value;
			return this;
		}

		public ViewPropertyAnimator SetDuration(long duration) { this.duration = duration; return this; }

		public ViewPropertyAnimator SetListener(Animator.IAnimatorListener listener) { this.listener = listener; return this; }

		void Start()
		{
			var run = pending;
			pending = null;
			run.Listener = listener;
			if (running != null && !running.Done)
			{
				running.Done = true;
				running.Listener?.OnAnimationCancel(running);
				running.Listener?.OnAnimationEnd(running);
			}
			running = run;
			run.Listener?.OnAnimationStart(run);
			view.PostDelayed(() => {
				if (run.Done)
					return;
				run.Done = true;
				view.Alpha = run.Alpha;
				run.Listener?.OnAnimationEnd(run);
			}, duration);
		}

		sealed class Run : Animator
		{
			public float Alpha;
			public bool Done;
			public IAnimatorListener Listener;
		}
	}
}
