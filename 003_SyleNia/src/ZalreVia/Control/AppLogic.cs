/*
 * Keeps the app's single shared state and runs startup. Instance lazily builds one AppLogic, whose
 * constructor picks a country code and creates the loaders and helpers. Start checks that the host
 * can be reached, loads the remote config and then the local settings plist, and either forces an
 * update, shows a customer message, or goes on to ContinueStartup, which fills the caches and ends
 * with FinishedLoadingCallback. Each property stored in LocalProperties writes the file back
 * through SaveData when it is set. Dialogs are posted to the Android main-thread
 * SynchronizationContext and shown on CurrentActivity, and static methods track reachability
 * through an event and a polling timer.
 */
using System;
using Android.App;
using Com.Fennonia;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using Xamarin.Auth;
using ZalreVia.Thirdparty;
using ZalreVia.Control.Newsticker;
using Android.Content;
using Android.Support.V4.Widget;
using Android.Net;

namespace ZalreVia.Control
{
	public sealed class AppLogic
	{
		public const string ENV_HOST = "www.streaming.example";
		/// <summary>
		/// Used by LoadConfigFile as a format string, with the device type as its only argument.
		/// </summary>
		private static readonly string CONFIG_FILE_URL = Conf.CONFIG_FILE_URL_ANDROID;
		/// <summary>
		/// The old file is read only when the new one is empty; LoadLocalProperties then moves its
		/// contents to SETTINGS_FILE and deletes it.
		/// </summary>
		private const string SETTINGS_FILE_OLD="settings.plist";
		private const string SETTINGS_FILE="settings_new.plist";
		private const string FIRST_TIME_BOOTUP_KEY = "first_time_bootup";
		private const string RECEIPT_ID_KEY	= "receipt_id";
		private const string PUSH_TOKEN_KEY = "push_token_new";
		private const string CUSTOMER_NAME_KEY = "CUSTOMER_NAME";
		private const string PASSWORD_KEY = "PASSWORD";
		private const string SESSION_KEY = "SESSION";
		private const string CUSTOM_ID_KEY = "CUSTOM_ID";
		public const string COMM_MSG_KEY = "comm_msg";
		public const string COMM_MSG_ID_KEY = "comm_msg_id";
		public const string PUSH_DISABLED_KEY = "push_disabled";

		public WebRequests WebRequestHandler { get; internal set; }
		public ICache GlobalCache { get; internal set; }

		public AccountStore AccountStore { get; set; }
		public bool IsSpecialActive{ get; set; }

		public NewstickerLoader NewstickerLoader { get; internal set;}
		public SocialMedia.SocialMediaWrapper SocialMedia { get; internal set; }

		/// <summary>
		/// FinishedLoadingCallback runs at the end of ContinueStartup, MaintenanceCallback runs
		/// when IsMaintenance is set to true, and ReloadConfigCallback runs from
		/// ConfigNeedsToBeReloaded.
		/// </summary>
		public Action FinishedLoadingCallback { get; set; }
		public Action MaintenanceCallback { get; set; }
		public Action ReloadConfigCallback { get; set; }

		public AudioVideoPlayerController AudioVideoPlayerController { get; internal set; }
		public SubscriptionManager SubscriptionManager { get; internal set; }

		public CustomerCommunications CustomerCommunications { get; internal set; }

		public PlistParser UICustoms { get; set; }


		/// <summary>
		/// These settings properties read LocalProperties directly, so they can only be used after
		/// Start has called LoadLocalProperties. A missing key reads as true here, so a device with
		/// no stored settings counts as a first boot.
		/// </summary>
		public bool FirstTimeBootUp
		{
			get { return LocalProperties.ContainsKey(FIRST_TIME_BOOTUP_KEY) ? (bool)LocalProperties[FIRST_TIME_BOOTUP_KEY] : true; }
			set { LocalProperties[FIRST_TIME_BOOTUP_KEY] = value; SaveData(); }
		}

		public bool PushDisabled
		{
			get { return LocalProperties.ContainsKey(PUSH_DISABLED_KEY) ? (bool)LocalProperties[PUSH_DISABLED_KEY] : false; }
			set { LocalProperties[PUSH_DISABLED_KEY] = value; SaveData(); }
		}
			

