// Stand-in for Mono.Android's Android.Runtime.IJavaObject (see README: stubs/Android).
using System;

namespace Android.Runtime
{
	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}
}
