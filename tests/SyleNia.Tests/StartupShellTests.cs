// Start-up checks (forced update, customer message, no backend), the main screen's shell, the connectivity watchdog,
// push registration and the account set-up on resume, run from the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Backend;
using Device;
using Xunit;
using ZalreVia.Control;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public sealed class StartupShellTests : IDisposable
	{
		const string Zalrevia = "https://www.tv-portal.example/multiplatform/android/zalrevia/";
		const string Config = Zalrevia + "configuration_android_V7.xml";
		const string Messages = Zalrevia + "textMessages.xml";
		const string Purchases = "play.googleapis.example/androidpublisher/v3/purchases";
		const string Eula = "SyleNia.EulaActivity";
		const string Main = "SyleNia.MainActivity";
		const string Ready = "TabWidget @id/Tabs\n";
		const int Start = 15000;
		readonly BackendServer server = new BackendServer();
		readonly List<string> folders = new List<string>();

		public StartupShellTests() { server.Start(); }

		public void Dispose()
		{
			server.Dispose();
			foreach (var folder in folders)
				Directory.Delete(folder, true);
		}

		string Label(string key)
		{
			return new[] { "globalText.xml", "textMessages.xml" }.SelectMany(file => XDocument.Parse(server.GetFile(Zalrevia + file)).Descendants())
				.First(e => (string)e.Attribute("key") == key).Value;
		}

		// A data folder whose settings file holds these plist entries (the app started before).
		string Data(string entries = "<key>first_time_bootup</key><false/>")
		{
			var folder = Directory.CreateTempSubdirectory("sylenia-").FullName;
			folders.Add(folder);
			Directory.CreateDirectory(Path.Combine(folder, "Documents"));
			File.WriteAllText(Settings(folder), "<plist version=\"1.0\"><dict>" + entries + "</dict></plist>");
			return folder;
		}

		static string Settings(string folder) { return Path.Combine(folder, "Documents", "settings_new.plist"); }

		static void WaitUntil(Func<bool> done, string what)
		{
			for (var waited = 0; !done(); waited += 50)
			{
				Assert.True(waited < Start, "timed out: " + what);
				Thread.Sleep(50);
			}
		}

		int Seen(string hostAndPath) { return server.Requests.Count(r => r.Host + r.Path == hostAndPath); }

		[Theory]
		[InlineData("2.4.1", true)]
		[InlineData("2.4.0", false)]
		public void AMinimumVersionAboveTheAppsOwnForcesTheUpdate(string minimum, bool forced)
		{
			server.SetFile(Config, server.GetFile(Config).Replace("<key>minversion</key><string>1.0</string>", "<key>minversion</key><string>" + minimum + "</string>"));
			using var device = DeviceHost.Boot(server);
			var screen = device.WaitFor(forced ? Label("buttonGotoAppStore") : Eula, Start);
			if (!forced)
				return;
			Assert.Contains(Label("labelForcedUpdate"), screen);
			Assert.Equal("", device.Run("tap " + Label("buttonGotoAppStore")));
			Assert.Equal("error: no activity; intent android.intent.action.VIEW " + Label("buttonForcedUpdateLink_DE") + "\n", device.Run("screen"));
		}

		// The customer message of textMessages.xml, shown from yesterday to tomorrow (times that stay the same all day).
		void Message(string repeat, string action, string title = null)
		{
			var table = server.GetFile(Messages)
				.Replace("\"labelStartTime\"></message>", "\"labelStartTime\">{{today-1d dt}}</message>")
				.Replace("\"labelEndTime\"></message>", "\"labelEndTime\">{{today+1d dt}}</message>")
				.Replace("\"labelRepeat\">Yes<", "\"labelRepeat\">" + repeat + "<")
				.Replace("\"buttonActionButton_2_Settings\">Continue<", "\"buttonActionButton_2_Settings\">" + action + "<");
			server.SetFile(Messages, title == null ? table : table.Replace(Label("labelCustomerCommunicationTitle"), title));
		}

		[Fact]
		public void TheCustomerMessageContinuesTheStartOrOpensItsLinkEveryTime()
		{
			Message("Yes", "Continue");
			var data = Data();
			using (var first = DeviceHost.Boot(server, data))
			{
				var screen = first.WaitFor(Label("labelCustomerCommunicationTitle"), Start);
				Assert.Contains(Label("labelCustomerCommunicationMessage"), screen);
				Assert.Contains("Button \"" + Label("buttonActionButton1") + "\"", screen);
				Assert.Equal("", first.Run("tap " + Label("buttonActionButton2")));
				first.WaitFor(Main, Start);
			}
			using var second = DeviceHost.Boot(server, data);
			second.WaitFor(Label("labelCustomerCommunicationTitle"), Start);
			Assert.Equal("", second.Run("tap " + Label("buttonActionButton1")));
			Assert.Equal("error: no activity; intent android.intent.action.VIEW " + Label("buttonActionURL_DE") + "\n", second.Run("screen"));
		}

		[Theory]
		[InlineData("No")]
		[InlineData("Daily")]
		public void AnOnceOrDailyMessageWaitsUntilItIsNewOrADayOld(string repeat)
		{
			Message(repeat, "Exit");
			var data = Data();
			using (var first = DeviceHost.Boot(server, data))
			{
				first.WaitFor(Label("labelCustomerCommunicationTitle"), Start);
				Assert.Equal("", first.Run("tap " + Label("buttonActionButton2")));
				Assert.Equal("error: no activity\n", first.Run("screen"));
			}
			using (var second = DeviceHost.Boot(server, data))
				Assert.DoesNotContain(Label("labelCustomerCommunicationTitle"), second.WaitFor(Main, Start));
			if (repeat == "No")
				Message(repeat, "Exit", "Neue Wartungsarbeiten");
			else
			{
				var settings = XDocument.Load(Settings(data));
				var shown = settings.Descendants("key").Single(k => k.Value == AppLogic.COMM_MSG_KEY).ElementsAfterSelf().First();
				shown.Value = DateTime.UtcNow.AddDays(-2).ToString("yyyy-MM-ddTHH:mm:ssZ");
				settings.Save(Settings(data));
			}
			using var third = DeviceHost.Boot(server, data);
			third.WaitFor(repeat == "No" ? "Neue Wartungsarbeiten" : Label("labelCustomerCommunicationTitle"), Start);
		}

		[Fact]
		public void WithoutBackendTheStartSaysSoAndOkCloses()
		{
			server.SetStatus(Config, 503);
			using var device = DeviceHost.Boot(server);
			device.WaitFor("Der Dienst ist zurzeit nicht erreichbar.", Start);
			Assert.Equal("", device.Run("tap ok"));
			Assert.Equal("error: no activity\n", device.Run("screen"));
		}

		[Fact]
		public void LosingTheNetworkOnTheMainScreenShowsTheWatchdogUntilItComesBackOrIsCancelled()
		{
			var offline = XDocument.Parse(server.GetFile(Zalrevia + "errorMessages.xml")).Descendants("key")
				.Single(k => k.Value == StringsSettings.ERROR_KEY_NO_INTERNET_CONNECTION).ElementsAfterSelf().First().Value;
			using var device = DeviceHost.Boot(server, Data());
			device.WaitFor(Ready, Start);
			device.Run("network off");
			device.WaitFor(offline, Start);
			// a second change while offline (the 23 s check does the same)
			device.Run("network off");
			device.Run("network on");
			WaitUntil(() => !device.Run("screen").Contains(offline), "the watchdog closes");
			device.Run("network off");
			device.WaitFor(offline, Start);
			Assert.Equal("", device.Run("back"));
			Assert.Equal("error: no activity\n", device.Run("screen"));
		}

		[Fact]
		public void BackAsksOnceAndASecondBackWithinThreeSecondsCloses()
		{
			using var device = DeviceHost.Boot(server, Data());
			device.WaitFor(Main, Start);
			device.Run("back");
			Assert.Contains("toast \"Zum Schließen der App nochmals", device.Run("screen"));
			Thread.Sleep(3300);
			device.Run("back");
			Assert.StartsWith(Main, device.Run("screen"));
			device.Run("back");
			Assert.Equal("error: no activity\n", device.Run("screen"));
		}

		[Fact]
		public void AStoredSessionLogsInAgainAndThePlayerFollowsRotationHeadsetAndCalls()
		{
			server.AddCustomer("max", "geheim");
			server.LicensedRegion = true;
			var data = Data("<key>first_time_bootup</key><false/><key>SESSION</key><string>ALT</string><key>CUSTOM_ID</key><string>C0</string>"
				+ "<key>CUSTOMER_NAME</key><string>max</string><key>PASSWORD</key><string>geheim</string>");
			using var device = DeviceHost.Boot(server, data);
			device.WaitFor(Ready, Start);
			Assert.Equal("", device.Run("tap " + Label("labelNavig5")));
			device.WaitFor("\"Logout\"", Start);
			Assert.DoesNotContain("<string>ALT</string>", File.ReadAllText(Settings(data)));

			device.Run("tap videoButton");
			device.WaitFor("@id/videoView1", Start);
			device.Run("rotate");
			device.WaitFor(Main + " [fullscreen]", Start);
			device.Run("rotate");
			WaitUntil(() => device.Run("screen").StartsWith(Main + "\n"), "full screen ends");
			device.Run("call ringing");
			WaitUntil(() => !device.Run("screen").Contains("@id/videoView1"), "the call stops the video");

			device.Run("tap audioButton");
			device.WaitFor("@id/playPauseAudioButton (IcMediaPause)", Start);
			device.Run("broadcast android.intent.action.HEADSET_PLUG state=0");
			device.WaitFor("@id/playPauseAudioButton (IcMediaPlay)", Start);
		}

		[Fact]
		public void TheDevicesTokenIsRegisteredWhenNewAndNotAgainWhileUnchanged()
		{
			var data = Data("<key>first_time_bootup</key><false/><key>push_token_new</key><string>ALT</string>");
			using (var first = DeviceHost.Boot(server, data))
			{
				first.WaitFor(Main, Start);
				WaitUntil(() => server.PushTokens.Count == 1, "registration");
				Thread.Sleep(300);
				first.Run("back");
				first.Run("back");
				Assert.Equal("error: no activity\n", first.Run("screen"));
			}
			Assert.Contains(server.PushTokens[0], File.ReadAllText(Settings(data)));
			using var second = DeviceHost.Boot(server, data);
			second.WaitFor(Main, Start);
			Thread.Sleep(1000);
			Assert.Single(server.PushTokens);
		}

		// a purchase without a stored receipt: verified (one lookup), then kept as the receipt (two more)
		[Theory]
		[InlineData(false, false, 2)]
		[InlineData(false, true, 1)]
		[InlineData(true, false, 3)]
		public void WithoutSessionGooglePlayDecidesAndRestoreIsTriedWithoutReceipt(bool purchase, bool receipt, int lookups)
		{
			if (purchase)
				server.RecordPurchase(BackendServer.ProductId);
			var id = Android.Provider.Settings.Secure.GetString(null, Android.Provider.Settings.Secure.AndroidId);
			using var device = DeviceHost.Boot(server, Data("<key>first_time_bootup</key><false/>"
				+ (receipt ? "<key>receipt_id</key><string>" + Tools.EncryptStringAES("GPA.0000", id) + "</string>" : "")));
			device.WaitFor(Ready, Start);
			WaitUntil(() => Seen(Purchases) >= lookups, "billing set-up");
			Assert.Equal("", device.Run("tap " + Label("labelNavig5")));
			device.WaitFor(Label(purchase ? "labelContact" : "labelConnectionTest"), Start);
			Thread.Sleep(500);
			Assert.Equal(lookups, Seen(Purchases));
			Assert.Equal(purchase, device.Run("screen").Contains(Label("labelContact")));
		}
	}
}
