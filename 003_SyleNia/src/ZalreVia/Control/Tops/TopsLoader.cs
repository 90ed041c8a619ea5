/*
 * Loads top news and clip listings for a video portal and caches them. A shared navigation JSON
 * maps category IDs to paths, and each listing takes two HTTP requests: a section document that
 * points to the real listing. Results go into AppLogic's GlobalCache and a per-category timestamp,
 * so repeat calls within the configured interval are answered from the cache instead of the
 * network. Results reach callers through callbacks, Task wrappers or the TopsLoaded, NewsLoaded
 * and ClipsLoaded events. Category filter lists and a Twitter feed follow the same
 * refresh-or-cache pattern on their own timers.
 */
using System;
using System.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Threading.Tasks.Schedulers;
using Android.OS;
using Android.Provider;

namespace ZalreVia.Control.Tops
{
	public class TopsLoader
	{
		/// <summary>
		/// Prefix for the relative "path" values read from the navigation and section JSON; each
		/// listing URL is HOST_URL plus that path.
		/// </summary>
		public const string HOST_URL					= "http://www.video-portal.example";
		public const string NAVIGATION_JSON_URL			= "http://www.video-portal.example/sg/multiplatform/iphone/json/navigation.json";

		/// <summary>
		/// Display name of the combined first entry that LoadArticleAndClipsCategories puts at the
		/// top of the merged filter list.
		/// </summary>
		public static readonly string CURRENT_NEWS_CLIPS_STRING = "Aktuelle News & Clips";
		
		private string twitter_bearer_token;
		/// <summary>
		/// Set only when both top news and top clips load non-null in StartLoading, so a partial
		/// failure leaves the cache window unrenewed and the next LoadTopData fetches again.
		/// </summary>
		private DateTime lastUpdate;

		private string device = "iphone";
		/// <summary>
		/// Total cap for LoadAllClipsNews, split evenly: 130 / 2 gives at most 65 news and 65
		/// clips.
		/// </summary>
		private int ALL_COUNT = 130;

		/// <summary>
		/// Article IDs of the latest top lists, in listing order, used to pick the current top
		/// entries out of the cache. Every read and write locks on the list instance itself.
		/// </summary>
		private List<int> topnewsIDs;
		private List<int> topclipsIDs;

		private DateTime lastOptaFeedUpdate;

		private DateTime lastFilterUpdateNews;
		private DateTime lastFilterUpdateClips;

		private Newtonsoft.Json.Linq.JObject navigationJson = null;
	
		/// <summary>
		/// Time of the last successful fetch per category ID, written only after the second
		/// response has been parsed and stored.
		/// </summary>
		private GenericHashTable<string, DateTime> lastNewsUpdates = new GenericHashTable<string, DateTime>();
		private GenericHashTable<string, DateTime> lastClipsUpdates = new GenericHashTable<string, DateTime>();

		private List<TopClipsEntry> lastClipsLoaded { get; set; }

		private List<TopNewsEntry> lastNewsLoaded { get; set; }

		/// <summary>
		/// Single-threaded scheduler, shared by all instances, that LoadAllClipsNews uses to start
		/// its work.
		/// </summary>
		static LimitedConcurrencyLevelTaskScheduler tasker = new LimitedConcurrencyLevelTaskScheduler (1);
		static TaskFactory taskFact = new TaskFactory (tasker);

		/// <summary>
		/// The Waiter of the load in progress; LoadTopData starts a new load only when this is null
		/// or no longer waiting.
		/// </summary>
		Waiter CurrentlyLoading{ get; set; } 

		/// <summary>
		/// Completion flag for one StartLoading run: IsWaiting is true from construction until both
		/// the news and the clips callbacks have finished.
		/// </summary>
		public class Waiter
		{
			public Waiter ()
			{
				lock (this) {
					IsWaiting = true;
				}
			}

			public bool IsWaiting { get; set; }
		}

		/// <summary>
		/// Wraps each list read-only before raising TopsLoaded; a null list stays null, so handlers
		/// must check each side.
		/// </summary>
		protected virtual void OnTopsLoaded(IList<TopEntry> news, IList<TopEntry> clips)                                                                 
		{                                                                                                                      
			// Copying the delegate to a local means an unsubscribe on another thread between the
			// null check and the call cannot cause a null invocation.
			EventHandler<TopsLoadedEventArgs> handler = TopsLoaded;
			if (handler != null) handler(this, new TopsLoadedEventArgs(
				news == null ? null : new ReadOnlyCollection<TopEntry>(news), 
				clips == null ? null : new ReadOnlyCollection<TopEntry>(clips)));
		}

		protected virtual void OnNewsLoaded(IList<TopEntry> news)                                                                 
		{                                                                                                                      
			EventHandler<NewsLoadedEventArgs> handler = NewsLoaded;
			if (handler != null)
				handler(this, new NewsLoadedEventArgs(news == null ? null : new ReadOnlyCollection<TopEntry>(news)));
		}

