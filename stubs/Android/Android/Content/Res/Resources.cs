// Stand-in for Mono.Android's Android.Content.Res.Resources (see README: stubs/Android).
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		public virtual DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { Density = 1, ScaledDensity = 1, DensityDpi = 160, Xdpi = 160, Ydpi = 160 };

		public virtual int GetDimensionPixelSize(int id) { return 0; }

		public virtual Drawable GetDrawable(int id) { return null; }

		public virtual int GetIdentifier(string name, string defType, string defPackage) { return 0; }
	}
}
