// Stand-in for Mono.Android's Android.Graphics.Canvas (see README: stubs/Android): it draws nothing and keeps the texts drawn on it.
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

		internal readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

		public void DrawText(string text, float x, float y, Paint paint) { Texts.Add(text); }

		public void Restore() { }

		public int Save() { return 1; }
	}
}
