/*
 * Declares the app's cache as paired getters and setters per kind of data: images by URL,
 * newsticker entries, article and clip lists with their filter categories, single articles and
 * clips by id, text pages such as terms, EULA, FAQ, imprint and privacy, live events with channels
 * and categories, and tweets, plus ClearCache.
 */
using System.Collections.Generic;
using ZalreVia.Control.Newsticker;
using ZalreVia.Control.Tops;

namespace ZalreVia.Control
{
	public interface ICache
	{
		//image
		object GetImageWithURL (string url);

		/// <summary>
		/// Image data is typed as object, so a reader must cast it back to whatever type the writer
		/// stored under that URL.
		/// </summary>
		void StoreImageWithURL (string url, object imageData);


		//newsticker
		List<NewstickerEntry> GetNewstickerEntries ();

		void StoreNewstickerEntries (List<NewstickerEntry> entries);


		// all new articles
		void StoreNews (int id, List<TopEntry> topNews);

		void UpdateTopNews (TopEntry newEnt);
		// all clips
		void StoreClips (int id, List<TopEntry> topClips);

		void UpdateTopClips (TopEntry newEnt);

		Dictionary<string, FilterCategory> getArticleCategories ();

		Dictionary<string, FilterCategory> getClipsCategories ();

		void setArticleCategories (Dictionary<string, FilterCategory> value);

		void setClipsCategories (Dictionary<string, FilterCategory> value);

		/// <summary>
		/// The id matches TopEntry.ArticleID, which TopEntry also uses for equality.
		/// </summary>
		TopNewsEntry GetNews (int articleId);

		TopClipsEntry GetClip (int articleId);

		List<TopEntry> GetTopNews ();

		List<TopEntry> GetTopClips ();

		/// <summary>
		/// Category ids are strings here while TopEntry.CategoryID is an int, so callers must
		/// convert between them.
		/// </summary>
		List<TopEntry> GetClipsForCategory (string categoryID);

		List<TopEntry> GetArticlesForCategory (string categoryID);

		// ohter data
		SettingsContent GetTAC ();

		void SetTAC (SettingsContent tac);

		SettingsContent GetEULA ();

		void SetEULA (SettingsContent eula);

		SettingsContent GetFAQ ();

		void SetFAQ (SettingsContent faq);

		SettingsContent GetImprint ();

		void SetImprint (SettingsContent imprint);

		SettingsContent GetPrivacy ();

		void SetPrivacy (SettingsContent privacy);

		void SetLiveEvents (IList<LiveEvent> events);

		IList<LiveEvent> GetLiveEvents ();

		void SetLiveEventChannels (IList<LiveEventChannel> channels);

		IList<LiveEventChannel> GetLiveEventChannels ();

		void SetLiveCategories (IList<FilterCategory> liveCats);

		IList<FilterCategory> GetLiveCategories ();

		IList<TwitterFeedItem> GetTweets ();

		void SetTweets (List<TwitterFeedItem> tweets);

		void ClearCache ();
	}
}
