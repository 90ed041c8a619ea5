/*
 * Hosts a WebView that shows the datacenter page whose address comes from the global config, and
 * keeps it repainting while content loads or the user touches it. Two System.Threading.Timer
 * instances share the work: one posts an invalidate to the WebView every 33 ms while the running
 * flag is set, and a one-shot stop timer clears that flag and halts the loop. The nested
 * WebViewClient starts the loop on page start, pushes the stop back on every loaded resource, and
 * on page finish hides the progress pane and injects JavaScript that fits the page to the WebView
 * height. Resume loads the page and hooks touch and back handling, and Pause undoes both and halts
 * both timers.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;
using Android.Graphics;
using Android.Webkit;
using Android.Content;
using Android.Widget;

using Newtonsoft.Json.Linq;

using ZalreVia.Control;
using ZalreVia.UI;

using SyleNia.UI;

namespace SyleNia.UI
{  
    public partial class DatacenterFragment : ResumableFragment
    {
        readonly string TAG = "DatacenterFragment";
        
        private WebView webView;
        private View view;
        private RelativeLayout progressPane;
        private CustomWebClient webClient;
        private CustomWebChromeClient webChromeClient;
        /// <summary>
        /// Milliseconds the repaint loop keeps running after a finger lifts or a touch is
        /// cancelled.
        /// </summary>
        private const int TOUCH_TIMEOUT = 5000;

        /// <summary>
        /// Drives the 33 ms repaint loop; its callback only posts an invalidate, so the loop keeps
        /// going until something stops this timer.
        /// </summary>
        private System.Threading.Timer timer;
        /// <summary>
        /// One-shot timer whose callback is StopInvalidate(object); each Change call replaces its
        /// pending due time, so the latest request wins.
        /// </summary>
        private System.Threading.Timer stopTimer;
        /// <summary>
        /// True while the repaint loop is scheduled, so ForceInvalidate does not reset an already
        /// running 33 ms schedule.
        /// </summary>
        private bool running;

        /// <summary>
        /// Keeps no reference to the fragment and only defers to the base progress handling.
        /// </summary>
        private class CustomWebChromeClient : WebChromeClient
        {
            public CustomWebChromeClient(DatacenterFragment fragment) : base()
            {
            }

            public override void OnProgressChanged(WebView view, int newProgress)
            {
                base.OnProgressChanged(view, newProgress);
            }
        }

        private class CustomWebClient : WebViewClient
        {
            /// <summary>
            /// Each resource load moves the end of the repaint loop to 20 seconds after that load.
            /// </summary>
            private const int LOAD_INVALIDATE_TIMEOUT = 20000;

            private DatacenterFragment fragment;

            public CustomWebClient(DatacenterFragment fragment) : base()
            {
                this.fragment = fragment;
            }

            /// <summary>
            /// Dropping the fragment makes any callback that arrives after disposal skip its work
            /// through the null checks below.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                base.Dispose (disposing);
                this.fragment = null;
            }


            /// <summary>
            /// Shows the spinner and starts repainting with no stop scheduled, so the loop runs
            /// until a resource load, page finish or touch-up arms the stop timer.
            /// </summary>
            public override void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
            {                
                base.OnPageStarted(view, url, favicon);
                if (fragment != null && fragment.progressPane != null)
                {
                    fragment.progressPane.Visibility = ViewStates.Visible;
                    fragment.StartForceInvalidate();
                }
            }
            public override void OnLoadResource(WebView view, string url)
            {
                base.OnLoadResource(view, url);
                if (fragment != null)
                {
                    fragment.StartForceInvalidate(LOAD_INVALIDATE_TIMEOUT);
                }
            }
            /// <summary>
            /// Hides the spinner, schedules the loop to end 20 seconds later and then resizes the
            /// page content.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                if (fragment != null && fragment.progressPane != null)
                {
                    fragment.progressPane.Visibility = ViewStates.Gone;
                    fragment.StopInvalidate(LOAD_INVALIDATE_TIMEOUT);
                    fragment.AdaptSize();
                }
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            OmnitureHelper.TrackState("datacenter");
        }

        /// <summary>
        /// Both timers must exist before ForceInvalidate, which returns without starting anything
        /// while timer is null.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			view = inflater.Inflate(Resource.Layout.fragment_webview, container, false);
            webView = view.FindViewById<WebView>(Resource.Id.webView1);            
            progressPane = view.FindViewById<RelativeLayout>(Resource.Id.progressPane);


            webClient = new CustomWebClient (this);
            webView.SetWebViewClient(webClient);

            webChromeClient = new CustomWebChromeClient(this);
            webView.SetWebChromeClient(webChromeClient);

            WebSettings webSettings = webView.Settings;
            webSettings.JavaScriptEnabled = true;
            webView.VerticalScrollBarEnabled = false;
            webSettings.SetRenderPriority(WebSettings.RenderPriority.High);
            // Alpha 0 gives the WebView a transparent background.
            webView.SetBackgroundColor(Android.Graphics.Color.Argb(0, 0, 0, 0));

            timer = new System.Threading.Timer (ForceInvalidateHelper);
            stopTimer = new System.Threading.Timer (StopInvalidate);
            // Starts repainting at once; no stop is armed here, so the loop continues until a
            // WebClient callback or a touch-up arms one.
            ForceInvalidate();
            return view;
        }

        /// <summary>
        /// Nulling the fields afterwards makes late timer ticks and posted actions fall through
        /// their null checks.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            UIUtils.ClearAndDispose(view, webView, progressPane);        

            if (timer != null) 
            {
                timer.Dispose ();
            }

            if (stopTimer != null) 
            {
                stopTimer.Dispose ();
            }
			view = null;
            webView = null;
            webClient = null;
            webChromeClient = null;
            progressPane = null;
            timer = stopTimer = null;
        }

        public override void Resume()
        {
            Refresh();
            webView.Touch += HandleTouch;   
            // Inserting at index 0 puts this fragment's back handler ahead of those already in the
            // list; Pause removes it again.
            this.TabsFragment.BackStack.Insert (0, this.HandleBackClick);
        }

        /// <summary>
        /// Touch down starts repainting without a limit; up or cancel lets it run TOUCH_TIMEOUT
        /// more milliseconds before the stop timer ends it.
        /// </summary>
        void HandleTouch (object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down) 
            {
                StartForceInvalidate ();
            }
            else if (e.Event.Action == MotionEventActions.Up || e.Event.Action == MotionEventActions.Cancel) 
            {
                StopInvalidate (TOUCH_TIMEOUT);
            }
            // Leaving Handled false lets the WebView still scroll and click on the same touch.
            e.Handled = false;
        }

        /// <summary>
        /// Halts loading and both timers so no repaint work continues while the fragment is paused.
        /// </summary>
        public override void Pause()
        {
            webView.Touch -= HandleTouch;
            webView.StopLoading();
            RemoveAllHandler ();
            this.TabsFragment.BackStack.Remove (this.HandleBackClick);
        }

        private void ForceInvalidate()
        {
            if (webView != null && timer != null && ! running) {
                // Due time 0 fires the first tick at once, then every 33 ms, roughly 30
                // invalidations per second.
                timer.Change (0, 33);
                running = true;
            }
        }

        /// <summary>
        /// Adding 0.5 before truncating rounds to the nearest dp, e.g. 1501 px at density 3.0 gives
        /// 500.33 + 0.5, truncated to 500.
        /// </summary>
        private int pxToDp(int px)
        {
            return (int)((px / webView.Resources.DisplayMetrics.Density) + 0.5f);
        }

        public void AdaptSize()
        {
            // The 100 ms delay lets the WebView settle after the page finishes before its Height
            // is read.
            webView.PostDelayed(() =>
            {
                if (webView != null)
                {
                    int height = pxToDp (webView.Height);
                    // Sets the active jQuery Mobile page to the WebView height in CSS pixels, then
                    // gives the content area that height minus header and footer heights.
                    string js = "javascript:(function() { $.mobile.activePage.height (\"" + height + "px\"); var newHeight = eval (" + height + " - $(\"[data-role='header']\").height () - $(\"[data-role='footer']\").height ()); $(\"[data-role='content']\").height (newHeight);})()";

                    webView.LoadUrl(js);
                }
            },
            100);
        }

        /// <summary>
        /// Runs on a thread-pool thread, so it uses PostInvalidate, which may be called off the UI
        /// thread.
        /// </summary>
        private void ForceInvalidateHelper(object obj)
        {
            if (webView != null) 
            {
                webView.PostInvalidate ();
            }
        }

        /// <summary>
        /// Infinite due time and period disable both timers without disposing them, so the loop can
        /// be started again on the next Resume.
        /// </summary>
        private void RemoveAllHandler()
        {
            if (timer != null) 
            {
                running = false;
                timer.Change (System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
            if (stopTimer != null) 
            {
                stopTimer.Change (System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
        }

        private void StartForceInvalidate()
        {
            if (webView != null) 
            {
                ForceInvalidate ();
            }
        }

        /// <summary>
        /// Starts repainting and arms the stop after timeout ms; a later call pushes the stop back
        /// instead of adding another.
        /// </summary>
        private void StartForceInvalidate(int timeout)
        {
            StartForceInvalidate ();
            if (stopTimer != null) 
            {
                stopTimer.Change (timeout, 0);
            }
        }

        /// <summary>
        /// Only reschedules the stop; the loop itself is left as it is.
        /// </summary>
        private void StopInvalidate(int timeout)
        {
            if (stopTimer != null && timer != null) 
            {
                stopTimer.Change (timeout, 0);
            }
        }

        /// <summary>
        /// Stop timer callback; clearing running lets the next ForceInvalidate restart the loop.
        /// </summary>
        private void StopInvalidate(object obj)
        {
            if (stopTimer != null && timer != null) 
            {
                running = false;
                timer.Change (System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
        }

        public override void Refresh()
        {
            string datacenterURL = AppLogic.Instance.GlobalConfig.GetDatacenterURL();

            // Posting through the fragment's root view runs the load on the UI thread; the null
            // check covers a view destroyed before the post runs.
            View.Post(() =>
            {
                if (webView != null)
                {
                    webView.LoadUrl(datacenterURL);
                }
            });
        }
    }
}
