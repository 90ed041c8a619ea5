using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Backend;
using DE.Sky.Lollipop_proxy;
using Xunit;
using ZalreVia.Connection;
using ZalreVia.Control;
using ZalreVia.Thirdpary;

namespace SyleNia.Tests
{
	// The app's networking classes against the backend on loopback; changes HOME (the app's data folder)
	[Collection("HOME")]
	public class NetworkTests : IDisposable
	{
		const string Base = "http://www.tv-portal.example/multiplatform/android/zalrevia/";
		const string ConfigUrl = Base + "configuration_android_V7.xml";

		readonly BackendServer server = new BackendServer();
		readonly string home = Environment.GetEnvironmentVariable("HOME");
		readonly string folder = Path.Combine(Path.GetTempPath(), "net-" + Guid.NewGuid());
		readonly string documents;

		public NetworkTests()
		{
			BackendServer.TrustCertificateAuthority();
			server.Start();
			var proxy = new WebProxy(server.ProxyUri) { BypassProxyOnLocal = true };
			HttpClient.DefaultProxy = proxy;
			WebRequest.DefaultWebProxy = proxy;
			documents = Directory.CreateDirectory(Path.Combine(folder, "Documents")).FullName;
			Environment.SetEnvironmentVariable("HOME", folder);
			// until the device boots the app in these tests: a context with the app's package and assets, a UI queue
			AppLogic.Context = new Phone();
			typeof(Android.App.Application).GetProperty("SynchronizationContext").SetValue(null, new UiQueue());
			AppLogic.Instance.LocalProperties = PlistParser.LoadFormFile("settings_new.plist");
		}

		public void Dispose()
		{
			server.Dispose();
			Environment.SetEnvironmentVariable("HOME", home);
			Directory.Delete(folder, true);
		}

		[Fact]
		public void ConfigurationAndTablesLoadAndFallBackToTheCachedCopy()
		{
			server.SetFile(ConfigUrl, server.GetFile(ConfigUrl).Replace("livenews_daten", "served-before"));
			var config = new ConfigParser(ConfigUrl, "iphone", "de");
			Assert.Equal(Base, config.GetBaseUrl());
			Assert.Equal("served-before", config.GetOPTAFeedScreenName());
			config.LoadStringTable();
			Assert.Equal("Newsroom", config.GetStrings().GetString("labelNavig1"));
			Assert.NotEmpty(config.LoadErrorMessages());
			Assert.NotEmpty(config.ErrorMessagesContactAndFeedbackForm());
			Assert.True(File.Exists(Path.Combine(documents, "configuration_android.xml")));

			server.SetStatus(ConfigUrl, 500);
			var offline = new ConfigParser(ConfigUrl, "iphone", "de");
			Assert.False(AppLogic.Instance.GlobalErrorHandler.isServiceUnavailable);
			Assert.Equal("served-before", offline.GetOPTAFeedScreenName());
		}

		[Fact]
		public async Task ABodilessServiceUnavailableIsTheBackendOutage()
		{
			var web = AppLogic.Instance.WebRequestHandler;
			var cache = Path.Combine(documents, "root.xml");
			server.SetStatus(ConfigUrl, 503);
			Assert.Equal(string.Empty, web.BlockingLoadStringFromUrlAndWriteToCache(ConfigUrl, cache));
			Assert.True(AppLogic.Instance.GlobalErrorHandler.isServiceUnavailable);
			Assert.False(File.Exists(cache));
			Assert.Null(await Load(callback => web.LoadStringFromURL(ConfigUrl, callback)));

			server.SetStatus(ConfigUrl, 404);
			Assert.Equal(string.Empty, web.BlockingLoadStringFromURL(ConfigUrl, false));
			Assert.False(AppLogic.Instance.GlobalErrorHandler.isServiceUnavailable);

			server.SetStatus(ConfigUrl, 0);
			Assert.Contains("<plist", web.BlockingLoadStringFromUrlAndWriteToCache(ConfigUrl, cache));
			Assert.True(File.Exists(cache));
			Assert.Contains("LOCAL_CONFIG", web.BlockingLoadStringFromURL("file:///android_asset/Define.xml", false));
			Assert.Contains("<plist", web.BlockingLoadStringFromURL(cache, false));
			Assert.Equal(string.Empty, web.BlockingLoadStringFromURL(cache + ".absent", false));
		}

		[Fact]
		public async Task FormsArePostedAndImagesLoaded()
		{
			var web = AppLogic.Instance.WebRequestHandler;
			var form = new System.Collections.Specialized.NameValueCollection { { "request", "{\"device\":\"tok & 1\",\"app\":\"CA_AND\"}" } };
			Assert.Contains("OK", await Load(callback => web.LoadStringFromURLPost("https://www.tv-portal.example/push/register", form, callback)));
			Assert.Equal(new[] { "tok & 1" }, server.PushTokens);

			var image = await web.LoadImageFromURL("http://img.tv-portal.example/pics/a_64x36.png", CancellationToken.None);
			Assert.Equal(0x89, image[0]);
			Assert.Null(await web.LoadImageFromURL("http://img.tv-portal.example/pics/b.png", new CancellationToken(true)));
		}

