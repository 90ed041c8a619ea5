// Stand-in for Mono.Android's Java.Lang.IRunnable and Java.Lang.Runnable (see README: stubs/Android).
using System;
using Android.Runtime;

namespace Java.Lang
{
	[Register("java/lang/Runnable", "", "Java.Lang.IRunnableInvoker")]
	public interface IRunnable : IJavaObject
	{
		[Register("run", "()V", "GetRunHandler:Java.Lang.IRunnableInvoker")]
		void Run();
	}

	[Register("mono/java/lang/Runnable")]
	public sealed class Runnable : Object, IRunnable
	{
		readonly Action handler;

		public Runnable(Action handler)
		{
			this.handler = handler;
		}

		public void Run()
		{
			if (handler != null)
				handler();
		}
	}
}
