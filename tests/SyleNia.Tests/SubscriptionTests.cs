// Subscription and customer login (job J6). The bar's buttons and login dialog stay hidden, as the app has them: a
// customer's login stored by an earlier version logs in again at each start, and Google Play's purchases decide the rest.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Backend;
using Device;
using Xunit;
using ZalreVia.Control;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public class SubscriptionTests
	{
		const string SessionUrl = "https://www.tv-portal.example/SILK/services/public/session";

		static string Login(string password)
		{
			return Data("<key>CUSTOMER_NAME</key><string>4711</string><key>PASSWORD</key><string>" + password + "</string><key>SESSION</key><string>S0</string>");
		}

		static string Session(string data)
		{
			return Regex.Match(File.ReadAllText(Settings(data)), @"<key>SESSION</key>\s*<string>(\w+)</string>").Groups[1].Value;
		}

		static string SettingsTab(DeviceHost device, string shown)
		{
			Tab(device, "Einstellungen", 4);
			var screen = device.WaitFor(shown, Start);
			Assert.DoesNotContain("@id/loginButton", screen);
			Assert.DoesNotContain("@id/subscribebutton", screen);
			return screen;
		}

		[Fact]
		public void StoredLoginLogsInAtStartAndAgainAfterKillingItsRunningSession()
		{
			using var server = Server(true, false);
			server.AddCustomer("4711", "ge&heim+1#");
			var data = Login("ge&amp;heim+1#");
			string first;
			using (var device = MainScreen(server, data))
			{
				Until(() => Session(data) != "S0", "the session stored");
				first = Session(data);
				Assert.Contains("Ihr Abo ist aktiv", SettingsTab(device, "\"Logout\""));
			}
			using (var device = MainScreen(server, data))
			{
				Until(() => Session(data) != first, "the new session stored");
				SettingsTab(device, "\"Logout\"");
			}
			Assert.Contains(server.Requests, r => r.Path.EndsWith("/session/kill") && r.Query.Contains("pellatraSessionId=" + first));
		}

		[Fact]
		public void WrongPasswordChangesNothing()
		{
			using var server = Server(true, false);
			server.AddCustomer("4711", "geheim");
			var data = Login("falsch");
			using (var device = MainScreen(server, data))
			{
				Until(() => server.Requests.Any(r => r.Path.EndsWith("/session")), "the login");
				device.Run("wait 500");
				Assert.DoesNotContain("\"Logout\"", SettingsTab(device, "Kein aktives Abo"));
			}
			Assert.Equal("S0", Session(data));

			// an answer that is no session element is a failed login too
			server.SetStatus(SessionUrl, 200);
			var logins = server.Requests.Count(r => r.Path.EndsWith("/session"));
			using (var device = MainScreen(server, data))
			{
				Until(() => server.Requests.Count(r => r.Path.EndsWith("/session")) > logins, "the login");
				device.Run("wait 500");
				Assert.DoesNotContain("\"Logout\"", SettingsTab(device, "Kein aktives Abo"));
			}
			Assert.Equal("S0", Session(data));
		}

		// A receipt stored on the device does not subscribe the app while Google Play has no purchase.
		[Fact]
		public void UnpaidGooglePlayLeavesTheAppUnsubscribedARecordedPurchaseSubscribesIt()
		{
			using var server = Server(true, false);
			var id = Android.Provider.Settings.Secure.GetString(null, Android.Provider.Settings.Secure.AndroidId);
			var data = Data("<key>receipt_id</key><string>" + Tools.EncryptStringAES("GPA.0000", id) + "</string>");
			using (var device = MainScreen(server, data))
			{
				Until(() => server.Requests.Any(r => r.Host == "play.googleapis.example"), "the purchases looked up");
				device.Run("wait 500");
				SettingsTab(device, "Kein aktives Abo");
			}
			server.RecordPurchase(BackendServer.ProductId);
			using (var device = MainScreen(server, data))
				Subscribed(device);
		}
	}
}
