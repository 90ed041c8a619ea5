// Stand-in for Mono.Android's Android.Runtime.JNINativeWrapper (see README: stubs/Android).
using System;

namespace Android.Runtime
{
	public static class JNINativeWrapper
	{
		public static Delegate CreateDelegate(Delegate dlg)
		{
			return dlg;
		}
	}
}
