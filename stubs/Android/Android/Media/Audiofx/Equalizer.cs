// Stand-in for Mono.Android's Android.Media.Audiofx.Equalizer (see README: stubs/Android); it makes `using Android.Media.Audiofx;` resolve.
namespace Android.Media.Audiofx
{
	public class Equalizer : Java.Lang.Object
	{
	}
}