		protected virtual void OnClipsLoaded(IList<TopEntry> clips)                                                                 
		{                                                                                                                      
			EventHandler<ClipsLoadedEventArgs> handler = ClipsLoaded;
			if (handler != null)
				handler(this, new ClipsLoadedEventArgs(clips == null ? null : new ReadOnlyCollection<TopEntry>(clips)));
		}

		protected virtual void OnNewsTriggered()
		{
			Action handler = NewsTriggered;
			if (handler != null) handler();
		}

		protected virtual void OnClipsTriggered()
		{
			Action handler = ClipsTriggered;
			if (handler != null) handler();
		}

		public event EventHandler<TopsLoadedEventArgs> TopsLoaded;
		public event EventHandler<NewsLoadedEventArgs> NewsLoaded;
		public event EventHandler<ClipsLoadedEventArgs> ClipsLoaded;
		public event Action TopsTriggered;
		public event Action NewsTriggered;
		public event Action ClipsTriggered;

		public TopsLoader()
		{
			this.device = Device.GetDeviceType();

			topnewsIDs = new List<int> (0);
			topclipsIDs = new List<int> (0);
		}
		/// <summary>
		/// Raises TopsTriggered first, then either serves both top lists from the cache or starts a
		/// network load. The cache path raises TopsLoaded synchronously, before this method
		/// returns.
		/// </summary>
		public void LoadTopData(bool force = false)
		{
			OnTopsTriggered();
			var spanTime = DateTime.Now.Subtract (lastUpdate);

			// The cache is used only when not forced and fewer minutes than the category update
			// interval have passed since lastUpdate.
			if(!force && spanTime.TotalMinutes < AppLogic.Instance.GlobalConfig.GetCatUpdateInterval()){

				var oldTopClips = AppLogic.Instance.GlobalCache.GetTopClips();
				var oldTopNews = AppLogic.Instance.GlobalCache.GetTopNews();
				// Both cached top lists must be non-empty; if either is empty, control falls
				// through to a full load even inside the interval.
				if(oldTopClips.Count > 0 && oldTopNews.Count > 0){
					var oldClips = new List<TopEntry>();

					lock(topclipsIDs)
					{
						oldClips = oldTopClips.Where(x => topclipsIDs.Contains(x.ArticleID)).Distinct().ToList();
					}
					var oldNews = new List<TopEntry>();
					lock(topnewsIDs)
					{
						oldNews = oldTopNews.Where(x => topnewsIDs.Contains(x.ArticleID)).Distinct().ToList();
					}
					OnTopsLoaded (DisableContentOrNot(oldNews), DisableContentOrNot(oldClips));
					return;
				}
			}

			// Prevents overlapping loads: while a previous StartLoading has not finished its clips
			// callback, calls only raise TopsTriggered and return.
			if(CurrentlyLoading == null || !CurrentlyLoading.IsWaiting)
				CurrentlyLoading = StartLoading (force);				
		}

		/// <summary>
		/// Sender is always null. A null clipsFilter loads only news and reports an empty clips
		/// collection; a null newsFilter does the reverse. With both set, clips load first and news
		/// load inside the clips callback, so the handler fires once with both.
		/// </summary>
		public void LoadFilteredTopData (string newsFilter, string clipsFilter, EventHandler<TopsLoadedEventArgs> handler, bool force = false)
		{	
			if (clipsFilter == null) {
				LoadNewsFromCategory (newsFilter, (newsList) => {
					handler (null, new TopsLoadedEventArgs (newsList, new ReadOnlyCollection<TopEntry> (new List<TopEntry> ())));
				}, force);
			} else if (newsFilter == null) {
				LoadClipsFromCategory (clipsFilter, (clipsList) => {
					handler (null, new TopsLoadedEventArgs (new ReadOnlyCollection<TopEntry> (new List<TopEntry> ()), clipsList));
				}, force);
			} else {
				LoadClipsFromCategory(clipsFilter, (clipsList) => {
					LoadNewsFromCategory(newsFilter, (newsList) => {
						
						handler (null, new TopsLoadedEventArgs (newsList,clipsList));
					}, force);
				}, force);
			}
		}

		/// <summary>
		/// Makes sure the navigation is loaded before the load starts; the navigation result itself
		/// is ignored here. Reports news only, with clips null.
		/// </summary>
		public void LoadAllNews( EventHandler<TopsLoadedEventArgs> callback, bool force = false )
		{
			LoadNavigation((_json) =>{
				LoadNewsFromCategory(AppLogic.Instance.GlobalConfig.GetTopNewsID(), list => {
					callback(null, new TopsLoadedEventArgs(list, null));
				}, force); 
			});
		}

