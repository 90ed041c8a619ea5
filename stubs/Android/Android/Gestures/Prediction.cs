// Stand-in for Mono.Android's Android.Gestures.Prediction (see README: stubs/Android); it makes `using Android.Gestures;` resolve.
namespace Android.Gestures
{
	public class Prediction : Java.Lang.Object
	{
	}
}
