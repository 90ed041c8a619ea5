// Stand-in for Android Support v4's Android.Support.V4.View.ViewPager and PagerAdapter (see README: stubs/Android).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
	public class ViewPager : ViewGroup
	{
		public ViewPager(Context context) : base(context) { }

		public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

		protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public virtual PagerAdapter Adapter { get; set; }

		public virtual int CurrentItem { get; set; }

		public virtual void SetCurrentItem(int item, bool smoothScroll) { CurrentItem = item; }
	}

	public abstract class PagerAdapter : Java.Lang.Object
	{
		public const int PositionNone = -2;
		public const int PositionUnchanged = -1;

		public abstract int Count { get; }

		internal event EventHandler DataSetChanged;

		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { DestroyItem((Android.Views.View)container, position, @object); }

		public virtual void DestroyItem(Android.Views.View container, int position, Java.Lang.Object @object) { }

		public virtual int GetItemPosition(Java.Lang.Object @object) { return PositionUnchanged; }

		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) { return null; }

		public virtual void NotifyDataSetChanged() { DataSetChanged?.Invoke(this, EventArgs.Empty); }
	}
}
