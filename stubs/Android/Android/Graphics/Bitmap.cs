// Stand-in for Mono.Android's Android.Graphics.Bitmap and BitmapFactory (see README: stubs/Android): a bitmap knows its size
// (read from the PNG, GIF or JPEG header), not its pixels.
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
		public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
		{
			if (data == null || length < 24)
				return null;
			int At(int i) { return data[offset + i]; }
			if (At(0) == 0x89 && At(1) == 'P' && At(2) == 'N' && At(3) == 'G')
				return Bitmap.Create(At(16) << 24 | At(17) << 16 | At(18) << 8 | At(19), At(20) << 24 | At(21) << 16 | At(22) << 8 | At(23));
			if (At(0) == 'G' && At(1) == 'I' && At(2) == 'F')
				return Bitmap.Create(At(6) | At(7) << 8, At(8) | At(9) << 8);
			if (At(0) == 0xFF && At(1) == 0xD8)
				for (int i = 2; i + 9 < length && At(i) == 0xFF; i += 2 + (At(i + 2) << 8 | At(i + 3)))
				{
					var marker = At(i + 1);
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
						return Bitmap.Create(At(i + 7) << 8 | At(i + 8), At(i + 5) << 8 | At(i + 6));
				}
			return null;
		}

		public static Bitmap DecodeFile(string pathName)
		{
			var data = System.IO.File.ReadAllBytes(pathName);
			return DecodeByteArray(data, 0, data.Length);
		}
	}
}
