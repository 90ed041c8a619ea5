// Stand-in for the Adobe Mobile SDK binding (Com.Adobe.Mobile.Config and Analytics, "Omniture"), see README:
// stubs/ThirdParty. It reports nothing anywhere.
using System.Collections.Generic;
using Android.Content;

namespace Com.Adobe.Mobile
{
	public static class Config
	{
		public static Java.Lang.Boolean DebugLogging { get; set; }

		public static void SetContext(Context context) { }

		public static void CollectLifecycleData() { }

		public static void PauseCollectingLifecycleData() { }
	}

	public static class Analytics
	{
		public static void TrackState(string state, IDictionary<string, Java.Lang.Object> contextData) { }
	}
}
