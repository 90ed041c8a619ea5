// Stand-in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory (see README: stubs/Android): a bitmap knows its size, not its pixels.
namespace Android.Graphics
{
	public sealed class Bitmap : Java.Lang.Object
	{
		Bitmap(int width, int height, bool mutable) { Width = width; Height = height; IsMutable = mutable; }

		public int Density { get; set; } = 160;

		public int Height { get; }

		public bool IsMutable { get; }

		public bool IsRecycled { get; private set; }

		public int Width { get; }

		public Bitmap Copy(Config config, bool isMutable) { return new Bitmap(Width, Height, isMutable); }

		public void Recycle() { IsRecycled = true; }

		public static Bitmap CreateBitmap(int width, int height, Config config) { return new Bitmap(width, height, true); }

		internal static Bitmap Create(int width, int height) { return new Bitmap(width, height, false); }

		public sealed class Config : Java.Lang.Object
		{
			Config() { }

			public static Config Argb8888 { get; } = new Config();
		}
	}

	public class BitmapFactory : Java.Lang.Object
	{
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length) { return null; }
	}
}