		public void LoadAllClips( EventHandler<TopsLoadedEventArgs> callback, bool force = false )
		{
			LoadNavigation((_json) =>{
				LoadClipsFromCategory(AppLogic.Instance.GlobalConfig.GetTopClipsID(), list => {
					callback(null, new TopsLoadedEventArgs(null, list));
				}, force); 
			});
		}

		/// <summary>
		/// Turns the callback-based category load into a Task. A null dictionary becomes a null
		/// list; otherwise the list holds the dictionary's values in enumeration order.
		/// </summary>
		public async Task<List<FilterCategory>> LoadNewsCatAsync(bool force = false) {
			var sourceNews = new TaskCompletionSource <List<FilterCategory>>();
			LoadArticleCategories((data) => {
				sourceNews.SetResult(data == null ? null : new List<FilterCategory>(data.Values));
			}, force);                                                
			// ConfigureAwait(false) means the caller's code after the await may resume on a
			// thread-pool thread, not the calling context.
			return await sourceNews.Task.ConfigureAwait(false);   
		}

		public async Task<List<FilterCategory>> LoadClipsCatAsync(bool force = false) {
			var sourceClips = new TaskCompletionSource <List<FilterCategory>>();
			LoadClipsCategories((data) => {
				sourceClips.SetResult(data == null ? null : new List<FilterCategory>(data.Values));
			}, force);                                                
			return await sourceClips.Task.ConfigureAwait(false);   
		}


		public async Task<ReadOnlyCollection<TopEntry>> LoadNewsFromCategoryAsync (string catId, bool force = false)
		{
			var sourceNews = new TaskCompletionSource <ReadOnlyCollection<TopEntry>>();
			LoadNewsFromCategory(catId, entries => {
				sourceNews.SetResult (entries);
			},force);                                                
			return await sourceNews.Task.ConfigureAwait(false);   
		}

		public async Task<ReadOnlyCollection<TopEntry>> LoadClipsFromCategoryAsync(string catId, bool force = false){
			var sourceClips = new TaskCompletionSource <ReadOnlyCollection<TopEntry>>();
			LoadClipsFromCategory(catId, entries => {
				sourceClips.SetResult (entries);
			},force);                                                
			return await sourceClips.Task.ConfigureAwait(false); 
		}

		/// <summary>
		/// Starts on the single-threaded scheduler and loads the top news and top clips categories
		/// concurrently, then calls back once with both. The callback's sender is null.
		/// </summary>
		public void LoadAllClipsNews( EventHandler<TopsLoadedEventArgs> callback, bool force = false )
		{
			taskFact.StartNew (async () => {
				var tasks = new List<Task<ReadOnlyCollection<TopEntry>>> ();
				tasks.Add (LoadNewsFromCategoryAsync (AppLogic.Instance.GlobalConfig.GetTopNewsID (), force));
				tasks.Add (LoadClipsFromCategoryAsync (AppLogic.Instance.GlobalConfig.GetTopClipsID (), force));
				// Waits for both loads. A category that failed yields a null collection, which is
				// skipped below rather than failing the whole result.
				var data = await Task.WhenAll (tasks);
				List<TopEntry> clipsList = new List<TopEntry> ();
				List<TopEntry> newsList = new List<TopEntry> ();
				// Entries are split by their Type, not by the load they came from; anything that
				// is not a TopClipsEntry is treated as news.
				foreach (var entry in data.Where(n => n != null).SelectMany(n => n))
				{
					if (entry.Type == TopEntry.TopEntryType.TopClipsEntry) {
						clipsList.Add (entry);
					} else {
						newsList.Add (entry);
					}
				}
				// Each list is deduplicated with Distinct, which uses TopEntry's equality, and
				// then cut to ALL_COUNT / 2 entries in the order they arrived.
				callback(null,
					new TopsLoadedEventArgs (new ReadOnlyCollection<TopEntry> (newsList.Distinct().Take(ALL_COUNT / 2).ToList()), 
						new ReadOnlyCollection<TopEntry> (clipsList.Distinct().Take(ALL_COUNT / 2).ToList())));
			});
		}

		private void createClipsTopIdList(IList<TopEntry> entries){
			createTopIdList (true, entries);
		}

		private void createNewsTopIdList(IList<TopEntry> entries){
			createTopIdList (false, entries);
		}

		/// <summary>
		/// Replaces the stored ID list for news or clips with the IDs of entries, keeping their
		/// order.
		/// </summary>
		private void createTopIdList(bool clips, IList<TopEntry> entries){
			var list = clips ? topclipsIDs : topnewsIDs;

			// Clearing and refilling under the same lock the readers take means a reader sees
			// either the old list or the complete new one, never a partial list.
			lock(list){
				list.Clear ();
				foreach(var entry in entries){
					list.Add(entry.ArticleID);
				}
			}
		}

