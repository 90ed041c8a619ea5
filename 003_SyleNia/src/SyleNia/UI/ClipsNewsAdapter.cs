using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using ZalreVia.Control.Tops;

namespace SyleNia.UI
{
	public class ClipsNewsAdapter : BaseAdapter
	{
		private ClipsNewsFragment fragment;
		private LayoutInflater inflater;

		public ClipsNewsAdapter(ClipsNewsFragment fragment, LayoutInflater inflater)
		{
			this.fragment = fragment;
			this.inflater = inflater;
		}

		public List<TopEntry> ClipsNewsList { get; set; }

		// the rows are the fragment's current list, which row taps read too; a read-only one is not handed over as ClipsNewsList
		private IList<TopEntry> Entries
		{
			get { return ClipsNewsList ?? fragment.currentList; }
		}

		public override int Count
		{
			get { return Entries != null ? Entries.Count : 0; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			return TopsViewHolder.GetView(inflater, convertView, parent, Entries[position], ClipsNewsFragment.maskImage, ClipsNewsFragment.tileImageDrawable);
		}
	}
}
