// Stand-in for Mono.Android's Android.Widget.ImageView and ImageButton (see README: stubs/Android).
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class ImageView : View
	{
		public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public Drawable Drawable { get; private set; }

		public void SetImageBitmap(Bitmap bm) { SetImageDrawable(bm == null ? null : new BitmapDrawable(Resources, bm)); }

		public virtual void SetImageDrawable(Drawable drawable)
		{
			Drawable = drawable;
			RequestLayout();
		}

		public virtual void SetImageResource(int resId) { SetImageDrawable(resId == 0 ? null : Resources.GetDrawable(resId)); }

		internal override System.Drawing.Size OnMeasureContent(int width, int height)
		{
			return Drawable == null ? base.OnMeasureContent(width, height) : new System.Drawing.Size(Math.Max(0, Drawable.IntrinsicWidth), Math.Max(0, Drawable.IntrinsicHeight));
		}
	}

	public class ImageButton : ImageView
	{
		public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
	}
}
