// The live planner (tab 3) with its filter, the live event details and the promo page, driven from the device.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Backend;
using Device;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public class LiveTests : IClassFixture<BackendFixture>
	{
		const string Assets = "https://www.tv-portal.ex/sg/multiplatform/liveplanner/assets.json";
		const string Planner = "http://www.tv-portal.example/multiplatform/android/zalrevia/live/liveplanner.xml";
		const string Countdown = @"Live in (Minute\(n\)|Stunde\(n\)|Tag\(en\)) \d+";
		readonly BackendServer server;

		public LiveTests(BackendFixture backend) { server = backend.Server; }

		static DeviceHost OpenLive(BackendServer server)
		{
			var device = MainScreen(server);
			Tab(device, "Live", 2);
			return device;
		}

		static void Requested(BackendServer server, string path)
		{
			Until(() => server.Requests.Any(r => r.Path == path), path + " requested");
		}

		// The planner list's texts in order: section headers, row time texts, titles, live indicators.
		static string[] Rows(string screen)
		{
			return Regex.Matches(screen, @"^ +(?:TextView @id/(?:headertextView|TextView01|textView1)|LiveIndicatorView @id/liveIndicatorView1) ""(.*)""$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
		}

		static string[] Titles(string screen)
		{
			return Regex.Matches(screen, @"^ +TextView @id/textView1 ""(.*)""$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
		}

		static string Header(string screen)
		{
			return Regex.Match(screen, @"RelativeLayout @id/headerLayout \((\w+)\)\n +LetterSpacingTextView @id/textView1 ""(.*)""").Groups.Values.Skip(1).Aggregate("", (text, group) => text + group.Value + "|");
		}

		// A served planner event of 90 minutes from start, with five pictures unless told otherwise
		static string Event(int id, string title, DateTime start, int pictures = 5)
		{
			string Date(DateTime time) { return time.ToString("yyyy'/'MM'/'dd", CultureInfo.InvariantCulture); }
			string Time(DateTime time) { return time.ToString("HH':'mm", CultureInfo.InvariantCulture); }
			var picture = "{\"type\":\"16x9\",\"contenttype\":\"image/jpeg\",\"path\":\"/events/" + id + "\",\"file\":\"a_640x360.jpg\",\"width\":640,\"height\":360}";
			return "{\"type\":\"event\",\"id\":" + id + ",\"title\":\"" + title + "\",\"subtitle\":\"\",\"lenght\":90,\"current_type\":\"live\",\"on_air\":{\"start_date\":\"" + Date(start)
				+ "\",\"start_time\":\"" + Time(start) + "\",\"end_date\":\"" + Date(start.AddMinutes(90)) + "\",\"end_time\":\"" + Time(start.AddMinutes(90))
				+ "\"},\"flag_live\":\"no\",\"main_picture\":{\"picture\":[" + string.Join(",", Enumerable.Repeat(picture, pictures)) + "]},\"category\":{\"main\":{\"content\":\"Tennis\",\"id\":8}},"
				+ "\"asset_type\":\"Sport\",\"channel_name\":\"\",\"channel_code\":\"CS2\",\"media_url_hls\":\"\",\"apix_id\":" + id + ",\"package_code\":\"SPORT\",\"webvod_canonical_url\":\"http://www.tv-portal.example/event/" + id
				+ "\",\"license\":{\"internet\":true,\"mobile\":true}}";
		}

		[Fact]
		public void PlannerShowsTheServedEventsInSectionsReusesThemAndPullReloads()
		{
			var served = server.GetFile(Assets);
			try
			{
				using var device = OpenLive(server);
				var screen = device.WaitFor("\"Bundesliga: Topspiel am Samstagabend\"", Start);
				Assert.Equal("live_gradient_bar_live|Jetzt live|", Header(screen));
				var rows = Rows(screen);
				var thisWeek = DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? "" : @"Diese Woche\n(.*\n)*";
				Assert.Matches(@"^Jetzt LIVE\nJetzt Live\nBundesliga: FC Nordstadt – SV Hafenkirchen\nJetzt Live\nJetzt Live\nTennis: ATP-Turnier, Halbfinale\nJetzt Live\n"
					+ @"Heute  " + Regex.Escape(DateTime.Today.ToString("dd.MM.yyyy")) + @"\nHeute ab \d\d:\d\d Uhr\nFormel 1: Qualifying\n" + Countdown + @"\n(.*\n)*" + thisWeek
					+ @"Demnächst\n(.*\n)*\d\d\.\d\d\.\d{4} 14:00 - 16:00 Uhr\nFormel 1: Rennen\nLive in Tag\(en\) \d+\n", string.Join("\n", rows) + "\n");
				// the channel logos come from the channels list, in their @2x form
				Requested(server, "/channels/cbl_120x60@2x.png");

				// within five minutes the planner is not fetched again; a pull fetches it
				var tonight = DateTime.Today.AddMinutes(23 * 60 + 59);
				var tomorrow = DateTime.Today.AddDays(1);
				var monday = DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7);
				server.SetFile(Assets, "{\"listing\":{\"listing\":{\"asset\":[" + Event(1, "Spät heute", tonight, 2) + "," + Event(2, "Morgen früh", tomorrow) + "," + Event(3, "Montag früh", monday) + "]}}}");
				Tab(device, "Newsroom", 0);
				Tab(device, "Live", 2);
				Assert.Contains("\"Bundesliga: Topspiel am Samstagabend\"", device.WaitFor("\"Tennis: ATP-Turnier, Halbfinale\"", Start));
				Assert.Equal("", device.Run("pull listView1"));
				screen = device.WaitFor("\"Montag früh\"", Start);
				Assert.Equal("live_gradient_bar_upcoming|Heute live|", Header(screen));
				var week = tomorrow < monday;
				var expected = new[] {
					"Heute  " + tonight.ToString("dd.MM.yyyy"), "Heute ab 23:59 Uhr", "Spät heute", Countdown,
					week ? "Diese Woche" : "Demnächst", tomorrow.ToString("dd.MM.yyyy") + " 0:00 - 1:30 Uhr", "Morgen früh", Countdown,
					week ? "Demnächst" : null, monday.ToString("dd.MM.yyyy") + " 0:00 - 1:30 Uhr", "Montag früh", Countdown }.Where(text => text != null).ToArray();
				rows = Rows(screen);
				Assert.Equal(expected.Length, rows.Length);
				for (var i = 0; i < rows.Length; i++)
					Assert.Matches("^" + (expected[i] == Countdown ? Countdown : Regex.Escape(expected[i])) + "$", rows[i]);

				// an event with fewer than five pictures shows its details with the last one
				Assert.Equal("", device.Run("tap Spät heute"));
				Until(device, s => s.Contains("TextView @id/details_title \"Spät heute\""), "the details page");
			}
			finally
			{
				server.SetFile(Assets, served);
			}
		}

		// The overlay's rows: category names, with the selection tile of the selected one
		static string[] Filters(string screen)
		{
			return Regex.Matches(screen, @"ImageButton @id/imageButton1 \((\w+)\)\n +TextView @id/textView1 ""(.*)""").Select(m => m.Groups[2].Value + (m.Groups[1].Value == "tile_overlay_blank" ? "" : " *")).ToArray();
		}

		[Fact]
		public void FilterOffersTheEventCategoriesAndNarrowsTheListToOne()
		{
			using var device = OpenLive(server);
			device.WaitFor("\"Bundesliga: Topspiel am Samstagabend\"", Start);
			Assert.Equal("", device.Run("tap filterbutton"));
			var screen = device.WaitFor("ListView @id/filterlistView1", Start);
			Assert.Contains("ImageButton @id/filterbutton (top_bar_filter_on)", screen);
			Assert.Equal(new[] { "Alle Live-Events *", "Fußball", "Tennis", "Formel 1", "Handball" }, Filters(screen));

			Assert.Equal("", device.Run("tap Tennis"));
			screen = device.Run("screen");
			Assert.DoesNotContain("filterlistView1", screen);
			Assert.Equal("live_gradient_bar_live|Tennis|", Header(screen));
			Assert.Equal(new[] { "Tennis: ATP-Turnier, Halbfinale", "Tennis: ATP-Turnier, Finale" }, Titles(screen));
			Assert.Contains("ImageButton @id/filterbutton (top_bar_filter_on)", screen);

			// the details pages go through the filtered events, and the filter stays when they close
			Assert.Equal("", device.Run("tap Tennis: ATP-Turnier, Finale"));
			Assert.Contains("TextView @id/details_title \"Tennis: ATP-Turnier, Finale\"", device.WaitFor("[page 1]", Start));
			Assert.Equal("", device.Run("tap details_close_button"));
			screen = device.WaitFor("headerLayout", Start);
			Assert.Equal("live_gradient_bar_live|Tennis|", Header(screen));
			Assert.Equal(2, Titles(screen).Length);

			Assert.Equal("", device.Run("tap filterbutton"));
			Assert.Equal(new[] { "Alle Live-Events", "Fußball", "Tennis *", "Formel 1", "Handball" }, Filters(device.WaitFor("ListView @id/filterlistView1", Start)));
			Assert.Equal("", device.Run("tap Alle Live-Events"));
			screen = device.Run("screen");
			Assert.Equal("live_gradient_bar_live|Jetzt live|", Header(screen));
			Assert.Equal(9, Titles(screen).Length);
			Assert.Contains("ImageButton @id/filterbutton (top_bar_filter_out)", screen);
		}

		[Fact]
		public void EventDetailsPageThroughTheEventsShareTheEventAndOpenItsPromoPage()
		{
			using var device = OpenLive(server);
			device.WaitFor("\"Bundesliga: Topspiel am Samstagabend\"", Start);
			Assert.Equal("", device.Run("tap Tennis: ATP-Turnier, Halbfinale"));
			var screen = device.WaitFor("DetailsPageViewer @id/detailsPages [page 1]", Start);
			Assert.Contains("TextView @id/details_title \"Tennis: ATP-Turnier, Halbfinale\"", screen);
			Assert.Matches(@"TextView @id/details_date ""\d\d\.\d\d\.\d{4} \d{1,2}:\d\d - \d{1,2}:\d\d""", screen);
			Assert.Contains("LetterSpacingTextView @id/details_close_text \"" + Label(server, "buttonCloseButton") + "\"", screen);
			Assert.Contains("LiveIndicatorView @id/details_live_indicator \"Jetzt Live\"", screen);
			Assert.Contains("ImageButton @id/details_logo (DetailsShareIcon)", screen);
			Requested(server, "/live/events/5002/e_960x540.jpg");

			Assert.Equal("", device.Run("swipe detailsPages left"));
			Assert.Contains("\"Formel 1: Qualifying\"", device.WaitFor("[page 2]", Start));
			Assert.Equal("", device.Run("tap details_left_button"));
			Assert.Contains("\"Tennis: ATP-Turnier, Halbfinale\"", device.WaitFor("[page 1]", Start));

			Assert.Equal("", device.Run("tap details_logo"));
			Assert.EndsWith("intent android.intent.action.CHOOSER INTENT={android.intent.action.SEND text/plain TEXT=\"Tennis: ATP-Turnier, Halbfinale\\nhttp://www.tv-portal.example/event/5002\"} TITLE=\"Diesen Event teilen:\"\n", device.Run("screen"));

			// the promo page: the sport text and picture for a sport event, the Bundesliga ones for a Bundesliga event
			Assert.Equal("", device.Run("tap details_image"));
			screen = device.WaitFor("WebView @id/contentWebViewPromo", Start);
			Assert.Contains("\"Alle Top-Events live Formel 1, Tennis", screen);
			Requested(server, "/ui/promo/sport_1280x720.png");
			Assert.Equal("", device.Run("tap btnClose"));
			screen = device.Run("screen");
			Assert.DoesNotContain("contentWebViewPromo", screen);
			Assert.Contains("[page 1]", screen);
			Assert.Equal("", device.Run("back"));
			Assert.DoesNotContain("detailsPages", device.Run("screen"));

			Assert.Equal("", device.Run("tap Bundesliga: FC Nordstadt – SV Hafenkirchen"));
			screen = device.WaitFor("[page 0]", Start);
			Assert.DoesNotContain("details_left_button", screen);
			Assert.Equal("", device.Run("tap details_image"));
			Assert.Contains("\"Die Bundesliga live Alle Spiele", device.WaitFor("WebView @id/contentWebViewPromo", Start));
			Requested(server, "/ui/promo/bundesliga_1280x720.png");
			Assert.Equal("", device.Run("back"));
			screen = device.Run("screen");
			Assert.DoesNotContain("contentWebViewPromo", screen);
			Assert.Contains("[page 0]", screen);
			Assert.Equal("", device.Run("tap details_close_button"));
			screen = device.Run("screen");
			Assert.DoesNotContain("detailsPages", screen);
			Assert.Contains("\"Bundesliga: Topspiel am Samstagabend\"", screen);
		}

		[Fact]
		public void APlannerThatDoesNotLoadLeavesTheListEmptyAndIsFetchedAgainNextTime()
		{
			server.SetStatus(Planner, 404);
			try
			{
				using var device = OpenLive(server);
				var screen = device.WaitFor("\"" + Label(server, "labelUpcomingLiveEvent") + "\"", Start);
				Assert.Equal("live_gradient_bar_upcoming|" + Label(server, "labelUpcomingLiveEvent") + "|", Header(screen));
				Assert.Empty(Rows(screen));
				Assert.Contains("ProgressBar", screen);
				Assert.DoesNotContain("crash", screen);

				server.SetStatus(Planner, 0);
				Tab(device, "Newsroom", 0);
				Tab(device, "Live", 2);
				Assert.Equal("live_gradient_bar_live|Jetzt live|", Header(device.WaitFor("\"Bundesliga: Topspiel am Samstagabend\"", Start)));
			}
			finally
			{
				server.SetStatus(Planner, 0);
			}
		}
	}
}
