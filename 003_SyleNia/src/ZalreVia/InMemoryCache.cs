/*
 * Keeps app data in process memory: images, top news and clip lists per category id, live events,
 * channels and categories, category maps, tweets, newsticker entries and settings pages. Setters
 * replace whole collections. Getters for top lists and category maps return copies, while the
 * live-data getters return read-only wrappers over the stored lists. ClearCache empties only the
 * images and the newsticker entries.
 */
using System;
using System.Collections.Generic;
using LRUCache;
using System.Linq;
using Android.Graphics;
using Android.Content.Res;
using ZalreVia.Control.Tops;
using ZalreVia.Control.Newsticker;
using ZalreVia.Control;
using System.Collections.ObjectModel;

namespace ZalreVia
{
	public class InMemoryCache : ICache
	{
		/// <summary>
		/// Images stored as url/data pairs in an LRUCache built with 10; lookups scan it linearly
		/// by url.
		/// </summary>
		private LRUCache<KeyValuePair<string, object>> cachedImages;
		private List<NewstickerEntry> cachedNewstickerData;

		/// <summary>
		/// Top lists keyed by numeric category id; the lookups below throw if an id was never
		/// stored.
		/// </summary>
		Dictionary<int, List<TopEntry>> cachedTopNews, cachedTopClips;

		Dictionary<string, FilterCategory> articleCategories = new Dictionary<string, FilterCategory>(0);
		Dictionary<string, FilterCategory> clipsCategories = new Dictionary<string, FilterCategory>(0);

		IList<LiveEvent> cachedEvents;
		IList<LiveEventChannel> cachedChannels;
		IList<FilterCategory> cachedLiveCategories;

		SettingsContent tac, eula, imprint, faq, privacy;

		List<TwitterFeedItem> cachedTweets;

		/// <summary>
		/// Separate lock objects, because the category dictionaries they guard are reassigned as a
		/// whole.
		/// </summary>
		object articleCategoriesLock = new object ();
		object clipsCategoriesLock = new object ();

		public InMemoryCache()
		{
			this.cachedImages = new LRUCache<KeyValuePair<string, object>>(10);
			this.cachedNewstickerData = new List<NewstickerEntry>();
			this.cachedTopNews = new Dictionary<int, List<TopEntry>>();
			this.cachedTopClips = new Dictionary<int, List<TopEntry>>();
			this.cachedEvents = new List<LiveEvent> ();
			this.cachedLiveCategories = new List<FilterCategory> ();
			this.cachedChannels = new List<LiveEventChannel> ();
		}

		public TopNewsEntry GetNews(int articleId)
		{
			lock (cachedTopNews) {
				// Finds the first category list that contains the article, then the entry itself;
				// gives null if it is absent or not a TopNewsEntry.
				return cachedTopNews.Values.FirstOrDefault (x => x.Any (y => y.ArticleID == articleId))?.FirstOrDefault (x => x.ArticleID == articleId) as TopNewsEntry;
			}
		}

		public TopClipsEntry GetClip(int articleId)
		{
			lock (cachedTopClips) {
				return cachedTopClips.Values.FirstOrDefault (x => x.Any (y => y.ArticleID == articleId))?.FirstOrDefault (x => x.ArticleID == articleId) as TopClipsEntry;
			}
		}

		public object GetImageWithURL (String url) 
		{
			// A miss yields a default pair whose Key is null, which is what the check below tests
			// for.
			var foundPair = cachedImages.FirstOrDefault (keyValuePair => keyValuePair.Key.Equals (url));

			if (foundPair.Key != null) {
				return foundPair.Value;
			}

			return null;
		}

		public void StoreImageWithURL (String url, Object imageData)
		{
			if (url == null || imageData == null) {
				return;
			}

			// Replacing a url removes the old pair and disposes its value as a Bitmap before the
			// new pair is added.
			var foundPair = cachedImages.FirstOrDefault (keyValuePair => keyValuePair.Key.Equals (url));

			if (foundPair.Key != null) {
				cachedImages.Remove (foundPair);
				(foundPair.Value as Bitmap).Dispose ();
			}

			foundPair = new KeyValuePair<string, object> (url, imageData);
			cachedImages.Add (foundPair);
		}

		public List<NewstickerEntry> GetNewstickerEntries()
		{
			// Returns the stored list itself, so changes made by the caller change the cache.
			return cachedNewstickerData;
		}

		public void StoreNews(int id, List<TopEntry> topNews)
		{
			lock (cachedTopNews) {
				cachedTopNews [id] = topNews;
			}
		}

		public void StoreClips(int id, List<TopEntry> topClips)
		{
			lock (cachedTopClips) {
				cachedTopClips [id] = topClips;
			}
		}

		public void StoreNewstickerEntries(List<NewstickerEntry> entries)
		{
			// Stores the caller's list by reference; a later ClearCache empties that same list.
			cachedNewstickerData = entries;
		}

