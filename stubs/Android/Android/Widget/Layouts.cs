// Stand-in for Mono.Android's Android.Widget layouts: FrameLayout, LinearLayout, RelativeLayout, ScrollView, HorizontalScrollView (see README: stubs/Android).
using System;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class FrameLayout : ViewGroup
	{
		public FrameLayout(Context context) : base(context) { }

		public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent); }

		internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) { return new LayoutParams(width, height); }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }

		}
	}

	public class LinearLayout : ViewGroup
	{
		public LinearLayout(Context context) : base(context) { }

		public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public Orientation Orientation { get; set; }

		internal override bool Stacks { get { return true; } }

		internal override bool Vertical { get { return Orientation == Orientation.Vertical; } }

		internal override ViewGroup.LayoutParams GenerateDefaultLayoutParams() { return GenerateLayoutParams(Vertical ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent); }
	}

	public enum Orientation
	{
		Horizontal = 0,
		Vertical = 1,
	}

	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }

		internal override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) { return new LayoutParams(width, height); }

		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams(int width, int height) : base(width, height) { }

			public void AddRule(LayoutRules verb, int subject) { }
		}
	}

	public enum LayoutRules
	{
		AlignTop = 6,
	}

	public class ScrollView : FrameLayout
	{
		public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}

	public class HorizontalScrollView : FrameLayout
	{
		public HorizontalScrollView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		// Its content is measured as wide as it wants to be, as Android measures it along the scroll axis
		internal override System.Drawing.Size OnMeasureContent(int width, int height)
		{
			var content = base.OnMeasureContent(int.MaxValue / 2, height);
			return new System.Drawing.Size(Math.Min(width, content.Width), content.Height);
		}
	}
}
