using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using ZalreVia.Control.Tops;

namespace SyleNia.UI
{
	public class TopsAdapter : BaseAdapter
	{
		private TopsFragment fragment;
		private LayoutInflater inflater;

		public TopsAdapter(TopsFragment fragment, LayoutInflater inflater)
		{
			this.fragment = fragment;
			this.inflater = inflater;
		}

		public List<TopEntry> TopsList { get; set; }

		public override int Count
		{
			get { return TopsList != null ? TopsList.Count : 0; }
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
			return TopsViewHolder.GetView(inflater, convertView, parent, TopsList[position], TopsFragment.maskImage, fragment.tileImageDrawable);
		}
	}
}
