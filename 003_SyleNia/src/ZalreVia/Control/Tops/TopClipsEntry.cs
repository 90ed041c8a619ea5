using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ZalreVia.Control.Tops
{
	/// <summary>
	/// A listing item (see TopEntry) with asset_id (number) and sub_assets: objects with url_hls.
	/// </summary>
	public class TopClipsEntry : TopEntry
	{
		public TopClipsEntry(JToken item, int categoryId) : base(item, categoryId, TopEntryType.TopClipsEntry)
		{
			AssetId = item.Value<int>("asset_id");
			var subAssets = item["sub_assets"];
			if (subAssets != null)
			{
				SubAssets = subAssets.Select(asset => new SubAsset {
					VideoUrlHLSProtected = asset.Value<string>("url_hls")
				}).ToList();
			}
		}

		public int AssetId { get; private set; }

		public List<SubAsset> SubAssets { get; private set; }
	}
}
