// Stand-in for Mono.Android's Android.Content.Context (see README: stubs/Android).
using System;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object
	{
		protected Context()
		{
		}

		protected Context(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}
	}
}
