// Stand-in for Mono.Android's Android.App.Notification, NotificationManager, PendingIntent and PendingIntentFlags (see README: stubs/Android).
using System;
using Android.Content;

namespace Android.App
{
	public class Notification : Java.Lang.Object
	{
	}

	public class NotificationManager : Java.Lang.Object
	{
		public void Cancel(int id) { }

		public void Notify(int id, Notification notification) { }
	}

	public sealed class PendingIntent : Java.Lang.Object
	{
		PendingIntent(Intent intent) { Intent = intent; }

		internal Intent Intent { get; }

		public IntentSender IntentSender { get { return new IntentSender(Intent); } }

		public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(intent); }

		public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) { return new PendingIntent(intent); }
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 134217728,
	}
}