		public string SkySessionId
		{
			get { return LocalProperties.ContainsKey(SESSION_KEY) ? (string)LocalProperties[SESSION_KEY] : null;}
			// Assigning null removes the key, so the getter returns null again instead of finding
			// a stored null.
			set { if (value == null) LocalProperties.Remove(SESSION_KEY); else LocalProperties [SESSION_KEY] = value; SaveData();}
		}

		public string CustomID
		{
			get { return LocalProperties.ContainsKey(CUSTOM_ID_KEY) ? (string)LocalProperties[CUSTOM_ID_KEY] : null;}
			set { if (value == null) LocalProperties.Remove(CUSTOM_ID_KEY); else LocalProperties [CUSTOM_ID_KEY] = value; SaveData();}
		}
		
		public string CustomerName
		{
			get { return LocalProperties.ContainsKey(CUSTOMER_NAME_KEY) ? (string)LocalProperties[CUSTOMER_NAME_KEY] : null; }
			set { if (value == null) LocalProperties.Remove(CUSTOMER_NAME_KEY); else LocalProperties [CUSTOMER_NAME_KEY] = value; SaveData();}
		}

		public string Password
		{
			get
			{
				if (!LocalProperties.ContainsKey(PASSWORD_KEY))
					return null;
				var stored = (string)LocalProperties[PASSWORD_KEY];
				try
				{
					// The stored value was encrypted by the setter with Device.UUID, so the same
					// argument is passed to decrypt it.
					return Tools.DecryptStringAES(stored, Device.UUID);
				}
				catch (Exception)
				{
					//settings written by earlier versions hold the password unencrypted
					return stored;
				}
			}
			set { if (value == null) LocalProperties.Remove(PASSWORD_KEY); else LocalProperties [PASSWORD_KEY] = Tools.EncryptStringAES(value, Device.UUID); SaveData();	}
		}

		public string PushToken
		{
			get { return LocalProperties.ContainsKey(PUSH_TOKEN_KEY) ? (string)LocalProperties[PUSH_TOKEN_KEY] : null; }
			// Unlike the string properties above, a null token is stored as a value and the key is
			// kept.
			set { LocalProperties [PUSH_TOKEN_KEY] = value; SaveData(); }
		}

		public DateTime CommMessageShownLastTime
		{
			// The type check means that a missing key, or a value that is not a DateTime, reads as
			// DateTime.MinValue; the DAILY branch of CheckIfMaintenance then sees far more than
			// one day elapsed.
			get { return LocalProperties.ContainsKey(COMM_MSG_KEY) && LocalProperties[COMM_MSG_KEY] is DateTime ? (DateTime)LocalProperties[COMM_MSG_KEY] : DateTime.MinValue; }
			set { LocalProperties [COMM_MSG_KEY] = value; SaveData(); }
		}
		public int CommMessageShownLastMsg
		{
			// Reads 0 when absent; CheckIfMaintenance compares it with
			// CustomerCommunications.GetHashCode() to decide whether that message has already been
			// shown.
			get { return LocalProperties.ContainsKey(COMM_MSG_ID_KEY) ? (int)LocalProperties[COMM_MSG_ID_KEY] : 0; }
			set { LocalProperties [COMM_MSG_ID_KEY] = value; SaveData(); }
		}
		
		/// <summary>
		/// Returns the stored receipt value without decrypting it; LoadLocalProperties calls it on
		/// settings from the old file and stores the result again through ReceiptId, which encrypts
		/// it.
		/// </summary>
		private string GetUnencodedReceiptID()
		{
			return LocalProperties.ContainsKey(RECEIPT_ID_KEY)
				? (string)LocalProperties[RECEIPT_ID_KEY]
				: string.Empty;
		}

		public string ReceiptId
		{
			get
			{
				var uuid = Device.UUID;
				return LocalProperties.ContainsKey(RECEIPT_ID_KEY)
					? Tools.DecryptStringAES((string)LocalProperties[RECEIPT_ID_KEY], uuid)
						: string.Empty;
			}
			set
			{
                // Tabs and newlines are removed before encryption: "ab\ncd\t" is stored as the
                // encryption of "abcd". Because Replace is called on value, value must not be
                // null.
                LocalProperties[RECEIPT_ID_KEY] = Tools.EncryptStringAES(value.Replace("\t", string.Empty).Replace("\n", string.Empty), Device.UUID);
                SaveData ();
			}
		}
		

