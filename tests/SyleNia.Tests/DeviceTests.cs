using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Backend;
using Device;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	public sealed class BackendFixture : IDisposable
	{
		public BackendFixture()
		{
			BackendServer.TrustCertificateAuthority();
			Server.Start();
		}

		public BackendServer Server { get; } = new BackendServer();

		public void Dispose() { Server.Dispose(); }
	}

	// Boots the app: HOME and the proxy belong to the process, so these run one after another with the other HOME tests
	[Collection("HOME")]
	public class DeviceTests : IClassFixture<BackendFixture>
	{
		readonly BackendServer server;

		public DeviceTests(BackendFixture backend) { server = backend.Server; }

		string EulaStart()
		{
			var body = XDocument.Parse(server.GetFile(Zalrevia + "eula_de.plist")).Descendants("key").First(k => k.Value == "article_body").ElementsAfterSelf().First().Value;
			return WebUtility.HtmlDecode(Regex.Replace(body, "<[^>]*>", " ")).Trim().Substring(0, 30);
		}

		void Accept(DeviceHost device)
		{
			var eula = device.WaitFor("SyleNia.EulaActivity", Start);
			Assert.Contains(EulaStart(), eula);
			Assert.Equal("", device.Run("tap " + Label(server, "labelAccept")));
		}

		[Fact]
		public void FirstStartShowsTheEulaThenTheMainScreenWithFiveTabs()
		{
			using var device = DeviceHost.Boot(server);
			Accept(device);
			var main = device.WaitFor("SyleNia.MainActivity", Start);
			foreach (var tab in Enumerable.Range(1, 5))
				Assert.Contains("\"" + Label(server, "labelNavig" + tab) + "\"", main);
		}

		[Fact]
		public void SecondStartGoesStraightToTheMainScreen()
		{
			var data = Directory.CreateTempSubdirectory("sylenia-").FullName;
			try
			{
				using (var first = DeviceHost.Boot(server, data))
				{
					Accept(first);
					first.WaitFor("SyleNia.MainActivity", Start);
				}
				using var second = DeviceHost.Boot(server, data);
				second.WaitFor("SyleNia.MainActivity", Start);
			}
			finally
			{
				Directory.Delete(data, true);
			}
		}

		[Fact]
		public void WithoutNetworkTheStartSaysSoAndCloses()
		{
			using var device = DeviceHost.Boot(server, online: false);
			device.WaitFor("Keine Internetverbindung", Start);
			Assert.Equal("", device.Run("tap Schließen"));
			Assert.Equal("error: no activity\n", device.Run("screen"));
		}
	}
}
