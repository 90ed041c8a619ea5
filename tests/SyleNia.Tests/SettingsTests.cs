using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Backend;
using Device;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	// Tab 5: settings, its rows and pages, the bandwidth test, the contact form, the options menu
	[Collection("HOME")]
	public class SettingsTests : IClassFixture<BackendFixture>
	{
		readonly BackendServer shared;

		public SettingsTests(BackendFixture backend) { shared = backend.Server; }

		static readonly string[] Rows = { "labelConnectionTest", "labelFAQ", "labelTeC", "labelDataPrivacy", "labelImpressum" };
		static readonly string[] SubscriberRows = { "labelConnectionTest", "labelFAQ", "labelContact", "labelTeC", "labelDataPrivacy", "labelImpressum" };

		static string Plain(string html)
		{
			return Regex.Replace(WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " ")), @"\s+", " ").Trim();
		}

		static XElement Plist(string xml, string key)
		{
			return XDocument.Parse(xml).Descendants("key").FirstOrDefault(k => k.Value == key)?.ElementsAfterSelf().First();
		}

		static XElement Stored(DeviceHost device, string key)
		{
			return Plist(File.ReadAllText(Settings(device.DataDirectory)), key);
		}

		// The title and the start of the text of a served article (EULA, privacy, imprint)
		string[] Article(string file)
		{
			var xml = shared.GetFile(Zalrevia + file);
			return new[] { "@id/titleTextView \"" + Plist(xml, "article_name").Value + "\"", Plain(Plist(xml, "article_body").Value).Substring(0, 30) };
		}

		static List<string> Shown(string screen)
		{
			return Regex.Matches(screen, "infoServiceNameTextView \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToList();
		}

		// The options menu lists the settings rows as they are now: a subscription shows there first
		static void MenuShows(DeviceHost device, string item)
		{
			Until(device, _ => { var items = device.Run("menu"); device.Run("back"); return items.Contains(item); }, item + " in the menu");
		}

		string SettingsTab(DeviceHost device)
		{
			Tab(device, Label(shared, "labelNavig5"), 4);
			return device.WaitFor("@id/versionName", Start);
		}

		[Fact]
		public void SettingsShowOfferStatusFeaturesAndVersion_AndPushSwitchesOffAndOn()
		{
			var posts = shared.Requests.Count(r => r.Path == "/push/register");
			using var device = MainScreen(shared, Data());
			var screen = SettingsTab(device);
			var version = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")).Value;
			foreach (var shown in new[] { Label(shared, "labelPrice"), Label(shared, "labelInfoHeadline"), Label(shared, "labelSubscriptionStatusInactive"), Label(shared, "labelPushLabel"), "\"" + version + "\"" })
				Assert.Contains(shown, screen);
			Assert.Contains(Plain(Label(shared, "labelFeature")).Substring(0, 40), screen);
			Until(device, _ => shared.Requests.Count(r => r.Path == "/push/register") > posts, "the push registration");
			Assert.Contains("@id/ToggleImageOff", screen);

			device.Run("tap ToggleImageButton");
			Assert.Contains("@id/ToggleImageOn", device.Run("screen"));
			Tab(device, Label(shared, "labelNavig1"), 0);
			Assert.Contains("@id/ToggleImageOn", SettingsTab(device));
			Assert.Equal("true", Stored(device, "push_disabled").Name.LocalName);

			var tokens = shared.PushTokens;
			device.Run("tap ToggleImageButton");
			Assert.Contains("@id/ToggleImageOff", device.Run("screen"));
			Until(device, _ => shared.PushTokens.Except(tokens).Any(), "a new push token");
		}

		[Fact]
		public void ALoggedOnCustomerSeesContactAndLogout_AndLogsOutThroughSilk()
		{
			shared.AddCustomer("kunde7", "geheim7");
			using var device = MainScreen(shared, Data("<key>SESSION</key><string>S0</string><key>CUSTOMER_NAME</key><string>kunde7</string><key>PASSWORD</key><string>geheim7</string>"));
			MenuShows(device, "Logout");
			var screen = SettingsTab(device);
			Assert.Contains(Label(shared, "labelSubscriptionStatusActive"), screen);
			Assert.Equal(SubscriberRows.Select(key => Label(shared, key)).Append("Logout"), Shown(screen));

			device.Run("tap Logout");
			Until(device, s => Shown(s).SequenceEqual(Rows.Select(key => Label(shared, key))), "the rows without subscription");
			Assert.Contains(shared.Requests, r => r.Method == "DELETE" && r.Path == "/SILK/services/public/session");
			Assert.Null(Stored(device, "SESSION"));
			Tab(device, Label(shared, "labelNavig1"), 0);
			Assert.Contains(Label(shared, "labelSubscriptionStatusInactive"), SettingsTab(device));
		}

		[Fact]
		public void FaqTermsPrivacyAndImprintShowTheServedPages_WithFontSizeCloseAndBack()
		{
			using var device = MainScreen(shared, Data());
			var settings = SettingsTab(device);
			Assert.Equal(Rows.Select(key => Label(shared, key)), Shown(settings));

			device.Run("tap " + Label(shared, "labelFAQ"));
			var faq = device.WaitFor("@id/sub_web_view http", Start);
			Assert.Contains("@id/titleTextView \"" + XDocument.Parse(shared.GetFile(Zalrevia + "faq.xml")).Descendants("title").First().Value + "\"", faq);
			var url = Regex.Match(faq, "@id/sub_web_view (\\S+)").Groups[1].Value;
			Assert.EndsWith("/" + Plist(shared.GetFile(Zalrevia + "configuration_android_V7.xml"), "LOGIN_FAQ_DE").Value, url);
			Assert.NotNull(shared.GetFile(url));
			Assert.Contains("@id/fontSizeButton (font_small_icon)", faq);
			device.Run("tap fontSizeButton");
			Assert.Contains("@id/fontSizeButton (font_big_icon)", device.Run("screen"));
			device.Run("tap fontSizeButton");
			Assert.Contains("@id/fontSizeButton (font_small_icon)", device.Run("screen"));
			device.Run("back");
			Assert.Contains("@id/versionName", device.Run("screen"));

			var pages = new Dictionary<string, string> { ["labelTeC"] = "eula_de.plist", ["labelDataPrivacy"] = "privacy_de.plist", ["labelImpressum"] = "imprint_de.plist" };
			foreach (var (row, file) in pages)
			{
				device.Run("tap " + Label(shared, row));
				var page = device.WaitFor("@id/sub_web_view \"", Start);
				foreach (var shown in Article(file))
					Assert.Contains(shown, page);
				Assert.DoesNotContain("@id/versionName", page);
				device.Run(row == "labelDataPrivacy" ? "back" : "tap closeButton");
				device.WaitFor("@id/versionName", Start);
			}
		}

		[Fact]
		public void TheBandwidthTestDownloadsTheTestFileAndGivesItsVerdict_AndAFailedDownloadSaysSo()
		{
			const string file = "http://media-clips.example/system/bwcheck/bwcheck.ppt";
			using var device = MainScreen(shared, Data());
			SettingsTab(device);
			device.Run("tap " + Label(shared, "labelConnectionTest"));
			var page = device.WaitFor("@id/btn_test", Start);
			Assert.Contains("@id/headerLabel \"" + Label(shared, "labelBWTitle") + "\"", page);
			Assert.DoesNotContain("[painted", page);

			device.Run("tap btn_test");
			Assert.Contains("@id/txt_connection_type_text \"WiFi\"", device.Run("screen"));
			var result = device.WaitFor(Label(shared, "labelBWTestHigh"), 30000);
			Assert.Matches("@id/txt_speed_megabits \"\\d+[.,]\\d\\d MB/s\"", result);
			Assert.Matches("BandwidthBarView \\[painted (9\\d|100)%\\]", result);
			Assert.Contains(shared.Requests, r => r.Method == "GET" && "http://" + r.Host + r.Path == file);
			device.Run("tap fontbtn");
			Assert.Contains("@id/fontbtn (SettingsAAWhiteButton)", device.Run("screen"));
			device.Run("tap btn_close");
			Assert.Contains("@id/versionName", device.Run("screen"));

			shared.SetStatus(file, 500);
			try
			{
				device.Run("tap " + Label(shared, "labelConnectionTest"));
				Assert.DoesNotContain(Label(shared, "labelBWTestHigh"), device.WaitFor("@id/btn_test", Start));
				device.Run("tap btn_test");
				device.WaitFor(Plist(shared.GetFile(Zalrevia + "errorMessages.xml"), "unknownError").Value, 30000);
				device.Run("tap " + Label(shared, "buttonClose"));
				var failed = device.Run("screen");
				Assert.Contains("@id/btn_test (ClearButton) [disabled]", failed);
				Assert.DoesNotContain("MB/s", failed);
			}
			finally
			{
				shared.SetStatus(file, 0);
			}
			device.Run("back");
			Assert.Contains("@id/versionName", device.Run("screen"));
		}

		// the verdict follows the speed: the test file in about six seconds is enough for medium quality; a line that
		// drops during the download says so
		[Fact]
		public void ASlowLineGetsTheMediumVerdictAndADroppedOneAnError()
		{
			const string file = "http://media-clips.example/system/bwcheck/bwcheck.ppt";
			using var server = Server();
			using var device = MainScreen(server, Data());
			SettingsTab(device);
			server.SetDelay(file, 6000);
			device.Run("tap " + Label(server, "labelConnectionTest"));
			device.WaitFor("@id/btn_test", Start);
			device.Run("tap btn_test");
			device.WaitFor(Label(server, "labelBWTestMedium"), 30000);

			device.Run("tap btn_close");
			server.SetDelay(file, 30000);
			var asked = server.Requests.Count(r => r.Path == "/system/bwcheck/bwcheck.ppt");
			device.Run("tap " + Label(server, "labelConnectionTest"));
			device.WaitFor("@id/btn_test", Start);
			device.Run("tap btn_test");
			Until(() => server.Requests.Count(r => r.Path == "/system/bwcheck/bwcheck.ppt") > asked, "the download");
			device.Run("wait 300");
			server.Stop();
			device.WaitFor(Plist(server.GetFile(Zalrevia + "errorMessages.xml"), "unknownError").Value, Start);
		}

		[Fact]
		public void ASubscriberSendsTheContactFormToSilk()
		{
			using var server = Server(false, true);
			using var device = MainScreen(server, Data());
			MenuShows(device, Label(shared, "labelContact"));
			var settings = SettingsTab(device);
			Assert.Contains(Label(shared, "labelSubscriptionStatusActive"), settings);
			Assert.Equal(SubscriberRows.Select(key => Label(shared, key)), Shown(settings));

			device.Run("tap " + Label(shared, "labelContact"));
			var contact = XDocument.Parse(server.GetFile(Zalrevia + "contact.xml")).Root;
			var form = device.WaitFor("@id/send_btn", Start);
			Assert.Contains("@id/titleTextView \"" + contact.Element("topics_title").Value + "\"", form);
			Assert.Contains("@id/infoTextView \"" + contact.Element("textSection").Value + "\"", form);
			var topics = contact.Descendants("topic").Select(t => t.Value).ToList();
			Assert.Equal(topics.Select((t, i) => "RadioButton \"" + t + "\"" + (i == 0 ? " [checked]" : "")), Regex.Matches(form, "RadioButton .*").Select(m => m.Value));
			device.Run("back");
			Assert.Contains("@id/versionName", device.Run("screen"));

			device.Run("tap " + Label(shared, "labelContact"));
			device.WaitFor("@id/send_btn", Start);
			device.Run("tap " + topics[1]);
			device.Run("type emailEditText erika@example.org");
			device.Run("type nameEditText Erik");
			device.Run("type messageEditText Bitte mehr Tennis!");
			device.Run("tap send_btn");
			device.WaitFor(Label(shared, "labelMessageSent"), Start);
			var sent = Assert.Single(server.ContactMessages);
			Assert.Equal(new[] { "erika@example.org", "Erik", "Bitte mehr Tennis!", topics[1], "android", "CA" }, new[] { "email", "customerCode", "message", "topic", "platform", "product" }.Select(k => sent[k]));
			device.Run("tap " + Label(shared, "buttonClose"));
			Assert.Contains("@id/versionName", device.Run("screen"));
		}

		[Fact]
		public void TheContactFormNamesWhatIsMissing_AndShowsTheServedTextOfAnErrorFromSilk()
		{
			using var server = Server(false, true);
			var errors = Zalrevia + "silkMessages.xml";
			server.SetFile(errors, server.GetFile(errors).Replace("<code>S_201</code><description>", "<code>S_201</code><description>SILK: "));
			using var device = MainScreen(server, Data());
			MenuShows(device, Label(shared, "labelContact"));
			device.Run("menu");
			device.Run("tap " + Label(shared, "labelContact"));
			device.WaitFor("@id/send_btn", Start);

			var cases = new[]
			{
				("", "", "", "labelContactsPleaseEnterMailNameMsg"),
				("a@b", "Erika", "Hallo Welt", "labelEmailAddressError"),
				("erika@example.org", "Erika", "Hal", "labelMessageError"),
				("erika@example.org", "Eri", "Hallo Welt", "labelContactsPleaseEnterName"),
			};
			foreach (var (email, name, message, error) in cases)
			{
				foreach (var (field, text) in new[] { ("emailEditText", email), ("nameEditText", name), ("messageEditText", message) })
					if (text != "")
						device.Run("type " + field + " " + text);
				device.Run("tap send_btn");
				var alert = device.WaitFor("dialog \"" + Label(shared, "labelErrorMessage") + "\"", Start);
				Assert.Contains(Label(shared, error), alert);
				device.Run("tap " + Label(shared, "buttonClose"));
			}

			device.Run("type emailEditText erika.example.org");
			device.Run("type nameEditText Erika");
			device.Run("tap send_btn");
			device.WaitFor("SILK: ", Start);
			device.Run("tap " + Label(shared, "buttonClose"));
			Assert.Contains("@id/send_btn", device.Run("screen"));
			Assert.Empty(server.ContactMessages);
		}

		[Fact]
		public void TheOptionsMenuListsTheSettingsRowsAndEachOpensItsPage()
		{
			using var device = MainScreen(shared, Data());
			var rows = Rows.Select(key => Label(shared, key)).ToList();
			Assert.Equal(string.Concat(rows.Select(r => r + "\n")), device.Run("menu"));
			device.Run("back");
			var pages = new[] { "@id/btn_test", "@id/sub_web_view http", Article("eula_de.plist")[0], Article("privacy_de.plist")[0], Article("imprint_de.plist")[0] };
			for (var i = 0; i < rows.Count; i++)
			{
				device.Run("menu");
				device.Run("tap " + rows[i]);
				Assert.Contains("[tab 4]", device.WaitFor(pages[i], Start));
				device.Run("back");
				device.WaitFor("@id/versionName", Start);
			}
		}
	}
}
