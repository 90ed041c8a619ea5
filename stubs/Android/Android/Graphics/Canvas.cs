// Stand-in for Mono.Android's Android.Graphics.Canvas (see README: stubs/Android): it draws nothing.
namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		public Canvas(Bitmap bitmap) { Bitmap = bitmap; }

		internal Canvas(int width, int height) { Width = width; Height = height; }

		internal Bitmap Bitmap { get; }

		public int Height { get; }

		public int Width { get; }

		public bool ClipRect(RectF rect) { return true; }

		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }

		public void DrawColor(Color color, PorterDuff.Mode mode) { }

		public void DrawPaint(Paint paint) { }

		public void DrawRect(RectF rect, Paint paint) { }

		public void DrawText(string text, float x, float y, Paint paint) { }

		public void Restore() { }

		public int Save() { return 1; }
	}
}
