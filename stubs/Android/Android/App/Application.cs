// Stand-in for Mono.Android's Android.App.Application (see README: stubs/Android).
using System;
using System.Threading;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
	public class Application : ContextWrapper
	{
		public Application() { }

		protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public static Context Context { get; internal set; }

		public static SynchronizationContext SynchronizationContext { get; internal set; }

		public virtual void OnCreate() { }
	}
}
