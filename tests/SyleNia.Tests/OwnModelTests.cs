using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalreVia.Control;
using ZalreVia.Control.Tops;

namespace SyleNia.Tests
{
	// Changes HOME (the app's Documents folder): tests that boot the app must not run at the same time
	[Collection("HOME")]
	public class OwnModelTests
	{
		const string Config = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<!DOCTYPE plist PUBLIC ""-//Apple//DTD PLIST 1.0//EN"" ""http://www.apple.com/DTDs/PropertyList-1.0.dtd"">
<plist version=""1.0""><dict>
	<key>urlBase</key><string>http://www.tv-portal.example/</string>
	<key>newsTickerPromotionFactor</key><integer>3</integer>
	<key>catUpdateIntervall</key><real>2.5</real>
	<key>APPLICATION</key><dict>
		<key>minversion</key><string>2.0.0</string>
		<key>ENDPOINTS</key><dict><key>DATENCENTER</key><string>http://www.tv-portal.example/dc/</string></dict>
	</dict>
	<key>Analytics</key><dict><key>omnitureSwitch</key><true/><key>fennoniaSwitch</key><false/></dict>
	<key>sections</key><array><string>a</string><integer>2</integer></array>
</dict></plist>";

		[Fact]
		public void SettingsKeepTheirTypesAcrossSaveAndLoad()
		{
			var home = Environment.GetEnvironmentVariable("HOME");
			var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "own-" + Guid.NewGuid())).FullName;
			var documents = Directory.CreateDirectory(Path.Combine(folder, "Documents")).FullName;
			Environment.SetEnvironmentVariable("HOME", folder);
			try
			{
				// on Linux SpecialFolder.Personal is $HOME/Documents, and only when it exists
				Assert.Equal(documents, AppLogic.PathToMyDocuments());
				var settings = PlistParser.LoadFormFile("settings_new.plist");
				Assert.Empty(settings);

				var shown = new DateTime(2024, 3, 1, 18, 30, 5, DateTimeKind.Local);
				settings["first_time_bootup"] = false;
				settings["comm_msg"] = shown;
				settings["comm_msg_id"] = -12345678;
				settings["SESSION"] = "s-1 & <2>";
				settings.Save("settings_new.plist");
				Assert.True(File.Exists(Path.Combine(documents, "settings_new.plist")));

				var loaded = PlistParser.LoadFormFile("settings_new.plist");
				Assert.Equal(4, loaded.Count);
				Assert.False((bool)loaded["first_time_bootup"]);
				Assert.Equal(shown, (DateTime)loaded["comm_msg"]);
				Assert.Equal(-12345678, (int)loaded["comm_msg_id"]);
				Assert.Equal("s-1 & <2>", (string)loaded["SESSION"]);
				Assert.True(loaded.Remove("SESSION"));
				Assert.False(loaded.ContainsKey("SESSION"));
			}
			finally
			{
				Environment.SetEnvironmentVariable("HOME", home);
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void ConfigGivesNestedDictsAndTypedValues()
		{
			var config = new PlistParser(Config);
			Assert.Equal("http://www.tv-portal.example/", config.GetString("urlBase"));
			Assert.Equal(3, config.GetInt("newsTickerPromotionFactor"));
			Assert.Equal(2.5f, config.GetFloat("catUpdateIntervall"));
			var application = config.GetDict("APPLICATION");
			Assert.Equal("2.0.0", (string)application["minversion"]);
			Assert.Equal("http://www.tv-portal.example/dc/", application.GetDict("ENDPOINTS").GetString("DATENCENTER"));
			Assert.True(config.GetDict("Analytics").GetBool("omnitureSwitch"));
			Assert.False(config.GetDict("Analytics").GetBool("fennoniaSwitch"));
			Assert.False(config.GetDict("Analytics").GetBool("absent"));
			Assert.Equal(new object[] { "a", 2 }, (List<object>)config["sections"]);
			Assert.Empty(config.GetDict("SPECIAL"));
			Assert.Equal(string.Empty, config.GetString("absent"));
			Assert.Throws<System.Xml.XmlException>(() => new PlistParser(""));
			Assert.ThrowsAny<Exception>(() => new PlistParser("<html><body/></html>"));
		}

		[Fact]
		public void HandBuiltPlistAsConfigParserWritesIt()
		{
			var body = "<key>unknownError</key><string>Unbekannter Fehler</string>\n<key>licenceError</key><string>Keine Lizenz</string>\n</dict>";
			var xml = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><plist>{1}{0}</plist>", body, "<dict>");
			var messages = new PlistParser(xml).ToDictionary(pair => pair.Key, pair => pair.Value as string);
			Assert.Equal("Unbekannter Fehler", messages[StringsSettings.ERROR_KEY_UNKNOWN_ERROR]);
			Assert.Equal("Keine Lizenz", messages[StringsSettings.ERROR_KEY_LICENCE_ERROR]);
			Assert.Equal("noInternetConnection", StringsSettings.ERROR_KEY_NO_INTERNET_CONNECTION);
			Assert.False((bool)new PlistParser("<plist><dict><key>LOCAL_CONFIG</key><false/></dict></plist>")["LOCAL_CONFIG"]);
		}

		[Fact]
		public void LabelsAreMergedFromBothTables()
		{
			var strings = new StringsSettings();
			var dict = new Dictionary<string, string> { { "buttonClose", "Schließen" }, { "labelNow", "Jetzt" } };
			strings.UpdateStrings(dict);
			dict.Clear();
			dict["labelMessageSent"] = "Nachricht gesendet";
			dict["labelNow"] = "Jetzt live";
			strings.UpdateStrings(dict);
			dict.Clear();
			Assert.Equal("Schließen", strings.GetString("buttonClose"));
			Assert.Equal("Jetzt live", strings.GetString("labelNow"));
			Assert.Equal("Nachricht gesendet", strings.GetString("labelMessageSent"));
			Assert.Equal(string.Empty, strings.GetString("buttonForcedUpdateLink_AT"));
		}

		[Fact]
		public void AesRoundTripsAndRefusesPlainText()
		{
			const string secret = "9774d56d682e549c";
			var cipher = Tools.EncryptStringAES("geheimes Passwort ü", secret);
			Assert.NotEqual(cipher, Tools.EncryptStringAES("geheimes Passwort ü", secret));
			Assert.Equal("geheimes Passwort ü", Tools.DecryptStringAES(cipher, secret));
			Assert.Equal("android.test.purchased", Tools.DecryptStringAES(Tools.EncryptStringAES("android.test.purchased", string.Empty), string.Empty));
			Assert.ThrowsAny<Exception>(() => Tools.DecryptStringAES(cipher, "other secret"));
			foreach (var plain in new[] { "geheim", "abcd1234", "Passwort1234567890abcdefghijklmnopqrstuvwxyzABCD", "" })
				Assert.ThrowsAny<Exception>(() => Tools.DecryptStringAES(plain, secret));
		}

		const string Listing = @"{ ""listing"": { ""listing"": { ""item"": [
	{ ""id"": 101, ""title"": ""Derby endet remis"", ""published"": ""2024-03-01T18:30:00"", ""created"": ""2024-03-01T18:00:00"",
	  ""teaser"": ""Kurz"", ""body"": ""<p>Text</p>"", ""image"": ""http://www.media-host.example/101.jpg"",
	  ""preview_image"": ""http://www.media-host.example/101_preview.jpg"", ""category_icon"": ""http://www.media-host.example/icon.png"",
	  ""item_category_id"": ""7"", ""content_subscription"": ""PROSPECT USER"", ""highlight"": true },
	{ ""id"": 102, ""title"": ""Transfer"", ""published"": ""2024-03-02T09:05:00"", ""created"": ""2024-03-02T09:00:00"" },
	{ ""id"": 101, ""title"": ""Derby endet remis"", ""published"": ""2024-03-01T18:30:00"", ""created"": ""2024-03-01T18:00:00"" }
] } } }";

		const string Clips = @"{ ""listing"": { ""listing"": { ""item"": [
	{ ""id"": 201, ""asset_id"": 9001, ""title"": ""Highlights"", ""published"": ""2024-03-03T20:00:00"", ""created"": ""2024-03-03T19:00:00"",
	  ""item_category_id"": ""12"", ""content_subscription"": ""SUBSCRIBED USER"", ""sub_assets"": [
		{ ""asset_id"": 9001, ""status"": ""online"", ""id"": ""sa-1"", ""format_text"": ""HD"", ""filetype"": ""m3u8"",
		  ""url_hls"": ""http://media-clips.example/9001/index.m3u8"", ""url_mss"": ""http://media-clips.example/9001.ism"" } ] }
] } } }";

		static List<JToken> Items(string json)
		{
			return JObject.Parse(json)["listing"]["listing"]["item"].ToList();
		}

		[Fact]
		public void NewsEntriesAreParsedAndDistinctById()
		{
			var entries = Items(Listing).Select(x => new TopNewsEntry(x, 5)).ToList<TopEntry>();
			Assert.Equal(3, entries.Count);
			Assert.Equal(new[] { 101, 102 }, entries.Distinct().Select(x => x.ArticleID));

			var first = entries[0];
			Assert.Equal(TopEntry.TopEntryType.TopNewsEntry, first.Type);
			Assert.Equal(5, first.CategoryID);
			Assert.Equal("Derby endet remis", first.ArticleNameNoDate);
			Assert.Equal("01.03. 18:30 | Derby endet remis", first.ArticleName);
			Assert.Equal(new DateTime(2024, 3, 1, 18, 30, 0), first.ArticlePublishedDate);
			Assert.Equal(new DateTime(2024, 3, 1, 18, 0, 0), first.ArticleCreateDate);
			Assert.Equal("Kurz", first.Teaser);
			Assert.Equal("<p>Text</p>", first.Body);
			Assert.Equal("http://www.media-host.example/101.jpg", first.DetailImageURL);
			Assert.Equal("http://www.media-host.example/101_preview.jpg", first.PreviewImageURL);
			Assert.Equal("http://www.media-host.example/icon.png", first.CategoryIconURL);
			Assert.Equal("PROSPECT USER", first.ContentSubscription);
			Assert.True(first.IsHighlight);
			Assert.False(entries[1].IsHighlight);
			Assert.Null(entries[1].Teaser);
			Assert.Equal(102, entries.OrderByDescending(x => x.ArticleCreateDate).First().ArticleID);
		}

		[Fact]
		public void ClipEntriesCarryTheirSubAssets()
		{
			var clip = Items(Clips).Select(x => new TopClipsEntry(x, 12)).Single();
			Assert.Equal(TopEntry.TopEntryType.TopClipsEntry, clip.Type);
			Assert.Equal(9001, clip.AssetId);
			Assert.Equal("SUBSCRIBED USER", clip.ContentSubscription);
			var asset = clip.SubAssets.FirstOrDefault();
			Assert.Equal("http://media-clips.example/9001/index.m3u8", asset.VideoUrlHLSProtected);
			Assert.Equal("http://media-clips.example/9001.ism", asset.VideoUrlMSSProtected);
			Assert.Equal("sa-1", asset.ID);
			Assert.Equal("HD", asset.FormatText);
			Assert.Null(asset.VideoUrlExtern);
			clip.Disabled = true;
			Assert.True(clip.Disabled);

			var args = new TopsLoadedEventArgs(null, new List<TopEntry> { clip }.AsReadOnly());
			Assert.Null(args.News);
			Assert.Same(clip, args.Clips[0]);
		}

		[Fact]
		public void LruCacheReportsDiscardedItemsAndShrinks()
		{
			var cache = new LRUCache.LRUCache<string>(3);
			var discarded = new List<string>();
			cache.DiscardingOldestItem += oldest => {
				Assert.Contains(oldest, cache);
				discarded.Add(oldest);
			};
			foreach (var item in new[] { "a", "b", "c", "d" })
				cache.Add(item);
			Assert.Equal(new[] { "a" }, discarded);
			Assert.True(cache.TryGetValue("b"));

			cache.Capacity = 1;
			Assert.Equal(1, cache.Capacity);
			Assert.Equal(new[] { "a", "c", "d" }, discarded);
			Assert.Equal(new[] { "b" }, cache.ToArray());
			cache.Add("e");
			Assert.Equal(new[] { "e" }, cache.ToArray());
			Assert.Equal("b", discarded.Last());
		}
	}
}
