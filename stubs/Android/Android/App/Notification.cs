// Stand-in for Mono.Android's Android.App.Notification, NotificationManager, PendingIntent and PendingIntentFlags (see README: stubs/Android).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Widget;

namespace Android.App
{
	public class Notification : Java.Lang.Object
	{
		public bool AutoCancel { get; internal set; }

		public PendingIntent ContentIntent { get; internal set; }

		public RemoteViews ContentView { get; internal set; }

		public int Icon { get; internal set; }

		public bool Ongoing { get; internal set; }

		public string TickerText { get; internal set; }
	}

	// The device's status bar: one set of shown notifications, whichever manager posted them.
	public class NotificationManager : Java.Lang.Object
	{
		static readonly Dictionary<int, Notification> shown = new Dictionary<int, Notification>();

		public void Cancel(int id)
		{
			lock (shown)
				shown.Remove(id);
		}

		public void Notify(int id, Notification notification)
		{
			lock (shown)
				shown[id] = notification;
		}
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		PendingIntent(Context context, Intent intent, bool broadcast) { Context = context; Intent = intent; IsBroadcast = broadcast; }

		internal Context Context { get; }

		internal Intent Intent { get; }

		internal bool IsBroadcast { get; }

		public IntentSender IntentSender { get { return new IntentSender(Intent); } }

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(context, intent, false); }

		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(context, intent, true); }
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
	}
}
