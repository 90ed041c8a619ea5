/*
 * Fetches newsticker JSON on a timer and on demand, parses it with the injected NewstickerParser,
 * and raises TickerTextChanged with parallel lists of section titles and ticker texts.
 * EvaluateParseResult keeps entries whose start-to-end window contains the current time. Active
 * breaking news is published alone and ends the evaluation. Otherwise program tips and promotions
 * are each joined and repeated by configured factors, then top news are loaded asynchronously and
 * the event is raised from that callback. hasData is set once an event carries at least one text,
 * so later unforced LoadNewstickerData calls skip the request.
 */
using System;
using System.Linq;
using System.Text;


using System.Collections.Generic;


using Timer = System.Timers.Timer;

namespace ZalreVia.Control.Newsticker
{
    /// <summary>
    /// Type and Text are parallel lists: Type[i] is the section title for Text[i].
    /// </summary>
    public class TickerTextHasChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The fields are readonly, but the lists they point to can still be changed.
        /// </summary>
        public readonly List<String> Type;
        public readonly List<String> Text;

        public TickerTextHasChangedEventArgs(List<String> type, List<String> text)
        {
            Type = type;
            Text = text;
        }
    }
	
	
	
    public class NewstickerLoader : INewstickerLoader
    {
        /// <summary>
        /// The parser.
        /// </summary>
        private NewstickerParser parser;

        /// <summary>
        /// The update timer.
        /// </summary>
        private Timer updateTimer;

        public event EventHandler<TickerTextHasChangedEventArgs> TickerTextChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnTickerTextChanged(TickerTextHasChangedEventArgs e) {
            if(TickerTextChanged != null)
				TickerTextChanged(this, e);
        }
		
		/// <summary>
		/// Set only after an event that carried at least one text; nothing here resets it.
		/// </summary>
		private bool hasData;
		
        public NewstickerLoader(NewstickerParser newstickerParser)
        {
            parser = newstickerParser;
						
			// System.Timers.Timer takes the interval in milliseconds, and the first tick comes
			// only after one full interval.
			updateTimer = new Timer(AppLogic.Instance.GlobalConfig.GetNewsTickerUpdateInterval());

            // Elapsed runs on a thread-pool thread and fetches on every tick, regardless of
            // hasData.
            updateTimer.Elapsed += new System.Timers.ElapsedEventHandler((s,e) => {
					AppLogic.Instance.WebRequestHandler.LoadStringFromURL(AppLogic.Instance.GlobalConfig.GetNewsTickerURL() , 
                                                  (String jsonString) => {
                       Dictionary<String, IList<NewsElement>> result = parser.parse(jsonString);
                       EvaluateParseResult(result);
                   },
                                                   false
                                                );
            });
			
			// Ticks begin as soon as the loader is constructed.
			updateTimer.Start();
        }

        /// <summary>
        /// After Stop the timer is disposed and null, so Pause and Resume do nothing and ticking
        /// cannot restart.
        /// </summary>
        public void Stop()
        {
            if (updateTimer != null)
                updateTimer.Dispose();
            
            updateTimer = null;
        }

        /// <summary>
        /// Disabling suspends ticks without disposing, so Resume can re-enable them.
        /// </summary>
        public void Pause()
        {
            if (updateTimer != null)
                updateTimer.Enabled = false;
        }

        public void Resume()
        {
            if (updateTimer != null)
                updateTimer.Enabled = true;
        }

        /// <summary>
        /// force re-fetches even when an earlier evaluation already produced text.
        /// </summary>
        public void LoadNewstickerData(bool force = false)
        {
			if(!hasData || force){
					AppLogic.Instance.WebRequestHandler.LoadStringFromURL(AppLogic.Instance.GlobalConfig.GetNewsTickerURL() , 
                                                  (String jsonString) => {
                    Dictionary<String, IList<NewsElement>> result = parser.parse(jsonString);
					EvaluateParseResult(result);
                },
                        true);
			}    
        }
				
		
        // Helper method for the evaluation of the parser result
		private void EvaluateParseResult(Dictionary<String, IList<NewsElement>> result)
		{
			        // Reused for each section to record whether any entry was active.
			        bool elementHasBeenAppended = false;
                    List<String> titles = new List<string>();
                    List<String> news = new List<string>();

                    StringBuilder newsText = new StringBuilder();
                    DateTime now = DateTime.Now;
                    
                    if(result.ContainsKey("BN") && result["BN"].Count > 0)
                    {
                        foreach(NewsElement elem in result["BN"])
                        {
                            // Both bounds are strict and use local time, so an entry whose start
                            // equals now is skipped.
                            if(elem.start < now && elem.end > now)
                            {
                                elementHasBeenAppended = true;
                                // Each active entry gets the " +++ " prefix, e.g. "A" and "B" give
                                // " +++ A +++ B".
                                newsText.Append(" +++ " + elem.text);
                            }
                        }

                        if(elementHasBeenAppended)
                        {
                            titles.Add(NewstickerParser.BN_LABEL.ToUpper());
                            // ß is replaced first because ToUpper leaves it as ß; "Straße" ends up
                            // as "STRASSE".
                            news.Add(newsText.ToString().Replace("ß", "ss").ToUpper());
                            TickerTextHasChangedEventArgs eventArgs = new TickerTextHasChangedEventArgs(titles, news);
                            OnTickerTextChanged(eventArgs);
							
							if(news.Count > 0)
						        hasData = true;
							
                            // Returning here skips program tips, promotions and top news, so
                            // breaking news replaces the whole ticker.
                            return;
                        }
                    }

                    elementHasBeenAppended = false;

                    if(result.ContainsKey("PT") && result["PT"].Count > 0) {
                        newsText.Clear();
                        foreach(NewsElement elem in result["PT"])
                        {
                            if(elem.start < now && elem.end > now)
                            {
                                elementHasBeenAppended = true;
                                newsText.Append(" +++ " + elem.text);
                            }
                        }
                        if(elementHasBeenAppended)
                        {
                            titles.Add(NewstickerParser.PT_LABEL.ToUpper());
                            // The joined text is repeated by the factor, e.g. " +++ X" with factor
                            // 3 gives " +++ X +++ X +++ X"; a factor of 0 adds an empty text under
                            // the title.
                            news.Add( String.Concat(Enumerable.Repeat(newsText.Replace("ß", "ss").ToString().ToUpper(), AppLogic.Instance.GlobalConfig.GetNewsTickerProgramTipFactor())) );
                        }
                    }

                    elementHasBeenAppended = false;
                    if(result.ContainsKey("PR") && result["PR"].Count > 0) {
                        newsText.Clear();
                        foreach(NewsElement elem in result["PR"])
                        {
                            if(elem.start < now && elem.end > now)
                            {
                                elementHasBeenAppended = true;
                                newsText.Append(" +++ " + elem.text);
                            }
                        }
                        if(elementHasBeenAppended)
                        {
                            titles.Add(NewstickerParser.PR_LABEL.ToUpper());
                            news.Add( String.Concat(Enumerable.Repeat(newsText.Replace("ß", "ss").ToString().ToUpper(), AppLogic.Instance.GlobalConfig.GetNewsTickerPromotionFactor())) );
                        }
                    }
					

                    // The builder is captured by the callback below, so it must be empty before
                    // top news are appended.
                    newsText.Clear();
                    AppLogic.Instance.TopNewsClipsLoader.AsyncLoadTopNews((topnews) => {

                        // When no top news arrive, the event below still fires with only the
                        // program tips and promotions collected, which may be none.
                        if(topnews != null && topnews.Count > 0) {
                            // At most the first three top news articles are used.
                            List<ZalreVia.Control.Tops.TopEntry> tops = topnews.Take(3).ToList<ZalreVia.Control.Tops.TopEntry>();

                            foreach(ZalreVia.Control.Tops.TopEntry elem in tops) {
                                newsText.Append(" +++ " + elem.ArticleName);
                            }
                            // Unlike the other titles, this one comes from the string resources
                            // and is not uppercased.
                            titles.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelNewsTickerDefault"));
                            news.Add( String.Concat(Enumerable.Repeat(newsText.Replace("ß", "ss").ToString().ToUpper(), AppLogic.Instance.GlobalConfig.GetNewsTickerTopNewsFactor())) );
                        }
						
                        TickerTextHasChangedEventArgs eventArgs = new TickerTextHasChangedEventArgs(titles, news);
						OnTickerTextChanged(eventArgs);
						// hasData only becomes true when some section produced text.
						if(news.Count > 0)
						        hasData = true;

                    }, false);
		}	
    }
}
