/*
 * Static gate around the Adobe Mobile analytics SDK. Initialize reads two config flags and sets
 * the SDK context, and the other methods call the SDK only when those flags allow. Both flags
 * start false, so every call is skipped until Initialize runs.
 */
using System;
using System.Collections.Generic;
using Android.Content;

namespace ZalreVia.Control
{
	public class OmnitureHelper
	{
		public OmnitureHelper ()
		{
		}
		static readonly IDictionary<string, Java.Lang.Object> sampleMap = new Dictionary<string, Java.Lang.Object>
		{
		};

		static bool isActive = false;

		static bool isTracking = false;

		public static void Initialize (Context context)
		{
			isActive = AppLogic.Instance.GlobalConfig.IsOmnitureActive ();
			isTracking = AppLogic.Instance.GlobalConfig.IsOmnitureTrackingActive ();
			Com.Adobe.Mobile.Config.SetContext (context);
			Com.Adobe.Mobile.Config.DebugLogging = Java.Lang.Boolean.True;
		}

		public static void CollectLifeCycleData ()
		{
			if (isActive) {
				Com.Adobe.Mobile.Config.CollectLifecycleData ();
			}
		}

		public static void PauseCollectingLifeCycleData ()
		{
			if (isActive) {
				Com.Adobe.Mobile.Config.PauseCollectingLifecycleData ();
			}
		}

		public static void TrackState (string name)
		{
			// Needs both flags, and sends the shared empty map as context data.
			if (isActive && isTracking) {
				Com.Adobe.Mobile.Analytics.TrackState (name, sampleMap);
			}
		}
	}
}
