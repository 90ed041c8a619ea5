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
		Java.Lang.Object GetItem(int position);
		long GetItemId(int position);
		View GetView(int position, View convertView, ViewGroup parent);
	}

	public interface IListAdapter : IAdapter
	{
	}

	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		protected BaseAdapter() { }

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
		protected AdapterView(Context context) : base(context) { }

		protected AdapterView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public event EventHandler<ItemClickEventArgs> ItemClick;

		public bool PerformItemClick(View view, int position, long id)
		{
			var handler = ItemClick;
			if (handler == null)
				return false;
			handler(this, new ItemClickEventArgs(this, view, position, id));
			return true;
		}

		public partial class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs(AdapterView parent, View view, int position, long id) { Parent = parent; View = view; Position = position; Id = id; }

			public long Id { get; }

			public AdapterView Parent { get; }

			public int Position { get; }

			public View View { get; }
		}
	}

	public class ListView : AdapterView
	{
		public ListView(Context context) : base(context) { }

		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public virtual IListAdapter Adapter { get; set; }

		public View EmptyView { get; set; }

		public int SelectedItemPosition { get; private set; } = -1;

		public virtual void SetSelection(int position) { SelectedItemPosition = position; }
	}
}
