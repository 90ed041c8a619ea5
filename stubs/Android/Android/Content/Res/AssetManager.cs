// Stand-in for Mono.Android's Android.Content.Res.AssetManager (see README: stubs/Android).
using System.IO;

namespace Android.Content.Res
{
	public sealed class AssetManager : Java.Lang.Object
	{
		readonly string root;

		internal AssetManager(string root) { this.root = root; }

		internal bool Exists(string fileName) { return File.Exists(Path.Combine(root, fileName)); }

		public Stream Open(string fileName) { return File.OpenRead(Path.Combine(root, fileName)); }
	}
}
