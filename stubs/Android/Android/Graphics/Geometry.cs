// Stand-in for Mono.Android's Android.Graphics.Rect, RectF, PointF and Path (see README: stubs/Android).
namespace Android.Graphics
{
	public sealed class Rect : Java.Lang.Object
	{
		public int Left, Top, Right, Bottom;

		public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }

		public int Height() { return Bottom - Top; }

		public int Width() { return Right - Left; }
	}

	public class RectF : Java.Lang.Object
	{
		public float Left, Top, Right, Bottom;

		public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public class PointF : Java.Lang.Object
	{
		public float X, Y;

		public PointF(float x, float y) { X = x; Y = y; }
	}

	public class Path : Java.Lang.Object
	{
	}
}
