// The two analytics bindings on the JNI stand-in, called as the app's players call them.
using System.Collections.Generic;
using System.Linq;
using Com.Fennonia;
using Com.Lorvetec.Android.Analytics;
using Xunit;
using JavaFennonia = ThirdParty.Analytics.Fennonia;
using JavaLorvetec = ThirdParty.Analytics.Lorvetec;

namespace SyleNia.Tests
{
	public class BindingTests
	{
		// as AndroidVideoAudioPlayer opens and closes the session of the live stream
		[Fact]
		public void LivePassSessionIsClosedByCleanupSession()
		{
			LivePass.Init("customer-key", null);
			var info = new FennoniaContentInfo("127 StreamChannel", new Dictionary<string, string> { { "asset_id", "127" } });
			info.DefaultReportingCdnName = "LORVETEC";
			info.IsLive = Java.Lang.Boolean.True;
			info.StreamUrl = "http://media-host.example/live.m3u8";
			info.PlayerName = "ca";
			info.ViewerId = "1234567890";
			var player = new Java.Lang.Object();
			int id = LivePass.CreateSession(player, info);

			var session = JavaFennonia.LivePass.Sessions.Single(s => s.Id == id);
			Assert.Equal("customer-key", JavaFennonia.LivePass.CustomerKey);
			Assert.Same(player, session.Player);
			Assert.Equal("http://media-host.example/live.m3u8", session.ContentInfo.StreamUrl);
			Assert.Equal("127", session.ContentInfo.Tags["asset_id"]);
			Assert.False(session.Closed);
			LivePass.CleanupSession(id);
			Assert.True(session.Closed);
		}

		// as AndroidVideoAudioPlayer reports the live stream from its start to its end
		[Fact]
		public void AnalyticsPluginCallsReachTheLorvetecPlugin()
		{
			var plugin = new AnalyticsPlugin(null, "http://config.example/lorvetec.xml");
			AnalyticsPlugin.SetViewerId("1234567890");
			plugin.HandleSessionInit(null, false);
			plugin.SetData("title", "StreamChannel");
			plugin.SetData("deliveryType", "L");
			plugin.HandlePlay();
			plugin.HandlePause();
			plugin.HandleResume(true);
			plugin.HandlePlayEnd(EndReasonCodes.PlayEndDetected.ToString());

			var java = JavaLorvetec.AnalyticsPlugin.Instances.Single(p => p.ConfigUrl == "http://config.example/lorvetec.xml");
			Assert.Equal("1234567890", JavaLorvetec.AnalyticsPlugin.ViewerId);
			Assert.Equal("StreamChannel", java.Data["title"]);
			Assert.Equal("L", java.Data["deliveryType"]);
			Assert.Equal(new[] { "handleSessionInit(False)", "handlePlay", "handlePause", "handleResume(True)", "handlePlayEnd(Play_End_Detected)" }, java.Events);
		}
	}
}
