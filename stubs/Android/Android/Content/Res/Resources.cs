// Stand-in for Mono.Android's Android.Content.Res.Resources (see README: stubs/Android): drawables are the PNG files
// under <app base dir>/Resources/drawable, named as in the app's Resource.Drawable.
using System;
using System.IO;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
	public class Resources : Java.Lang.Object
	{
		const int StatusBarHeight = 17104896;

		internal Resources() { }

		public virtual DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics { Density = 1, ScaledDensity = 1, Xdpi = 160, WidthPixels = 720, HeightPixels = 1280 };

		public virtual int GetDimensionPixelSize(int id)
		{
			if (id == StatusBarHeight)
				return (int)(25 * DisplayMetrics.Density);
			throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
		}

		public virtual Drawable GetDrawable(int id)
		{
			var name = ResourceTable.Name("Drawable", id);
			if (id >> 24 == 1 && name != null)
				return new BitmapDrawable(this, Bitmap.Create(48, 48)) { Name = name };
			var file = ResourceTable.PathOf("drawable", id, ".png");
			if (!File.Exists(file))
				throw new NotFoundException("File res/drawable/" + System.IO.Path.GetFileName(file) + " from drawable resource ID #0x" + id.ToString("x"));
			var bitmap = BitmapFactory.DecodeFile(file);
			if (bitmap == null)
				throw new NotFoundException("Resource is not a PNG: " + file);
			return new BitmapDrawable(this, bitmap) { Name = ResourceTable.Name("Drawable", id) };
		}

		public virtual int GetIdentifier(string name, string defType, string defPackage)
		{
			return name == "status_bar_height" && defType == "dimen" && defPackage == "android" ? StatusBarHeight : 0;
		}

		public string GetString(int id)
		{
			var name = ResourceTable.Name("String", id);
			if (name == null)
				throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
			return ResourceTable.Text("@string/" + name);
		}

		public class NotFoundException : Exception
		{
			public NotFoundException(string name) : base(name) { }
		}
	}
}
