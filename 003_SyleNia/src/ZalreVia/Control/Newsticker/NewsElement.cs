/*
 * Holds one newsticker text together with a start and end time.
 */
using System;

namespace ZalreVia.Control.Newsticker
{
	public struct NewsElement
	{
		public String text ;
		public DateTime start ;
		public DateTime end ;
	}
}
