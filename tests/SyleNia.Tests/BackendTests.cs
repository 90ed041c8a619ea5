using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Linq;
using Backend;
using Xunit;

namespace SyleNia.Tests
{
	public class BackendTests : IDisposable
	{
		const string SilkUrl = "https://www.tv-portal.example/SILK/services/public/";
		const string FreeClip = "http://media-clips.example/vod/free/3101.m3u8";
		const string PaidClip = "http://media-clips.example/vod/premium/3102.m3u8";

		readonly BackendServer server = new BackendServer();
		readonly HttpClient client;

		public BackendTests()
		{
			BackendServer.TrustCertificateAuthority();
			server.Start();
			client = new HttpClient(new HttpClientHandler { Proxy = new WebProxy(server.ProxyUri), UseProxy = true });
		}

		public void Dispose()
		{
			client.Dispose();
			server.Dispose();
		}

		async Task<JsonElement> Token(string type, string session = "", string receipt = "")
		{
			var json = await client.GetStringAsync($"{SilkUrl}token?type={type}&session={session}&receipt={Uri.EscapeDataString(receipt)}&deviceId=test");
			return JsonDocument.Parse(json).RootElement;
		}

		static string Code(JsonElement token)
		{
			return token.GetProperty("resultCode").GetString();
		}

		static string Query(JsonElement token)
		{
			return "?" + token.GetProperty("cookieName").GetString() + "=" + token.GetProperty("urlParams").GetString();
		}

		async Task<XElement> Silk(HttpMethod method, string path)
		{
			var answer = await client.SendAsync(new HttpRequestMessage(method, SilkUrl + path) { Content = new FormUrlEncodedContent(new Dictionary<string, string>()) });
			return XDocument.Parse(await answer.Content.ReadAsStringAsync()).Root;
		}

		[Fact]
		public async Task HttpsGoesThroughConnectWithTheTrustedAuthority()
		{
			var text = await client.GetStringAsync("https://www.tv-portal.example/multiplatform/android/zalrevia/contact.xml");

			Assert.Contains("<contactMessages>", text);
			Assert.Contains(server.Requests, r => r.Host == "www.tv-portal.example" && r.Path.EndsWith("/contact.xml") && r.Method == "GET");
		}

		[Fact]
		public async Task LiveTokenOnlyWithSessionOrPurchase()
		{
			Assert.Equal("OK", Code(await Token("FREE")));
			Assert.Equal("COULD_NOT_AUTH", Code(await Token("LIVE")));
			Assert.Equal("T_301", (await Silk(HttpMethod.Post, "session?customerCode=4711&password=geheim&platform=iPhone&deviceId=4711")).Element("resultCode").Value);

			server.AddCustomer("4711", "geheim");
			var login = await Silk(HttpMethod.Post, "session?customerCode=4711&password=geheim&platform=iPhone&deviceId=4711");
			var session = login.Element("pellaTraSessionId").Value;

			Assert.Equal("T_100", login.Element("resultCode").Value);
			Assert.Equal("OK", Code(await Token("LIVE", session)));
			Assert.Equal("T_206", (await Silk(HttpMethod.Post, "session?customerCode=4711&password=geheim&platform=iPhone&deviceId=4711")).Element("resultCode").Value);
			Assert.Equal("T_100", (await Silk(HttpMethod.Delete, "session?pellatraSessionId=" + session + "&platform=iPhone")).Element("resultCode").Value);
			Assert.Equal("COULD_NOT_AUTH", Code(await Token("LIVE", session)));

			var purchase = server.RecordPurchase(BackendServer.ProductId);
			Assert.Equal("OK", Code(await Token("VOD", receipt: purchase.PurchaseToken)));
			Assert.Contains(purchase.OrderId, await client.GetStringAsync("https://play.googleapis.example/androidpublisher/v3/purchases"));
		}

		[Fact]
		public async Task StreamsAnswerOnlyWithATokenCoveringThem()
		{
			Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync(FreeClip)).StatusCode);

			var free = Query(await Token("FREE"));
			var answer = await client.GetAsync(FreeClip + free);
			Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
			Assert.StartsWith("#EXTM3U", await answer.Content.ReadAsStringAsync());
			Assert.Equal(HttpStatusCode.Forbidden, (await client.GetAsync(PaidClip + free)).StatusCode);

			var paid = Query(await Token("VOD", receipt: server.RecordPurchase(BackendServer.ProductId).OrderId));
			Assert.Equal(HttpStatusCode.OK, (await client.SendAsync(new HttpRequestMessage(HttpMethod.Head, PaidClip + paid))).StatusCode);
		}

		[Fact]
		public async Task UnknownFilesAndHostsAnswer404()
		{
			Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("http://www.tv-portal.example/multiplatform/android/zalrevia/nichts.xml")).StatusCode);
			Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("https://unbekannt.example/")).StatusCode);
		}
	}
}
