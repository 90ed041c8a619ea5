// Stand-in for Mono.Android's Android.Graphics.Typeface and TypefaceStyle (see README: stubs/Android).
using Android.Content.Res;

namespace Android.Graphics
{
	public class Typeface : Java.Lang.Object
	{
		Typeface() { }

		public static Typeface CreateFromAsset(AssetManager mgr, string path)
		{
			if (!mgr.Exists(path))
				throw new System.InvalidOperationException("native typeface cannot be made: " + path);
			return new Typeface();
		}
	}

	public enum TypefaceStyle
	{
		Normal = 0,
	}
}
