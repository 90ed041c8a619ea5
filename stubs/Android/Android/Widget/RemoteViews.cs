// Stand-in for Mono.Android's Android.Widget.RemoteViews (see README: stubs/Android).
using System.Collections.Generic;
using Android.App;

namespace Android.Widget
{
	public class RemoteViews : Java.Lang.Object
	{
		internal readonly Dictionary<int, int> ImageResources = new Dictionary<int, int>();
		internal readonly Dictionary<int, PendingIntent> ClickIntents = new Dictionary<int, PendingIntent>();

		public RemoteViews(string packageName, int layoutId) { Package = packageName; LayoutId = layoutId; }

		public int LayoutId { get; }

		public string Package { get; }

		public void SetImageViewResource(int viewId, int srcId) { ImageResources[viewId] = srcId; }

		public void SetOnClickPendingIntent(int viewId, PendingIntent pendingIntent) { ClickIntents[viewId] = pendingIntent; }
	}
}
