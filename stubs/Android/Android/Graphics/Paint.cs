// Stand-in for Mono.Android's Android.Graphics.Paint, PaintFlags, Shader, LinearGradient, PorterDuff and Xfermodes (see README: stubs/Android).
using System;

namespace Android.Graphics
{
	public class Paint : Java.Lang.Object
	{
		public Paint() { }

		public Paint(PaintFlags flags) { }

		public int Alpha { get; set; } = 255;

		public bool AntiAlias { get; set; }

		public Color Color { get; set; }

		public Shader Shader { get; private set; }

		public float StrokeWidth { get; set; }

		public float TextSize { get; set; } = 12;

		public void ClearShadowLayer() { }

		public Shader SetShader(Shader shader) { Shader = shader; return shader; }

		public void SetShadowLayer(float radius, float dx, float dy, Color shadowColor) { }

		public void SetStyle(Style style) { }

		public Typeface SetTypeface(Typeface typeface) { return typeface; }

		public Xfermode SetXfermode(Xfermode xfermode) { return xfermode; }

		public sealed class Style : Java.Lang.Object
		{
			Style() { }

			public static Style Fill { get; } = new Style();

			public static Style Stroke { get; } = new Style();
		}
	}

	[Flags]
	public enum PaintFlags
	{
		AntiAlias = 1,
		FilterBitmap = 2,
		Dither = 4,
	}

	public class Shader : Java.Lang.Object
	{
		public sealed class TileMode : Java.Lang.Object
		{
			TileMode() { }

			public static TileMode Clamp { get; } = new TileMode();
		}
	}

	public class LinearGradient : Shader
	{
		public LinearGradient(float x0, float y0, float x1, float y1, int[] colors, float[] positions, TileMode tile) { }
	}

	public class PorterDuff : Java.Lang.Object
	{
		public sealed class Mode : Java.Lang.Object
		{
			Mode() { }

			public static Mode DstIn { get; } = new Mode();
		}
	}

	public class Xfermode : Java.Lang.Object
	{
	}

	public class PorterDuffXfermode : Xfermode
	{
		public PorterDuffXfermode(PorterDuff.Mode mode) { }
	}
}
