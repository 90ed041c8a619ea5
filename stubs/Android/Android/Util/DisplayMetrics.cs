// Stand-in for Mono.Android's Android.Util.DisplayMetrics (see README: stubs/Android).
namespace Android.Util
{
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density;
		public int HeightPixels;
		public float ScaledDensity;
		public int WidthPixels;
		public float Xdpi;
	}
}
