// The two analytics bindings on the JNI stand-in, and the outside libraries the app uses in their place.
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using Com.Fennonia;
using Com.Lorvetec.Android.Analytics;
using Xunit;
using JavaFennonia = ThirdParty.Analytics.Fennonia;
using JavaLorvetec = ThirdParty.Analytics.Lorvetec;

namespace SyleNia.Tests
{
	public class BindingTests
	{
		static FennoniaContentInfo NewContentInfo()
		{
			var info = new FennoniaContentInfo("127 StreamChannel", new Dictionary<string, string> { { "asset_id", "127" } });
			info.DefaultReportingCdnName = "LORVETEC";
			info.IsLive = Java.Lang.Boolean.True;
			info.StreamUrl = "http://media-host.example/live.m3u8";
			info.DefaultReportingBitrateKbps = 1500;
			return info;
		}

		[Fact]
		public void ContentInfoFieldsReadBackWhatWasSet()
		{
			var info = NewContentInfo();
			Assert.Equal("127 StreamChannel", info.AssetName);
			Assert.Equal("LORVETEC", info.DefaultReportingCdnName);
			Assert.Same(Java.Lang.Boolean.True, info.IsLive);
			Assert.Equal("http://media-host.example/live.m3u8", info.StreamUrl);
			Assert.Equal(1500, info.DefaultReportingBitrateKbps);
			Assert.Null(info.ViewerId);
			Assert.Equal("127", info.Tags["asset_id"]);
		}

		[Fact]
		public void LivePassSessionIsClosedByCleanupSession()
		{
			LivePass.Init("customer-key", null);
			var player = new Java.Lang.Object();
			int id = LivePass.CreateSession(player, NewContentInfo());

			var session = JavaFennonia.LivePass.Sessions.Single(s => s.Id == id);
			Assert.Equal("customer-key", JavaFennonia.LivePass.CustomerKey);
			Assert.Same(player, session.Player);
			Assert.Equal("LORVETEC", session.ContentInfo.DefaultReportingCdnName);
			Assert.False(session.Closed);
			LivePass.CleanupSession(id);
			Assert.True(session.Closed);
		}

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

		[Fact]
		public void EnumValuesAreReadThroughTheBinding()
		{
			Assert.Equal("ERROR", PluginEvent.Error.ToString());
			Assert.Same(PluginEvent.Debug, PluginEvent.Debug);
			Assert.Equal(new[] { "Application_Background", "Application_Close", "Connection_Closed", "Play_End_Detected" }, EndReasonCodes.Values().Select(v => v.ToString()));
		}

		[Fact]
		public void JsonReadsANestedDocumentAsTheLivePlannerDoes()
		{
			var doc = JsonValue.Parse(@"{""listing"": {""listing"": {""asset"": [
				{""id"": 42, ""title"": ""Live"", ""lenght"": ""90"", ""main_picture"": {""picture"": [{""width"": 640}]},
				 ""category"": {""main"": {""id"": 7, ""content"": ""Fußball""}}, ""license"": {""internet"": ""yes""}},
				{""id"": 43, ""title"": ""Später"", ""main_picture"": """"}]}}}");
			var assets = doc["listing"]["listing"]["asset"] as JsonArray;
			Assert.Equal(2, assets.Count);
			var first = assets.First();
			Assert.Equal(42, (int) first["id"]);
			Assert.Equal(90, (int) first["lenght"]);
			Assert.Equal("Live", (string) first["title"]);
			Assert.Equal(JsonType.Object, first["main_picture"].JsonType);
			Assert.Equal(640, (int) (first["main_picture"]["picture"] as JsonArray).Single()["width"]);
			Assert.Equal("7", first["category"]["main"]["id"].ToString());
			Assert.Equal("Fußball", (string) first["category"]["main"]["content"]);
			Assert.Equal("\"yes\"", first["license"]["internet"].ToString());
			Assert.Equal(JsonType.String, assets[1]["main_picture"].JsonType);
			Assert.Equal(new[] { "Live", "Später" }, assets.Select(a => (string) a["title"]));
			Assert.False(assets[1].ContainsKey("category"));

			var request = new JsonObject { { "device", "token" }, { "sandbox", false } };
			Assert.Equal(@"{""device"":""token"",""sandbox"":false}", request.ToString());
			Assert.Equal("OK", (string) JsonValue.Parse(@"{""msg"":""OK""}")["msg"]);
		}

		[Fact]
		public async Task SchedulerNeverRunsTwoTasksAtOnce()
		{
			var factory = new TaskFactory(new LimitedConcurrencyLevelTaskScheduler(1));
			int running = 0, most = 0, done = 0;
			var tasks = Enumerable.Range(0, 20).Select(_ => factory.StartNew(() => {
				var now = Interlocked.Increment(ref running);
				lock (factory)
					most = Math.Max(most, now);
				Thread.Sleep(2);
				Interlocked.Decrement(ref running);
				Interlocked.Increment(ref done);
			})).ToArray();
			await Task.WhenAll(tasks);
			Assert.Equal(1, most);
			Assert.Equal(20, done);
		}
	}
}
