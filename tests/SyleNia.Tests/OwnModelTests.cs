using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZalreVia.Connection;
using ZalreVia.Control;

namespace SyleNia.Tests
{
	// The rules of the app's own classes that the jobs rest on: the settings file, the image cache, stored secrets, the
	// memory cache. Changes HOME (the app's data folder): tests that boot the app must not run at the same time
	[Collection("HOME")]
	public sealed class OwnModelTests : IDisposable
	{
		readonly string home = Environment.GetEnvironmentVariable("HOME");
		readonly string folder = Directory.CreateTempSubdirectory("own-").FullName;

		public OwnModelTests()
		{
			Directory.CreateDirectory(Path.Combine(folder, "Documents"));
			Environment.SetEnvironmentVariable("HOME", folder);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("HOME", home);
			Directory.Delete(folder, true);
		}

		[Fact]
		public void SettingsKeepTheirTypesAcrossSaveAndLoad()
		{
			var settings = PlistParser.LoadFromFile("settings_new.plist");
			Assert.Empty(settings);

			var shown = new DateTime(2024, 3, 1, 18, 30, 5, DateTimeKind.Local);
			settings["first_time_bootup"] = false;
			settings["comm_msg"] = shown;
			settings["comm_msg_id"] = -12345678;
			settings["SESSION"] = "s-1 & <2>";
			settings.Save("settings_new.plist");
			Assert.True(File.Exists(Path.Combine(folder, "Documents", "settings_new.plist")));

			var loaded = PlistParser.LoadFromFile("settings_new.plist");
			Assert.Equal(4, loaded.Count);
			Assert.False((bool)loaded["first_time_bootup"]);
			Assert.Equal(shown, (DateTime)loaded["comm_msg"]);
			Assert.Equal(-12345678, (int)loaded["comm_msg_id"]);
			Assert.Equal("s-1 & <2>", (string)loaded["SESSION"]);
		}

		[Fact]
		public void CachedImagesLastUntilTheyExpireOrTheCacheVersionChanges()
		{
			var context = new Android.App.Application();
			var cache = DiskCache.CreateCache(context, "img_test", "1.1");
			cache.AddOrUpdate("http://a", new byte[] { 1, 2 }, TimeSpan.FromMinutes(5));
			cache.AddOrUpdate("http://b", new byte[] { 3 }, TimeSpan.FromMinutes(-1));
			byte[] data;
			Assert.True(DiskCache.CreateCache(context, "img_test", "1.1").TryGet("http://a", out data));
			Assert.Equal(new byte[] { 1, 2 }, data);
			Assert.False(cache.TryGet("http://b", out data));
			Assert.False(cache.TryGet("http://c", out data));
			Assert.False(DiskCache.CreateCache(context, "img_test", "1.2").TryGet("http://a", out data));
		}

		[Fact]
		public void AesRoundTripsAndRefusesPlainText()
		{
			const string secret = "9774d56d682e549c";
			var cipher = Tools.EncryptStringAES("geheimes Passwort ü", secret);
			Assert.Equal("geheimes Passwort ü", Tools.DecryptStringAES(cipher, secret));
			Assert.ThrowsAny<Exception>(() => Tools.DecryptStringAES(cipher, "other secret"));
			foreach (var plain in new[] { "geheim", "abcd1234", "Passwort1234567890abcdefghijklmnopqrstuvwxyzABCD", "" })
				Assert.ThrowsAny<Exception>(() => Tools.DecryptStringAES(plain, secret));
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
			Assert.Equal(new[] { "a", "c", "d" }, discarded);
			Assert.Equal(new[] { "b" }, cache.ToArray());
			cache.Add("e");
			Assert.Equal(new[] { "e" }, cache.ToArray());
			Assert.Equal("b", discarded.Last());
		}
	}
}
