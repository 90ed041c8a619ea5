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
			readonly Notification notification = new Notification();

			public Builder(Context context) { }

			public Notification Build() { return notification; }

			public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }

			public Builder SetContent(RemoteViews views) { notification.ContentView = views; return this; }

			public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }

			public Builder SetOngoing(bool ongoing) { notification.Ongoing = ongoing; return this; }

			public Builder SetSmallIcon(int icon) { notification.Icon = icon; return this; }

			public Builder SetTicker(string tickerText) { notification.TickerText = tickerText; return this; }
		}
	}
}
