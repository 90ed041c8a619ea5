// Stand-in for Mono.Android's Android.OS.IBinder (see README: stubs/Android).
namespace Android.OS
{
	public interface IBinder : Android.Runtime.IJavaObject
	{
	}
}
