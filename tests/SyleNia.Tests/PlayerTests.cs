// The player bar: live TV, live radio with its audio bar and notification, the social pages (jobs J4, J5).
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public class PlayerTests
	{
		const string Licence = "in Ihrem Land leider nicht verfügbar";
		const string Radio = "http://www.streaming.example/live/ca_radio/audio.m3u8";

		[Fact]
		public void LiveTvForASubscriberPlaysWithALiveTokenAndCloseStopsIt()
		{
			using var server = Server(true, true);
			using var device = MainScreen(server);
			Subscribed(device);
			device.Run("tap videoButton");
			var screen = Until(device, s => s.Contains("[playing]") && s.Contains("play_video_button_live_hover_active_small"), "the playing video pane");
			Assert.Matches(@"@id/videoView1 http://127\.0\.0\.1:\d+/http://www\.streaming\.example/live/ca_tv/master\.m3u8\?hdnea=", screen);
			var token = server.Requests.Single(r => r.Path.EndsWith("/token"));
			Assert.Contains("type=LIVE", token.Query);
			Assert.Contains("receipt=%7B", token.Query);

			Until(device, s => !s.Contains("@id/close_video"), "the controls hidden after 3 s");
			device.Run("tap videoView1");
			Assert.Equal("", device.Run("tap close_video"));
			Until(device, s => !s.Contains("@id/video_player_pane") && s.Contains("play_video_button_live_hover_big"), "the closed pane");
			// closing is no error: the stream is not checked again
			device.Run("wait 500");
			Assert.DoesNotContain(server.Requests, r => r.Method == "HEAD" && r.Path.EndsWith("/master.m3u8"));
		}

		[Fact]
		public void LiveButtonsWithoutSubscriptionOpenTheSettingsTab()
		{
			using var server = Server(true, false);
			using var device = MainScreen(server);
			foreach (var button in new[] { "videoButton", "audioButton" })
			{
				Tab(device, "Newsroom", 0);
				device.Run("tap " + button);
				device.WaitFor("[tab 4]", Start);
			}
			Assert.DoesNotContain(server.Requests, r => r.Path.EndsWith("/token"));
		}

		[Fact]
		public void GeoBlockRefusalShowsTheLicenceMessage()
		{
			using var server = Server(false, true);
			using var device = MainScreen(server);
			Subscribed(device);
			foreach (var button in new[] { "videoButton", "audioButton" })
			{
				device.Run("tap " + button);
				device.WaitFor(Licence, Start);
				device.Run("tap Schließen");
			}
			Assert.DoesNotContain("@id/video_player_pane", device.Run("screen"));
			Assert.DoesNotContain(server.Requests, r => r.Path.EndsWith(".m3u8"));
		}

		[Fact]
		public void RadioShowsTheAudioBarWhoseButtonsVolumeAndNotificationWork()
		{
			using var server = Server(true, true);
			using var device = MainScreen(server);
			Subscribed(device);
			device.Run("tap audioButton");
			device.WaitFor("(IcMediaPause)", Start);
			Assert.Contains(server.Requests, r => r.Path == "/live/ca_radio/audio.m3u8" && r.Query.StartsWith("hdnea="));

			device.Run("tap playPauseAudioButton");
			device.WaitFor("(IcMediaPlay)", Start);
			device.Run("broadcast de.sky.livenews.buttonclicked button=play_pause");
			device.WaitFor("(IcMediaPause)", Start);

			device.Run("swipe volumeBar right");
			var volume = Regex.Match(device.Run("screen"), @"@id/volumeBar \[(\d+)/15\]").Groups[1].Value;
			Assert.True(int.Parse(volume) > 8, "volume " + volume);
			Until(device, s => !s.Contains("@id/audio_bar"), "the bar hidden after 6 s");
			device.Run("tap audioButton");
			device.WaitFor("@id/volumeBar [" + volume + "/15]", Start);

			device.Run("broadcast de.sky.livenews.buttonclicked button=stop");
			Until(device, s => !s.Contains("@id/audio_bar") && s.Contains("play_audio_button_live_hover_big"), "the radio stopped");

			// a stream that does not play says so and stops the radio
			server.SetStatus(Radio, 500);
			device.Run("tap audioButton");
			device.WaitFor("unbekannter Fehler", Start);
			device.Run("tap " + Label(server, "buttonClose"));
			Until(device, s => !s.Contains("@id/audio_bar") && s.Contains("play_audio_button_live_hover_big"), "the radio stopped again");
			server.SetStatus(Radio, 0);

			// the bar's timer ends with the main screen: the app is left while the bar shows
			device.Run("tap audioButton");
			device.WaitFor("(IcMediaPause)", Start);
			device.Run("wait 1000");
			device.Run("back");
			device.Run("back");
			Assert.StartsWith("error: no activity", device.Run("screen"));
			Assert.DoesNotContain("crash:", device.Run("wait 7000"));
		}

		[Fact]
		public void ShareButtonTogglesThePaneAndEachButtonOpensItsPageUntilTheTabChanges()
		{
			using var server = Server(true, false);
			using var device = MainScreen(server);
			device.Run("tap social_button");
			Assert.Contains("(social_share_button_hover)", device.WaitFor("@id/twitter_button", Start));
			device.Run("tap social_button");
			Assert.DoesNotContain("@id/twitter_button", device.Run("screen"));

			device.Run("tap social_button");
			device.Run("tap twitter_button");
			device.WaitFor("@id/web_view https://twitter.example/livenews_sport", Start);
			device.Run("tap social_button");
			device.Run("tap facebook_button");
			device.WaitFor("@id/web_view https://facebook.example/livenews.sport", Start);

			Tab(device, "Clips & News", 1);
			Until(device, s => !s.Contains("@id/web_view"), "the page removed");
		}
	}
}
