// What the device tests share: a backend, the served labels, waiting for the screen, the tabs, the main screen and
// data folders of an earlier start.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Backend;
using Device;
using Xunit;

namespace SyleNia.Tests
{
	static class Steps
	{
		internal const int Start = 20000;
		internal const string Zalrevia = "https://www.tv-portal.example/multiplatform/android/zalrevia/";
		internal const string Config = Zalrevia + "configuration_android_V7.xml";
		static readonly string folders = Directory.CreateTempSubdirectory("sylenia-tests-").FullName;

		static Steps()
		{
			AppDomain.CurrentDomain.ProcessExit += (sender, e) => {
				try { Directory.Delete(folders, true); } catch (IOException) { }
			};
		}

		// A backend of the test's own: the purchase it records cannot be taken back.
		internal static BackendServer Server(bool licensed = false, bool purchased = false)
		{
			BackendServer.TrustCertificateAuthority();
			var server = new BackendServer();
			server.Start();
			server.LicensedRegion = licensed;
			if (purchased)
				server.RecordPurchase(BackendServer.ProductId);
			return server;
		}

		// A label or message of the served tables.
		internal static string Label(BackendServer server, string key)
		{
			return new[] { "globalText.xml", "textMessages.xml" }.SelectMany(file => XDocument.Parse(server.GetFile(Zalrevia + file)).Descendants())
				.First(e => (string)e.Attribute("key") == key).Value;
		}

		// The screen once it shows what is asked for; a crash fails at once.
		internal static string Until(DeviceHost device, Func<string, bool> shown, string what)
		{
			var end = Environment.TickCount64 + Start;
			while (true)
			{
				var screen = device.Run("screen");
				Assert.DoesNotContain("crash:", screen);
				if (shown(screen))
					return screen;
				if (Environment.TickCount64 > end)
					throw new TimeoutException(what + " not shown; the screen:\n" + screen);
				Thread.Sleep(100);
			}
		}

		internal static void Until(Func<bool> done, string what)
		{
			var end = Environment.TickCount64 + Start;
			while (!done())
			{
				Assert.True(Environment.TickCount64 < end, "timed out: " + what);
				Thread.Sleep(100);
			}
		}

		// Taps a tab until it is the current one (the tabs ignore taps for 300 ms after a change).
		internal static string Tab(DeviceHost device, string name, int index)
		{
			for (var end = Environment.TickCount64 + Start; ; Thread.Sleep(200))
			{
				device.Run("tap " + name);
				var screen = device.Run("screen");
				if (screen.Contains("[tab " + index + "]"))
					return screen;
				Assert.True(Environment.TickCount64 < end, name + " not shown; the screen:\n" + screen);
			}
		}

		// The main screen, through the EULA on a first start.
		internal static DeviceHost MainScreen(BackendServer server, string data = null)
		{
			var device = DeviceHost.Boot(server, data);
			if (data == null)
			{
				device.WaitFor("@id/btn_accept", Start);
				device.Run("tap btn_accept");
			}
			device.WaitFor("SyleNia.MainActivity", Start);
			return device;
		}

		// A data folder of an earlier start (the EULA accepted) whose settings file also holds these plist entries.
		internal static string Data(string entries = "")
		{
			var data = Path.Combine(folders, Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Path.Combine(data, "Documents"));
			File.WriteAllText(Settings(data), "<plist version=\"1.0\"><dict><key>first_time_bootup</key><false/>" + entries + "</dict></plist>");
			return data;
		}

		internal static string Settings(string data) { return Path.Combine(data, "Documents", "settings_new.plist"); }

		// The settings tab lists the contact form only to subscribers; then back to the first tab.
		internal static void Subscribed(DeviceHost device)
		{
			Tab(device, "Einstellungen", 4);
			device.WaitFor("\"Kontakt\"", Start);
			Tab(device, "Newsroom", 0);
		}
	}
}