		[Fact]
		public async Task FreeClipsGetATokenPaidOnesOnlyAfterAPurchase()
		{
			var loader = new TokenLoader("https://www.tv-portal.example/SILK/services/public/token");
			var free = await Request(loader, TokenLoader.CLIP_TYPE.FREE);
			Assert.Equal(TOKEN_CODE.OK, free.Code);
			Assert.Equal("hdnea", free.CookieName);
			Assert.Equal(TOKEN_CODE.COULD_NOT_AUTH, (await Request(loader, TokenLoader.CLIP_TYPE.SKY)).Code);

			AppLogic.Instance.ReceiptId = server.RecordPurchase(BackendServer.ProductId).PurchaseToken;
			var paid = await Request(loader, TokenLoader.CLIP_TYPE.SKY);
			Assert.Equal(TOKEN_CODE.OK, paid.Code);
			var clip = "http://media-clips.example/vod/premium/3102.m3u8?" + paid.CookieName + "=" + paid.UrlParams;
			Assert.Contains("#EXTM3U", AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(clip, false));

			Assert.Equal(TOKEN_CODE.HTTP_ERROR, (await Request(new TokenLoader(Base + "absent"), TokenLoader.CLIP_TYPE.FREE)).Code);
		}

		[Fact]
		public async Task TheStreamProxyForwardsGetAndHead()
		{
			var proxy = StreamProxy.Instance;
			if (proxy.Init())
				proxy.Start();
			Assert.False(proxy.Init());
			var prefix = "http://127.0.0.1:" + proxy.Port + "/";
			using (var client = new HttpClient(new HttpClientHandler { UseProxy = false }))
			{
				Assert.Contains("<contactMessages>", await client.GetStringAsync(prefix + Base + "contact.xml"));
				Assert.Contains("<contactMessages>", await client.GetStringAsync(prefix + prefix + Base + "contact.xml"));
				var head = await client.SendAsync(new HttpRequestMessage(HttpMethod.Head, prefix + "http://media-clips.example/vod/free/3101.m3u8"));
				Assert.Equal(HttpStatusCode.Forbidden, head.StatusCode);
				Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync(prefix + Base + "absent.xml")).StatusCode);
			}
		}

		[Fact]
		public void AHostIsReachableWhenItAnswersOverTheDevicesNetwork()
		{
			Assert.Equal(NetworkStatus.ReachableViaWiFiNetwork, Reachability.InternetConnectionStatus());
			Assert.True(Reachability.IsHostReachable(AppLogic.ENV_HOST));
			server.Stop();
			Assert.False(Reachability.IsHostReachable(AppLogic.ENV_HOST));
		}

		[Fact]
		public void TheDiskCacheKeepsEntriesUntilTheyExpireOrTheVersionChanges()
		{
			var cache = DiskCache.CreateCache(AppLogic.Context, "img_test", "1.1");
			cache.AddOrUpdate("http://a", new byte[] { 1, 2 }, TimeSpan.FromMinutes(5));
			cache.AddOrUpdate("http://b", new byte[] { 3 }, TimeSpan.FromMinutes(-1));
			byte[] data;
			Assert.True(DiskCache.CreateCache(AppLogic.Context, "img_test", "1.1").TryGet("http://a", out data));
			Assert.Equal(new byte[] { 1, 2 }, data);
			Assert.False(cache.TryGet("http://b", out data));
			Assert.False(cache.TryGet("http://c", out data));
			Assert.False(DiskCache.CreateCache(AppLogic.Context, "img_test", "1.2").TryGet("http://a", out data));
		}

		static Task<string> Load(Action<Action<string>> start)
		{
			var done = new TaskCompletionSource<string>();
			start(done.SetResult);
			return done.Task;
		}

		static Task<Token> Request(TokenLoader loader, TokenLoader.CLIP_TYPE type)
		{
			var done = new TaskCompletionSource<Token>();
			loader.RequestToken(token => done.SetResult(token), type);
			return done.Task;
		}

		sealed class UiQueue : SynchronizationContext
		{
			public override void Post(SendOrPostCallback callback, object state)
			{
				Task.Run(() => callback(state));
			}
		}

		sealed class Phone : Android.App.Application
		{
			public override PackageManager PackageManager { get { return new Packages(); } }

			public override string PackageName { get { return "de.sky.ca"; } }

			public override AssetManager Assets
			{
				get { return (AssetManager)Activator.CreateInstance(typeof(AssetManager), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { Path.Combine(AppContext.BaseDirectory, "Assets") }, null); }
			}
		}

		sealed class Packages : PackageManager
		{
			public override Intent GetLaunchIntentForPackage(string packageName) { return null; }

			public override PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) { return new PackageInfo { PackageName = packageName, VersionName = "2.4.0" }; }

			public override IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags) { return new List<ResolveInfo>(); }
		}
	}
}
