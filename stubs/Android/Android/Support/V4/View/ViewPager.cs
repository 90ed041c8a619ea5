// Stand-in for Android Support v4's Android.Support.V4.View.ViewPager and PagerAdapter (see README: stubs/Android).
// The pager keeps the current page and one page on each side instantiated (offscreen limit 1); pages off screen are invisible.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.View
{
	public class ViewPager : ViewGroup
	{
		readonly List<Page> pages = new List<Page>();
		PagerAdapter adapter;
		int currentItem;
		bool populatePending;

		public ViewPager(Context context) : base(context) { }

		public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs) { }

		protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public virtual PagerAdapter Adapter
		{
			get { return adapter; }
			set
			{
				if (adapter != null)
				{
					adapter.DataSetChanged -= OnDataSetChanged;
					foreach (var page in pages)
						adapter.DestroyItem(this, page.Position, page.Object);
					adapter.FinishUpdate(this);
					pages.Clear();
					RemoveAllViews();
				}
				currentItem = 0;
				adapter = value;
				if (adapter == null)
					return;
				adapter.DataSetChanged += OnDataSetChanged;
				if (populatePending)
					return;
				populatePending = true;
				Post(Populate);
			}
		}

		public virtual int CurrentItem
		{
			get { return currentItem; }
			set { SetCurrentItem(value, false); }
		}

		public virtual void SetCurrentItem(int item, bool smoothScroll) { SetCurrentItem(item, false, smoothScroll); }

		// The user's swipe (called by the device's "swipe"): left shows the next page, right the previous one.
		public bool Swipe(bool left)
		{
			int target = currentItem + (left ? 1 : -1);
			if (adapter == null || target < 0 || target >= adapter.Count)
				return false;
			SetCurrentItem(target, true);
			return true;
		}

		public override void AddView(Android.Views.View child, int index, LayoutParams @params)
		{
			base.AddView(child, index, @params);
			child.Visibility = IsCurrentPage(child) ? ViewStates.Visible : ViewStates.Invisible;
		}

		bool IsCurrentPage(Android.Views.View child)
		{
			var page = pages.Find(p => p.Position == currentItem);
			return page != null && adapter.IsViewFromObject(child, page.Object);
		}

		void SetCurrentItem(int item, bool always, bool smoothScroll)
		{
			if (adapter == null || adapter.Count <= 0 || !always && currentItem == item && pages.Count != 0)
				return;
			item = Math.Max(0, Math.Min(item, adapter.Count - 1));
			currentItem = item;
			if (!populatePending)
				Populate();
		}

		void Populate()
		{
			populatePending = false;
			if (adapter == null || Handle == IntPtr.Zero)
				return;
			int count = adapter.Count;
			currentItem = Math.Max(0, Math.Min(currentItem, count - 1));
			int first = Math.Max(0, currentItem - 1), last = Math.Min(count - 1, currentItem + 1);
			foreach (var page in pages.ToArray())
				if (page.Position < first || page.Position > last)
				{
					pages.Remove(page);
					adapter.DestroyItem(this, page.Position, page.Object);
				}
			for (int i = first; i <= last; i++)
				if (!pages.Exists(p => p.Position == i))
					pages.Add(new Page { Position = i, Object = adapter.InstantiateItem(this, i) });
			adapter.FinishUpdate(this);
			for (int i = 0; i < ChildCount; i++)
				GetChildAt(i).Visibility = IsCurrentPage(GetChildAt(i)) ? ViewStates.Visible : ViewStates.Invisible;
		}

		// As ViewPager.dataSetChanged: pages whose position is PositionNone are destroyed and built anew.
		void OnDataSetChanged(object sender, EventArgs e)
		{
			int count = adapter.Count, newCurrent = currentItem;
			bool needPopulate = pages.Count < 3 && pages.Count < count, updating = false;
			foreach (var page in pages.ToArray())
			{
				int position = adapter.GetItemPosition(page.Object);
				if (position == PagerAdapter.PositionUnchanged)
					continue;
				needPopulate = true;
				if (position == PagerAdapter.PositionNone)
				{
					pages.Remove(page);
					updating = true;
					adapter.DestroyItem(this, page.Position, page.Object);
					if (page.Position == currentItem)
						newCurrent = Math.Max(0, Math.Min(currentItem, count - 1));
					continue;
				}
				if (page.Position == currentItem)
					newCurrent = position;
				page.Position = position;
			}
			if (updating)
				adapter.FinishUpdate(this);
			if (needPopulate)
				SetCurrentItem(newCurrent, true, false);
		}

		sealed class Page
		{
			public int Position;
			public Java.Lang.Object Object;
		}
	}

	public abstract class PagerAdapter : Java.Lang.Object
	{
		public const int PositionNone = -2;
		public const int PositionUnchanged = -1;

		public abstract int Count { get; }

		internal event EventHandler DataSetChanged;

		public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) { DestroyItem((Android.Views.View)container, position, @object); }

		public virtual void DestroyItem(Android.Views.View container, int position, Java.Lang.Object @object) { }

		public virtual void FinishUpdate(ViewGroup container) { }

		public virtual int GetItemPosition(Java.Lang.Object @object) { return PositionUnchanged; }

		public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position) { return null; }

		public abstract bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object);

		public virtual void NotifyDataSetChanged() { DataSetChanged?.Invoke(this, EventArgs.Empty); }
	}
}
