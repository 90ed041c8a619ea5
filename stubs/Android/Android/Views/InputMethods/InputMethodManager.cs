// Stand-in for Mono.Android's Android.Views.InputMethods.InputMethodManager and HideSoftInputFlags (see README: stubs/Android).
using System;
using Android.OS;

namespace Android.Views.InputMethods
{
	public sealed class InputMethodManager : Java.Lang.Object
	{
		// How often the app asked to hide the soft keyboard, for the device.
		public int HideSoftInputRequests { get; private set; }

		public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags)
		{
			HideSoftInputRequests++;
			return false;
		}
	}

	[Flags]
	public enum HideSoftInputFlags
	{
	}
}
