// Stand-in for Mono.Android's Android.OS.Handler (see README: stubs/Android).
using System;

namespace Android.OS
{
	public class Handler : Java.Lang.Object
	{
		public Handler() { }

		public Handler(Looper looper) { }

		public bool Post(Action action) { return true; }

		public bool PostDelayed(Action action, long delayMillis) { return true; }

		public void RemoveCallbacks(Action action) { }
	}
}
