/*
 * Builds one article or clip listing entry from a JSON token. The protected constructor reads
 * every field once, derives a dated display title, and records the category and kind that a
 * subclass passes in. Apart from Disabled, nothing changes after construction, and identity rests
 * on ArticleID alone.
 */
using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace ZalreVia.Control.Tops
{
	public struct KeyNameEntry
	{
		public String Key ;
		public String Name ;
	}

	/// <summary>
	/// One element of "listing.listing.item" of the video portal's listing JSON, keys: id (number), title,
	/// published and created ("yyyy-MM-ddTHH:mm:ss", local time), teaser, body, image, preview_image,
	/// category_icon, content_subscription ("PROSPECT USER" | "SUBSCRIBED USER"), highlight (bool).
	/// </summary>
	public class TopEntry
	{
		public enum TopEntryType
		{
			TopNewsEntry,
			TopClipsEntry
		}

		protected TopEntry(JToken item, int categoryId, TopEntryType type)
		{
			Type = type;
			CategoryID = categoryId;
			ArticleID = item.Value<int>("id");
			ArticleNameNoDate = item.Value<string>("title");
			ArticlePublishedDate = item.Value<DateTime>("published");
			ArticleCreateDate = item.Value<DateTime>("created");
			// ArticleName puts the publish time before the title with no year. Invariant culture
			// keeps the separators from following the device locale: day 5, month 11 at 09:30
			// gives "05.11. 09:30 | " followed by the title.
			ArticleName = ArticlePublishedDate.ToString("dd.MM. HH:mm", CultureInfo.InvariantCulture) + " | " + ArticleNameNoDate;
			Teaser = item.Value<string>("teaser");
			Body = item.Value<string>("body");
			DetailImageURL = item.Value<string>("image");
			PreviewImageURL = item.Value<string>("preview_image");
			CategoryIconURL = item.Value<string>("category_icon");
			ContentSubscription = item.Value<string>("content_subscription");
			IsHighlight = item.Value<bool>("highlight");
		}

		public TopEntryType Type { get; private set; }

		public int CategoryID { get; private set; }

		public int ArticleID { get; private set; }

		public string ArticleName { get; private set; }

		public string ArticleNameNoDate { get; private set; }

		public DateTime ArticlePublishedDate { get; private set; }

		public DateTime ArticleCreateDate { get; private set; }

		public string Teaser { get; private set; }

		public string Body { get; private set; }

		public string DetailImageURL { get; private set; }

		public string PreviewImageURL { get; private set; }

		public string CategoryIconURL { get; private set; }

		public string ContentSubscription { get; private set; }

		public bool IsHighlight { get; private set; }

		public bool Disabled { get; set; }

		/// <summary>
		/// Entries with the same ArticleID are equal even if their kind, category or content
		/// differ. GetHashCode returns that id, so hashed sets and dictionaries keep only one of
		/// them.
		/// </summary>
		public override bool Equals(object obj)
		{
			var other = obj as TopEntry;
			return other != null && other.ArticleID == ArticleID;
		}

		public override int GetHashCode()
		{
			return ArticleID;
		}
	}
}
