using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Backend;
using Device;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	// Newsroom, news ticker, Clips & News with its filter, the details pages; each test has a backend of its own
	[Collection("HOME")]
	public class NewsTests : IDisposable
	{
		const string Json = "http://www.video-portal.example/sg/multiplatform/android/json/";
		readonly BackendServer server = Server();

		public void Dispose() { server.Dispose(); }

		void Edit(string url, params string[] replacements)
		{
			var text = server.GetFile(url);
			for (var i = 0; i < replacements.Length; i += 2)
			{
				Assert.Contains(replacements[i], text);
				text = text.Replace(replacements[i], replacements[i + 1]);
			}
			server.SetFile(url, text);
		}

		// opens Clips & News and returns its screen once the list is loaded
		string ClipsAndNews(DeviceHost device)
		{
			Tab(device, Label(server, "labelNavig2"), 1);
			return device.WaitFor("Highlights: Nordstadt", Start);
		}

		static string Part(string screen, string from, string to)
		{
			var start = screen.IndexOf(from, StringComparison.Ordinal);
			Assert.True(start >= 0, from + " not on the screen:\n" + screen);
			var end = screen.IndexOf(to, start, StringComparison.Ordinal);
			return screen.Substring(start, (end < 0 ? screen.Length : end) - start);
		}

		static string[] Texts(string part, string id)
		{
			return Regex.Matches(part, "@id/" + id + " \"([^\"]*)\"").Select(m => m.Groups[1].Value).ToArray();
		}

		static string[] ClipsNewsTitles(string screen) { return Texts(Part(screen, "@id/clipsnews_content_list_view", "@id/tabs_overlay"), "title"); }

		static int Row(string screen, string title) { return Array.FindIndex(ClipsNewsTitles(screen), t => t.Contains(title)); }

		static string Ticker(string screen) { return string.Join("", Texts(Part(screen, "@id/newsticker_fragment", "@id/mainPlayerFrameLand"), "newsticker_tickerLabel\\d")); }

		[Fact]
		public void NewsroomShowsTopNewsAndClipsWithoutSpecialAndPullReloadsAtMostTen()
		{
			using var device = MainScreen(server);
			var screen = device.WaitFor("Highlights: Nordstadt", Start);
			var news = Part(screen, "@id/fragment_content_newsroom_news", "@id/fragment_content_newsroom_clips");
			var clips = Part(screen, "@id/fragment_content_newsroom_clips", "@id/tabs_overlay");
			Assert.Equal(Label(server, "labelTopNewsCat"), Texts(news, "tops_header_title").Single());
			Assert.Equal(Label(server, "labelTopClipsCat"), Texts(clips, "tops_header_title").Single());
			Assert.Contains(Texts(news, "title"), t => t.EndsWith("| Nordstadt dreht das Derby in der Nachspielzeit"));
			Assert.DoesNotContain(Texts(news, "title"), t => t.Contains("Highlights"));
			Assert.Contains(Texts(clips, "title"), t => t.EndsWith("| Highlights: Nordstadt – Hafenkirchen"));
			Assert.DoesNotContain("@id/specialLayout", screen);
			Assert.DoesNotContain("@id/button1", screen);
			// every row gets its image (the downloads run beside the backend's own work)
			Until(device, s => Regex.Matches(s, @"@id/image \(image\)").Count == 12, "every row's image");

			var listing = JsonNode.Parse(server.GetFile(Json + "listing_100.json"));
			var items = listing["listing"]["listing"]["item"].AsArray();
			foreach (var n in Enumerable.Range(1, 12))
			{
				var item = items[0].DeepClone();
				item["id"] = 9000 + n;
				item["title"] = "Meldung " + n;
				items.Add(item);
			}
			server.SetFile(Json + "listing_100.json", listing.ToJsonString());
			Assert.Equal("", device.Run("pull tops_content_list_view"));
			news = Part(device.WaitFor("Meldung", Start), "@id/fragment_content_newsroom_news", "@id/fragment_content_newsroom_clips");
			Assert.Equal(10, Texts(news, "title").Length);
		}

		[Fact]
		public void SpecialBannerShowsTheNewestHighlightTogglesAndOpensTheSpecialSubTab()
		{
			server.SetFile(Config, server.GetFile(Zalrevia + "configuration_android_V7_special.xml"));
			// the newest special entry is a clip that is no highlight: the banner passes over it
			Edit(Json + "listing_250.json", "\"published\":\"{{now-1d-2h iso}}\"", "\"published\":\"{{now-10m iso}}\"", "\"highlight\":true,\"asset_id\":3501", "\"highlight\":false,\"asset_id\":3501");
			using var device = MainScreen(server);
			var screen = device.WaitFor("@id/lowerText \"Sommer-Special: Alle Termine im Überblick\"", Start);
			Assert.DoesNotContain("Sommer-Special", Part(screen, "@id/fragment_content_newsroom_news", "@id/fragment_content_newsroom_clips"));
			Assert.Equal("", device.Run("tap button2"));
			screen = device.Run("screen");
			Assert.DoesNotContain("@id/specialLayout", screen);
			Assert.Contains("@id/button1", screen);
			Assert.Equal("", device.Run("tap button1"));
			Assert.Contains("@id/specialLayout", device.Run("screen"));

			Assert.Equal("", device.Run("tap imageView1"));
			screen = device.WaitFor("Sommer-Special: Die Favoriten", Start);
			Assert.Contains("[tab 1]", screen);
			Assert.Contains("(clip_news_head_special)", screen);
			Assert.All(ClipsNewsTitles(screen), t => Assert.Contains("Sommer-Special", t));
			Assert.Equal("", device.Run("tap clip_news_tab_filter_button"));
			Assert.Equal(new[] { "Sommer-Special: alle Spiele, alle Highlights", "Special News", "Special Clips" }, Texts(device.WaitFor("@id/filterlistView1", Start), "textView1"));

			// News / Clips / Special: the first sub-tab holds the news without the special ones
			Assert.Equal("", device.Run("tap clips_news_tab_both"));
			var news = ClipsNewsTitles(device.WaitFor("Lena Berger", Start));
			Assert.DoesNotContain(news, t => t.Contains("Sommer-Special") || t.Contains("Highlights"));
		}

		// the newest special news and clips hold no highlight: the banner keeps its text when the Newsroom shows again
		[Fact]
		public void SpecialBannerWithoutAHighlightKeepsItsText()
		{
			server.SetFile(Config, server.GetFile(Zalrevia + "configuration_android_V7_special.xml"));
			Edit(Json + "listing_250.json", "\"highlight\":true", "\"highlight\":false");
			var news = JsonNode.Parse(server.GetFile(Json + "listing_150.json"));
			news["listing"]["listing"]["item"] = new JsonArray();
			server.SetFile(Json + "listing_150.json", news.ToJsonString());
			using var device = MainScreen(server);
			Until(() => new[] { "/listing_150.json", "/listing_250.json" }.All(list => server.Requests.Any(r => r.Path.EndsWith(list))), "the special lists");
			device.Run("wait 500");
			var banner = Texts(device.WaitFor("@id/lowerText", Start), "lowerText");
			Tab(device, Label(server, "labelNavig2"), 1);
			device.Run("wait 400");
			Assert.Equal("", device.Run("tap " + Label(server, "labelNavig1")));
			Assert.Equal(banner, Texts(device.WaitFor("[tab 0]", Start), "lowerText"));
		}

		// a load that fails ends the pull that asked for it, and Clips & News shows the news when the clips do not load
		[Fact]
		public void FailedLoadsEndThePullAndLeaveTheOtherListShown()
		{
			server.SetStatus(Json + "listing_200.json", 500);
			using var device = MainScreen(server);
			device.WaitFor("Lena Berger zieht ins Halbfinale ein", Start);
			server.SetStatus(Json + "listing_100.json", 500);
			var asked = server.Requests.Count(r => r.Path.EndsWith("/listing_100.json"));
			Assert.Equal("", device.Run("pull tops_content_list_view"));
			Until(() => server.Requests.Count(r => r.Path.EndsWith("/listing_100.json")) > asked, "the news asked again");
			device.Run("wait 500");
			server.SetStatus(Json + "listing_100.json", 0);
			Edit(Json + "listing_100.json", "Lena Berger zieht ins Halbfinale ein", "Lena Berger steht im Finale");
			Assert.Equal("", device.Run("pull tops_content_list_view"));
			device.WaitFor("Lena Berger steht im Finale", Start);

			Tab(device, Label(server, "labelNavig2"), 1);
			var all = ClipsNewsTitles(device.WaitFor("Lena Berger", Start));
			Assert.Contains(all, t => t.Contains("Nordstadt dreht das Derby"));
			Assert.DoesNotContain(all, t => t.Contains("Highlights"));
		}

		[Fact]
		public void TickerShowsTipsPromotionsAndTopNewsInTheirWindowsAndBreakingNewsAloneAfterTheServedInterval()
		{
			Edit(Config, "<key>newsTickerUpdateInterval</key><real>60000</real>", "<key>newsTickerUpdateInterval</key><real>1000</real>",
				"<key>newsTickerSpeed</key><real>0.2</real>", "<key>newsTickerSpeed</key><real>0.01</real>",
				"<key>newTickerProgramTipFactor</key><integer>1</integer>", "<key>newTickerProgramTipFactor</key><integer>2</integer>");
			const string Window = "\"startDate\": \"{{now-1h dmy}}\", \"startTime\": \"{{now-1h t}}\", \"endDate\": \"{{now+1h dmy}}\", \"endTime\": \"{{now+1h t}}\"";
			const string Past = "\"startDate\": \"{{now-3h dmy}}\", \"startTime\": \"{{now-3h t}}\", \"endDate\": \"{{now-1h dmy}}\", \"endTime\": \"{{now-1h t}}\"";
			string Served(string breaking) => "{\"BREAKINGNEWS\": {\"newslabel\": \"Eilmeldung\", \"newstype\": \"BN\", \"news\": [{\"text\": \"Sportdirektor entlassen\", " + breaking + "}]},"
				+ "\"PROGRAMTIPS\": {\"newslabel\": \"Programmtipps\", \"newstype\": \"PT\", \"news\": [{\"text\": \"Heute Fußball live\", " + Window + "}, {\"text\": \"Gestern Tennis\", " + Past + "}]},"
				+ "\"Promotion\": {\"newslabel\": \"Angebote\", \"newstype\": \"PR\", \"news\": [{\"text\": \"Jetzt abonnieren\", " + Window + "}]}}";
			server.SetFile(Zalrevia + "newsticker.json", Served(Past));
			using var device = MainScreen(server);
			device.WaitFor("JETZT ABONNIEREN", Start);
			var screen = device.WaitFor("Analyse: Warum", Start);
			var ticker = Ticker(screen);
			Assert.Contains(" +++ HEUTE FUSSBALL LIVE +++ HEUTE FUSSBALL LIVE", ticker);
			Assert.Single(Regex.Matches(ticker, "JETZT ABONNIEREN"));
			Assert.DoesNotContain("TENNIS", ticker);
			Assert.DoesNotContain("SPORTDIREKTOR", ticker);
			var tops = Texts(Part(screen, "@id/fragment_content_newsroom_news", "@id/fragment_content_newsroom_clips"), "title");
			Assert.All(tops.Take(3), t => Assert.Contains(" +++ " + t.Replace("ß", "ss").ToUpperInvariant(), ticker));
			Assert.DoesNotContain(tops[3].ToUpperInvariant(), ticker);

			server.SetFile(Zalrevia + "newsticker.json", Served(Window));
			screen = device.WaitFor("@id/newsticker_newsTickerTitleLabel \"EILMELDUNG\"", 6000);
			Assert.Equal(" +++ SPORTDIREKTOR ENTLASSEN", Texts(screen, "newsticker_tickerLabel1").Single());
			Assert.DoesNotContain("FUSSBALL", Ticker(screen));
		}
	
		[Fact]
		public void ClipsAndNewsMergesByDateSplitsFiltersAndPullReloads()
		{
			// a single category to leave out needs no separator
			Edit(Config, "<string>209;</string>", "<string>209</string>");
			using var device = MainScreen(server);
			var all = ClipsNewsTitles(ClipsAndNews(device));
			// news and clips merged, the newest first
			Assert.Collection(all.Take(4), t => Assert.Contains("Highlights: Nordstadt", t), t => Assert.Contains("Nordstadt dreht das Derby", t),
				t => Assert.Contains("Lena Berger", t), t => Assert.Contains("Matchball", t));
			Assert.DoesNotContain(all, t => t.Contains("Redaktionstest"));
			Assert.Equal("", device.Run("tap clips_news_tab_news"));
			var news = ClipsNewsTitles(device.WaitFor("Analyse: Warum", Start));
			Assert.DoesNotContain(news, t => t.Contains("Highlights"));
			Assert.Equal("", device.Run("tap clips_news_tab_clips"));
			var clips = ClipsNewsTitles(device.WaitFor("Das komplette Halbfinale", Start));
			Assert.DoesNotContain(clips, t => t.Contains("Lena Berger") || t.Contains("Redaktionstest"));
			Assert.Equal(all.Length, news.Length + clips.Length);

			Assert.Equal("", device.Run("tap clips_news_tab_both"));
			device.WaitFor("Lena Berger", Start);
			Assert.Equal("", device.Run("tap clip_news_tab_filter_button"));
			var categories = Texts(device.WaitFor("@id/filterlistView1", Start), "textView1");
			Assert.Equal(new[] { "Aktuelle News & Clips", "Fußball", "Tennis", "Formel 1" }, categories);
			Assert.Equal("", device.Run("pick filterlistView1 1"));
			var football = ClipsNewsTitles(device.WaitFor("Pressekonferenz nach dem Derby", Start));
			Assert.Contains(football, t => t.Contains("Highlights: Nordstadt"));
			Assert.DoesNotContain(football, t => t.Contains("Lena Berger") || t.Contains("Matchball"));
			Assert.Contains("(editorial_filter_on)", device.Run("screen"));
			Assert.Equal("", device.Run("tap clip_news_tab_filter_button"));
			device.WaitFor("@id/filterlistView1", Start);
			Assert.Equal("", device.Run("pick filterlistView1 0"));
			Assert.Equal(all, ClipsNewsTitles(device.WaitFor("Lena Berger", Start)));
			Assert.Contains("(editorial_filter)", device.Run("screen"));

			Edit(Json + "listing_100.json", "Lena Berger zieht ins Halbfinale ein", "Lena Berger steht im Finale");
			Assert.Equal("", device.Run("pull clipsnews_content_list_view"));
			device.WaitFor("Lena Berger steht im Finale", Start);
		}

		[Fact]
		public void RowTapsOpenTheDetailsPagesTheSettingsTabOrTheClipPlayerInTheLicensedRegionOnly()
		{
			using var device = MainScreen(server);
			var screen = ClipsAndNews(device);
			var titles = ClipsNewsTitles(screen).Select(t => t.Substring(t.IndexOf("| ", StringComparison.Ordinal) + 2)).ToArray();
			var derby = Row(screen, "Nordstadt dreht das Derby");
			string Page() => Texts(device.Run("screen"), "details_title").Single();
			Assert.Equal("", device.Run("pick clipsnews_content_list_view " + derby));
			Assert.Equal(titles[derby], Texts(device.WaitFor("@id/detailsPages", Start), "details_title").Single());
			Assert.Equal("", device.Run("tap details_logo"));
			Assert.Equal("", device.Run("swipe detailsPages left"));
			Assert.Equal(titles[derby + 1], Page());
			Assert.Equal("", device.Run("tap details_right_button"));
			Assert.Equal(titles[derby + 2], Page());
			Assert.Equal("", device.Run("tap details_left_button"));
			Assert.Equal(titles[derby + 1], Page());
			Assert.Equal("", device.Run("tap details_close_button"));
			Assert.DoesNotContain("@id/detailsPages", device.WaitFor("@id/clipsnews_content_list_view", Start));
			Assert.Equal("", device.Run("pick clipsnews_content_list_view " + derby));
			device.WaitFor("@id/detailsPages", Start);
			Assert.Equal("", device.Run("back"));
			Assert.DoesNotContain("@id/detailsPages", device.WaitFor("@id/clipsnews_content_list_view", Start));

			Assert.Equal("", device.Run("pick clipsnews_content_list_view " + Row(screen, "Alle Tore des Spieltags")));
			Assert.Contains("[tab 4]", device.Run("screen"));
			var free = Row(ClipsAndNews(device), "Highlights: Nordstadt");
			Assert.Equal("", device.Run("pick clipsnews_content_list_view " + free));
			device.WaitFor("in Ihrem Land leider nicht verfügbar", Start);
			Assert.Equal("", device.Run("tap " + Label(server, "buttonClose")));
			Assert.DoesNotContain("ClipsPlayerActivity", device.Run("screen"));

			server.LicensedRegion = true;
			Assert.Equal("", device.Run("pick clipsnews_content_list_view " + free));
			device.WaitFor("SyleNia.UI.ClipsPlayerActivity", Start);
		}
}
}
