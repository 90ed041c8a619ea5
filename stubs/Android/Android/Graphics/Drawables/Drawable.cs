// Stand-in for Mono.Android's Android.Graphics.Drawables types: Drawable, BitmapDrawable, ColorDrawable, LayerDrawable, StateListDrawable (see README: stubs/Android).
using Android.Content.Res;
using Android.Runtime;
using Android.Views;

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object
	{
		public virtual int IntrinsicHeight { get { return -1; } }

		public virtual int IntrinsicWidth { get { return -1; } }

		public virtual ConstantState GetConstantState() { return null; }

		public virtual void SetAlpha(int alpha) { }

		public void SetCallback(ICallback cb) { }

		public interface ICallback : IJavaObject
		{
		}

		public abstract class ConstantState : Java.Lang.Object
		{
			public abstract Drawable NewDrawable();
		}
	}

	public class BitmapDrawable : Drawable
	{
		public BitmapDrawable(Bitmap bitmap) { Bitmap = bitmap; }

		public BitmapDrawable(Resources res, Bitmap bitmap) { Bitmap = bitmap; }

		public Bitmap Bitmap { get; }

		public GravityFlags Gravity { get; set; }

		internal string Name { get; set; }

		public override int IntrinsicHeight { get { return Bitmap == null ? -1 : Bitmap.Height; } }

		public override int IntrinsicWidth { get { return Bitmap == null ? -1 : Bitmap.Width; } }

		public override ConstantState GetConstantState() { return new BitmapState(this); }

		sealed class BitmapState : ConstantState
		{
			readonly BitmapDrawable source;

			public BitmapState(BitmapDrawable source) { this.source = source; }

			public override Drawable NewDrawable() { return new BitmapDrawable(source.Bitmap) { Gravity = source.Gravity, Name = source.Name }; }
		}
	}

	public class ColorDrawable : Drawable
	{
		public ColorDrawable(Color color) { }
	}

	public class LayerDrawable : Drawable
	{
		public LayerDrawable(Drawable[] layers) { }

		public void SetLayerInset(int index, int l, int t, int r, int b) { }
	}

	public class StateListDrawable : Drawable
	{
		public void AddState(int[] stateSet, Drawable drawable) { }
	}
}
