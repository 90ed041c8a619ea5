/*
 * Shows the end-user licence in a WebView, built as an HTML page from configured CSS and the EULA
 * body. Accepting starts MainActivity, clears FirstTimeBootUp and finishes this activity. A font
 * button toggles the page between smaller and normal WebView text, and the screen is held in
 * portrait.
 */
using System;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Webkit;

using LRUCache;
using Android.OS;

using ZalreVia.Control;
using ZalreVia.UI;
using SyleNia.UI;
namespace SyleNia{
	[Activity (Label = "Live News", MainLauncher = false, Theme = "@android:style/Theme.Holo.NoActionBar",
		HardwareAccelerated = true, LaunchMode = LaunchMode.SingleTop, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
	public class EulaActivity : Android.Support.V4.App.FragmentActivity {
		private Button acceptButton;
		private ImageButton fontSizeButton;
		private WebView webView;
		private WebSettings webSettings;
		private bool isSmallFont = false;
		public Action<bool> FontSizeAction { get; set; }

		protected override void  OnCreate(Bundle bundle) {
			base.OnCreate (bundle);

			SetContentView(Resource.Layout.eula);
			webView = FindViewById<WebView> (Resource.Id.webViewEula);

			webSettings = webView.Settings;
			webSettings.JavaScriptEnabled = true;
			// An alpha of 1 leaves the WebView background almost fully transparent.
			webView.SetBackgroundColor (Color.Argb (1, 0, 0, 0));
			string defaultCSS =  AppLogic.Instance.GlobalConfig.GetDefaultCSS();
			var content = AppLogic.Instance.GlobalConfig.GetEULA ();
		
			String header = "<html><head><meta name=\"viewport\" content=\"width=100, initial-scale=1.0\"/><style type=\"text/css\">";
			String newsContainer = "</style></head><body>";
			String footer = "</body></html>";
			// The configured CSS goes inside the style element, and the EULA body goes between the
			// body tags.
			String data = header + defaultCSS + newsContainer + content.Body + footer;

			// Relative references in the HTML resolve against the app's asset folder.
			webView.LoadDataWithBaseURL("file:///android_asset/", data , "text/html", "utf-8", null);

			acceptButton = FindViewById<Button> (Resource.Id.btn_accept);
			// MainActivity is started before this activity finishes, and FirstTimeBootUp is
			// cleared between the two.
			acceptButton.Click += (object sender, EventArgs e) => {
				StartActivity(typeof(MainActivity));
				AppLogic.Instance.FirstTimeBootUp = false;
				Finish();
			};

			acceptButton.Text = AppLogic.Instance.GlobalConfig.GetStrings ().GetString ("labelAccept");

			Typeface typeFace = Typeface.CreateFromAsset(Assets, "fonts/orbit_bo.ttf");
			acceptButton.SetTypeface(typeFace, TypefaceStyle.Normal);
			acceptButton.SetTextSize (Android.Util.ComplexUnitType.Dip, 12f);

			fontSizeButton = FindViewById<ImageButton> (Resource.Id.fontbtn);
			fontSizeButton.Click += FontSizeButtonPressed;
			FontSizeAction = this.ChangeFontSize;
			RequestedOrientation = ScreenOrientation.Portrait;
		}

		protected override void OnDestroy () {
			base.OnDestroy ();
			UIUtils.ClearAndDispose (acceptButton, fontSizeButton, webView, webSettings);
			acceptButton = null;
			fontSizeButton = null;
			webView = null;
			webSettings = null;
		}

		private void FontSizeButtonPressed(object sender, EventArgs e) {
			//font size button pressed
			fontSizeButton.SetBackgroundResource (isSmallFont ? Resource.Drawable.SettingsAATButton : Resource.Drawable.SettingsAAWhiteButton);
			isSmallFont = !isSmallFont;

			if (FontSizeAction != null) {
				FontSizeAction.Invoke(isSmallFont);
			}
		}

		private void ChangeFontSize(bool isSmallFont) {
			if (isSmallFont) {
			  AdjustFontSize(80);
			}
		    else {
			  AdjustFontSize(100);
			}
		}

		private void AdjustFontSize(int size){
			// Only 100 maps to Normal. Any other value, including the 80 used for small text,
			// gives Smaller.
			webSettings.SetTextSize (size == 100 ? WebSettings.TextSize.Normal : WebSettings.TextSize.Smaller);
		}
	}
}
