// Stand-in for Mono.Android's Android.Views.ViewGroup with its LayoutParams and MarginLayoutParams (see README: stubs/Android).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
	public abstract class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View>();

		protected ViewGroup(Context context) : base(context) { }

		protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs) { }

		protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public int ChildCount { get { return children.Count; } }

		public View GetChildAt(int index) { return index >= 0 && index < children.Count ? children[index] : null; }

		public virtual void AddView(View child) { AddView(child, -1, child.LayoutParameters ?? GenerateDefaultLayoutParams()); }

		public virtual void AddView(View child, LayoutParams @params) { AddView(child, -1, @params); }

		public virtual void AddView(View child, int index, LayoutParams @params)
		{
			if (child.Parent != null)
				throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.LayoutParameters = @params;
			child.Parent = this;
			if (index < 0 || index > children.Count)
				children.Add(child);
			else
				children.Insert(index, child);
			RequestLayout();
		}

		public virtual void RemoveView(View view)
		{
			if (children.Remove(view))
				view.Parent = null;
			RequestLayout();
		}

		public virtual void RemoveAllViews()
		{
			foreach (var child in children)
				child.Parent = null;
			children.Clear();
			RequestLayout();
		}

		internal virtual LayoutParams GenerateDefaultLayoutParams() { return GenerateLayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent); }

		internal virtual LayoutParams GenerateLayoutParams(int width, int height) { return new MarginLayoutParams(width, height); }

		internal virtual bool Vertical { get { return false; } }

		internal virtual bool Stacks { get { return false; } }

		internal override System.Drawing.Size OnMeasureContent(int width, int height)
		{
			int innerWidth = width - PaddingLeft - PaddingRight, innerHeight = height - PaddingTop - PaddingBottom;
			int w = 0, h = 0;
			foreach (var child in children.ToArray())
			{
				var m = child.LayoutParameters as MarginLayoutParams;
				int mw = m == null ? 0 : m.LeftMargin + m.RightMargin, mh = m == null ? 0 : m.TopMargin + m.BottomMargin;
				if (Stacks && Vertical)
				{
					child.Measure(innerWidth - mw, Math.Max(0, innerHeight - h - mh));
					w = Math.Max(w, child.MeasuredWidth + mw);
					h += child.MeasuredHeight + mh;
				}
				else if (Stacks)
				{
					child.Measure(Math.Max(0, innerWidth - w - mw), innerHeight - mh);
					w += child.MeasuredWidth + mw;
					h = Math.Max(h, child.MeasuredHeight + mh);
				}
				else
				{
					child.Measure(innerWidth - mw, innerHeight - mh);
					w = Math.Max(w, child.MeasuredWidth + mw);
					h = Math.Max(h, child.MeasuredHeight + mh);
				}
			}
			return new System.Drawing.Size(w, h);
		}

		internal override void OnLayoutChildren()
		{
			int x = PaddingLeft, y = PaddingTop;
			foreach (var child in children.ToArray())
			{
				if (child.Visibility == ViewStates.Gone)
				{
					child.Layout(x, y, x, y);
					continue;
				}
				var m = child.LayoutParameters as MarginLayoutParams;
				int left = x + (m == null ? 0 : m.LeftMargin), top = y + (m == null ? 0 : m.TopMargin);
				child.Layout(left, top, left + child.MeasuredWidth, top + child.MeasuredHeight);
				if (Stacks && Vertical)
					y = top + child.MeasuredHeight + (m == null ? 0 : m.BottomMargin);
				else if (Stacks)
					x = left + child.MeasuredWidth + (m == null ? 0 : m.RightMargin);
			}
		}

		internal override void DispatchGlobalLayout()
		{
			base.DispatchGlobalLayout();
			foreach (var child in children.ToArray())
				child.DispatchGlobalLayout();
		}

		internal override View FindViewTraversal(int id)
		{
			if (id == Id)
				return this;
			foreach (var child in children)
			{
				var found = child.FindViewTraversal(id);
				if (found != null)
					return found;
			}
			return null;
		}

		public partial class LayoutParams : Java.Lang.Object
		{
			public const int FillParent = -1;
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams(int width, int height) { Width = width; Height = height; }

			public int Height { get; set; }

			public int Width { get; set; }
		}

		public partial class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams(int width, int height) : base(width, height) { }

			public int BottomMargin { get; set; }

			public int LeftMargin { get; set; }

			public int RightMargin { get; set; }

			public int TopMargin { get; set; }

			public void SetMargins(int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}
}
