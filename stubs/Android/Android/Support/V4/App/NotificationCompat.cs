// Stand-in for Android Support v4's Android.Support.V4.App.NotificationCompat.Builder (see README: stubs/Android).
using Android.App;
using Android.Content;
using Android.Widget;

namespace Android.Support.V4.App
{
	public class NotificationCompat : Java.Lang.Object
	{
		public class Builder : Java.Lang.Object
		{
			public Builder(Context context) { }

			public Notification Build() { return new Notification(); }

			public Builder SetAutoCancel(bool autoCancel) { return this; }

			public Builder SetContent(RemoteViews views) { return this; }

			public Builder SetContentIntent(PendingIntent intent) { return this; }

			public Builder SetOngoing(bool ongoing) { return this; }

			public Builder SetSmallIcon(int icon) { return this; }

			public Builder SetTicker(string tickerText) { return this; }
		}
	}
}
