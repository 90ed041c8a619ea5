// Stand-in for Mono.Android's Android.Net.ConnectivityManager, NetworkInfo and ConnectivityType (see README: stubs/Android):
// the device's network is WiFi, connected, unless the host switches it off.
namespace Android.Net
{
	public class ConnectivityManager : Java.Lang.Object
	{
		public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";

		internal ConnectivityManager() { }

		public virtual NetworkInfo ActiveNetworkInfo { get { return Android.App.ActivityThread.NetworkConnected ? new NetworkInfo() : null; } }
	}

	public class NetworkInfo : Java.Lang.Object
	{
		internal NetworkInfo() { }

		public bool IsConnected { get { return true; } }

		public ConnectivityType Type { get { return ConnectivityType.Wifi; } }
	}

	public enum ConnectivityType
	{
		Wifi = 1,
	}
}
