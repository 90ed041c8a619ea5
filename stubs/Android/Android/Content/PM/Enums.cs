// Stand-in for Mono.Android's Android.Content.PM enums ConfigChanges, LaunchMode and ScreenOrientation (see README: stubs/Android).
using System;

namespace Android.Content.PM
{
	[Flags]
	public enum ConfigChanges
	{
		Orientation = 128,
		ScreenSize = 1024,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleInstance = 3,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
	}
}
