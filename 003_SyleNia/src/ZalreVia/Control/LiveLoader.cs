/*
 * Loads live events and their channels from two URLs through the app's web request handler, parses
 * them and stores the results in the global cache. For five minutes after a successful fetch,
 * calls are answered from that cache unless forced. Categories are only filled as a by-product of
 * loading events, so asking for categories may trigger an event load. GetSectionedEvents builds on
 * GetLiveEvents and sorts the events into now, today, week and later groups. Every result goes to
 * a callback rather than a return value, and a null argument means the download was empty or, for
 * channels, parsed to nothing.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;

using ZalreVia;

namespace ZalreVia.Control
{
	public class LiveLoader
	{
		/// <summary>
		/// Time of the last event download; its default DateTime.MinValue makes the first call
		/// fetch.
		/// </summary>
		private DateTime lastUpdate;
		/// <summary>
		/// Set only when a channel download parses to at least one channel, so empty results are
		/// retried on the next call.
		/// </summary>
		private DateTime lastUpdateChannels;
		private string requestURL;
		private string channelsUrl;

		public LiveLoader (string url,string channelsUrl)
		{
			requestURL = url;
			this.channelsUrl = channelsUrl;
		}

		public void GetLiveEventChannels (Action<ReadOnlyCollection<LiveEventChannel>> callback, bool force = false)
		{
			TimeSpan diff = DateTime.Now.Subtract (lastUpdateChannels);

			// Five-minute freshness window shared with GetLiveEvents; force skips it.
			if (diff.TotalMinutes >= 5 || force) {
				AppLogic.Instance.WebRequestHandler.LoadStringFromURL (channelsUrl, (result) => {
					if (null == result || result.Length == 0) {
						callback (null);
						return;
					}

					LivePlannerChannelsParser parser = new LivePlannerChannelsParser(result);
					IList<LiveEventChannel> channels = parser.Parse();

					// return the events
					if (channels.Count == 0) {
						callback (null);
						return;
					} else {
						lastUpdateChannels = DateTime.Now;
						AppLogic.Instance.GlobalCache.SetLiveEventChannels(channels);
						callback(new ReadOnlyCollection<LiveEventChannel>(channels));
					}
				}, false, null);
			} else {
				// return our cached events
				IList<LiveEventChannel> channels = AppLogic.Instance.GlobalCache.GetLiveEventChannels ();
				// Inside the window the cached list is wrapped read-only and handed back without a
				// network call.
				callback (new ReadOnlyCollection<LiveEventChannel>(channels));
			}
		}

		public void GetLiveEvents(Action<ReadOnlyCollection<LiveEvent>> callback, bool force=false)
		{

			TimeSpan diff = DateTime.Now.Subtract (lastUpdate);

			// Same five-minute rule as the channels, but measured from lastUpdate.
			if (diff.TotalMinutes >= 5 || force) {
				AppLogic.Instance.WebRequestHandler.LoadStringFromURL (requestURL, (result) => {
					if (null == result || result.Length == 0) {
						callback(null);
						return;
					}

					LivePlannerParser parser = new LivePlannerParser(result);

					IList<LiveEvent> events = parser.ParseJson();
					List<FilterCategory> cats = parser.GetCategories ();

					// A leading "all" entry with a null Id; GetSectionedEvents treats a category
					// with a null Id as no filter.
					cats.Insert (0,new FilterCategory {Name="Alle Live-Events", Id= null });

					// return the events
					lastUpdate = DateTime.Now;
					AppLogic.Instance.GlobalCache.SetLiveEvents(events);
					// Categories are stored together with the events, which is what
					// GetLiveCategories relies on.
					AppLogic.Instance.GlobalCache.SetLiveCategories(cats);
					callback(new ReadOnlyCollection<LiveEvent>(events));
				}, false, null);
			} else {
				// return our cached events
				IList<LiveEvent> events = AppLogic.Instance.GlobalCache.GetLiveEvents();
				callback(new ReadOnlyCollection<LiveEvent>(events));
			}
		}

		public void GetLiveCategories (Action<ReadOnlyCollection<FilterCategory>> callback)
		{
			IList<FilterCategory> liveCategories = AppLogic.Instance.GlobalCache.GetLiveCategories ();
			// An empty category cache triggers a non-forced event load, which fills the categories
			// before they are read again from the cache.
			if (liveCategories.Count == 0) {
				this.GetLiveEvents ((events) => {
					// Reports null whenever no events came back, even if categories were cached.
					if(null == events || events.Count == 0)
						callback(null);
					else
						callback(new ReadOnlyCollection<FilterCategory>(AppLogic.Instance.GlobalCache.GetLiveCategories()));
					
				},false);
			} else {
				callback (new ReadOnlyCollection<FilterCategory> (liveCategories));
			}
		}

		/// <summary>
		/// Splits events into time sections, optionally keeps only one section type and one
		/// category, and hands the sections to the callback.
		/// </summary>
		public void GetSectionedEvents(Action<ReadOnlyCollection<LiveEventSection>> callback, bool force=false, LiveEventSection.TYPE timeFilter=LiveEventSection.TYPE.ALL, FilterCategory catFilter = null)
		{

			Action<ReadOnlyCollection<LiveEvent>> grabEvents = (events) => {
				if(null == events || events.Count == 0) {
					callback(null);
					return;
				}

				List<LiveEventSection> sections = new List<LiveEventSection>();
				List<LiveEvent> now = new List<LiveEvent>();
				List<LiveEvent> today = new List<LiveEvent>();
				List<LiveEvent> tomorrow = new List<LiveEvent>();
				List<LiveEvent> month = new List<LiveEvent>();

				var currentTime = DateTime.Now;
				DateTime tomorrowDate = DateTime.Now.Date.AddDays(1);
				// Despite the name, this is the Monday that starts next week at midnight; on a
				// Wednesday the method steps back two days to Monday and adds 7.
				DateTime monthFromNow = DateTimeExtensions.StartOfWeek (DateTime.Now, DayOfWeek.Monday).AddDays (7);

				foreach(LiveEvent le in events) {

					// Events pass when there is no filter or the filter's Id is null; otherwise
					// CategoryID must match.
					if (catFilter != null && catFilter.Id != null && le.CategoryID != catFilter.Id) {
						continue;
					}

					// The order of these checks matters. Events that have already started go to
					// "now", then anything from next Monday on, then anything from tomorrow
					// midnight on, and the rest is later today. On a Sunday, tomorrow is next
					// Monday, so the week group stays empty.
					if(le.StartDate <= currentTime) {
						now.Add(le);
					} else if(le.StartDate >= monthFromNow) {
						month.Add(le);
					} else if(le.StartDate >= tomorrowDate) {
						tomorrow.Add(le);
					} else {
						today.Add(le);
					}
				}

				#region create section objects

				// A section is added only if its group has events and the time filter is ALL or
				// its own type, so sections keep the order now, today, week, month.
				if (now.Count > 0) {
					if (timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.NOW) {
						sections.Add (new LiveEventSection (currentTime,new ReadOnlyCollection<LiveEvent> (now), AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelNow"),LiveEventSection.TYPE.NOW));
					}
				}

				if (today.Count > 0) {
					if (timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.TODAY) {
						// The label is the localized "today" text followed by the date, such as
						// "label 05.03.2024".
						sections.Add (new LiveEventSection (currentTime.Date,new ReadOnlyCollection<LiveEvent> (today), String.Format (
							"{0} {1:dd.MM.yyyy}",
							AppLogic.Instance.GlobalConfig.GetStrings ().GetString ("labelToday"),
							currentTime.Date), LiveEventSection.TYPE.TODAY));
					}
				}

				if (tomorrow.Count > 0) {
					if (timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.THIS_WEEK) {
						sections.Add (new LiveEventSection (tomorrowDate,new ReadOnlyCollection<LiveEvent> (tomorrow), AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelWeek"), LiveEventSection.TYPE.THIS_WEEK));
					}
				}

				if (month.Count > 0) {
					if (timeFilter == LiveEventSection.TYPE.ALL || timeFilter == LiveEventSection.TYPE.THIS_MONTH) {
						sections.Add (new LiveEventSection (monthFromNow, new ReadOnlyCollection<LiveEvent> (month), AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelMonth"), LiveEventSection.TYPE.THIS_MONTH));
					}
				}

				#endregion

				// May be an empty collection, not null, when the filters remove every event.
				callback (new ReadOnlyCollection<LiveEventSection> (sections));
			};

			GetLiveEvents (grabEvents,force);
		}
	}
}
