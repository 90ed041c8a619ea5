/*
 * Plain holder of server and app versions; NeedsUpdate is set separately, not computed from them.
 */
using System;

namespace ZalreVia.Control
{
	public class UpdateSettings
	{
		public UpdateSettings ()
		{
		
		}

		public Version ServerVersion { get; set; }

		public Version AppVersion { get; set; }

		public bool NeedsUpdate { get; set; }
	}
}
