// Stand-in for Mono.Android's Java.Util.Concurrent.Atomic.AtomicInteger (see README: stubs/Android).
using System.Threading;

namespace Java.Util.Concurrent.Atomic
{
	public class AtomicInteger : Java.Lang.Object
	{
		int value;

		public AtomicInteger(int initialValue) { value = initialValue; }

		public int Get() { return Volatile.Read(ref value); }

		public bool CompareAndSet(int expect, int update) { return Interlocked.CompareExchange(ref value, update, expect) == expect; }
	}
}
