// The datacenter (tab 4): the served page in the web view, sized by script after loading and when the player resizes.
using System.Text.RegularExpressions;
using Backend;
using Device;
using Xunit;
using static SyleNia.Tests.Steps;

namespace SyleNia.Tests
{
	[Collection("HOME")]
	public class DatacenterTests
	{
		[Fact]
		public void DatacenterShowsTheServedPageSizesItAndHandlesBackFirst()
		{
			// a subscriber, so that the video button starts the live stream and the player pane resizes
			using var server = Server(true, true);
			var page = Regex.Match(server.GetFile(Config), @"<key>DATENCENTER</key><string>(.*?)</string>").Groups[1].Value;
			using var device = MainScreen(server);
			Tab(device, "Datencenter", 3);

			var screen = device.WaitFor("[script 1: ", Start);
			Assert.Matches(@"WebView @id/webView1 " + Regex.Escape(page) + @" \[script 1: \(function\(\) \{ \$\.mobile\.activePage\.height \(""[1-9]\d*px""\); var newHeight = eval \([1-9]\d*", screen);
			Assert.DoesNotContain("progressPane", screen);

			// back goes to the datacenter's own handler, which loads the start page again; the next back is the main screen's
			Assert.Equal("", device.Run("back"));
			Assert.DoesNotContain("toast", device.WaitFor("[script 1: ", Start));
			Assert.Equal("", device.Run("back"));
			Assert.Contains("toast \"Zum Schließen der App", device.Run("screen"));

			Assert.Equal("", device.Run("tap videoButton"));
			device.WaitFor("[script 2: ", Start);
		}
	}
}
