/*
 * Parses a newsticker JSON object into lists of news elements keyed by each block's "newstype"
 * value. It looks up top-level keys that match a fixed set of names, ignoring case. For three
 * known types it copies the block's label into the inherited label fields, and it reads start and
 * end times in the form "dd/MM/yyyy HH:mm". Any exception abandons the parse, and the previous
 * successful result is returned instead, or the partial dictionary if there was none.
 */
using System;
using System.Collections.Generic;
using Android.Util;
using System.Json;
using System.Linq;
using System.Globalization;

namespace ZalreVia.Control.Newsticker
{
	public class JsonNewstickerParser : NewstickerParser
	{
		private const string NEWSLABEL = "newslabel";
		private const string NEWSTYPE = "newstype";
		private const string NEWS = "news";
		private const string NEWS_TEXT = "text";
		private const string START_DATE = "startDate";
		private const string START_TIME = "startTime";
		private const string END_DATE =  "endDate";
		private const string END_TIME = "endTime";

		/// <summary>
		/// Result of the last parse that ran without an exception; it is handed back when a later
		/// parse throws.
		/// </summary>
		private Dictionary<string, IList<NewsElement>> lastResult;
		private Dictionary<string, IList<NewsElement>> resultDict;
		/// <summary>
		/// Names searched for at the top level, in this order; "PROGRAMMTIPP" and "PROGRAMTIPS" are
		/// both accepted.
		/// </summary>
		private string[] newsTypes = { "ANGEBOT", "PROGRAMMTIPP","BREAKINGNEWS", "PROGRAMTIPS", "Promotion" };

		public JsonNewstickerParser()
		{
		}

		public override Dictionary<string, IList<NewsElement>> parse(string jsonString)
		{
			resultDict = new Dictionary<string, IList<NewsElement>> (); 
			try 
			{
				JsonObject jsonComplete = (JsonObject) JsonValue.Parse(jsonString);

				var jsonKeys = jsonComplete.Keys;

				foreach(String newsType in newsTypes)
				{
					// A case-insensitive match; when nothing matches the result is null and the
					// type is skipped.
					string newsKey = jsonKeys.FirstOrDefault(key => key.ToLower().Equals(newsType.ToLower()));

					if (newsKey == null || newsKey.Length == 0) {
						continue;
					}
					// A value that is not an object throws here and sends the whole parse to the
					// catch.
					JsonObject jsonNews = (JsonObject)jsonComplete [newsKey];

					// Get News Label as some custom text that we want to use
					string newsLabel= jsonNews.ContainsKey (NEWSLABEL) ? (string)jsonNews [NEWSLABEL] : string.Empty;

					// Get News_type to verify against elements and if provided parse
					String type = jsonNews.ContainsKey (NEWSTYPE) ? (string)jsonNews [NEWSTYPE] : String.Empty;
					if (type.Equals (BREAKINGNEWS_TAG))  {
						BN_LABEL = newsLabel;
					}

					if (type.Equals (PROMOTION_TAG))  {
						PR_LABEL = newsLabel;
					}

					if (type.Equals (PROGRAM_TIP_TAG))  {
						PT_LABEL = newsLabel;
					}

					// A block without a "news" array throws and ends the parse.
					JsonArray jsonNewsEntries = (JsonArray)jsonNews[NEWS];
					IList<NewsElement> parsedNewsEntries = new List<NewsElement>();
					foreach (JsonObject jsonNewsEntry in jsonNewsEntries) {
						NewsElement ne = new NewsElement();

						ne.text = jsonNewsEntry.ContainsKey(NEWS_TEXT) ? (string) jsonNewsEntry[NEWS_TEXT] : string.Empty;

						String date = jsonNewsEntry.ContainsKey(START_DATE) ? (string) jsonNewsEntry[START_DATE] : string.Empty;
						String time = jsonNewsEntry.ContainsKey(START_TIME) ? (string) jsonNewsEntry[START_TIME] : string.Empty;
						// A missing date or time leaves " ", which ParseExact rejects, so one bad
						// entry fails the whole parse.
						ne.start = DateTime.ParseExact (date+" "+time, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

						date = jsonNewsEntry.ContainsKey(END_DATE) ? (string) jsonNewsEntry[END_DATE] : string.Empty;
						time = jsonNewsEntry.ContainsKey(END_TIME) ? (string) jsonNewsEntry[END_TIME] : string.Empty;
						ne.end= DateTime.ParseExact (date+" "+time, "dd/MM/yyyy HH:mm", CultureInfo.InvariantCulture);

						// Finally add to list
						parsedNewsEntries.Add(ne);
					}
					// Keyed by the block's newstype, not by its top-level key, so two blocks with
					// the same type overwrite each other and a missing type is stored under "".
					resultDict[type] = parsedNewsEntries;
				}
			}
			catch (Exception)
			{
				// Blocks parsed before the failure are kept only when no earlier parse succeeded.
				if (lastResult == null) {
					return resultDict;
				} else {
					return lastResult;
				}
			}
			lastResult = resultDict;
			return resultDict;
		}
	}
}