		/// <summary>
		/// Loads top news, then top clips inside the news callback, so the two requests run one
		/// after the other. Returns at once with a Waiter that is released after the final
		/// TopsLoaded event.
		/// </summary>
		private Waiter StartLoading(bool force = false)
		{
			var waiterStatus = new Waiter ();

			// NewsLoaded fires as soon as news arrive, before the clips request starts, so the UI
			// can show news early.
			LoadNewsFromCategory( AppLogic.Instance.GlobalConfig.GetTopNewsID(), news =>{	
				// only news updates
				OnNewsLoaded(news);
				LoadClipsFromCategory(AppLogic.Instance.GlobalConfig.GetTopClipsID(), clips => {
					OnClipsLoaded(clips);
					// all updates
					if(clips != null && news != null)
					{
						// Timestamp and ID lists are renewed only when both sides loaded; either
						// list may still be null in the event raised below.
						lastUpdate = DateTime.Now;
						createNewsTopIdList(news);
						createClipsTopIdList(clips);
					}

					// The lists already passed through DisableContentOrNot inside the category
					// loaders; calling it again recomputes the same flags.
					OnTopsLoaded(DisableContentOrNot(news), DisableContentOrNot(clips));
					// Releasing the Waiter is the last step, so a LoadTopData call made during the
					// callbacks does not start a second load.
					lock(this){
						waiterStatus.IsWaiting = false;
					}
				}, force); 
			},force);

			return waiterStatus;
		}

		private void OnTopsTriggered()
		{
			Action handler = TopsTriggered;
			if (handler != null) handler();
		}

		/// <summary>
		/// Fetches when more minutes than the category update interval have passed since this
		/// category's last fetch, or when forced; otherwise answers from the cache. Every failure
		/// path calls back with null instead of throwing to the caller.
		/// </summary>
		public void LoadNewsFromCategory(string categoryID, Action<ReadOnlyCollection<TopEntry>> callback, bool force = false)
		{
			DateTime lastLoaded = lastNewsUpdates[categoryID];
			double minutesSinceLoad = DateTime.Now.Subtract (lastLoaded).TotalMinutes;			
			
			// Minutes are compared as a double, so the fetch starts as soon as the interval is
			// exceeded by any fraction of a minute.
			if (minutesSinceLoad > AppLogic.Instance.GlobalConfig.GetCatUpdateInterval() || force) {			
				LoadNavigation((_json) => {
					// A null navigation means the navigation request failed; it is retried on the
					// next call because LoadNavigation keeps only a successfully parsed document.
					if (_json == null) {
						callback (null);
						return;
					}
					var nodes = GetNewsClipsMainNodes(true);
					// Looks for the navigation node whose "id" equals categoryID and takes its
					// "path"; an unknown category gives null and leads to the null callback below.
					var sectionNews = (string)nodes.FirstOrDefault(x => String.Equals((string)x["id"], categoryID))?["path"];

					if (sectionNews != null) {
						var endpoint = HOST_URL + sectionNews;
						AppLogic.Instance.WebRequestHandler.LoadStringFromURL(endpoint, (result) => {
							if (result == null) { 
								callback (null);
								return;
							}
							var json1 = Newtonsoft.Json.Linq.JObject.Parse (result);
							// The first response is only a pointer: its listing.listing.item.path
							// names the document that holds the actual entries.
							var endpoint2 = HOST_URL + (string)json1 ["listing"] ["listing"] ["item"] ["path"];
							AppLogic.Instance.WebRequestHandler.LoadStringFromURL(endpoint2, (result2) => {
								if (result2 == null) {
									callback (null);
									return;
								}
								var json2 = Newtonsoft.Json.Linq.JObject.Parse (result2);
								// News start with no excluded categories. When a special category
								// is configured, items from it are filtered out of every other
								// news category, but kept when the special category itself is
								// requested.
								var forbiddenIds = new string[]{ };
								if (AppLogic.Instance.GlobalConfig.HasSpecial () && categoryID != AppLogic.Instance.GlobalConfig.GetSpecialNewsCat ()) {
									var special = AppLogic.Instance.GlobalConfig.GetSpecialNewsCat ();
									forbiddenIds = forbiddenIds.Concat (new [] { special }).ToArray();
								}
								// categoryID must be numeric; it is stored on every entry and used
								// as the cache key.
								var catid = int.Parse(categoryID);
								// Each JSON item becomes a TopNewsEntry unless its
								// item_category_id is in the excluded set.
								var entries = json2["listing"]["listing"]["item"].ToList()
									.Where(x => !forbiddenIds.Contains((string)x["item_category_id"]))
									.Select(x => new TopNewsEntry(x, catid))
									.ToList<TopEntry>();
									
								// Storing in the cache and stamping the time happen before the
								// callback, so a reentrant call from the callback already sees
								// fresh data.
								AppLogic.Instance.GlobalCache.StoreNews(catid, entries);

								lastNewsUpdates[categoryID] = DateTime.Now;

								// Only the configured top news category refreshes topnewsIDs,
								// which define what the cache path returns as top news.
								if(categoryID.Equals(AppLogic.Instance.GlobalConfig.GetTopNewsID()))
								{
									createNewsTopIdList(entries);
								}

								// An empty listing is reported as null, the same as a failure.
								// Otherwise entries are sorted newest first by ArticleCreateDate.
								if (entries != null && entries.Count > 0) {
									callback (new ReadOnlyCollection<TopEntry> (DisableContentOrNot(entries.OrderByDescending (en => en.ArticleCreateDate).ToList<TopEntry>())));
								} else {
									callback (null);
								}

							}); 
						}); 
					} else {
						callback (null); 
					}	
				});
			} else {
				// Cache path: top news are the cached top entries whose IDs are in topnewsIDs;
				// other categories are read from the cache by ID.
				IList<TopEntry> returnList = null;

				// If the cached top news are empty, returnList stays null and the caller gets
				// null.
				if (categoryID.Equals (AppLogic.Instance.GlobalConfig.GetTopNewsID ())) {
					var oldTopNews = AppLogic.Instance.GlobalCache.GetTopNews ();
					if (oldTopNews.Count > 0){
						lock (topnewsIDs) {
							returnList = oldTopNews.Where (x => topnewsIDs.Contains (x.ArticleID)).Distinct ().ToList ();
						}
					}

				} else {
					returnList = AppLogic.Instance.GlobalCache.GetArticlesForCategory (categoryID);
				}

				// Unlike the clips version, an empty but non-null cached list is passed on as an
				// empty collection rather than null.
				if ( returnList != null) {
					callback (new ReadOnlyCollection<TopEntry> (DisableContentOrNot(returnList.OrderByDescending (en => en.ArticleCreateDate).ToList ())));	
				} else {
					callback (null); 
				}
			}
		}

