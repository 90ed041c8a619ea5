// Stand-in for Mono.Android's Android.OS.Looper (see README: stubs/Android).
namespace Android.OS
{
	public sealed class Looper : Java.Lang.Object
	{
		public static Looper MainLooper { get; internal set; }

		public static Looper MyLooper() { return null; }
	}
}
