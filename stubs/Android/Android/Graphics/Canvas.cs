// Stand-in for Mono.Android's Android.Graphics.Canvas (see README: stubs/Android): it draws nothing, but keeps the texts
// drawn on it and how far across it paint was laid (DrawPaint within the clip), so the host can tell what a self-drawing view shows.
using System;
using System.Collections.Generic;

namespace Android.Graphics
{
	public class Canvas : Java.Lang.Object
	{
		RectF clip;
		readonly Stack<RectF> saved = new Stack<RectF>();

		public Canvas(Bitmap bitmap) : this(bitmap.Width, bitmap.Height) { }

		internal Canvas(int width, int height) { Width = width; clip = new RectF(0, 0, width, height); }

		// The right edge of the painted area, 0 when nothing was painted.
		internal float PaintedRight { get; private set; }

		public int Width { get; }

		public bool ClipRect(RectF rect)
		{
			clip = new RectF(Math.Max(clip.Left, rect.Left), Math.Max(clip.Top, rect.Top), Math.Min(clip.Right, rect.Right), Math.Min(clip.Bottom, rect.Bottom));
			return clip.Right > clip.Left && clip.Bottom > clip.Top;
		}

		public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint) { }

		public void DrawColor(Color color, PorterDuff.Mode mode) { }

		public void DrawPaint(Paint paint)
		{
			if (clip.Right > clip.Left && clip.Bottom > clip.Top)
				PaintedRight = Math.Max(PaintedRight, clip.Right);
		}

		public void DrawRect(RectF rect, Paint paint) { }

		internal readonly List<string> Texts = new List<string>();

		public void DrawText(string text, float x, float y, Paint paint) { Texts.Add(text); }

		public void Restore() { clip = saved.Pop(); }

		public int Save()
		{
			saved.Push(clip);
			return saved.Count;
		}
	}
}