		/// <summary>
		/// Raised on a thread-pool thread, so handlers do not run on the UI thread.
		/// </summary>
		public event Action<bool> Subcribed;

		bool isSubcribed;
		public bool IsSubscribed
		{
			get
			{
				return isSubcribed;
			}
			internal set
			{
				isSubcribed = value;
				SaveData ();
				// The event is queued, so the setter returns before any subscriber runs; the
				// lambda captures the new value.
				ThreadPool.QueueUserWorkItem(_ => OnSubscribed(value));
			}
		}

		public void OnSubscribed(bool val)
		{
			if (Subcribed != null)
				Subcribed(val);
		}

		public TopsLoader TopNewsClipsLoader { get; private set; }

		public ImageLoader ImageLoader { get; private set;}

		public Dictionary<string, string> StringStore { get; private set; }

		public List<string> TopicsArray { get; private set; }

		public GenericHashTable<string, string> ErrorMessager { get; private set; }

		public ErrorHandler GlobalErrorHandler { get; private set; }

		public Dictionary<string, string> ContactFormDictionary { get; private set; }
		public Dictionary<string, string> ContactFormErrorsDictionary { get; private set; }

		public ConfigParser GlobalConfig { get; private set; }
		public LiveLoader LiveEventsLoader { get; private set;}

		public TokenLoader TokenLoader { get; private set; }

		public string TwitterAccessToken { get; private set; }


		public PlistParser LocalProperties {get; set;}

        public string CountryCode { get; set; }

		bool maintenance;
		Android.App.AlertDialog commDialog;

		IInAppPurchaseManager purchaseManager;

		static Android.App.AlertDialog OfflineAlert;

		static AppLogic instance;

		public static bool IsInstantiated { get { return instance != null; } }

		/// <summary>
		/// Setting true calls MaintenanceCallback synchronously; setting false calls nothing.
		/// </summary>
		public bool IsMaintenance { get { return maintenance; } 
			set{
				maintenance = value;
				if (value && MaintenanceCallback != null)
				{
					MaintenanceCallback();
				}
			}
		}

		public IPushNotifications PushNotifications { get; private set; }

		public static Context Context {
			get; set;
		}

		public Android.App.Activity CurrentActivity {
			get;
			set;
		}

		AppLogic() {
			// The locale is lowercased, and any value other than "de" or "at" becomes "de"; for
			// example "fr" gives "de".
			CountryCode = Device.GetCurrentLocale().ToLower();
			if (!CountryCode.Equals("de") && !CountryCode.Equals("at"))
				CountryCode = "de";
			
			GlobalErrorHandler = new ErrorHandler();
			GlobalCache = new InMemoryCache();
			WebRequestHandler = new WebRequests();
			IsSpecialActive = true;
			AudioVideoPlayerController = new AudioVideoPlayerController(new AndroidVideoAudioPlayer());
			SocialMedia = new SocialMedia.SocialMediaWrapper();
            TopNewsClipsLoader = new TopsLoader();
			ImageLoader = new ImageLoader();
			StringStore = new Dictionary<string, string>();
			TopicsArray = new List<string>();
            CustomerCommunications = new CustomerCommunications(CountryCode);
			isFromPlayer = false;
			isFromContactForm = false;
		}

		/// <summary>
		/// Kept in a static so that a later TrackNetworkReachability or
		/// StopTrackingNetworkReachability can unsubscribe the same delegate.
		/// </summary>
		static EventHandler ReachabilityHandler {get;set;}
		static Timer NetworkTimer{get; set;}


		/// <summary>
		/// The constructor is private, so this lazily created object is the only instance.
		/// </summary>
		public static AppLogic Instance 
		{
			get { 
				if (instance == null)
					instance = new AppLogic (); 
				return instance; 
			}
		}

		public bool IsRunning {
			get;
			set;
		}

		public void ConfigNeedsToBeReloaded()
		{
			if (ReloadConfigCallback != null)
				ReloadConfigCallback();
		}

