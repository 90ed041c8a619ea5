/*
 * Reports the device's connection type from Android's ConnectivityManager and checks whether a
 * host answers HTTP. RemoteHostStatus combines both checks for HostName. The first subscription to
 * ReachabilityChanged registers a broadcast receiver, which then raises the event with a fresh
 * status on each connectivity change.
 */
using System;
using System.Net;
using Android.Content;
using Android.Net;
using ZalreVia.Control;

namespace ZalreVia.Thirdparty
{
	public enum NetworkStatus
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork,
		ReachableViaWiFiNetwork,
	}

	public class ReachabilityEventArgs : EventArgs
	{
		public ReachabilityEventArgs(NetworkStatus flags)
		{
			Flags = flags;
		}

		public NetworkStatus Flags { get; private set; }
	}

	/// <summary>
	/// The device's network from Android's ConnectivityManager; a host is reachable when it answers HTTP.
	/// </summary>
	public static class Reachability
	{
		static Android.Content.Context context;
		static EventHandler reachabilityChanged;
		static ConnectivityReceiver receiver;

		public static string HostName { private get; set; }

		public static Android.Content.Context Context { set { context = value; } }

		/// <summary>
		/// An explicitly set context wins, then AppLogic.Context, then the application context.
		/// </summary>
		static Android.Content.Context CurrentContext { get { return context ?? AppLogic.Context ?? Android.App.Application.Context; } }

		public static event EventHandler ReachabilityChanged
		{
			add
			{
				if (receiver == null)
					CurrentContext.ApplicationContext.RegisterReceiver(receiver = new ConnectivityReceiver(), new IntentFilter(ConnectivityManager.ConnectivityAction));
				reachabilityChanged += value;
			}
			remove { reachabilityChanged -= value; }
		}

		public static NetworkStatus InternetConnectionStatus()
		{
			var manager = (ConnectivityManager)CurrentContext.GetSystemService(Android.Content.Context.ConnectivityService);
			var network = manager.ActiveNetworkInfo;
			if (network == null || !network.IsConnected)
				return NetworkStatus.NotReachable;
			// Any connected type other than WiFi, such as mobile or ethernet, is reported as
			// carrier data.
			return network.Type == ConnectivityType.Wifi ? NetworkStatus.ReachableViaWiFiNetwork : NetworkStatus.ReachableViaCarrierDataNetwork;
		}

		public static bool IsHostReachable(string host)
		{
			if (InternetConnectionStatus() == NetworkStatus.NotReachable)
				return false;
			try
			{
				var request = WebRequest.CreateHttp("http://" + host + "/");
				request.Method = "HEAD";
				// The request is synchronous, so the caller blocks for up to this 10000 ms
				// timeout.
				request.Timeout = 10000;
				request.GetResponse().Dispose();
			}
			catch (WebException e)
			{
				// An error status such as 404 still arrives with a response and counts as
				// reachable. Only a failure with no response, such as a timeout, returns false.
				if (e.Response == null)
					return false;
				e.Response.Dispose();
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		public static NetworkStatus RemoteHostStatus()
		{
			return IsHostReachable(HostName) ? InternetConnectionStatus() : NetworkStatus.NotReachable;
		}

		sealed class ConnectivityReceiver : BroadcastReceiver
		{
			public override void OnReceive(Android.Content.Context ctx, Intent intent)
			{
				// The delegate is copied first, so an unsubscribe between the null check and the
				// call cannot leave it null.
				var handler = reachabilityChanged;
				if (handler != null)
					handler(null, new ReachabilityEventArgs(InternetConnectionStatus()));
			}
		}
	}
}
