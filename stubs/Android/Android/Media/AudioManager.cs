// Stand-in for Mono.Android's Android.Media.AudioManager, Stream and VolumeNotificationFlags (see README: stubs/Android).
using System;
using System.Collections.Generic;

namespace Android.Media
{
	public class AudioManager : Java.Lang.Object
	{
		readonly Dictionary<Stream, int> volumes = new Dictionary<Stream, int>();

		public int GetStreamMaxVolume(Stream streamType) { return 15; }

		public int GetStreamVolume(Stream streamType) { return volumes.TryGetValue(streamType, out var v) ? v : 8; }

		public void SetStreamVolume(Stream streamType, int index, VolumeNotificationFlags flags) { volumes[streamType] = Math.Max(0, Math.Min(15, index)); }
	}

	public enum Stream
	{
		Music = 3,
	}

	[Flags]
	public enum VolumeNotificationFlags
	{
		PlaySound = 4,
	}
}
