/*
 * Finds the URL of a live-planner JSON listing by way of a navigation XML document and an
 * intermediate JSON request, then maps that listing's assets to LiveEvent objects. The constructor
 * parses the XML and immediately runs ParseNavigationXML. That method finds the first section
 * whose structureType is "LiveplannerSection", builds a URL from its first item's path, and lets
 * GetLivePlannerJsonUrl load that URL to read the final path into livePlannerUrl. ParseJson then
 * loads livePlannerUrl, keeps the parsed JSON in jsonDocument and converts each entry of
 * listing.listing.asset. GetCategories reads the same stored document, so it returns null until
 * ParseJson has loaded data.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Json;
using System.Globalization;

namespace ZalreVia.Control
{
    /// <summary>
    /// LivePlanner parser.
    /// </summary>
    public class LivePlannerParser
    {
        /// <summary>
        /// The XML document to parse.
        /// </summary>
        private XDocument document;
		
		/// <summary>
		/// Set only by ParseJson after a non-empty response; GetCategories reads it.
		/// </summary>
		private JsonValue jsonDocument;
		
		/// <summary>
		/// Compared with each asset's asset_type in ParseJson; matching events get IsSport false.
		/// </summary>
		private const string BUNDESLIGA = "Bundesliga";

        /// <summary>
        /// The quoted separators make the slash and colon literal, so the text must be
        /// year/month/day, a space, then 24-hour hour:minute.
        /// </summary>
        private const string dateFormat = "yyyy'/'MM'/'dd HH':'mm";

		/// <summary>
		/// Stays null unless the intermediate request returned data; while null, ParseJson returns
		/// null.
		/// </summary>
		private string livePlannerUrl;
		
	    /// <summary>
	    /// Initializes a new instance of the <see cref="LivePlannerParser"/> class.
	    /// </summary>
	    /// <param name="data">XML document to parse</param>
	    public LivePlannerParser (String data)
	    {
            document = XDocument.Parse(data);
			// Must come after the parse above because it reads document; it makes blocking network
			// requests, so constructing the parser waits on them.
			ParseNavigationXML();
	    }
		
		/// <summary>
		/// Parses the document and returns a list of live events.
		/// </summary>
		/// <returns>The live events</returns>
		public IList<LiveEvent> ParseJson()
		{
				if(livePlannerUrl != null)
				{
						// Blocks the calling thread until the response arrives.
						string data =  AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(livePlannerUrl, false);
						
						// A null or empty response gives null rather than an empty list.
						if(data == null || data.Length == 0){
						    return(null);
						}
						else{
								jsonDocument = JsonValue.Parse(data);

								// Each element of listing.listing.asset becomes one LiveEvent.
								JsonArray arr = jsonDocument["listing"]["listing"]["asset"] as JsonArray;
							    return arr.Select(n => {
					
								LiveEvent liveEvent = new LiveEvent();
								// A failure at any field ends filling for that event, which is
								// still returned with later fields at their defaults; for example,
								// a picture missing its width leaves Pictures null because the
								// null check below is skipped.
								try {
										liveEvent.Type = (string) n["type"];
										liveEvent.AssetID = (int) n["id"];
										liveEvent.Title = (string) n["title"];
										liveEvent.SubTitle = (string) n["subtitle"];
										liveEvent.Length = (int) n["lenght"];
										liveEvent.CurrentType = (string) n["current_type"];
										// GetTime joins the on_air date and time; text not
										// matching dateFormat throws FormatException and ends this
										// event's filling.
										liveEvent.StartDate = GetTime(n["on_air"]["start_date"], n["on_air"]["start_time"]);
										liveEvent.EndDate = GetTime(n["on_air"]["end_date"], n["on_air"]["end_time"]);
										
										string flag = (string) n["flag_live"];
										// Only the exact, case-sensitive value "yes" marks the
										// event live.
										liveEvent.IsLive = flag.Equals("yes");
										
										// Parse pictures
										JsonValue mainPictureNode = n["main_picture"];
										
										// Pictures are read only when main_picture is a JSON
										// object whose "picture" member is an array.
										if(mainPictureNode.JsonType == JsonType.Object)
										{
												JsonArray picArray = mainPictureNode["picture"] as JsonArray;
												if(picArray != null)
												{
														liveEvent.Pictures = picArray.Select( pic => {
																return GetPicture(pic);
														}).ToList();
												}
										}
										
										// Guarantees a non-null list for every event that gets
										// this far.
										if(liveEvent.Pictures == null){
												liveEvent.Pictures = new List<PictureStruct>();
										}
										
										liveEvent.CategoryName = (string) n["category"]["main"]["content"];
										// ToString on a JsonValue gives JSON text, so a numeric id
										// becomes its digits while a string id keeps its quotes.
										liveEvent.CategoryID = n["category"]["main"]["id"].ToString();
										
										liveEvent.AssetType = (string) n["asset_type"];
										
										// Every asset type other than BUNDESLIGA, including null,
										// counts as sport.
										liveEvent.IsSport = liveEvent.AssetType == BUNDESLIGA? false : true;
										
										liveEvent.ChannelName = (string) n["channel_name"];
										liveEvent.ChannelCode = (string) n["channel_code"];
										liveEvent.MediaURLHLS = (string) n["media_url_hls"];
										liveEvent.ApixID = (int) n["apix_id"];
										liveEvent.PackageCode = (string) n["package_code"];
										
										liveEvent.WebvodCanonicalURL = (string) n["webvod_canonical_url"];
										
										// Both license values are kept as their JSON text through
										// ToString.
										liveEvent.LicenseInternet = n["license"]["internet"].ToString();
										liveEvent.LicenseMobile = n["license"]["mobile"].ToString();
										
								}
								catch(Exception e){
										
								}
					
								return liveEvent;

						    }).ToList();
						}
				}
				else
				{
						return null;
				}
		}
		
		private void ParseNavigationXML()
		{
				if(document != null)
				{
						// Descendants finds section elements at any depth of the document.
						IEnumerable<XElement> sections = document.Descendants("section");
						
						// Every section checked before a match must carry a structureType
						// attribute, or reading its Value throws.
						XElement section = sections.Where(n => n.Attribute("structureType").Value == "LiveplannerSection").FirstOrDefault();
						
						if(section != null)
						{
							IEnumerable<XElement> items = section.Elements("item");
							// The section must contain at least one item with a path attribute for
							// the next line to succeed.
							XElement firstItem = items.FirstOrDefault();
							
							// The short base URL is used as a composite format string with the
							// item path as argument {0}.
							string baseUrl = String.Format(AppLogic.Instance.GlobalConfig.GetShortBaseUrl(), firstItem.Attribute("path").Value);
							
							GetLivePlannerJsonUrl(baseUrl);
							
						}
				}
		}
		
		private void GetLivePlannerJsonUrl(string intermediateUrl){
				
				// Blocking request; a null response leaves livePlannerUrl unset.
				string dataIntermediate =  AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(intermediateUrl, false);
				
				if(dataIntermediate != null){
						JsonValue docIntermediate = JsonValue.Parse(dataIntermediate);
			
                        JsonValue navigation = docIntermediate["listing"];
						
						string path = (string) navigation["listing"]["item"]["path"];
		
                        string fullUrl = AppLogic.Instance.GlobalConfig.GetShortBaseUrl();					
						
						// Uses the same base format as the navigation step, now filled with the
						// path from listing.listing.item.path.
						this.livePlannerUrl = String.Format(fullUrl, path);
				}
		}
		
		public List<FilterCategory> GetCategories()
		{
 				// Null until ParseJson has stored a document.
 				if(jsonDocument == null){
						return null;
				}
				else{
						JsonArray arr = jsonDocument["listing"]["listing"]["asset"] as JsonArray;
						
						// Distinct relies on FilterCategory's Equals and GetHashCode; with default
						// reference equality each new instance counts as distinct.
						List<FilterCategory> categories = arr.Select(n => {
				
						FilterCategory category = new FilterCategory();
					
						// There is no try here, so an asset without category.main makes the whole
						// call throw.
						category.Name = (string) n["category"]["main"]["content"];
						category.Id = n["category"]["main"]["id"].ToString();
						
						return category;

						}).Distinct().ToList();
		
						return categories;
				}

		}
		
		private PictureStruct GetPicture(JsonValue pic)
		{
				PictureStruct picture = new PictureStruct();
				
				picture.Type = (string) pic["type"];
				picture.ContentType = (string) pic["contenttype"];
				
				JsonValue path = pic["path"];
				picture.Path = (string) path;
				
				JsonValue file = pic["file"];
				picture.File = (string) file;
				
				// The image base URL, path and file are joined with one slash, e.g. path "a/b" and
				// file "c.jpg" give base + "a/b/c.jpg".
				picture.ImageURL= AppLogic.Instance.GlobalConfig.GetImgUrl() + (string) path + "/" + (string) file;
				
				// A missing or non-numeric width or height throws, which reaches ParseJson's catch
				// for the current event.
				picture.Width = (int) pic["width"];
				picture.Height = (int) pic["height"];
				
				return picture;
		}
		
		private DateTime GetTime(JsonValue date, JsonValue time)
		{
				string datetime = ((string) date) + " " + ((string) time);
				
				// Date and time are joined with a single space and parsed with the invariant
				// culture; the result has unspecified Kind.
				return DateTime.ParseExact(datetime, dateFormat, CultureInfo.InvariantCulture);
		}
	}


	/// <summary>
	/// Plain data holder filled by ParseJson; Weight is not set by this parser.
	/// </summary>
	public class LiveEvent
	{
			public int AssetID { get; set; }
			
			public string Type { get; set; }
			
			public string Title { get; set; }
			
			public string SubTitle { get; set; }
			
			public int Length { get; set; }
			
			public string CurrentType { get; set; }
			
			public DateTime StartDate { get; set; }
			
			public DateTime EndDate { get; set; }
			
			public bool IsLive { get; set; }
			
			public bool IsSport { get; set; }
			
			public IList<PictureStruct> Pictures { get; set; }
			
			public string CategoryID { get; set; }

			public string CategoryName { get; set; }
			
			public string AssetType { get; set; }
			
			public string ChannelName { get; set; }
			public string ChannelCode { get; set; }
			public string MediaURLHLS { get; set; }
			public int ApixID { get; set; }
			public string PackageCode { get; set; }
			
			public string WebvodCanonicalURL { get; set; }
			public string LicenseInternet { get; set; }
			public string LicenseMobile { get; set; }
			public int Weight { get; set; }
	}
}
