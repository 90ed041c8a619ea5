using System;

namespace ZalreVia.Control.Tops
{
	public struct KeyNameEntry
	{
		public String Key ;
		public String Name ;
	}
}
