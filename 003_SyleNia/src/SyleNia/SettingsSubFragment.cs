/*
 * Shows one legal or help text in a WebView, with a close button, a font size toggle and
 * back-button handling; Content must be set before the view is created, because OnCreateView loads
 * the page. After loading starts, two timers run: timer repeatedly posts WebView invalidations,
 * and stopTimer is a one-shot that halts that loop. CustomWebClient starts the loop when a page or
 * resource begins loading and schedules the stop for 20 seconds after each resource load or page
 * finish. Resume and Pause register and unregister the back handler, and closing shows the
 * settings scroll view again and removes this fragment.
 */
using ZalreVia;
using ZalreVia.Control;
using ZalreVia.UI;
using SyleNia.Control;
using SyleNia.UI;
using Newtonsoft.Json.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Java.Lang;
using Android.Support.V4.App;
using Exception = System.Exception;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using PopupMenu = Android.Widget.PopupMenu;
using Android.Webkit;
using Javax.Xml.Datatype;
using System.Threading;
using System.Text;

namespace SyleNia
{
    public class SettingsSubFragment : ResumableFragment
    {
        #region members
        /// <summary>
        /// The fragment argument is ignored; the only added behaviour is echoing page console
        /// messages to NonBlockingConsole.
        /// </summary>
        private class CustomWebChromeClient : WebChromeClient
        {
            public CustomWebChromeClient(SettingsSubFragment fragment)
            {
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                base.OnProgressChanged(view, newProgress);
            }

            public override void OnConsoleMessage(string message, int lineNumber, string sourceID)
            {
                base.OnConsoleMessage(message, lineNumber, sourceID);

                NonBlockingConsole.WriteLine("{0} #{1} {2}", sourceID, lineNumber, message);
            }
        }

        /// <summary>
        /// Holds the fragment only until Dispose, so callbacks after that skip their work through
        /// the null checks.
        /// </summary>
        private class CustomWebClient : WebViewClient
        {
            /// <summary>
            /// Delay in milliseconds given to stopTimer after loading activity.
            /// </summary>
            private const int LOAD_INVALIDATE_TIMEOUT = 20000;
            private SettingsSubFragment fragment;

            public CustomWebClient (SettingsSubFragment fragment)
            {
                this.fragment = fragment;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                this.fragment = null;
            }

            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                
                // Page start only starts the loop and does not schedule a stop.
                if (this.fragment != null)
                    this.fragment.StartForceInvalidate();     
            }

            public override void OnLoadResource(WebView view, string url)
            {
                base.OnLoadResource(view, url);

                // Each resource load re-arms stopTimer, because Change replaces its earlier due
                // time. For example, resources at 0 s and 15 s push the stop to 35 s.
                if (this.fragment != null)
                    this.fragment.StartForceInvalidate(LOAD_INVALIDATE_TIMEOUT);
            }

            /// <summary>
            /// Each javascript: URL runs against the current page. The h2 rules call jQuery's $, so
            /// they need the page to provide it, and the margin rule targets the third p element
            /// (index 2). It dereferences fragment without a check and is only reached from
            /// OnPageFinished after its checks.
            /// </summary>
            public void AdjustSizeOnFAQ() 
            {
                double h2FontSize = 0.55;
                int fontSize = 13;
                string h2Color = "#fff";
                int h2Bottom = 0;
                double firstChildMarginBefore = 0;
                
                string cssFontSize = "javascript:(function() { document.getElementsByTagName('body')[0].style.fontSize= '" + fontSize + "pt'})()";
                string cssH2Color = "javascript:(function() { $('h2').css ('color', '" + h2Color + "');})()";
                // Invariant culture gives "0.55em" even under a locale whose decimal separator is
                // a comma.
                string cssH2FontSize = "javascript:(function() { $('h2').css ('font-size', '" + h2FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "em');})()";
                string cssH2Bottom = "javascript:(function() { $('h2').css ('margin-bottom', '" + h2Bottom + "px');})()";
                string cssFirstChildMarginBefore = "javascript:(function() { document.getElementsByTagName('p')[2].style.webkitMarginBefore= '" + firstChildMarginBefore + "em'})()";

                this.fragment.subWebView.LoadUrl(cssFontSize);
                this.fragment.subWebView.LoadUrl(cssH2Color);
                this.fragment.subWebView.LoadUrl(cssH2FontSize);
                this.fragment.subWebView.LoadUrl(cssH2Bottom);
                this.fragment.subWebView.LoadUrl(cssFirstChildMarginBefore);
            }
            
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);