		public void UpdateTopNews (TopEntry newEnt)
		{
			lock (cachedTopNews) {
				// Requires both the category and the article to be cached already: a missing
				// category throws KeyNotFoundException, and a missing article gives index -1,
				// which makes the assignment throw.
				var oldIndex = cachedTopNews [newEnt.CategoryID].FindIndex (x => x.ArticleID == newEnt.ArticleID);
				cachedTopNews [newEnt.CategoryID] [oldIndex] = newEnt;
			}
		}

		public void UpdateTopClips (TopEntry newEnt)
		{
			lock (cachedTopClips) {
				var oldIndex = cachedTopClips [newEnt.CategoryID].FindIndex (x => x.ArticleID == newEnt.ArticleID);
				cachedTopClips [newEnt.CategoryID] [oldIndex] = newEnt;
			}
		}

		public List<TopEntry> GetClipsForCategory (string categoryID)
		{
			lock (cachedTopClips) {
				// The id must parse as an integer and be cached; the caller gets its own copy of
				// the list.
				return new List<TopEntry> (cachedTopClips [Int32.Parse (categoryID)].ToList());
			}
		}

		public List<TopEntry> GetArticlesForCategory (string categoryID)
		{
			lock (cachedTopNews) {
				return new List<TopEntry> (cachedTopNews [Int32.Parse (categoryID)].ToList());
			}
		}

		public Dictionary<string, FilterCategory> getArticleCategories()
		{
			// A shallow copy, so callers can't add or remove the cached entries.
			return new Dictionary<string, FilterCategory> (articleCategories);
		}

		public void setArticleCategories (Dictionary<string, FilterCategory> value)
		{
			lock (articleCategoriesLock) {
				articleCategories = new Dictionary<string, FilterCategory> (value);
			}
		}

		public void setClipsCategories (Dictionary<string, FilterCategory> value)
		{
			lock (clipsCategoriesLock) {
				clipsCategories = new Dictionary<string, FilterCategory> (value);
			}
		}

		public IList<TwitterFeedItem> GetTweets ()
		{
			return this.cachedTweets;
		}

		public void SetTweets (List<TwitterFeedItem> tweets)
		{
			this.cachedTweets = tweets;
		}

		public Dictionary<string, FilterCategory> getClipsCategories()
		{
			return new Dictionary<string, FilterCategory> (clipsCategories);
		}

		public List<TopEntry> GetTopNews()
		{
			lock (cachedTopNews) {
				// The top news list is the category whose id comes from the global config.
				return new List<TopEntry> (cachedTopNews [Int32.Parse(AppLogic.Instance.GlobalConfig.GetTopNewsID())].ToList ());
			}
		}

		public List<TopEntry> GetTopClips()
		{
			lock (cachedTopClips) {
				return new List<TopEntry> (cachedTopClips [Int32.Parse(AppLogic.Instance.GlobalConfig.GetTopClipsID())].ToList ());
			}
		}

		public SettingsContent GetTAC ()
		{
			return tac;
		}

		public void SetTAC (SettingsContent tac)
		{
			this.tac = tac;
		}

		public SettingsContent GetEULA ()
		{
			return eula;
		}

		public void SetEULA (SettingsContent eula)
		{
			this.eula = eula;
		}

		public SettingsContent GetFAQ ()
		{
			return faq;
		}

		public void SetFAQ (SettingsContent faq)
		{
			this.faq = faq;
		}

		public SettingsContent GetImprint ()
		{
			return imprint;
		}

		public void SetImprint (SettingsContent imprint)
		{
			this.imprint = imprint;
		}

		public SettingsContent GetPrivacy ()
		{
			return privacy;
		}

		public void SetPrivacy ( SettingsContent privacy)
		{
			this.privacy = privacy;
		}

		public void SetLiveEvents (IList<LiveEvent> events)
		{
			lock (cachedEvents) {
				this.cachedEvents = events;
			}
		}

		public IList<LiveEvent> GetLiveEvents ()
		{
			lock (cachedEvents) {
				// A read-only wrapper over the stored list, not a copy, so a later SetLiveEvents
				// does not change lists handed out earlier.
				return new ReadOnlyCollection<LiveEvent> (cachedEvents);
			}
		}

		public void SetLiveEventChannels (IList<LiveEventChannel> channels)
		{
			lock (cachedChannels) {
				this.cachedChannels = channels;
			}
		}

		public IList<LiveEventChannel> GetLiveEventChannels ()
		{
			lock (cachedChannels) {
				return new ReadOnlyCollection<LiveEventChannel> (cachedChannels);
			}
		}

		public void SetLiveCategories (IList<FilterCategory> liveCats)
		{
			lock (cachedLiveCategories) {
				cachedLiveCategories = liveCats;
			}
		}

		public IList<FilterCategory> GetLiveCategories ()
		{
			lock (cachedLiveCategories) {
				return new ReadOnlyCollection<FilterCategory> (cachedLiveCategories);
			}
		}

		public void ClearCache ()
		{
			// Top lists, live data, categories, tweets and settings pages survive this call.
			cachedImages.Clear ();
			cachedNewstickerData.Clear ();
		}
	}
}
