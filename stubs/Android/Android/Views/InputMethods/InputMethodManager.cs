// Stand-in for Mono.Android's Android.Views.InputMethods.InputMethodManager and HideSoftInputFlags (see README: stubs/Android).
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
	public sealed class InputMethodManager : Java.Lang.Object
	{
		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) { return false; }
	}

	[Flags]
	public enum HideSoftInputFlags
	{
	}
}
