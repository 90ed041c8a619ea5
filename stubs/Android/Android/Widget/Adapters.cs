// Stand-in for Mono.Android's Android.Widget adapters and lists: IAdapter, IListAdapter, BaseAdapter, AdapterView, ListView (see README: stubs/Android).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter
	{
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		public abstract int Count { get; }

		internal event EventHandler DataSetChanged;

		public abstract Java.Lang.Object GetItem(int position);

		public abstract long GetItemId(int position);

		public abstract View GetView(int position, View convertView, ViewGroup parent);

		public virtual void NotifyDataSetChanged() { DataSetChanged?.Invoke(this, EventArgs.Empty); }
	}

	public abstract class BaseAdapter<T> : BaseAdapter
	{
		public abstract T this[int position] { get; }

		public override Java.Lang.Object GetItem(int position) { return this[position] as Java.Lang.Object; }
	}

	public abstract class AdapterView : ViewGroup
	{
		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public int GetPositionForView(View view)
		{
			while (view != null && view.Parent != this)
				view = view.Parent as View;
			for (int i = 0; view != null && i < ChildCount; i++)
				if (GetChildAt(i) == view)
					return i;
			return -1;
		}

		public bool PerformItemClick(View view, int position, long id)
		{
			var handler = ItemClick;
			if (handler == null)
				return false;
			handler(this, new ItemClickEventArgs(position));
			return true;
		}

		public partial class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(int position) { Position = position; }

			public int Position { get; }
		}
	}

	public class ListView : AdapterView
	{
		IListAdapter adapter;
		View emptyView;
		bool layoutPending;

		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public virtual IListAdapter Adapter
		{
			get { return adapter; }
			set
			{
				if (adapter is BaseAdapter old)
					old.DataSetChanged -= OnDataSetChanged;
				RemoveAllViews();
				adapter = value;
				if (adapter is BaseAdapter added)
					added.DataSetChanged += OnDataSetChanged;
				OnDataSetChanged(this, EventArgs.Empty);
			}
		}

		public View EmptyView
		{
			get { return emptyView; }
			set { emptyView = value; UpdateEmptyStatus(); }
		}

		public virtual void SetSelection(int position) { }

		void OnDataSetChanged(object sender, EventArgs e)
		{
			UpdateEmptyStatus();
			if (layoutPending)
				return;
			layoutPending = true;
			Post(LayoutRows);
		}

		bool HasAdapter { get { return adapter != null && adapter.Handle != IntPtr.Zero; } }

		void UpdateEmptyStatus()
		{
			if (emptyView == null)
				return;
			bool empty = !HasAdapter || adapter.Count == 0;
			emptyView.Visibility = empty ? ViewStates.Visible : ViewStates.Gone;
			Visibility = empty ? ViewStates.Gone : ViewStates.Visible;
		}

		// Builds a row for every item; the row that stood at a position is handed back as its convertView.
		void LayoutRows()
		{
			layoutPending = false;
			var scrap = new View[ChildCount];
			for (int i = 0; i < scrap.Length; i++)
				scrap[i] = GetChildAt(i);
			RemoveAllViews();
			if (Handle == IntPtr.Zero || !HasAdapter)
				return;
			for (int i = 0, count = adapter.Count; i < count; i++)
				AddView(adapter.GetView(i, i < scrap.Length ? scrap[i] : null, this));
		}
	}
}
