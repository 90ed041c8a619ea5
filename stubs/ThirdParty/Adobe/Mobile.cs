// Stand-in for the Adobe Mobile SDK binding (Com.Adobe.Mobile.Config and Analytics, "Omniture"), see README:
// stubs/ThirdParty. It records what it is told and reports nothing anywhere.
using System.Collections.Generic;
using Android.Content;

namespace Com.Adobe.Mobile
{
	public static class Config
	{
		public static Context Context { get; private set; }
		public static Java.Lang.Boolean DebugLogging { get; set; }
		public static bool CollectingLifecycleData { get; private set; }

		public static void SetContext(Context context)
		{
			Context = context;
		}

		public static void CollectLifecycleData()
		{
			CollectingLifecycleData = true;
		}

		public static void PauseCollectingLifecycleData()
		{
			CollectingLifecycleData = false;
		}
	}

	public static class Analytics
	{
		public static readonly List<KeyValuePair<string, IDictionary<string, Java.Lang.Object>>> TrackedStates = new List<KeyValuePair<string, IDictionary<string, Java.Lang.Object>>>();

		public static void TrackState(string state, IDictionary<string, Java.Lang.Object> contextData)
		{
			lock (TrackedStates)
				TrackedStates.Add(new KeyValuePair<string, IDictionary<string, Java.Lang.Object>>(state, contextData));
		}
	}
}