                // The FAQ restyling runs only while the fragment and its WebView still exist.
                if (this.fragment != null && this.fragment.Content == CONTENT_TYPE.FAQ && this.fragment.subWebView != null)
                {
                    this.fragment.subWebView.LoadUrl("javascript:(function() { $('ol.answers li div.hdr').css ('background-position-y', '-5px');})()");
                    this.fragment.subWebView.LoadUrl("javascript:(function() { $('ol.answers li div.hdr').css ('background-color', 'transparent');})()");
                    this.fragment.subWebView.LoadUrl("javascript:(function() { $('ol.answers li div.hdr').css ('margin-right', '10px');})()");

                    AdjustSizeOnFAQ();
                }

                // Finishing schedules the stop 20 s later rather than stopping at once, so redraws
                // continue for that window.
                if (this.fragment != null)
                    this.fragment.StopInvalidate(LOAD_INVALIDATE_TIMEOUT);   
            }
        }

        /// <summary>
        /// Selects the cache getter in DisplayWebPage; FAQ is loaded as a URL and restyled, while
        /// the others are wrapped as inline HTML.
        /// </summary>
        public enum CONTENT_TYPE
        {
            TAC,
            EULA,
            PRIVACY,
            IMPRINT,
            FAQ
        }

        #endregion

        #region attributes
        private ImageButton closeButton;
        private LetterSpacingTextView closeTextView;
        private ImageButton fontSizeButton;
        private SettingsFragment settingsfragment;
        private WebView subWebView;
        private CustomWebClient webClient;
        private CustomWebChromeClient webChromeClient;
        private TextView titleTextView;
        /// <summary>
        /// Current toggle state; CloseAction resets it to false.
        /// </summary>
        private bool isSmallFont = false;
        private Action<bool> fontSizeAction;
        private View view;
        /// <summary>
        /// Periodic loop calling ForceInvalidateHelper; the single-argument Timer constructor
        /// creates it without a due time, so it does not fire until ForceInvalidate arms it.
        /// </summary>
        private Timer timer;
        /// <summary>
        /// One-shot whose callback StopInvalidate(object) halts the invalidation loop.
        /// </summary>
        private Timer stopTimer;
        /// <summary>
        /// True while the timer loop is armed; it stops ForceInvalidate from re-arming and
        /// restarting the loop.
        /// </summary>
        private bool running;
        #endregion
        
        #region properties
        public CONTENT_TYPE Content { get; set; }

        public Action<bool> FontSizeAction
        {
            get
            {
                return this.fontSizeAction;
            }
            set
            {
                this.fontSizeAction = value;
            }
        }

        #endregion

        #region override
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        
        /// <summary>
        /// Disposes the views and timers and nulls the fields, so later web client or timer
        /// callbacks hit null checks and do nothing.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            UIUtils.ClearAndDispose(new IDisposable[] { this.view, this.closeButton, this.closeTextView,
                this.fontSizeButton, this.subWebView, this.titleTextView});

            if (this.timer != null)
                this.timer.Dispose();

            if (this.stopTimer != null)
                this.stopTimer.Dispose();

            this.webClient = null;
            this.timer = this.stopTimer = null;
            this.closeButton = null;
            this.closeTextView = null;
            this.fontSizeButton = null;
            this.subWebView = null;
            this.titleTextView = null;
            this.fontSizeAction = null;
            this.settingsfragment = null;
            this.view = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            this.view = inflater.Inflate(Resource.Layout.settings_sub_fragment, container, false);

            this.closeButton = this.view.FindViewById<ImageButton>(Resource.Id.closeButton);
            this.closeButton.Click += closebuttonClick;
            this.closeTextView = this.view.FindViewById<LetterSpacingTextView>(Resource.Id.closeTextView);
            this.closeTextView.SetTypeface(GlobalConstants.Font.ORBIT_BO, TypefaceStyle.Normal);
            this.closeTextView.SetTextSize(ComplexUnitType.Dip, 11.5f);
            this.closeTextView.SetTextColor(Color.White);
            this.titleTextView = this.view.FindViewById<TextView>(Resource.Id.titleTextView);
            this.titleTextView.SetTypeface(GlobalConstants.Font.SKYTEXT_BOLD_FONT, TypefaceStyle.Normal);
            this.titleTextView.SetTextSize(ComplexUnitType.Dip, 18);
            this.titleTextView.SetTextColor(Color.White);
            this.fontSizeButton = this.view.FindViewById<ImageButton>(Resource.Id.fontSizeButton);
            this.fontSizeButton.Click += FontSizeButtonPressed;
            // The default handler is ChangeFontSize; the public property can replace it.
            this.FontSizeAction = ChangeFontSize;
            this.subWebView = this.view.FindViewById<WebView>(Resource.Id.sub_web_view);
            // JavaScript is required for the javascript: URLs that CustomWebClient injects.
            this.subWebView.Settings.JavaScriptEnabled = true;
            this.webClient = new CustomWebClient(this);
            this.subWebView.SetWebViewClient(this.webClient);
            this.webChromeClient = new CustomWebChromeClient(this);
            this.subWebView.SetWebChromeClient(this.webChromeClient);
            // A fully transparent background lets the layout behind the WebView show through.
            this.subWebView.SetBackgroundColor(Color.Argb(0, 0, 0, 0));            
            this.DisplayWebPage();

            // The timers are created after DisplayWebPage; until then the start and stop helpers
            // see null and skip.
            this.timer = new Timer(ForceInvalidateHelper);
            this.stopTimer = new Timer(StopInvalidate);

            return view;
        }
        #endregion

        #region public
        /// <summary>
        /// Starts from SettingsContent.Empty, and a null cache result leaves the view untouched.
        /// For FAQ, Body is treated as a URL; for the other types it is an HTML fragment wrapped
        /// with the default CSS and loaded with an asset base URL, so relative references resolve
        /// against the app's assets.
        /// </summary>
        public void DisplayWebPage() 
        {
            SettingsContent content = SettingsContent.Empty;

            switch (this.Content)
            {
                case CONTENT_TYPE.TAC:
                    content = AppLogic.Instance.GlobalCache.GetTAC();
                    break;
                case CONTENT_TYPE.EULA:
                    content = AppLogic.Instance.GlobalCache.GetEULA();
                    break;
                case CONTENT_TYPE.PRIVACY:
                    content = AppLogic.Instance.GlobalCache.GetPrivacy();
                    break;
                case CONTENT_TYPE.IMPRINT:
                    content = AppLogic.Instance.GlobalCache.GetImprint();
                    break;
                case CONTENT_TYPE.FAQ:
                    content = AppLogic.Instance.GlobalCache.GetFAQ();
                    break;       
            }

            if (content != null)
            {
                titleTextView.Text = content.Title;
                var css = AppLogic.Instance.GlobalConfig.GetDefaultCSS();

                if (this.Content == CONTENT_TYPE.FAQ)
                {                    
                    this.subWebView.LoadUrl(content.Body);  
                }
                else
                {
                    StringBuilder builder = new StringBuilder();
                    builder.Append("<HTML><HEAD><style type=\"text/css\">");
                    builder.Append(css.ToString());
                    builder.Append("</style></HEAD><body>");
                    builder.Append(content.Body);
                    builder.Append("</body></HTML>");
                    this.subWebView.LoadDataWithBaseURL("file:///android_asset/", builder.ToString(), "text/html", "utf-8", null);
                }
            }
        }
        
        #endregion
        #region private

        /// <summary>
        /// The icon is chosen from the state before the flip. Starting from false, a press shows
        /// font_big_icon and switches the text to smaller, so the icon shows what the next press
        /// will restore.
        /// </summary>
        private void FontSizeButtonPressed(object sender, EventArgs e)
        {
            this.fontSizeButton.SetBackgroundResource(this.isSmallFont ? Resource.Drawable.font_small_icon : Resource.Drawable.font_big_icon);
            
            this.isSmallFont = !this.isSmallFont;
            if (this.fontSizeAction != null)
                this.fontSizeAction(this.isSmallFont);
        }

        private void ChangeFontSize(bool isSmallFont)
        {
            if (isSmallFont)
                AdjustFontSize(80);
            else
                AdjustFontSize(100);
        }

        /// <summary>
        /// Any size other than 100 maps to Smaller, and 80 is the only other value passed. The loop
        /// requests layout five times and schedules invalidations at 0, 100, 200, 300 and 400 ms,
        /// so the WebView redraws while it reflows.
        /// </summary>
        private void AdjustFontSize(int size)
        {
            if (size != 100)
                this.subWebView.Settings.SetTextSize(WebSettings.TextSize.Smaller);
            else
                this.subWebView.Settings.SetTextSize(WebSettings.TextSize.Normal);

            for (int i = 0; i < 5; ++i)
            {
                this.View.RequestLayout();
                subWebView.PostInvalidateDelayed(100 * i);
            }
        }
        
        private void closebuttonClick(object sender, EventArgs e)
        {
            this.CloseAction();
        }

        /// <summary>
        /// Finds the settings tab through the TabsFragment in the tabs container, makes its scroll
        /// view visible, re-enables its hard menu, and then removes this fragment in a committed
        /// transaction.
        /// </summary>
        private void CloseAction()
        {
            this.isSmallFont = false;      
            this.settingsfragment = (this.FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).TAB_FRAGMENTS[(int)TabsFragment.MenuTab.SETTINGS] as SettingsFragment;
            this.settingsfragment.scrollview.Visibility = ViewStates.Visible;
            this.settingsfragment.SetHardMenu(true);

            FragmentTransaction transaction = this.FragmentManager.BeginTransaction();
            transaction.Remove(this);
            transaction.Commit();       
        }

        #endregion
        #region invalidate helper

        /// <summary>
        /// The handler goes at the front of TabsFragment.BackStack; Pause removes the same method
        /// group, and delegates for the same target and method compare equal.
        /// </summary>
        public override void Resume()
        {   
            TabsFragment.BackStack.Insert(0, HandleBackClick);          
        }

        /// <summary>
        /// Stops loading and parks both timers before unregistering the back handler.
        /// </summary>
        public override void Pause()
        {
            this.subWebView.StopLoading();
            RemoveAllHandler();
            TabsFragment.BackStack.Remove(HandleBackClick);
        }

        public override void Refresh() { }

        /// <summary>
        /// Returning true reports that the back press was handled.
        /// </summary>
        private bool HandleBackClick()
        {
            this.closebuttonClick(null, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Change(0, 33) fires at once and then every 33 ms, about 30 redraws a second.
        /// </summary>
        private void ForceInvalidate()
        {
            if (this.subWebView != null && this.timer != null && !this.running)
            {
                this.timer.Change(0, 33);
                this.running = true;
            }
        }
        
        /// <summary>
        /// Timer callbacks run on thread-pool threads, so this uses PostInvalidate, which may be
        /// called off the UI thread.
        /// </summary>
        private void ForceInvalidateHelper(object obj)
        {
            if (this.subWebView != null)
                this.subWebView.PostInvalidate();
        }
        
        private void RemoveAllHandler()
        {
            if (this.timer != null)
            {
                this.running = false;
                this.timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }

            if (this.stopTimer != null)
            {
                this.stopTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
        }

        private void StartForceInvalidate()
        {
            if (this.subWebView != null)
                this.ForceInvalidate();     
        }

        /// <summary>
        /// Starts or keeps the loop and re-arms stopTimer as a one-shot after timeout milliseconds.
        /// </summary>
        private void StartForceInvalidate(int timeout)
        {
            StartForceInvalidate();
            if (this.stopTimer !=  null)
                this.stopTimer.Change(timeout, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Only arms the stop, and the loop keeps running until stopTimer fires.
        /// </summary>
        private void StopInvalidate(int timeout)
        {
            if (this.stopTimer != null && this.timer != null)
                this.stopTimer.Change(timeout, System.Threading.Timeout.Infinite);
        }

        /// <summary>
        /// Clears running and parks timer, so the next ForceInvalidate can start the loop again.
        /// </summary>
        private void StopInvalidate(object obj)
        {
            if (this.stopTimer != null && this.timer != null)
            {
                this.running = false;
                this.timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
        }
        #endregion
    }
}
