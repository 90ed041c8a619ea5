// Stand-in for Mono.Android's Android.Hardware.SensorManager (see README: stubs/Android); it makes `using Android.Hardware;` resolve.
namespace Android.Hardware
{
	public abstract class SensorManager : Java.Lang.Object
	{
	}
}
