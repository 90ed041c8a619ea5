/*
 * Estimates download speed by fetching a fixed test file over HTTP: a larger file on WiFi, a
 * smaller one otherwise. CheckSpeed checks reachability, starts a stopwatch and begins an
 * asynchronous GET. HandleResponse opens the response stream, and ReadCallBack keeps reading 100
 * KB chunks. After each chunk it reports bytes per second through the callback with false, and
 * once more at end of stream with true. The stopwatch, byte counter, callback and buffer are
 * instance fields shared by these callbacks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using ZalreVia.Thirdparty;

namespace ZalreVia.Control
{
	public class BandwidthCheck
	{
		public const string WIFI_URL  = "http://media-clips.example/system/bwcheck/bwcheck.ppt";
		public const string WAN_URL = "http://media-clips.example/system/bwcheck/3gbwcheck.jpg";

		/// <summary>
		/// Expected sizes of the two test files in bytes; the final result uses these rather than
		/// the counted bytes.
		/// </summary>
		const int WIFI_FILE_SIZE = 3275264;
		const int WAN_FILE_SIZE = 633028;

		Stopwatch stopwatch;
		Action<float, bool> uiCallback;
		Stream stream;
		int byteCounter;

		byte[] buffer = new byte[1024 * 100];
		bool isWiFiConnection = true;

		public BandwidthCheck ()
		{
			
		}

		/// <summary>
		/// Any status other than WiFi or carrier data gives the label " - ".
		/// </summary>
		public string CheckConnectionStatus()
		{
			ZalreVia.Thirdparty.Reachability.Context = AppLogic.Context;
			switch (ZalreVia.Thirdparty.Reachability.InternetConnectionStatus()) {
			case NetworkStatus.ReachableViaWiFiNetwork:
				return "WiFi";
			case NetworkStatus.ReachableViaCarrierDataNetwork:
				return "3G";
			default:
				return " - ";
			}
		}

		public void CheckSpeed(Action<float, bool> callback)
		{
			byteCounter = 0;
			uiCallback = callback;
			var status = Reachability.InternetConnectionStatus () != NetworkStatus.NotReachable &&
				Reachability.IsHostReachable ("www.streaming-portal.example");
			// When offline or when the host can't be reached, the method returns without ever
			// calling the callback.
			if (!status) {
				NonBlockingConsole.WriteLine ("SpeedCheck: status == false");
				return;
			}

			isWiFiConnection = 
				Reachability.InternetConnectionStatus() == NetworkStatus.ReachableViaWiFiNetwork;

			var uri = new Uri (isWiFiConnection ? WIFI_URL : WAN_URL);

			stopwatch = Stopwatch.StartNew ();

			try
			{
				var http = (HttpWebRequest)WebRequest.Create (uri);
				http.Method = "GET";
				http.BeginGetResponse (HandleResponse, http);
			}
			catch (Exception)
			{
				AppLogic.Instance.ShowCrashMessage (string.Empty, null);
			}
		}


		void HandleResponse(IAsyncResult ar)
		{
			try
			{
				stream = ((ar.AsyncState as WebRequest).EndGetResponse (ar)).GetResponseStream ();
				stream.BeginRead (buffer, 0, buffer.Length, ReadCallBack, stream);
			}
			catch (Exception)
			{
				AppLogic.Instance.ShowCrashMessage (string.Empty, null);
			}
		}

		void ReadCallBack (IAsyncResult res)
		{
			Stream responseStream = res.AsyncState as Stream;
			int bytesRead;
			try
			{
				bytesRead = responseStream.EndRead(res);  
			}
			catch (Exception)
			{
				responseStream.Close ();
				AppLogic.Instance.ShowCrashMessage (string.Empty, null);
				return;
			}

			if (bytesRead <= 0)
			{
				responseStream.Close ();
				// The final rate divides the known file size by total elapsed time, for example
				// 633028 bytes after 2000 ms gives 316514 bytes per second.
				uiCallback (CalculateBandwidth (isWiFiConnection ? WIFI_FILE_SIZE : WAN_FILE_SIZE, 
					stopwatch.ElapsedMilliseconds), true);
				stopwatch.Stop ();
			}
			else
			{
				byteCounter += bytesRead;
				uiCallback (CalculateBandwidth (byteCounter, stopwatch.ElapsedMilliseconds), false);
				responseStream.BeginRead(buffer, 0, buffer.Length, ReadCallBack, responseStream);
			}

		}


		/// <summary>
		/// The result is in bytes per second as a float; at 0 elapsed ms the float division yields
		/// infinity instead of throwing.
		/// </summary>
		float CalculateBandwidth (int data, long milliseconds) 
		{
			//Convert the time taken to seconds
			float timeTakenInSec = milliseconds / 1000.0f;  

			//Size of page / time taken to load the page
			return data / timeTakenInSec;
		}
	}
}
