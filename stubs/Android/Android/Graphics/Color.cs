// Stand-in for Mono.Android's Android.Graphics.Color (see README: stubs/Android).
namespace Android.Graphics
{
	public struct Color
	{
		readonly int color;

		public Color(int argb) { color = argb; }

		public Color(int r, int g, int b, int a) { color = (a & 0xFF) << 24 | (r & 0xFF) << 16 | (g & 0xFF) << 8 | b & 0xFF; }

		public static Color Black { get { return new Color(unchecked((int)0xFF000000)); } }

		public static Color Transparent { get { return new Color(0); } }

		public static Color White { get { return new Color(-1); } }

		public static Color Argb(int alpha, int red, int green, int blue) { return new Color(red, green, blue, alpha); }

		public static Color Rgb(int red, int green, int blue) { return new Color(red, green, blue, 255); }

		public static implicit operator int(Color color) { return color.color; }

		public override string ToString() { return "#" + ((uint)color).ToString("X8"); }
	}
}