		/// <summary>
		/// Same flow as LoadNewsFromCategory, using the clip section of the navigation, building
		/// TopClipsEntry objects and writing to the clips cache and timestamps.
		/// </summary>
		public void LoadClipsFromCategory(string categoryID, Action<ReadOnlyCollection<TopEntry>> callback, bool force = false)
		{
			DateTime lastLoaded = lastClipsUpdates[categoryID];
			double minutesSinceLoad = DateTime.Now.Subtract (lastLoaded).TotalMinutes;			

			if (minutesSinceLoad > AppLogic.Instance.GlobalConfig.GetCatUpdateInterval() || force) {					
				LoadNavigation((_json) => {
					if (_json == null) {
						callback (null);
						return;
					}
					var nodes = GetNewsClipsMainNodes(false);
					var sectionClips = (string)nodes.FirstOrDefault(x => string.Equals((string)x["id"], categoryID))?["path"];
					if (sectionClips != null) {
						var endpoint = HOST_URL + sectionClips;
						AppLogic.Instance.WebRequestHandler.LoadStringFromURL(endpoint, (result) => {
							if (result == null) { 
								callback (null);
								return;
							}
							var json1 = Newtonsoft.Json.Linq.JObject.Parse (result);
							var endpoint2 = HOST_URL + (string)json1 ["listing"] ["listing"] ["item"] ["path"];
							AppLogic.Instance.WebRequestHandler.LoadStringFromURL(endpoint2, (result2) => {
								if (result2 == null) {
									callback (null);
									return;
								}
								var json2 = Newtonsoft.Json.Linq.JObject.Parse (result2);
								// Clips start from the app-wide excluded ID list and add the
								// special clips category, unless that category is the one
								// requested.
								var forbiddenIds = AppLogic.Instance.GetForbiddenIds();
								if (AppLogic.Instance.GlobalConfig.HasSpecial () && categoryID != AppLogic.Instance.GlobalConfig.GetSpecialClipsCat ()) {
									var special = AppLogic.Instance.GlobalConfig.GetSpecialClipsCat ();
									forbiddenIds = forbiddenIds.Concat (new [] { special }).ToArray();
								}
								var catid = int.Parse(categoryID);
								var entries = json2["listing"]["listing"]["item"].ToList()
									.Where(x => {
										var currentID = (string)x["item_category_id"];
									return !forbiddenIds.Contains(currentID);
									})
									.Select(x => new TopClipsEntry(x, catid))
									.ToList<TopEntry>();
								
								AppLogic.Instance.GlobalCache.StoreClips(catid, entries);

								lastClipsUpdates[categoryID] = DateTime.Now;

								if(categoryID.Equals(AppLogic.Instance.GlobalConfig.GetTopClipsID()))
								{	
									createClipsTopIdList(entries);
								}

								if (entries != null && entries.Count > 0) {
									callback (new ReadOnlyCollection<TopEntry> (DisableContentOrNot(entries.OrderByDescending (en => en.ArticleCreateDate).ToList<TopEntry>())));
								} else {
									callback (null);
								}
							}); 
						}); 
					} else {
						callback (null);
					}	
				});
			} else {
				IList<TopEntry> returnList = null;

				if (categoryID.Equals (AppLogic.Instance.GlobalConfig.GetTopClipsID ())) {
					var oldTopClips = AppLogic.Instance.GlobalCache.GetTopClips ();
					if (oldTopClips.Count > 0){
						lock (topclipsIDs) {
							returnList = oldTopClips.Where (x => topclipsIDs.Contains (x.ArticleID)).Distinct ().ToList ();
						}
					}
				} else {
					returnList = AppLogic.Instance.GlobalCache.GetClipsForCategory (categoryID);
				}

				// Here an empty cached list is reported as null, matching the network path.
				if ( returnList != null && returnList.Count > 0) {
					callback (new ReadOnlyCollection<TopEntry> (DisableContentOrNot(returnList.OrderByDescending (en => en.ArticleCreateDate).ToList ())));	
				} else {
					callback (null); 
				}
			}
		}

