using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Android.Content;

namespace ZalreVia.Connection
{
	/// <summary>
	/// Bytes on disk under Context.CacheDir/&lt;cacheName&gt;, one file per key: its expiry (UTC ticks) and the data;
	/// a cache written by another version is cleared.
	/// </summary>
	public class DiskCache
	{
		readonly string folder;

		DiskCache(string folder)
		{
			this.folder = folder;
		}

		public static DiskCache CreateCache(Context ctx, string cacheName, string version)
		{
			var folder = Path.Combine(ctx.CacheDir.AbsolutePath, cacheName);
			var versionFile = Path.Combine(folder, ".version");
			if (!File.Exists(versionFile) || File.ReadAllText(versionFile) != version)
			{
				if (Directory.Exists(folder))
					Directory.Delete(folder, true);
				Directory.CreateDirectory(folder);
				File.WriteAllText(versionFile, version);
			}
			return new DiskCache(folder);
		}

		public bool TryGet(string key, out byte[] data)
		{
			data = null;
			var file = FileOf(key);
			try
			{
				var entry = File.ReadAllBytes(file);
				if (entry.Length < 8 || BitConverter.ToInt64(entry, 0) < DateTime.UtcNow.Ticks)
				{
					File.Delete(file);
					return false;
				}
				data = entry.Skip(8).ToArray();
				return true;
			}
			catch (IOException)
			{
				return false;
			}
		}

		public void AddOrUpdate(string key, byte[] data, TimeSpan lifetime)
		{
			File.WriteAllBytes(FileOf(key), BitConverter.GetBytes((DateTime.UtcNow + lifetime).Ticks).Concat(data).ToArray());
		}

		string FileOf(string key)
		{
			using (var sha = SHA1.Create())
				return Path.Combine(folder, BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(key))).Replace("-", string.Empty));
		}
	}
}
