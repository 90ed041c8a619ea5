using System;
using System.Collections.ObjectModel;

namespace ZalreVia.Control.Tops
{
	public class NewsLoadedEventArgs : EventArgs
	{
		public NewsLoadedEventArgs(ReadOnlyCollection<TopEntry> news)
		{
			News = news;
		}

		public ReadOnlyCollection<TopEntry> News { get; private set; }
	}
}