		/// <summary>
		/// Posted to the main thread so it can be called from any thread. Both the close button and
		/// cancelling call dismissedHandler, so either way of closing ends the same;
		/// DialogCancelHandler runs it at most once.
		/// </summary>
		public void ShowCrashMessage(string additionalErrorCode = "", Action dismissedHandler = null)
		{
			Android.App.Application.SynchronizationContext.Post(_ => {
				var alert = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);
				alert.SetMessage (Instance.ErrorMessager[StringsSettings.ERROR_KEY_UNKNOWN_ERROR]);
				alert.SetPositiveButton (Instance.GlobalConfig.GetStrings().GetString("buttonClose"), (obj, events) => {
					if (dismissedHandler != null)
						dismissedHandler();
				});
				alert.SetOnCancelListener(
					new DialogCancelHandler((obj, args) => {
						if (dismissedHandler != null)
							dismissedHandler();
					}));
				alert.SetCancelable(true);
				alert.Show();
			}, null);
		}
		/// <summary>
		/// Uses a fixed message when GlobalConfig is null, as it is when the config load failed;
		/// the dialog cannot be cancelled, and its only button finishes the current activity.
		/// </summary>
		public void ShowNoBackEndMessage()
		{
			Android.App.Application.SynchronizationContext.Post(_ => {
				var alert = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);
				alert.SetMessage ( Instance.GlobalConfig == null ? "Der Dienst ist zurzeit nicht erreichbar." : Instance.GlobalConfig.GetStrings().GetString("noBackendError"));
				alert.SetPositiveButton ("ok", (obj, events) => {
					AppLogic.Instance.CurrentActivity.Finish();
				});
				alert.SetCancelable(false);
				alert.Create().Show();
			}, null);
		}

		/// <summary>
		/// Halts the newsticker loader if it was created and clears IsRunning; reachability
		/// tracking is left as it is.
		/// </summary>
		public void Stop()
		{
			if (NewstickerLoader != null)
			{
				NewstickerLoader.Stop();
			}
			IsRunning = false;
		}

		public void Start()
		{
			var device = Device.GetDeviceType();

			// The reachability check blocks the caller. When the host is offline, Start posts a
			// non-cancelable alert that finishes the activity and returns before IsRunning is set.
			var online = Reachability.IsHostReachable(ENV_HOST);
			if (!online)
			{
				Android.App.Application.SynchronizationContext.Post(_ => {
					var alert = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);
					alert.SetMessage ("Keine Internetverbindung");
					alert.SetPositiveButton ("Schließen", (obj, events) => {
						AppLogic.Instance.CurrentActivity.Finish();
					});
					alert.SetCancelable(false);
					alert.Create().Show();
				}, null);
				return;
			}

			IsRunning = true;
			// If the config fails to load, Start returns with IsRunning already true and loads
			// nothing more.
			var success = LoadConfigFile(device);
			if (success)
			{
				// Local settings are loaded only after the config succeeds, so the settings
				// properties throw before this point.
				LoadLocalProperties();
				UICustoms = GlobalConfig.LoadUICustoms();
				TokenLoader = new TokenLoader(GlobalConfig.GetTokenUrl());
				PushNotifications = new SyleNia.Control.AndroidPushManager(Context, GlobalConfig.GetPushServiceUrl(), "CA_AND", false);
				var force = Instance.GlobalConfig.GetForcedUpdate();
				if (force != null && force.NeedsUpdate)
				{
					EnforceUpdate(force);
				}
				else if ((IsMaintenance = CheckIfMaintenance()) == false)
				{
					ContinueStartup();
				}
			}
		}

		/// <summary>
		/// ErrorMessager is set only inside LoadSettingsStrings, and ShowCrashMessage and the
		/// offline dialog read it. FinishedLoadingCallback runs last, so listeners find every
		/// loader already created.
		/// </summary>
		void ContinueStartup()
		{
			LoadSettingsStrings();

			LiveEventsLoader = new LiveLoader(GlobalConfig.GetLivePlannerURL(), GlobalConfig.GetLivePlannerChannelURL());

			NewstickerLoader = new NewstickerLoader(new JsonNewstickerParser());
            SubscriptionManager = new SubscriptionManager();

			SwitchMediaTracking();
			DoTwitterStuff();

			if (FinishedLoadingCallback != null)
				FinishedLoadingCallback();
			
		}

		/// <summary>
		/// LivePass.Init is posted to the main thread with the application context, and only when
		/// the config marks the tracker active.
		/// </summary>
		void SwitchMediaTracking()
		{
			if (GlobalConfig.IsFennoniaActive())
			{
				Android.App.Application.SynchronizationContext.Post(_ => {
					LivePass.Init ( GlobalConfig.GetFennoniaKey (), AppLogic.Context.ApplicationContext);
				},null);
			}
		}

		void DoTwitterStuff()
		{
		}


		/// <summary>
		/// The store link is looked up per country, e.g. CountryCode "at" reads
		/// "buttonForcedUpdateLink_AT"; an empty link falls back to a fixed store URI. After the
		/// link opens, the activity finishes and Stop runs.
		/// </summary>
		void EnforceUpdate(UpdateSettings us)
		{
			Android.App.Application.SynchronizationContext.Post(_ => {
				StringsSettings strings = Instance.GlobalConfig.GetStrings();
				var alert = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);
				alert.SetMessage (strings.GetString("labelForcedUpdate"));
				alert.SetPositiveButton (strings.GetString("buttonGotoAppStore"), (obj, events) => {
					var link = strings.GetString(string.Format("buttonForcedUpdateLink_{0}",CountryCode.ToUpper()));
					AppLogic.Instance.CurrentActivity.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse (link.Length == 0?"market://details?id=com.google.earth":link)));
					AppLogic.Instance.CurrentActivity.Finish();
					AppLogic.Instance.Stop();
				});
				alert.SetCancelable(false);
				alert.Create().Show();
			}, null);
		}

		/// <summary>
		/// Returns true only when a message is actually shown, which holds ContinueStartup back
		/// until the dialog is answered. ALLWAYS shows the message at every start; NO shows it once
		/// per GetHashCode value; DAILY shows it when that value changes or more than a day has
		/// passed. For example, under DAILY with the same value, 25 hours since the last showing
		/// shows it again, while 23 hours returns false and startup continues.
		/// </summary>
		bool CheckIfMaintenance()
		{
			bool retVal = CustomerCommunications.CheckForMessage();
			if (retVal)
			{
				bool showIt = false;
				if (CustomerCommunications.Repeat == CustomerCommunications.REPEAT.ALLWAYS)
				{
					ShowCommMsg();
					showIt = true;
				}
				else 
					if (CustomerCommunications.Repeat == CustomerCommunications.REPEAT.NO && CommMessageShownLastMsg != CustomerCommunications.GetHashCode())
					{
						// The value is recorded before the dialog is posted, so this message
						// counts as shown even if the dialog is never answered.
						CommMessageShownLastMsg = CustomerCommunications.GetHashCode();
						ShowCommMsg();
						showIt = true;
					}
					else
						if (CustomerCommunications.Repeat == CustomerCommunications.REPEAT.DAILY)
						{
							if (CommMessageShownLastMsg != CustomerCommunications.GetHashCode() || (DateTime.Now.Subtract(CommMessageShownLastTime) > TimeSpan.FromDays(1)))
							{
								CommMessageShownLastMsg = CustomerCommunications.GetHashCode();
								CommMessageShownLastTime = DateTime.Now;
								ShowCommMsg();
								showIt = true;
							}
						}
				return showIt;
			}
			return false;
		}

		public void CancelCommMsg()
		{
			if (commDialog != null && commDialog.IsShowing)
				commDialog.Cancel();
		}

		/// <summary>
		/// Which is -1 for the positive button (ActionButton_2), which either exits when its
		/// settings contain "Exit" or continues startup, and -2 for the negative button
		/// (ActionButton_1), which opens Link and exits. A button is added only when its label is
		/// non-empty, so with both labels empty the dialog can only be cancelled.
		/// </summary>
		void ShowCommMsg()
		{
			Android.App.Application.SynchronizationContext.Post (_ => {
				var alert = new AlertDialog.Builder (AppLogic.Instance.CurrentActivity);
				EventHandler<Android.Content.DialogClickEventArgs> handler = (obj, events) => {
					if(events.Which == -1)
					{
						if (CustomerCommunications.ActionButton_2_Settings.Contains("Exit"))
						{
							AppLogic.Instance.CurrentActivity.Finish();
							AppLogic.Instance.Stop();
						}
						else
						{
							ContinueStartup();
						}
					}
					if(events.Which == -2)
					{
						AppLogic.Instance.CurrentActivity.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse (CustomerCommunications.Link)));
						AppLogic.Instance.CurrentActivity.Finish();
						AppLogic.Instance.Stop();
					}
				};

				alert.SetTitle (CustomerCommunications.Title).SetMessage (CustomerCommunications.Message);
				if (CustomerCommunications.ActionButton_1.Length > 0 && CustomerCommunications.ActionButton_2.Length > 0) {
					alert.SetPositiveButton (CustomerCommunications.ActionButton_2, handler);
					alert.SetNegativeButton (CustomerCommunications.ActionButton_1, handler);
				} else if (CustomerCommunications.ActionButton_1.Length > 0 && CustomerCommunications.ActionButton_2.Length <= 0) {
					alert.SetNegativeButton (CustomerCommunications.ActionButton_1, handler);
				} else if (CustomerCommunications.ActionButton_1.Length <= 0 && CustomerCommunications.ActionButton_2.Length > 0) {
					alert.SetPositiveButton (CustomerCommunications.ActionButton_2, handler);
				}
				alert.SetCancelable (true);
				commDialog = alert.Create();
				// Cancelling is routed to the handler as the positive button, so it too either
				// exits or continues startup, depending on ActionButton_2_Settings.
				commDialog.CancelEvent += (s, e) => handler(s, new Android.Content.DialogClickEventArgs(-1));
				commDialog.Show ();
			}, null);
		}


		/// <summary>
		/// Replaces any earlier tracking: the old handler is removed before the new one is stored
		/// and the old timer is disposed, so repeated calls do not stack up. The timer first fires
		/// after 0.5 s and then every 23 s.
		/// </summary>
		public static void TrackNetworkReachability( Action<bool> handler = null )
		{
			Reachability.HostName = AppLogic.ENV_HOST;
			Reachability.ReachabilityChanged -= ReachabilityHandler;
			ReachabilityHandler = (sender, e) => HandleReachCheck (handler, e);
			Reachability.ReachabilityChanged +=  ReachabilityHandler;

			if (NetworkTimer != null)
				NetworkTimer.Dispose ();

			NetworkTimer = new Timer(obj => HandleTimedCheck(obj, handler), null, TimeSpan.FromSeconds(.5), TimeSpan.FromSeconds(23));
		}

		/// <summary>
		/// Runs on a timer thread, reads the host status there, and posts the result to the main
		/// thread for TreatReachability.
		/// </summary>
		private static void HandleTimedCheck(object state, Action<bool> handler)
		{
			var firstTime = true;
			var status = Reachability.RemoteHostStatus();
			Android.App.Application.SynchronizationContext.Post(__ => {
					if (firstTime)
					{
						firstTime = false;
						TreatReachability(status != NetworkStatus.NotReachable, handler);
					}
				},null);
		}

		/// <summary>
		/// Called from the ReachabilityChanged event; any flag other than NotReachable counts as
		/// online.
		/// </summary>
		private static void HandleReachCheck(Action<bool> handler,EventArgs e)
		{
			ReachabilityEventArgs args = e as ReachabilityEventArgs;
			var reach = args.Flags != NetworkStatus.NotReachable;
			TreatReachability(reach,handler);
		}


		/// <summary>
		/// When offline, shows a cancelable progress dialog unless one is already showing, so
		/// repeated reports open only one dialog; cancelling it finishes the activity. When online,
		/// the dialog is dismissed and handler runs only if the dialog was showing, so handler
		/// fires only on a change from offline to online.
		/// </summary>
		private static void TreatReachability(bool reachable, Action<bool> handler)
		{
			Android.App.Application.SynchronizationContext.Post(__ => {
				if (!reachable)
				{
					if (OfflineAlert != null && OfflineAlert.IsShowing)
						return;
					OfflineAlert = Android.App.ProgressDialog.Show(Instance.CurrentActivity, string.Empty, Instance.ErrorMessager[StringsSettings.ERROR_KEY_NO_INTERNET_CONNECTION], true, true, (obj, events) =>
						{
							OfflineAlert.Dismiss();
							AppLogic.Instance.CurrentActivity.Finish();
						});
				}
				else if (OfflineAlert != null && OfflineAlert.IsShowing)
				{
					OfflineAlert.Dismiss();
					if (handler != null)
						handler(reachable);//Refresh any data that requires being online.
				}
				},null);
		}

		/// <summary>
		/// Undoes TrackNetworkReachability: the timer is disposed, any offline dialog is dismissed
		/// and the event handler is unsubscribed.
		/// </summary>
		public static void StopTrackingNetworkReachability()
		{
			if (NetworkTimer != null)
				NetworkTimer.Dispose ();

			if (OfflineAlert != null)
				OfflineAlert.Dismiss();
			Reachability.ReachabilityChanged -= ReachabilityHandler;
		}

		public string EncodeReceiptID(string rid)
		{
			return string.Empty;
		}

		public string DecodeReceiptID(string rid)
		{
			return string.Empty;
		}

		/// <summary>
		/// When the new file is empty, the old file is loaded instead. If the old file has entries,
		/// its receipt id is stored again in encrypted form, everything is saved under the new
		/// name, and the old file is deleted. If both files are empty, LocalProperties keeps the
		/// empty result.
		/// </summary>
		internal void LoadLocalProperties()
		{
			LocalProperties = PlistParser.LoadFromFile(SETTINGS_FILE);
			if(LocalProperties.Count == 0 )
			{
				//beware of upgrades
				LocalProperties = PlistParser.LoadFromFile(SETTINGS_FILE_OLD);
				if(LocalProperties.Count > 0 )
				{
					string rid = GetUnencodedReceiptID();
					if(rid != null && rid.Length > 0)
						ReceiptId = rid;
					
					// SaveData writes SETTINGS_FILE, so the migrated values are on disk before the
					// old file is deleted.
					SaveData();
					File.Delete(Path.Combine (PathToMyDocuments(), SETTINGS_FILE_OLD));
				}
			}
		}

		public static string PathToMyDocuments()
		{
			return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
		}

		/// <summary>
		/// The config is accepted only when both config and Strings are non-null. Any exception
		/// returns false, and only its Source is logged.
		/// </summary>
		bool LoadConfigFile(string device)
		{
			try {
				var url = String.Format(CONFIG_FILE_URL, device);
                var configParser = new ConfigParser(url, device, CountryCode);
				if ( configParser.config != null && configParser.Strings != null )
				{
					GlobalConfig = configParser;
					configParser.LoadStringTable();
					ContactFormDictionary = configParser.LoadContactAndFeedback();
					ContactFormErrorsDictionary = configParser.ErrorMessagesContactAndFeedbackForm();
					return true;
				}
				else
					return false;
			}
			catch (Exception e)
			{
				Console.WriteLine(e == null? null: e.Source);
				return false;
			}
		}

		/// <summary>
		/// The EULA is always cached; FAQ, terms, imprint and privacy are passed to the cache only
		/// when non-null.
		/// </summary>
		private void LoadSettingsStrings()
		{
            var eula = GlobalConfig.GetEULA();
            var faq = GlobalConfig.GetFAQ(CountryCode);
			var tos = GlobalConfig.GetTermsAndConditions(CountryCode);
			var imprint = GlobalConfig.GetImprint(CountryCode);
			var privacy = GlobalConfig.GetPrivacy(CountryCode);

            GlobalCache.SetEULA(eula);
			ErrorMessager = GlobalConfig.LoadErrorMessages();
			if (faq != null)
				GlobalCache.SetFAQ(faq);
			if (tos != null)
				GlobalCache.SetTAC(tos);
			if (imprint != null)
				GlobalCache.SetImprint(imprint);
			if (privacy != null)
				GlobalCache.SetPrivacy(privacy);

		}

		/// <summary>
		/// The filter list is split on semicolons: "a;b" gives {"a","b"}, and an empty string gives
		/// an empty array.
		/// </summary>
		public string[] GetForbiddenIds()
		{
			var forbiddenIds = Instance.GlobalConfig.GetClipsToFilterOut();
			return forbiddenIds.Length > 0 ? forbiddenIds.Split(';') : new string[]{};
		}

		public string[] GetForbiddenNavIds()
		{
			var forbiddenNavIds =Instance.GlobalConfig.GetClipsToFilterOutNav();
			return forbiddenNavIds.Length > 0 ? forbiddenNavIds.Split(';') : new string[]{};
		}

		public bool isFromPlayer;
		public bool isFromContactForm;
		/// <summary>
		/// Writes the whole settings plist; the setters call it on each change, and it does nothing
		/// while LocalProperties is still null.
		/// </summary>
		public void SaveData()
		{
			if(LocalProperties != null)
				LocalProperties.Save(SETTINGS_FILE);
		}
			
	}
}
