// Stand-in for Mono.Android's Android.Content.IServiceConnection, ComponentName and Bind (see README: stubs/Android).
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
	public interface IServiceConnection : IJavaObject
	{
		void OnServiceConnected(ComponentName name, IBinder service);
		void OnServiceDisconnected(ComponentName name);
	}

	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName(string pkg, string cls) { }
	}

	[Flags]
	public enum Bind
	{
		AutoCreate = 1,
	}
}
