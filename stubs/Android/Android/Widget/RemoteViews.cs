// Stand-in for Mono.Android's Android.Widget.RemoteViews (see README: stubs/Android): it records its layout, and per view id
// the image resource and the click PendingIntent it was given.
using System.Collections.Generic;
using Android.App;

namespace Android.Widget
{
	public class RemoteViews : Java.Lang.Object
	{
		readonly Dictionary<int, int> imageResources = new Dictionary<int, int>();
		readonly Dictionary<int, PendingIntent> clickIntents = new Dictionary<int, PendingIntent>();

		public RemoteViews(string packageName, int layoutId) { Package = packageName; LayoutId = layoutId; }

		public int LayoutId { get; }

		public string Package { get; }

		public void SetImageViewResource(int viewId, int srcId) { imageResources[viewId] = srcId; }

		public void SetOnClickPendingIntent(int viewId, PendingIntent pendingIntent) { clickIntents[viewId] = pendingIntent; }
	}
}
