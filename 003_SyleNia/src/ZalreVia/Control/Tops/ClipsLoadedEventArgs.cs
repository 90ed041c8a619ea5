using System;
using System.Collections.ObjectModel;

namespace ZalreVia.Control.Tops
{
	public class ClipsLoadedEventArgs : EventArgs
	{
		public ClipsLoadedEventArgs(ReadOnlyCollection<TopEntry> clips)
		{
			Clips = clips;
		}

		public ReadOnlyCollection<TopEntry> Clips { get; private set; }
	}
}
