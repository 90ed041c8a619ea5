using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace ZalreVia.Control.Tops
{
	/// <summary>
	/// A listing item (see TopEntry) with asset_id (number) and sub_assets: objects with asset_id (number), status,
	/// id, format_text, filetype, url_wmv, url_extern, url_hls, url_mss.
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
					AssetId = asset.Value<int>("asset_id"),
					Status = asset.Value<string>("status"),
					ID = asset.Value<string>("id"),
					FormatText = asset.Value<string>("format_text"),
					Filetype = asset.Value<string>("filetype"),
					VideoUrlWindowsMedia = asset.Value<string>("url_wmv"),
					VideoUrlExtern = asset.Value<string>("url_extern"),
					VideoUrlHLSProtected = asset.Value<string>("url_hls"),
					VideoUrlMSSProtected = asset.Value<string>("url_mss")
				}).ToList();
			}
		}

		public int AssetId { get; private set; }

		public List<SubAsset> SubAssets { get; private set; }
	}
}
