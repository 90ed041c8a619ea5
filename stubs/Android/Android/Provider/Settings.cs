// Stand-in for Mono.Android's Android.Provider.Settings.Secure (see README: stubs/Android): this device's fixed ANDROID_ID.
using Android.Content;

namespace Android.Provider
{
	public sealed class Settings : Java.Lang.Object
	{
		public sealed class Secure : Java.Lang.Object
		{
			public const string AndroidId = "android_id";

			public static string GetString(ContentResolver resolver, string name) { return name == AndroidId ? "5d3c1f9a8b2e4c70" : null; }
		}
	}
}
