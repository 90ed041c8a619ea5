// Stand-in for Mono.Android's Android.Views.GravityFlags (see README: stubs/Android).
using System;

namespace Android.Views
{
	[Flags]
	public enum GravityFlags
	{
		Center = 17,
		Top = 48,
	}
}
