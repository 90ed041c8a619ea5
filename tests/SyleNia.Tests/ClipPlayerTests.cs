// The clip player: a clip from the list gets its token, plays in ClipsPlayerActivity and returns to the app (job J17).
using System.Linq;
using System.Text.RegularExpressions;
using Backend;
using Device;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public class ClipPlayerTests
	{
		const string Clips = "http://media-clips.example/vod/";
		const string Listing = "http://www.video-portal.example/sg/multiplatform/android/json/listing_200.json";

		// The list is built again when the app comes back.
		static void Tap(DeviceHost device, string clip)
		{
			device.WaitFor(clip, Start);
			Assert.Equal("", device.Run("tap " + clip));
		}

		static void Play(DeviceHost device, string clip)
		{
			Tap(device, clip);
			device.WaitFor("SyleNia.UI.ClipsPlayerActivity", Start);
		}

		static DeviceHost ClipsTab(BackendServer server)
		{
			var device = MainScreen(server);
			Tab(device, "Clips & News", 1);
			device.WaitFor("Matchball im Viertelfinale", Start);
			return device;
		}

		[Fact]
		public void FreeClipPlaysWithAFreeTokenAndReturnsOnCloseBackAndCompletion()
		{
			using var server = Server(true, false);
			server.SetFile(Clips + "free/3101.m3u8", "#EXTM3U\n#EXTINF:1.0,\nseg0.ts\n#EXT-X-ENDLIST\n");
			using var device = ClipsTab(server);
			Play(device, "Matchball im Viertelfinale");
			device.WaitFor("/vod/free/3201.m3u8?hdnea=", Start);
			device.WaitFor("[playing]", Start);
			Assert.Contains("type=FREE", server.Requests.Single(r => r.Path.EndsWith("/token")).Query);
			Until(device, s => !s.Contains("@id/pause"), "the controller hidden after 3 s");
			device.Run("tap VideoView");
			device.WaitFor("@id/pause (IcMediaPause)", Start);
			device.Run("tap pause");
			Assert.DoesNotContain("[playing]", device.WaitFor("@id/pause (IcMediaPlay)", Start));
			device.Run("swipe mediacontroller_progress right");
			device.Run("tap pause");
			var position = Regex.Match(device.WaitFor("[playing]", Start), @"@id/mediacontroller_progress \[(\d+)/1000\]").Groups[1].Value;
			Assert.True(int.Parse(position) > 600, "position " + position);
			device.Run("tap close_button");
			device.WaitFor("SyleNia.MainActivity", Start);

			Play(device, "Matchball im Viertelfinale");
			device.Run("back");
			device.WaitFor("SyleNia.MainActivity", Start);

			Tap(device, "Highlights: Nordstadt");
			Until(() => server.Requests.Any(r => r.Path == "/vod/free/3101.m3u8" && r.Method == "GET"), "the one-second clip");
			device.WaitFor("SyleNia.MainActivity", Start);
		}

		[Fact]
		public void PaidClipPlaysWithThePaidTokenOfASubscriber()
		{
			using var server = Server(true, true);
			using var device = MainScreen(server);
			Subscribed(device);
			Tab(device, "Clips & News", 1);
			Play(device, "Alle Tore des Spieltags");
			device.WaitFor("[playing]", Start);
			Assert.Contains("type=SKY", server.Requests.Single(r => r.Path.EndsWith("/token")).Query);
		}

		// 3101 carries a query the token is appended after, so only the retry's URL holds; 3301 lies outside the free
		// token's path; 3201's stream has no playable variant.
		[Fact]
		public void RefusedUrlIsRetriedWithANewTokenAndRefusedAgainShowsTheLicenceMessagePlayerErrorsReturn()
		{
			using var server = Server(true, false);
			server.SetFile(Listing, server.GetFile(Listing).Replace("free/3101.m3u8", "free/3101.m3u8?start=0").Replace("free/3301.m3u8", "premium/3302.m3u8"));
			server.SetFile(Clips + "free/3201.m3u8", "#EXTM3U\n#EXT-X-STREAM-INF:BANDWIDTH=800000\nmissing.m3u8\n");
			using var device = ClipsTab(server);

			Play(device, "Highlights: Nordstadt");
			device.WaitFor("/vod/free/3101.m3u8?hdnea=", Start);
			device.WaitFor("[playing]", Start);
			Assert.Contains(server.Requests, r => r.Query.StartsWith("type=VOD_PROSPECT"));
			device.Run("back");
			device.WaitFor("SyleNia.MainActivity", Start);

			Tap(device, "Onboard: Die schnellste Runde");
			device.WaitFor("in Ihrem Land leider nicht verfügbar", Start);
			device.Run("tap Schließen");
			device.WaitFor("SyleNia.MainActivity", Start);

			Tap(device, "Matchball im Viertelfinale");
			Until(() => server.Requests.Any(r => r.Path == "/vod/free/missing.m3u8"), "the variant");
			device.WaitFor("SyleNia.MainActivity", Start);
		}
	}
}
