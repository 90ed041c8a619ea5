// The app's joins to Android's services: Google Play billing decides the subscription, the push token reaches the backend once.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using AndroidHost;
using Backend;
using SyleNia.Control;
using Xunit;
using ZalreVia.Control;

namespace SyleNia.Tests
{
	// Boots the app in the default load context (the device boots it in load contexts of its own) and changes HOME
	[Collection("HOME")]
	public class GlueTests
	{
		static void WaitUntil(Func<bool> done, string what)
		{
			for (var waited = 0; !done(); waited += 50)
			{
				Assert.True(waited < 20000, "timed out: " + what);
				Thread.Sleep(50);
			}
		}

		[Fact]
		public void GooglePlayDecidesTheSubscriptionAndThePushTokenIsSentOnce()
		{
			BackendServer.TrustCertificateAuthority();
			var home = Environment.GetEnvironmentVariable("HOME");
			var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "glue-" + Guid.NewGuid())).FullName;
			Directory.CreateDirectory(Path.Combine(folder, "Documents"));
			Environment.SetEnvironmentVariable("HOME", folder);
			using var backend = new BackendServer();
			backend.Start();
			HttpClient.DefaultProxy = WebRequest.DefaultWebProxy = new WebProxy(backend.ProxyUri) { BypassProxyOnLocal = true };
			Host.Boot(typeof(AppLogic).Assembly, AppContext.BaseDirectory);
			try
			{
				// the loading screen has loaded the configuration and created the services
				WaitUntil(() => AppLogic.IsInstanciated && AppLogic.Instance.SubscriptionManager != null, "start-up");
				var logic = AppLogic.Instance;
				var subscriptions = logic.SubscriptionManager;
				Assert.False(subscriptions.IsSubscribed());

				// as MainActivity.OnResume does: bind Google Play's billing service
				var setUp = false;
				Host.Run(() => {
					var manager = new AndroidInAppPurchaseManager(Host.CurrentActivity) { BootUpFinised = () => setUp = true };
					subscriptions.InAppPurchaseManager = manager;
					manager.StartSetup();
				});
				WaitUntil(() => Host.Run(() => setUp), "billing set-up");
				Assert.True(Host.Run(() => (subscriptions.InAppPurchaseManager as AndroidInAppPurchaseManager).IsInitialized));

				bool? restored = null;
				Assert.False(Host.Run(() => subscriptions.IsSubscribed()));
				Host.Run(() => subscriptions.Restore(done => restored = done));
				Assert.False(restored);
				Assert.False(logic.IsSubscribed);
				Assert.Equal(string.Empty, logic.ReceiptId);

				var purchase = backend.RecordPurchase(BackendServer.ProductId);
				Assert.True(Host.Run(() => subscriptions.IsSubscribed()));
				Host.Run(() => subscriptions.Restore(done => restored = done));
				Assert.True(restored);
				Assert.True(logic.IsSubscribed);
				Assert.Equal(purchase.PurchaseData, logic.ReceiptId);

				logic.PushNotifications.RegisterPush();
				WaitUntil(() => logic.PushToken != null, "push registration");
				Assert.Equal(new[] { logic.PushToken }, backend.PushTokens);
				logic.PushNotifications.RegisterPush();
				Thread.Sleep(1000);
				Assert.Single(backend.PushTokens);

				// the settings toggle: off unregisters and is remembered, registering then waits until it is on again
				logic.PushNotifications.UnregisterPush();
				Assert.True(logic.PushDisabled);
				logic.PushToken = null;
				logic.PushNotifications.RegisterPush();
				Thread.Sleep(1000);
				Assert.Single(backend.PushTokens);
			}
			finally
			{
				Host.Shutdown();
				Environment.SetEnvironmentVariable("HOME", home);
			}
		}
	}
}
