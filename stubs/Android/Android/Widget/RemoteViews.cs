// Stand-in for Mono.Android's Android.Widget.RemoteViews (see README: stubs/Android).
using Android.App;

namespace Android.Widget
{
	public class RemoteViews : Java.Lang.Object
	{
		public RemoteViews(string packageName, int layoutId) { }

		public void SetImageViewResource(int viewId, int srcId) { }

		public void SetOnClickPendingIntent(int viewId, PendingIntent pendingIntent) { }
	}
}