		/// <summary>
		/// Changes the entries in place and returns the same list; null in, null out. Entries
		/// without a ContentSubscription value keep whatever Disabled flag they already had.
		/// </summary>
		public IList<TopEntry> DisableContentOrNot(IList<TopEntry> list){
			if (list == null)
				return null;
			foreach(var entry in list){
				// For a user who is not subscribed, only entries marked exactly "SUBSCRIBED USER"
				// are disabled; other non-empty values are enabled. For a subscriber, every such
				// entry is enabled.
				if(!String.IsNullOrEmpty(entry.ContentSubscription))
				{
					if(!AppLogic.Instance.IsSubscribed){
						entry.Disabled = entry.ContentSubscription.Equals("SUBSCRIBED USER");
					}else{
						entry.Disabled = false;
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Refreshes on the Twitter feed interval, not the category interval. The network result is
		/// parsed as a JSON array of tweets, stored in the cache and stamped before the callback.
		/// </summary>
		public void LoadOptaFeed(Action<ReadOnlyCollection<TwitterFeedItem>> callback, bool force = false)
		{
			double minutesSinceLoad = DateTime.Now.Subtract (lastOptaFeedUpdate).TotalMinutes;			

			if (minutesSinceLoad > AppLogic.Instance.GlobalConfig.GetTwitterFeedUpdateInterval() || force) {		
				var optaUrl = AppLogic.Instance.GlobalConfig.GetStrings().GetString("txtOptaFeedUrl");

				var twitterCredentials = AppLogic.Instance.GlobalConfig.GetTwitterCredentials();

				Twitter.RequestTwitterStream(
					twitterCredentials.consumer_key, 
					twitterCredentials.OAuthToken, 
					twitterCredentials.consumer_secret, 
					twitterCredentials.OAuthTokenSecret, 
					(result) => {
					var tempList = new List<TwitterFeedItem>();
					// Expects the response to be a JSON array; each element must have "lang",
					// "id", "source" and "text".
					var json  =  JsonValue.Parse(result); 

					foreach (JsonValue element in json) {


						var lang = (string)element["lang"];

						// Only German-language tweets ("de") are kept; others are dropped before
						// caching.
						if(lang.Equals("de"))
						{
							var entry = new TwitterFeedItem(){
								id = (long)element["id"],
								lang = (string)element["lang"],
								source = (string)element["source"],
								text = (string)element["text"]
							};

							tempList.Add(entry);
						}
					}

					// The cache is replaced, not merged, so tweets from earlier loads that are
					// missing now are gone.
					AppLogic.Instance.GlobalCache.SetTweets(tempList);
					lastOptaFeedUpdate = DateTime.Now;
					callback (new ReadOnlyCollection<TwitterFeedItem> (tempList));
				}); 
			} else {
				NonBlockingConsole.WriteLine("Reading tweets from cache");
				var cachedTweets = AppLogic.Instance.GlobalCache.GetTweets();
				callback(new ReadOnlyCollection<TwitterFeedItem>(cachedTweets));
			}
		}

		/// <summary>
		/// Reads only the cache and never triggers a network load; the callback receives whatever
		/// the cache returns for the ID.
		/// </summary>
		public void LoadDetailsForArticle(int articleID, Action<TopNewsEntry> callback)
		{
			if(callback != null)
				callback(AppLogic.Instance.GlobalCache.GetNews(articleID));
		}

		public void LoadDetailsForClip(int articleID, Action<TopClipsEntry> callback)
		{
			if(callback != null)
				callback(AppLogic.Instance.GlobalCache.GetClip(articleID));
		}

		/// <summary>
		/// Raises ClipsTriggered before the load, so listeners see the trigger even when the result
		/// comes from the cache.
		/// </summary>
		public void AsyncLoadTopClips(Action<ReadOnlyCollection<TopEntry>> callback, bool force = false)
		{
			OnClipsTriggered ();
			LoadClipsFromCategory (AppLogic.Instance.GlobalConfig.GetTopClipsID (), callback, force);
		}

		public void AsyncLoadTopNews(Action<ReadOnlyCollection<TopEntry>> callback, bool force = false)
		{
			OnNewsTriggered ();
			LoadNewsFromCategory (AppLogic.Instance.GlobalConfig.GetTopNewsID (), callback, force);
		}

		/// <summary>
		/// Runs synchronously and blocks while the navigation loads. A failed or empty load returns
		/// null without touching the cache or timestamp, so the next call tries again.
		/// </summary>
		private Dictionary<string, FilterCategory> LoadArticleCategories(bool force){
			Dictionary<string, FilterCategory> categories = null;
			// Elapsed minutes are truncated to an int, so the filter interval is only exceeded
			// once a whole minute beyond it has passed.
			int minutesSinceLoad = (int)DateTime.Now.Subtract (lastFilterUpdateNews).TotalMinutes;			
			if (minutesSinceLoad > AppLogic.Instance.GlobalConfig.GetCatFilterUpdateInterval() || force) {		
				categories = LoadCategories ();
				if (categories == null || categories.Count == 0) {
					return null;
				} else {
					AppLogic.Instance.GlobalCache.setArticleCategories (categories);
					lastFilterUpdateNews = DateTime.Now;
				}
			} else {
				categories = AppLogic.Instance.GlobalCache.getArticleCategories ();
			}
			return categories;
		}

		/// <summary>
		/// Clip version of LoadArticleCategories, with its own timestamp and cache slot.
		/// </summary>
		public Dictionary<string, FilterCategory> LoadClipsCategories(bool force){
			Dictionary<string, FilterCategory> categories = null;
			int minutesSinceLoad = (int)DateTime.Now.Subtract (lastFilterUpdateClips).TotalMinutes;			
			if (minutesSinceLoad > AppLogic.Instance.GlobalConfig.GetCatFilterUpdateInterval() || force) {		
				categories = LoadCategories (false);
				if (categories == null || categories.Count == 0) {
					return null;
				} else {
					AppLogic.Instance.GlobalCache.setClipsCategories (categories);
					lastFilterUpdateClips = DateTime.Now;
				}
			} else {
				categories = AppLogic.Instance.GlobalCache.getClipsCategories ();
			}
			return categories;
		}

		/// <summary>
		/// Runs the blocking load on a thread-pool thread, so the blocking wait on the navigation
		/// does not hold the caller's thread. The callback runs on that background continuation.
		/// </summary>
		public void LoadClipsCategories(Action<Dictionary<string, FilterCategory>> callback, bool force = false){

			var task = Task.Factory.StartNew (() => {
				return LoadClipsCategories(force);
			});

			// The continuation is never given a null task; reading Result on a faulted task throws
			// inside the continuation, and the callback is not called.
			task.ContinueWith(t => {
				callback(t != null ? t.Result : null);
			});
		}

		public void LoadArticleCategories(Action<Dictionary<string, FilterCategory>> callback, bool force = false){
			var task = Task.Factory.StartNew (() => {
				return LoadArticleCategories(force);
			});

			task.ContinueWith(t => {
				callback(t != null ? t.Result : null);
			});
		}

		/// <summary>
		/// Loads news categories, then clip categories, and merges them by display name into one
		/// list of paired filters. Null from either side calls back with null.
		/// </summary>
		public void LoadArticleAndClipsCategories(Action<ReadOnlyCollection<DualFilterCategory>> callback, bool force = false){
			
			var taskNews = Task.Factory.StartNew (() => {
				return LoadArticleCategories(force);
			});


			// The clips load starts only after the news load has finished, so both never fetch at
			// the same time.
			taskNews.ContinueWith(newsCat => {
				var taskClips = Task.Factory.StartNew (() => {
					return LoadClipsCategories(force);
				});

				taskClips.ContinueWith(clipsCat => {
					if (newsCat == null || clipsCat == null || newsCat.Result == null || clipsCat.Result == null) {
						callback (null);
						return;
					}
					var newsCatValues = newsCat.Result.Values;
					var clipsCatValues = clipsCat.Result.Values;
					var topNews = AppLogic.Instance.GlobalConfig.GetTopNewsID ();
					var topClips = AppLogic.Instance.GlobalConfig.GetTopClipsID ();

					// Clip-only entries get Id "0" and carry the clip category in SecondId. The
					// top categories are dropped from both lists because the combined first entry
					// stands for them.
					var clipsList = clipsCatValues.Where (c => c.Id != topClips)
					.Select (c => new DualFilterCategory (){ Name = c.Name, Id = "0", SecondId = c.Id }).ToList ();

					var newsList = newsCatValues.Where (n => n.Id != topNews)
					.Select (n => new DualFilterCategory (){ Name = n.Name, Id = n.Id}).ToList ();

					var firstList = new List<DualFilterCategory>();
					// The first entry pairs top news (Id) with top clips (SecondId) under
					// CURRENT_NEWS_CLIPS_STRING.
					firstList.Add (new DualFilterCategory (){ Name = TopsLoader.CURRENT_NEWS_CLIPS_STRING, Id = topNews, SecondId = topClips});


					// GroupBy keeps first-appearance order, so the combined entry comes first,
					// then news names, then names found only in clips.
					var groups = firstList.Concat(newsList).Concat(clipsList).GroupBy(x => x.Name).ToList ();

					List<DualFilterCategory> sortedMergedList = new List<DualFilterCategory> ();
					foreach(var group in groups)
					{
						// A name shared by both sides merges into one entry: for example news
						// "Tennis" Id "12" and clips "Tennis" SecondId "40" give Name "Tennis", Id
						// "12", SecondId "40". Only the first two group members are used.
						if(group.Count() > 1){
							var newsElement = group.ElementAt(0);
							var clipsElement = group.ElementAt(1);

							sortedMergedList.Add(new DualFilterCategory () { 
								Name = newsElement.Name, 
								Id = newsElement.Id, 
								SecondId = clipsElement.SecondId });
						}else{
							sortedMergedList.Add(group.ElementAt(0));
						}
					}

					callback (new ReadOnlyCollection<DualFilterCategory> (sortedMergedList));
				});

			});
		}


		/// <summary>
		/// Loads the navigation JSON once and reuses it afterwards. A failed request leaves the
		/// field null, so the next call retries.
		/// </summary>
		private void LoadNavigation(Action<Newtonsoft.Json.Linq.JObject> callback) {
			if (navigationJson == null) {
				var url = AppLogic.Instance.GlobalConfig.GetNavigationJsonUrl ();
				AppLogic.Instance.WebRequestHandler.LoadStringFromURL (url, resp => {
					// If the response does not parse, the exception comes from the web handler's
					// callback and the callback here is never called.
					if (resp != null) {
						navigationJson = Newtonsoft.Json.Linq.JObject.Parse (resp);
					}
					callback (navigationJson);
				});
			} else {
				callback (navigationJson);
			}
		}

		/// <summary>
		/// Walks navigation.node to the first "SportSection" node, then to its first "NewsSection"
		/// or "ClipSection" child, and returns that child's "node" list. Requires navigationJson to
		/// be loaded; callers reach it only after a non-null navigation.
		/// </summary>
		private Newtonsoft.Json.Linq.JToken GetNewsClipsMainNodes(bool news = true){
			var sectionSelectionString = news ? "NewsSection" : "ClipSection";
			return navigationJson ["navigation"]["node"].Where(x => String.Equals((string)x["structureType"], "SportSection"))
				.FirstOrDefault() ["node"]
				.Where(x => String.Equals((string)x["structureType"], sectionSelectionString))
				.FirstOrDefault () ["node"];
		}

		/// <summary>
		/// Builds a map from category ID to FilterCategory with the label as name, from the news or
		/// clips section of the navigation. Any exception, including a missing navigation, a
		/// missing "hide" value or duplicate IDs in ToDictionary, yields null.
		/// </summary>
		private Dictionary<string, FilterCategory> LoadCategories(bool news = true) {
			try {
				var navigationTaskSource = new TaskCompletionSource<Newtonsoft.Json.Linq.JToken> ();

				LoadNavigation((result)=> {
					navigationTaskSource.SetResult (result);
				});

				// Blocks until LoadNavigation has called back, which makes this method synchronous
				// for the category loaders above.
				navigationTaskSource.Task.Wait ();

				// News categories start with no excluded IDs; clips start from the app's excluded
				// navigation IDs. When a special is configured, both special categories are
				// excluded from both lists.
				var forbiddenIds = news ? new string[]{} : AppLogic.Instance.GetForbiddenNavIds();
				if (AppLogic.Instance.GlobalConfig.HasSpecial ()) {
					var specialClips = AppLogic.Instance.GlobalConfig.GetSpecialClipsCat ();
					var specialNews = AppLogic.Instance.GlobalConfig.GetSpecialNewsCat ();
					var special = new string[] { specialNews, specialClips};
					forbiddenIds = forbiddenIds.Concat (special).ToArray ();
				}

				var nodes = GetNewsClipsMainNodes (news);
				// A node is kept only when its ID is not excluded and its "hide" flag is false.
				return nodes.Where (x => {
					var visible = !forbiddenIds.Contains((string)x["id"]);
					var notHidden = !((bool)x["hide"]);
					return visible && notHidden;
				}).ToDictionary (x => (string)x["id"], y => new FilterCategory(){ 
					Id = (string)y["id"], 
					Name = (string)y["label"]
				});
			} catch (Exception) {
			}
			// Reached only when an exception was caught above; the callers treat null as a failed
			// load.
			return null;
		}
	}
}
