// Stand-in for Mono.Android's Android.Renderscripts.RenderScript (see README: stubs/Android); it makes `using Android.Renderscripts;` resolve.
namespace Android.Renderscripts
{
	public class RenderScript : Java.Lang.Object
	{
	}
}
