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
			readonly CompatNotification notification = new CompatNotification();

			public Builder(Context context) { }

			public Notification Build() { return notification; }

			public Builder SetAutoCancel(bool autoCancel) { notification.AutoCancel = autoCancel; return this; }

			public Builder SetContent(RemoteViews views) { notification.Content = views; return this; }

			public Builder SetContentIntent(PendingIntent intent) { notification.ContentIntent = intent; return this; }

			public Builder SetOngoing(bool ongoing) { notification.Ongoing = ongoing; return this; }

			public Builder SetSmallIcon(int icon) { notification.SmallIcon = icon; return this; }

			public Builder SetTicker(string tickerText) { notification.Ticker = tickerText; return this; }
		}

		internal sealed class CompatNotification : Notification
		{
			public bool AutoCancel, Ongoing;
			public RemoteViews Content;
			public PendingIntent ContentIntent;
			public int SmallIcon;
			public string Ticker;
		}
	}
}
