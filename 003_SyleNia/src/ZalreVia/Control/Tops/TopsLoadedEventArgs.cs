using System;
using System.Collections.ObjectModel;

namespace ZalreVia.Control.Tops
{
	public class TopsLoadedEventArgs : EventArgs
	{
		public TopsLoadedEventArgs(ReadOnlyCollection<TopEntry> news, ReadOnlyCollection<TopEntry> clips)
		{
			News = news;
			Clips = clips;
		}

		public ReadOnlyCollection<TopEntry> News { get; private set; }

		public ReadOnlyCollection<TopEntry> Clips { get; private set; }
	}
}
