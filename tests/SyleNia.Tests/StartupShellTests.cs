// Start-up checks (forced update, kept configuration, customer message, no backend), the main screen's shell, the
// connectivity watchdog, the player on rotation, calls and the headset, and push registration, run from the device.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Backend;
using Device;
using Xunit;
using ZalreVia.Control;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public sealed class StartupShellTests : IDisposable
	{
		const string Messages = Zalrevia + "textMessages.xml";
		const string Main = "SyleNia.MainActivity";
		const string Ready = "TabWidget @id/Tabs\n";
		readonly BackendServer server = Server();

		public void Dispose() { server.Dispose(); }

		// A start when the configuration answers an error uses the copy kept from the last start.
		[Theory]
		[InlineData("2.4.1", true)]
		[InlineData("2.4.0", false)]
		public void AMinimumVersionAboveTheAppsOwnForcesTheUpdateAlsoFromTheKeptConfiguration(string minimum, bool forced)
		{
			server.SetFile(Config, server.GetFile(Config).Replace("<key>minversion</key><string>1.0</string>", "<key>minversion</key><string>" + minimum + "</string>"));
			var data = Data();
			using (var device = DeviceHost.Boot(server, data))
			{
				var screen = device.WaitFor(forced ? Label(server, "buttonGotoAppStore") : Main, Start);
				if (!forced)
					return;
				Assert.Contains(Label(server, "labelForcedUpdate"), screen);
				Assert.Equal("", device.Run("tap " + Label(server, "buttonGotoAppStore")));
				Assert.Equal("error: no activity; intent android.intent.action.VIEW " + Label(server, "buttonForcedUpdateLink_DE") + "\n", device.Run("screen"));
			}
			server.SetStatus(Config, 500);
			using var again = DeviceHost.Boot(server, data);
			Assert.Contains(Label(server, "labelForcedUpdate"), again.WaitFor(Label(server, "buttonGotoAppStore"), Start));
		}

		// The customer message of textMessages.xml, shown from yesterday to tomorrow (times that stay the same all day).
		void Message(string repeat, string action, string title = null)
		{
			var table = server.GetFile(Messages)
				.Replace("\"labelStartTime\"></message>", "\"labelStartTime\">{{today-1d dt}}</message>")
				.Replace("\"labelEndTime\"></message>", "\"labelEndTime\">{{today+1d dt}}</message>")
				.Replace("\"labelRepeat\">Yes<", "\"labelRepeat\">" + repeat + "<")
				.Replace("\"buttonActionButton_2_Settings\">Continue<", "\"buttonActionButton_2_Settings\">" + action + "<");
			server.SetFile(Messages, title == null ? table : table.Replace(Label(server, "labelCustomerCommunicationTitle"), title));
		}

		[Fact]
		public void TheCustomerMessageContinuesTheStartOrOpensItsLinkEveryTime()
		{
			Message("Yes", "Continue");
			var data = Data();
			using (var first = DeviceHost.Boot(server, data))
			{
				var screen = first.WaitFor(Label(server, "labelCustomerCommunicationTitle"), Start);
				Assert.Contains(Label(server, "labelCustomerCommunicationMessage"), screen);
				Assert.Contains("Button \"" + Label(server, "buttonActionButton1") + "\"", screen);
				Assert.Equal("", first.Run("tap " + Label(server, "buttonActionButton2")));
				first.WaitFor(Main, Start);
			}
			// cancelled, the message does what its continue button does
			using (var cancelled = DeviceHost.Boot(server, data))
			{
				cancelled.WaitFor(Label(server, "labelCustomerCommunicationTitle"), Start);
				Assert.Equal("", cancelled.Run("back"));
				cancelled.WaitFor(Main, Start);
			}
			using var second = DeviceHost.Boot(server, data);
			second.WaitFor(Label(server, "labelCustomerCommunicationTitle"), Start);
			Assert.Equal("", second.Run("tap " + Label(server, "buttonActionButton1")));
			Assert.Equal("error: no activity; intent android.intent.action.VIEW " + Label(server, "buttonActionURL_DE") + "\n", second.Run("screen"));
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
				first.WaitFor(Label(server, "labelCustomerCommunicationTitle"), Start);
				Assert.Equal("", first.Run("tap " + Label(server, "buttonActionButton2")));
				Assert.Equal("error: no activity\n", first.Run("screen"));
			}
			using (var second = DeviceHost.Boot(server, data))
				Assert.DoesNotContain(Label(server, "labelCustomerCommunicationTitle"), second.WaitFor(Main, Start));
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
			third.WaitFor(repeat == "No" ? "Neue Wartungsarbeiten" : Label(server, "labelCustomerCommunicationTitle"), Start);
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
			Until(() => !device.Run("screen").Contains(offline), "the watchdog closes");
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
		public void ThePlayerFollowsRotationCallsAndTheHeadset()
		{
			server.LicensedRegion = true;
			server.RecordPurchase(BackendServer.ProductId);
			using var device = MainScreen(server, Data());
			Subscribed(device);
			device.Run("tap videoButton");
			device.WaitFor("@id/videoView1", Start);
			device.Run("rotate");
			device.WaitFor(Main + " [fullscreen]", Start);
			device.Run("rotate");
			Until(() => device.Run("screen").StartsWith(Main + "\n"), "full screen ends");
			device.Run("call ringing");
			Until(() => !device.Run("screen").Contains("@id/videoView1"), "the call stops the video");

			device.Run("tap audioButton");
			device.WaitFor("@id/playPauseAudioButton (IcMediaPause)", Start);
			device.Run("broadcast android.intent.action.HEADSET_PLUG state=0");
			device.WaitFor("@id/playPauseAudioButton (IcMediaPlay)", Start);
		}

		[Fact]
		public void TheDevicesTokenIsRegisteredWhenNewAndNotAgainWhileUnchanged()
		{
			var data = Data("<key>push_token_new</key><string>ALT</string>");
			using (var first = DeviceHost.Boot(server, data))
			{
				first.WaitFor(Main, Start);
				Until(() => server.PushTokens.Count == 1, "registration");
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
	}
}
