// Stand-in for Mono.Android's Android.OS.Handler (see README: stubs/Android): posts to its looper's queue.
using System;

namespace Android.OS
{
	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler(Looper looper) { this.looper = looper; }

		public bool Post(Action action) { return PostDelayed(action, 0); }

		public bool PostDelayed(Action action, long delayMillis)
		{
			looper.Enqueue(this, action, delayMillis);
			return true;
		}

		public void RemoveCallbacks(Action action) { looper.Remove(this, action); }
	}
}
