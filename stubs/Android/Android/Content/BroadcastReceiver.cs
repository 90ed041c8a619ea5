// Stand-in for Mono.Android's Android.Content.BroadcastReceiver (see README: stubs/Android).
namespace Android.Content
{
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive(Context context, Intent intent);
	}
}
