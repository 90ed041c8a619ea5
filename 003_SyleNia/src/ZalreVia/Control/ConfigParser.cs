/*
 * Builds the app's remote configuration and answers URL and setting lookups from it. The
 * constructor downloads the root plist (or reads a cached or bundled copy), reads the app version
 * from the package manager, and keeps the parsed result in `config`; nearly every getter then
 * reads one key or one nested dictionary from it. The loader methods (string tables, error
 * messages, contact data, EULA, imprint, privacy, FAQ, terms) combine the base URL with a relative
 * path from `config` and download and parse further XML. Most loaders try the network first,
 * writing the result to a cache file. When that yields an empty string, they read the cached copy,
 * or else the file bundled under the app's assets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml;

using Android.Content;
using Android.Content.PM;

namespace ZalreVia.Control
{
	public class ConfigParser
	{
		/// <summary>
		/// Key names used to look up entries in the configuration plist and in the XML documents
		/// read here; several also serve as ids in defaultMapping.
		/// </summary>
		public const string SILK_MANAGER = "SilkManager";
		public const string TWITTER_FEED = "TWITTER_FEED";

		public const string SILK = "silk";

		
		public const string ROOT = "root";
		
		public const string RALDELIN = "Raldelin";
		public const string APPLICATION = "APPLICATION";
		public const string ENDPOINTS = "ENDPOINTS";
		public const string DATACENTER = "DATENCENTER";

		public const string ERRORTRANSLATOR = "ErrorTranslator";
		
		/// <summary>
		/// Maps an id to the file name used both for the cache file in the documents folder and for
		/// the bundled asset. The lookup methods pass each name through string.Format with the
		/// lower-cased device. None of the names shown has a placeholder, so ROOT always resolves
		/// to configuration_android.xml.
		/// </summary>
		public static readonly GenericHashTable<string, string> defaultMapping =
			new GenericHashTable<string, string>
				{
					{ ROOT, "configuration_android.xml"},
					{ URL_EULA, "eula_android.xml" },
					{ URL_XML_LABEL, "globalText_android.xml" },
					{ URL_XML_MESSAGES, "textMessages_android.xml" },
					{ URL_XML_ERRORMSG, "errorMessages_android.xml" },
					{ URL_CONTACT, "contact_android.xml" },
					{ ERRORTRANSLATOR, "silkMessages_android.xml" }
				};
		public const string URL_XML_LABEL = "urlXMLLabel";
		public const string URL_XML_MESSAGES = "urlXMLMessages";
		/// <summary>
		/// Used only as a defaultMapping id, for the cache and asset name of the error messages.
		/// The download path comes from the plist entry under ERROR_MESSAGE_URL.
		/// </summary>
		public const string URL_XML_ERRORMSG = "errorMessages.xml";
		public const string SECTIONS = "sections";
		
		public const string BASE_URL = "urlBase";
		public const string BASE_URL_SHORT = "urlBaseShort";
		public const string LIVE_PLANNER_URL = "livePlaner";
		public const string LIVE_PLANNER_CHANNEL_URL = "urlChannelsMapping";
		
		public const string ARTICLE_URL = "urlNewsListing";
		public const string CLIPS_URL = "urlClipsListing";
		public const string ARTICLE_FILTER_URL = "urlNewsFilter";
		public const string CLIPS_FILTER_URL = "urlClipsFilter";
		public const string ARTICLE_DETAILS_URL = "urlNewsDetail";
		public const string CLIPS_DETAILS_URL = "urlClipsDetail";

		public const string ARTICLE = "article";
		public const string ARTICLE_NAME = "article_name";
		public const string ARTICLE_BODY = "article_body";
		public const string ARTICLE_BODY_AT = "article_body_at";
		
		public const string CSS_DEFAULT = "CSS-DEFAULT";
		public const string CSS_NEWS = "CSS-NEWS";
		
		public const string EX_IRDETO = "EX_IRDETO";
		
		public const string URL_IMPRESSUM = "urlImpressum";
		public const string URL_IMAGES_BASE = "urlImage";
		public const string URL_EULA = "urlEULA";
		public const string URL_CONTACT = "urlXMLContact";
		public const string CONTACT_MESSAGES = "contactMessages";
		public const string CONTACT_ERROR_MESSAGES = "messageList";
		public const string URL_FAQ = "urlFAQ";
		public const string URL_PRIVACY = "urlPrivacy";
		/// <summary>
		/// Prefix completed with an upper-cased country code to form the plist key, e.g. "de" gives
		/// LOGIN_FAQ_DE; URL_TERMS_CONDITIONS is used the same way.
		/// </summary>
		public const string LOGIN_FAQ = "LOGIN_FAQ_";
        public const string URL_TERMS_CONDITIONS = "TEC_";
		public const string SETTINGS = "Settings";
        public const string CUSTOMER_COMMUNICATIONS = "CustomerCommunication";
        
		public const string ERROR_MESSAGE_URL = "urlErrorMessages";
		
		public const string LIVE_VIDEO_URL = "urlLiveVideo";
		public const string LIVE_AUDIO_URL = "ulrLiveAudio";
		
		public const string TWITTER_PAGE_URL = "urlTwitterPage";
		public const string FACEBOOK_PAGE_URL = "urlFacebookPage";
		public const string TWITTER_MY_PAGE_URL = "urlMyTwitterPage";
		public const string FACEBOOK_MY_PAGE_URL = "urlMyFacebookPage";

        public const string URL_APPSTORE = "urlAppstore";
        public const string BASE_CLIPS_NEWS_URL = "urlNewClipsBase";

        private const String NAVIGATION_PATH = "navigation";

        private const string FILTER_OUT_CLIP_CATS = "filterOutClipCats";

        private const string FILTER_OUT_CLIP_CATS_NAV = "filterOutClipCatsNav";

        private const string BASE_LIVE_URL = "urlLiveBase";

        private const string TOKEN_URL = "urlTokenAuth";

        private const string PUSH_URL = "urlPushTokenRegister";
		
		private const string OPTA_FEED_URL = "urlOPTAfeed";
		
		private const string OPTA_FEED_SCREEN_NAME = "urlOPTAfeedScreenName";
		
		private const string CURRENT_CLIPS = "CURRENT_CLIPS";
		
		private const string TOPS = "TOPS";
		
		private const string CURRENT_NEWS = "CURRENT_NEWS";
		
		private const string TOP_CLIPS_ID = "CLIPS";
		
		private const string TOP_NEWS_ID = "NEWS";
		
		private const string NEWS_TICKER_ANIM_SPEED = "newsTickerSpeed";
		
		private const string TWITTER_FEED_UPDATE_INTERVAL = "updateIntervallOPTA";

		private const string FILTER_CAT_UPDATE_INTERVAL = "filterCatUpdateInterval";
		
		private const string CAT_UPDATE_INTERVAL = "catUpdateInterval";

        private const string NEWSTICKER_UPDATE_INTERVAL = "newsTickerUpdateInterval";

        private const string NEWSTICKER_PROMOTION_FACTOR = "newsTickerPromotionFactor";

        private const string NEWSTICKER_PROGRAM_TIP_FACTOR = "newTickerProgramTipFactor";

        private const string NEWSTICKER_TOP_NEWS_FACTOR = "newsTickerTopNewsFactor";

		private const string PUSH_SERVER_PROD = "pushServerProd";

		private const string NEWSTICKER_URL = "urlNewsTicker";

		private const string UI_CUSTOMS = "uiCustoms";
		private const string UI_CUSTOM_BASE_URL = "uiCustomsBaseUrl";

		private const string LORVETEC_CONFIG_URL = "urlLorvetec";

		private const string FENNONIA_KEY = "Fennonia";
		private const string FENNONIA_SWITCH = "fennoniaActive";

		private const string OMNITURE_SWITCH = "omnitureActive";
		private const string OMNITURE_TRACKING_SWITCH = "omnitureTrackingActive";
		private const string LORVETEC_SWITCH = "lorvetecActive";

		private const string IN_APP_PURCHASE = "InAppPurchase";
		private const string IOS_PRODUCT = "IOSProductID";
		private const string IOS_SHARED_SECRET = "IOSSharedSecret";

		private const string SPECIAL = "SPECIAL";
		private const string SPECIAL_DESC = "SpecialDescription";
		private const string SPECIAL_NEWS_CAT = "SpecialNewsCat";
		private const string SPECIAL_CLIPS_CAT = "SpecialClipsCat";
		private const string AD_BANNER_URL = "AdBannerURL";
		private const string SPECIAL_BACKGROUND_URL = "SpecialBackgroundURL";
		private const string SPECIAL_NEWS_TITLE = "SpecialNewsTitle";
		private const string SPECIAL_CLIPS_TITLE = "SpecialClipsTitle";

		private string device;
		/// <summary>
		/// Used only by GetEULA; the other country-dependent loaders take their own countryCode
		/// argument instead.
		/// </summary>
		private string countryCode;

		/// <summary>
		/// This variable contains all the configuration elements. 
		/// It is used to retrieve the URL.
		/// </summary>
		public PlistParser config;

		///<summary>
		/// Strings Settings (Labels, Messages an error Messages )
		/// </summary>
		public StringsSettings Strings;


		/// <summary>
		/// Reads the app version, picks the config URL, loads the root plist into config and
		/// creates an empty Strings object. Strings stays empty until LoadStringTable fills it, so
		/// that call must follow construction before labels are read.
		/// </summary>
		public ConfigParser(string url, string device, string countryCode)
		{
			this.device = device;
			this.countryCode = countryCode;

			// Initialize AppVersion by checking the packae management
			var packInfo = AppLogic.Context.PackageManager.GetPackageInfo(AppLogic.Context.PackageName, 0);
			// Drops everything from the first hyphen on, so a VersionName of "2.4.1-beta" becomes
			// "2.4.1"; a name without a hyphen is kept whole. GetForcedUpdate parses this value.
			var index = packInfo.VersionName.IndexOf("-");
			AppVersion = index < 0 ? packInfo.VersionName :  packInfo.VersionName.Substring(0, index);


			// local config
			bool localConfig = (bool) new PlistParser( AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(this.GetLocalDefaultFile("Define.xml"), false) ) ["LOCAL_CONFIG"];
			// The LOCAL_CONFIG flag comes from Define.xml in the bundled assets. When it is true,
			// the url argument is ignored and a fixed URL is loaded instead.
			if (localConfig)
			{
				url = "http://config.example/test.xml";
			}
			

			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(
							url, this.GetCachedFilePath(ROOT, this.device));
			// Falls back to the cache or bundled file only when the global error handler does not
			// report the service as unavailable. In that case xmlStr stays empty and config is
			// built from an empty string.
			if (xmlStr.Equals(string.Empty) && !AppLogic.Instance.GlobalErrorHandler.isServiceUnavailable)
			{
				xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(this.GetCachedOrDefaultFile(ROOT, this.device), false);
			}

			this.config = new PlistParser(xmlStr);

			this.Strings = new StringsSettings();
		}

		public string AppVersion { get; private set; }

		public string GetLocalDefaultFile(string id, string device)
		{
			return "file:///android_asset/" + string.Format(defaultMapping[id], device.ToLower());
		}

		/// <summary>
		/// Returns an asset URL for a literal file name, without going through defaultMapping.
		/// </summary>
		public string GetLocalDefaultFile(string filename)
		{
			return "file:///android_asset/" + filename;
		}

		/// <summary>
		/// The cache file has the same name as the bundled asset, just placed in the app's
		/// documents folder.
		/// </summary>
		public string GetCachedFilePath(string id, string device)
		{
			return Path.Combine(AppLogic.PathToMyDocuments(), string.Format(defaultMapping[id], device.ToLower()));
		}

		/// <summary>
		/// Prefers a previously cached download over the bundled asset, so the last successful
		/// server copy wins while the network is down.
		/// </summary>
		public string GetCachedOrDefaultFile(string id, string device)
		{
			var path = this.GetCachedFilePath(id, device);
			return File.Exists(path) ? path : this.GetLocalDefaultFile(id, device);
		}

		/// <summary>
		/// Skips the cache on purpose; GetEULA uses it when the cached or downloaded EULA fails to
		/// parse.
		/// </summary>
		public string GetDefaultFile(string id, string device)
		{
			return this.GetLocalDefaultFile(id, device);
		}

		public string GetBaseUrl()
		{
			return this.config.GetString(BASE_URL);
		}

		public string GetShortBaseUrl()
		{
			string url = this.config.GetString(BASE_URL);
			int lastdot = url.LastIndexOf('.');
			string subUrl = url.Substring(0, lastdot+3);
            return subUrl.Replace("http://", "https://") + "{0}";
		}

		/// <summary>
		/// Shared prefix for the six article and clips URL builders below.
		/// </summary>
		public string GetClipsNewsBaseUrl() {
			return this.config.GetString(BASE_CLIPS_NEWS_URL);
		}

		/// <summary>
		/// Shared prefix for the live planner URLs.
		/// </summary>
		public string GetLiveBaseUrl() {
			return this.config.GetString (BASE_LIVE_URL);
		}

		/// <summary>
		/// Fills Strings from two documents in turn: the label table (URL_XML_LABEL) and then the
		/// message table (URL_XML_MESSAGES). Each is fetched with the usual download, cache and
		/// asset fallback. A parse error in the label file propagates to the caller. A parse error
		/// in the message file is caught, so the second UpdateStrings call gets whatever entries
		/// were read before the failure.
		/// </summary>
		public void LoadStringTable()
		{
			string url = this.GetBaseUrl() + this.config.GetString(URL_XML_LABEL);
			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(
									url, this.GetCachedFilePath(URL_XML_LABEL, this.device));

			if (xmlStr.Equals(string.Empty))
			{
				xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(this.GetCachedOrDefaultFile(URL_XML_LABEL, this.device), false);
			}
			var doc = XDocument.Parse(xmlStr);
			var element = doc.Element(SECTIONS);
			var dict = new Dictionary<string, string>();
			// Expected layout is sections > group > entry. Only entries two levels down are read,
			// and a duplicate key keeps the later value.
			foreach (var child in element.Elements())
			{
				foreach (var nextChild in child.Elements())
				{
					// The key is the entry's first attribute with any double quotes turned into
					// spaces and trimmed, so a value of "\"labelFAQ\"" becomes labelFAQ. An entry
					// without attributes throws here.
					var key = nextChild.FirstAttribute.Value.Replace('"', ' ').Trim();
					dict[key] = nextChild.Value;
				}
			}

            this.Strings.UpdateStrings(dict);

			// Emptied so that the second UpdateStrings call receives only message entries, not the
			// labels again.
			dict.Clear();


			url = this.GetBaseUrl() + this.config.GetString(URL_XML_MESSAGES);

			xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(url,
				this.GetCachedFilePath(URL_XML_MESSAGES, this.device));

			if (xmlStr.Equals(string.Empty))
			{
				xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(GetCachedOrDefaultFile(
					URL_XML_MESSAGES, device), false);
			}
			try
			{
				doc = XDocument.Parse(xmlStr);
				element = doc.Element(SECTIONS);
				foreach (var child in element.Elements())
				{
					foreach (var nextChild in child.Elements())
					{
						var key = nextChild.FirstAttribute.Value.Replace('"', ' ').Trim();
						dict[key] = nextChild.Value;
					}
				}
			}
			catch (XmlException)
			{
				// to catch 401 error, but it still loads default messages
			}

			this.Strings.UpdateStrings(dict);
		}

		/// <summary>
		/// Returns error texts keyed by code, read as a plist. Values that are not strings end up
		/// as null because of the as-cast.
		/// </summary>
		public GenericHashTable<string, string> LoadErrorMessages()
		{
			string url = this.GetBaseUrl() + this.config.GetString(ERROR_MESSAGE_URL);
			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(
								url, this.GetCachedFilePath(URL_XML_ERRORMSG, this.device));
			if (xmlStr.Equals(string.Empty))
			{
                xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(GetCachedOrDefaultFile(URL_XML_ERRORMSG, device), false);
			}
			// A document without a <plist> marker has its first line removed and is wrapped so
			// PlistParser can read it. Splitting on the newline characters and rejoining keeps the
			// remaining lines in order.
			if (!xmlStr.Contains("<plist>"))
			{
				var body = xmlStr.Split(Environment.NewLine.ToCharArray()).Skip(1).ToArray();
				var bodyStr = string.Join(Environment.NewLine, body);
				// Arguments are placed as {1}{0}, so "<dict>" is emitted before the body, giving
				// <plist><dict>…</plist>.
				xmlStr = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\" ?><plist>{1}{0}</plist>", bodyStr, "<dict>");
			}
			var errorMessages = new PlistParser(xmlStr);
			var error = new GenericHashTable<string, string>();
			foreach (var pair in errorMessages)
			{
				error[pair.Key] = pair.Value as string;
			}
			return error;
		}

		/// <summary>
		/// Returns each top-level element's text under its element name, plus each nested entry's
		/// text under its first attribute value. Both share one dictionary, so an attribute value
		/// equal to an element name overwrites it.
		/// </summary>
		public Dictionary<string, string> LoadContactAndFeedback()
		{
			string url = GetBaseUrl() + this.config.GetString(URL_CONTACT);

			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(
									url, this.GetCachedFilePath(URL_CONTACT, this.device));
			if (xmlStr.Equals(string.Empty))
			{
				xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(
						this.GetCachedOrDefaultFile(URL_CONTACT, device), false);
			}
			// Unlike LoadStringTable, an empty result after both fallbacks yields an empty
			// dictionary instead of a parse error.
			if (xmlStr.Equals(string.Empty))
			{
				return new Dictionary<string, string>();
			}
			var doc = XDocument.Parse(xmlStr);
			var element = doc.Element(CONTACT_MESSAGES);
			var dict = new Dictionary<string, string>();
			foreach (var child in element.Elements())
			{
				var elementName = child.Name.ToString();
				dict[elementName] = child.Value;
				foreach (var nextChild in child.Elements())
				{
					// Every call appends the nested entries' attribute values to the shared
					// TopicsArray, so calling this twice adds them twice.
					AppLogic.Instance.TopicsArray.Add(nextChild.FirstAttribute.Value);
					var key = nextChild.FirstAttribute.Value;
					dict[key] = nextChild.Value;
				}
			}
			return dict;
		}

		public string GetClipsToFilterOut()
		{
            return this.config.GetString(FILTER_OUT_CLIP_CATS);
		}

		public string GetClipsToFilterOutNav()
		{
			return this.config.GetString(FILTER_OUT_CLIP_CATS_NAV);
		}


		/// <summary>
		/// Loads a code-to-description table for form errors. The source URL is the "silk" entry of
		/// the ErrorTranslator dictionary; when that entry is missing the URL is empty.
		/// </summary>
		public Dictionary<string, string> ErrorMessagesContactAndFeedbackForm()
		{
			var plist = this.config.GetDict(ERRORTRANSLATOR);
			var url = plist.ContainsKey(SILK) ? plist[SILK] as string : string.Empty;
			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(
								url, this.GetCachedFilePath(ERRORTRANSLATOR, this.device));

			if (xmlStr.Equals(string.Empty))
			{
				xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(GetCachedOrDefaultFile(ERRORTRANSLATOR, device), false);
			}

			var dict = new Dictionary<string, string>();
			// Parsing is skipped for a null or empty string, and the result is then an empty
			// dictionary.
			if (xmlStr != null && xmlStr.Length > 0)
			{
				var doc = XDocument.Parse(xmlStr);
				var element = doc.Element(CONTACT_ERROR_MESSAGES);
				foreach (var child in element.Elements())
				{
					string code = string.Empty;
					string description = string.Empty;
					foreach (var nextChild in child.Elements())
					{
						var elementName = nextChild.Name.ToString();
						if (elementName == "code")
						{
							code = nextChild.Value;
						}
						else if (elementName == "description")
						{
							description = nextChild.Value;
						}
					}
					// An entry without a code element is stored under the empty string, and each
					// later such entry replaces it. A repeated code keeps its last description.
					dict[code] = description;
				}
			}
			return dict;
		}

        /// <summary>
        /// Not cached: an empty download returns an empty PlistParser, otherwise the "Skins
        /// ZalreVia" dictionary of the downloaded plist is returned.
        /// </summary>
        public PlistParser LoadUICustoms()
        {
            var url = this.GetBaseUrl() + this.config.GetString(UI_CUSTOMS);
            var xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(url, false);

            if (xmlStr.Equals(string.Empty))
            {
                return new PlistParser();
            }

            var plist = new PlistParser(xmlStr);
			
            var onlineStyles = plist.GetDict("Skins ZalreVia");

            return onlineStyles;
        }

		/// <summary>
		/// Walks APPLICATION &gt; ENDPOINTS and reads the entry spelled DATENCENTER, the value of
		/// the DATACENTER constant.
		/// </summary>
		public string GetDatacenterURL() {
			var application = this.config.GetDict (APPLICATION);
			var endpoints = application.GetDict (ENDPOINTS);
			return endpoints.GetString (DATACENTER);
		}

		/// <summary>
		/// Returns null when the download is empty or when anything in parsing or lookup throws.
		/// Title and body are the text of the first children of termsAndConditions whose first
		/// attribute is agbInfoText and textarea respectively.
		/// </summary>
		public SettingsContent GetTermsAndConditions(string countryCode)
		{
            // The plist key is TEC_ plus the upper-cased country code, e.g. TEC_AT, and its value
            // is a path appended to the base URL.
            string finalurl = this.GetBaseUrl() + this.config.GetString(URL_TERMS_CONDITIONS+countryCode.ToUpper());
			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(finalurl, false);
			if (xmlStr.Equals(string.Empty))
			{
				return null;
			}

			try
			{
				var doc = XDocument.Parse(xmlStr);

				var root = doc.Element("termsAndConditions");
				string title = root.Elements().ToList().Where(n => n.FirstAttribute.Value.Equals("agbInfoText")).First().Value;
				string body = root.Elements().ToList().Where(n => n.FirstAttribute.Value.Equals("textarea")).First().Value;

				return new SettingsContent
				{
					Title = title,
					Body = body
				};
			}
			catch (Exception)
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a SettingsContent whose Body is the country-specific FAQ URL, not page text; the
		/// downloaded FAQ XML supplies only the title.
		/// </summary>
		public SettingsContent GetFAQ(string countryCode)
		{
            string finalurl = this.GetBaseUrl() + this.config.GetString(LOGIN_FAQ+countryCode.ToUpper());

            string xmlfileFAQUrl = this.GetBaseUrl() + this.config.GetString(URL_FAQ);
            String xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(xmlfileFAQUrl, false);
				if (xmlStr.Equals(string.Empty))
				{
					return null;
				}

				var doc = XDocument.Parse(xmlStr);

				var root = doc.Element("faqs");

				var content = new SettingsContent();
					// Reads faqs > info > title. A missing title falls back to the labelFAQ
					// string, but a missing faqs or info element throws.
					String title = root.Element("info").Element("title")!=null?root.Element("info").Element("title").Value:String.Empty;
					content.Title = title!=null && title.Length > 0 ? title : AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelFAQ");
					content.Body = finalurl;

				return content;
		}

		/// <summary>
		/// The EULA path may contain a {0} placeholder, filled with the country code given to the
		/// constructor. The body joins ARTICLE_BODY and ARTICLE_BODY_AT with a &lt;br&gt; line
		/// break.
		/// </summary>
		public SettingsContent GetEULA() {
			var baseurl = this.GetBaseUrl ();
			var relurl = string.Format (this.config.GetString (URL_EULA), this.countryCode);
            string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromUrlAndWriteToCache(baseurl + relurl,
									this.GetCachedFilePath(URL_EULA, this.device));
			if (xmlStr.Equals(string.Empty))
			{
                xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(GetCachedOrDefaultFile(URL_EULA, device), false);
			}
			PlistParser plist = null;
			try
			{
                plist = new PlistParser(xmlStr);
            }
			catch (Exception)
			{
                // If the downloaded or cached EULA cannot be parsed, the bundled asset is read
                // directly, bypassing the cache. A failure here propagates to the caller.
                xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(GetDefaultFile(URL_EULA, device), false);
                plist = new PlistParser(xmlStr);
            }
            
			var article = plist.GetDict(ARTICLE);

			return new SettingsContent
			{
				Title = article.GetString(ARTICLE_NAME),
                Body = article.GetString(ARTICLE_BODY) + "<br>" + article.GetString(ARTICLE_BODY_AT)
			}; 
		}

        /// <summary>
        /// NeedsUpdate is true when the app version sorts below the server's minversion. For
        /// example, app 2.4.1 against server 2.5.0 gives true. Version.Parse throws for strings
        /// without at least a major and minor part, such as "3", and for a missing minversion.
        /// </summary>
        public UpdateSettings GetForcedUpdate()
        {
            var application    = this.config.GetDict(APPLICATION);
            string appVer      = AppVersion;
            var serverVer      = (string) application["minversion"];

            var vAppVersion    = Version.Parse(appVer);
            var vServerVersion = Version.Parse(serverVer);

            int versionCompare = vAppVersion.CompareTo(vServerVersion);

            return new UpdateSettings()
            {
                AppVersion = vAppVersion,
                ServerVersion = vServerVersion,
                NeedsUpdate = versionCompare < 0
            };
        }

		public string GetImgUrl() {
			return this.config.GetString (URL_IMAGES_BASE);
		}
		
		/// <summary>
		/// The country code is formatted into the concatenation of base URL and path, so the
		/// placeholder may sit in either part. An empty download returns null, and an empty article
		/// name falls back to the labelImpressum string.
		/// </summary>
		public SettingsContent GetImprint(string countryCode)
		{
            var baseurl = this.GetBaseUrl() ;
            var url = this.config.GetString(URL_IMPRESSUM) ;
            var finalurl = string.Format(baseurl + url, countryCode);
			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(finalurl, false);
			if (xmlStr.Equals(string.Empty))
			{
				return null;
			}
			var plist = new PlistParser(xmlStr);

			var article = plist.GetDict(ARTICLE);
			
			var content = new SettingsContent();
				var title = article.GetString(ARTICLE_NAME);
				content.Title = title!=null && title.Length > 0 ? title : AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelImpressum");
				content.Body = article.GetString(ARTICLE_BODY);
			return content;
		}
		
		/// <summary>
		/// Same flow as GetImprint with the URL_PRIVACY path; an empty title falls back to
		/// labelDataPrivacy.
		/// </summary>
		public SettingsContent GetPrivacy(string countryCode)
		{
            var baseurl = this.GetBaseUrl() ;
            var url = this.config.GetString(URL_PRIVACY) ;
            var finalurl = string.Format(baseurl + url, countryCode);
			string xmlStr = AppLogic.Instance.WebRequestHandler.BlockingLoadStringFromURL(finalurl, false);
			if (xmlStr.Equals(string.Empty))
			{
				return null;
			}
			var plist = new PlistParser(xmlStr);

			var article = plist.GetDict(ARTICLE);
			
			var content = new SettingsContent();
				var title = article.GetString(ARTICLE_NAME);
				content.Title = title!=null && title.Length > 0 ? title : AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelDataPrivacy");
				content.Body = article.GetString(ARTICLE_BODY);
			return content;
		}
		
		/// <summary>
		/// Returns the SilkManager sub-dictionary of the root plist as is.
		/// </summary>
		public PlistParser GetSilkManager()
		{
			return config.GetDict(SILK_MANAGER);
		}

		/// <summary>
		/// Concatenates the base URL with the relative news ticker path.
		/// </summary>
		public string GetNewsTickerURL() {
			var base_url = this.GetBaseUrl();
			var news_url = this.config.GetString (NEWSTICKER_URL);
			return string.Format ("{0}{1}", base_url, news_url);
		}
        /// <summary>
        /// Returns the stored navigation path without prefixing the base URL.
        /// </summary>
        public string GetNavigationJsonUrl() {
            return this.config.GetString (NAVIGATION_PATH);
        }

		/// <summary>
		/// Live planner URLs use the live base URL rather than the general base URL.
		/// </summary>
		public string GetLivePlannerURL() {
			string base_url = this.GetLiveBaseUrl();
			string live_planner = this.config.GetString(LIVE_PLANNER_URL);
			return string.Format ("{0}{1}", base_url, live_planner);
		}
		
		public string GetLivePlannerChannelURL() {
			string base_url = this.GetLiveBaseUrl();
			string live_planner = this.config.GetString(LIVE_PLANNER_CHANNEL_URL);
			return string.Format ("{0}{1}", base_url, live_planner);
		}

		/// <summary>
		/// The article and clips builders all concatenate GetClipsNewsBaseUrl with a relative path
		/// from the plist.
		/// </summary>
		public string GetArticleUrl() {
			var baseURL = GetClipsNewsBaseUrl();
			var append = this.config.GetString(ARTICLE_URL);
			return string.Format ("{0}{1}", baseURL, append);
		}
		
		public string GetClipsUrl() {
			var baseURL = GetClipsNewsBaseUrl();
			var append = this.config.GetString(CLIPS_URL);
			return string.Format ("{0}{1}", baseURL, append);
		}
		
		public string GetArticleFilterUrl() {
			var baseURL = GetClipsNewsBaseUrl();
			var append = this.config.GetString(ARTICLE_FILTER_URL);
			return string.Format ("{0}{1}", baseURL, append);
		}
		
		public string GetClipsFilterUrl() {
			
			var baseURL = GetClipsNewsBaseUrl();
			var append = this.config.GetString(CLIPS_FILTER_URL);
			return string.Format ("{0}{1}", baseURL, append);
		}
		
		public string GetArticleDetailsUrl() {
			var baseURL = GetClipsNewsBaseUrl();
			var append = this.config.GetString(ARTICLE_DETAILS_URL);
			return string.Format ("{0}{1}", baseURL, append);
		}
		
		public string GetClipsDetailsUrl() {
			var baseURL = GetClipsNewsBaseUrl();
			var append = this.config.GetString(CLIPS_DETAILS_URL);
			return string.Format ("{0}{1}", baseURL, append);
		}
		
		/// <summary>
		/// Stylesheet settings live in the APPLICATION sub-dictionary, not at the root.
		/// </summary>
		public string GetDefaultCSS() {
			var application = this.config.GetDict(APPLICATION);
			return application.GetString(CSS_DEFAULT);
		}
		
		public string GetNewsCSS() {
			var application = this.config.GetDict(APPLICATION);
			return application.GetString(CSS_NEWS);
		}
		
		/// <summary>
		/// The media and social page getters return their root plist entries unchanged, without a
		/// base URL.
		/// </summary>
		public string GetVideoBaseUrl() {
			return config.GetString (LIVE_VIDEO_URL);
		}

		public string GetAudioBaseUrl() {
			return config.GetString (LIVE_AUDIO_URL);
		}
		
		public string GetTwitterPageUrl() {
			return config.GetString (TWITTER_PAGE_URL);
		}
		
		public string GetFacebookPageUrl() {
			return config.GetString (FACEBOOK_PAGE_URL);
		}
		
		public string GetMyTwitterPageUrl() {
			return config.GetString (TWITTER_MY_PAGE_URL);
		}
		
		public string GetMyFacebookPageUrl() {
			return config.GetString (FACEBOOK_MY_PAGE_URL);
		}

		/// <summary>
		/// The token and push getters return the stored value directly.
		/// </summary>
		public string GetTokenUrl() {
			var url = this.config.GetString(TOKEN_URL);
			return url;
		}

		public string GetPushServiceUrl() {
			return this.config.GetString(PUSH_URL);
		}
		
		public string GetOPTAFeedUrl() {
			return this.config.GetString(OPTA_FEED_URL);
		}
		
		public string GetOPTAFeedScreenName() {
			return this.config.GetString(OPTA_FEED_SCREEN_NAME);
		}
		
		/// <summary>
		/// The interval getters read numeric entries as float; their units are set by the
		/// configuration data.
		/// </summary>
		public float GetTwitterFeedUpdateInterval() {
			return this.config.GetFloat(TWITTER_FEED_UPDATE_INTERVAL);
		}

		public float GetCatFilterUpdateInterval() {
			return this.config.GetFloat(FILTER_CAT_UPDATE_INTERVAL);
		}

		public float GetCatUpdateInterval() {
			return this.config.GetFloat(CAT_UPDATE_INTERVAL);
		}

		
		/// <summary>
		/// All four TOPS getters read from the TOPS sub-dictionary and look it up afresh on each
		/// call.
		/// </summary>
		public string GetTopClipsID() {
			
			var tops = this.config.GetDict(TOPS);
			return tops.GetString(TOP_CLIPS_ID);
		}
		
		public string GetTopNewsID() {
			var tops= this.config.GetDict(TOPS);
			return tops.GetString(TOP_NEWS_ID);
		}
		
		public string GetTopNewsString() {
			var tops= this.config.GetDict(TOPS);
			return tops.GetString(CURRENT_NEWS);
		}
		
		public string GetTopClipsString() {
			var tops = this.config.GetDict(TOPS);
			return tops.GetString(CURRENT_CLIPS);
		}

		/// <summary>
		/// Read as a float; the three ticker factors below are read as integers.
		/// </summary>
		public float GetAnimationSpeed() {
			return this.config.GetFloat(NEWS_TICKER_ANIM_SPEED);
		}

        public float GetNewsTickerUpdateInterval()
        {
            return this.config.GetFloat(NEWSTICKER_UPDATE_INTERVAL);
        }

        public int GetNewsTickerPromotionFactor()
        {
            return this.config.GetInt(NEWSTICKER_PROMOTION_FACTOR);
        }

        public int GetNewsTickerProgramTipFactor()
        {
            return this.config.GetInt(NEWSTICKER_PROGRAM_TIP_FACTOR);
        }

        public int GetNewsTickerTopNewsFactor()
        {
            return this.config.GetInt(NEWSTICKER_TOP_NEWS_FACTOR);
        }

		public bool IsPushServerProd() {
			return this.config.GetBool(PUSH_SERVER_PROD);
		}

		/// <summary>
		/// Returns the same StringsSettings instance that LoadStringTable updates.
		/// </summary>
		public StringsSettings GetStrings()
		{
			return this.Strings;
		}

		public string GetUIBaseUrl()
		{
			return this.config.GetString(UI_CUSTOM_BASE_URL);
		}

		/// <summary>
		/// Decrypts four entries of the TWITTER_FEED dictionary with KEY. The AccessToken entry
		/// becomes OAuthTokenSecret.
		/// </summary>
		public TwitterCredentials GetTwitterCredentials()
		{
			var twitterSettings = config.GetDict(TWITTER_FEED);
			var twitterCredentials = new TwitterCredentials { 
				consumer_key 		= Tools.DecryptStringAES(twitterSettings.GetString("ConsumerKey"), KEY), 
				consumer_secret 	= Tools.DecryptStringAES(twitterSettings.GetString("ConsumerSecret"), KEY), 
				OAuthToken 			= Tools.DecryptStringAES(twitterSettings.GetString("OAuthToken"), KEY),
				OAuthTokenSecret 	= Tools.DecryptStringAES(twitterSettings.GetString("AccessToken"), KEY)
			};
			return twitterCredentials;
		}

		/// <summary>
		/// The analytics key, URL and switches all come from the "Analytics" sub-dictionary, read
		/// again on each call.
		/// </summary>
		public string GetFennoniaKey()
		{
			var analyticsSettings = config.GetDict("Analytics");
			return analyticsSettings.GetString(FENNONIA_KEY);
		}

		public string GetLorvetecUrl()
		{
			var analyticsSettings = config.GetDict("Analytics");
			return analyticsSettings.GetString(LORVETEC_CONFIG_URL);
		}

		public bool IsFennoniaActive()
		{
			var analyticsSettings = config.GetDict("Analytics");
			return analyticsSettings.GetBool(FENNONIA_SWITCH);
		}

		public bool IsOmnitureTrackingActive()
		{
			var analyticsSettings = config.GetDict("Analytics");
			return analyticsSettings.GetBool(OMNITURE_TRACKING_SWITCH);
		}

		public bool IsOmnitureActive()
		{
			var analyticsSettings = config.GetDict("Analytics");
			return analyticsSettings.GetBool(OMNITURE_SWITCH);
		}

		public bool IsLorvetecActive()
		{
			var analyticsSettings = config.GetDict("Analytics");
			return analyticsSettings.GetBool(LORVETEC_SWITCH);
		}

		/// <summary>
		/// Reads APPLICATION &gt; InAppPurchase and decrypts the product id with
		/// Tools.DecryptStringAES. GetIOSSharedSecret reads the same dictionary but returns its
		/// entry as stored.
		/// </summary>
		public string GetIOSProduct()
		{
			var application = this.config.GetDict (APPLICATION);
			var IAP = application.GetDict (IN_APP_PURCHASE);
			var IOSProduct = IAP.GetString (IOS_PRODUCT);
			var IOSProductDecrypted = Tools.DecryptStringAES (IOSProduct, string.Empty);
			return IOSProductDecrypted;
		}

		public string GetIOSSharedSecret()
		{
			var application = this.config.GetDict (APPLICATION);
			var IAP = application.GetDict (IN_APP_PURCHASE);
			var IOSSharedSecret = IAP.GetString (IOS_SHARED_SECRET);
			return IOSSharedSecret;
		}

		/// <summary>
		/// True when the SPECIAL dictionary has at least one entry. The other SPECIAL getters read
		/// single strings from it.
		/// </summary>
		public bool HasSpecial()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.Count > 0;
		}

		public string GetSpecialDescription()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(SPECIAL_DESC);
		}

		public string GetSpecialNewsCat()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(SPECIAL_NEWS_CAT);
		}

		public string GetSpecialNewsTitle()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(SPECIAL_NEWS_TITLE);
		}

		public string GetSpecialClipsCat()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(SPECIAL_CLIPS_CAT);
		}

		public string GetSpecialClipsTitle()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(SPECIAL_CLIPS_TITLE);
		}

		public string GetBannerURL()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(AD_BANNER_URL);
		}

		public string GetBackgroundURL()
		{
			var special = this.config.GetDict(SPECIAL);
			return special.GetString(SPECIAL_BACKGROUND_URL);
		}


		/// <summary>
		/// Key passed to Tools.DecryptStringAES for the TWITTER_FEED credential entries.
		/// </summary>
		private const string KEY = "<AES_DECRYPTION_KEY>";
	}
}
