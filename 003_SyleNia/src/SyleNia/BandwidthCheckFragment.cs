/*
 * Screen that measures connection speed and reports it. Pressing test disables the button, shows
 * the connection type, and runs BandwidthCheck.CheckSpeed on a thread-pool thread. Each progress
 * callback is posted to the UI thread, which updates the figure and the gradient bar. The final
 * callback also picks a low, medium or high verdict. Closing re-enables the button, re-shows the
 * settings tab's scroll view and removes this fragment. Resume and Pause add and remove a
 * back-button handler that closes it the same way. A font button switches the listed text views
 * between 12 and 16 dip.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using ZalreVia.Control;
using SyleNia.UI;

namespace SyleNia
{
	public class BandwidthCheckFragment : ResumableFragment
	{
		private ImageButton closeButton;
		private LetterSpacingTextView closeTextView;
		private ImageButton fontSizeButton;
		private TextView HeaderLabel;
		private TextView checkTextView;
		private TextView displayTitleTextView;
		private TextView displayTextView;
		private TextView connectionTypeTitleTextView;
		private TextView connectionTypeTextView;
		private TextView resultTextView;
		private ImageButton testButton;
		private Bitmap maskTestImage;
		private FrameLayout layout;
		public Action<bool> FontSizeAction { get; set; }
		private SettingsFragment settingsfragment;
		private bool isSmallFont = false;
		private BandwidthBarView bandWidthBarView;
		private List<TextView> resizableTextView;
		private View view;

		/// <summary>
		/// Together with MIN_BANDWIDTH, maps a raw bandwidth onto 0..1 bar progress in
		/// NormalizeBandwidth. Values outside the pair give progress below 0 or above 1.
		/// </summary>
		private const float MAX_BANDWIDTH = 2451520.0f;
		private const float MIN_BANDWIDTH = 61664.0f;

		private BandwidthCheck bandwidthCheck = new BandwidthCheck ();

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			// A finishing activity gets a blank view, and none of the fields below are assigned.
			if (Activity.IsFinishing) {
				return new View (inflater.Context);
			}
			view = inflater.Inflate (Resource.Layout.bandwidth_check, container, false);
			closeButton = view.FindViewById<ImageButton>(Resource.Id.btn_close);
			closeButton.Click += closeButtonClick;
			closeTextView = view.FindViewById<LetterSpacingTextView>(Resource.Id.btn_close_text);			
			closeTextView.SetTypeface(ZalreVia.UI.GlobalConstants.Font.ORBIT_BO, TypefaceStyle.Normal);
			closeTextView.SetTextSize(ComplexUnitType.Dip, 11.5f);
			closeTextView.SetTextColor(Color.White);

			//font size button for accessibility feature
			fontSizeButton = view.FindViewById<ImageButton> (Resource.Id.fontbtn);
			fontSizeButton.Click += FontSizeButtonPressed;
			// Public, so another object can swap the resize behaviour. OnDestroyView clears it.
			FontSizeAction = this.ChangeFontSize;
	
			HeaderLabel = view.FindViewById<TextView>(Resource.Id.headerLabel);
			SetTextFontAndColor (HeaderLabel, Color.White, 18, ZalreVia.UI.GlobalConstants.Font.SKYTEXT_BOLD_FONT);

			checkTextView = view.FindViewById<TextView>(Resource.Id.txt_check_connect);
			SetTextFontAndColor(checkTextView, Color.White, 16, ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM);

			testButton = view.FindViewById<ImageButton>(Resource.Id.btn_test);
			testButton.Click += TestPressed;

			displayTitleTextView = view.FindViewById<TextView>(Resource.Id.txt_speed_value);
			SetTextFontAndColor(displayTitleTextView, Color.White, 16, ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM);

			displayTextView = view.FindViewById<TextView> (Resource.Id.txt_speed_megabits);
			SetTextFontAndColor(displayTextView, Color.White, 16, ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM);

			connectionTypeTitleTextView = view.FindViewById<TextView>(Resource.Id.txt_connection_type_value);
			SetTextFontAndColor(connectionTypeTitleTextView, Color.White, 16, ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM);

			connectionTypeTextView = view.FindViewById<TextView>(Resource.Id.txt_connection_type_text);
			SetTextFontAndColor(connectionTypeTextView, Color.White, 16, ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM);

			resultTextView = view.FindViewById<TextView> (Resource.Id.txt_bw_result_test);
			SetTextFontAndColor(resultTextView, Color.White, 16, ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM);

			HeaderLabel.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelBWTitle");
			checkTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelBWSubtitle");
			displayTitleTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelBWTestResult");
			connectionTypeTitleTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelBWConnectivity");

			// Only these views follow the font toggle, so the header and close label keep their
			// size.
			resizableTextView = new List<TextView>();
			resizableTextView.Add (displayTextView);
			resizableTextView.Add (checkTextView);
			resizableTextView.Add (displayTitleTextView);
			resizableTextView.Add (connectionTypeTitleTextView);
			resizableTextView.Add (connectionTypeTextView);
			resizableTextView.Add (resultTextView);

			// The bar is created in code and placed inside the bw_bar_graph frame from the layout.
			bandWidthBarView = new BandwidthBarView (view.Context);
			layout = view.FindViewById<FrameLayout> (Resource.Id.bw_bar_graph);
			layout.AddView (bandWidthBarView);
			
			return view;
		}

		public override void OnDestroyView() {
			base.OnDestroyView();
			UIUtils.ClearAndDispose (view, closeButton, closeTextView, fontSizeButton, HeaderLabel, checkTextView, displayTitleTextView, displayTextView, connectionTypeTitleTextView, connectionTypeTextView, resultTextView, testButton, maskTestImage, layout, bandWidthBarView);
			closeButton = null;
			closeTextView = null;
			fontSizeButton = null;
			HeaderLabel = null;
			checkTextView = null;
			FontSizeAction = null;
			displayTitleTextView = null;
			displayTextView = null;
			connectionTypeTitleTextView = null;
			connectionTypeTextView = null;
			settingsfragment = null;
			resultTextView = null;
			testButton = null;
			maskTestImage = null;
			layout = null;
			bandWidthBarView = null;
			view = null;
			settingsfragment = null;
			FontSizeAction = null;
			resizableTextView = null;
		}

		private void SetTextFontAndColor(TextView textview, Color color, float fontsize, Typeface typeface) {
			textview.SetTypeface (typeface, TypefaceStyle.Normal);
			textview.SetTextSize(ComplexUnitType.Dip, fontsize);
			textview.SetTextColor(color);
		}

		/// <summary>
		/// The button is dimmed and disabled so a second test can't start. Only closeButtonClick
		/// restores it.
		/// </summary>
		private void TestPressed(object sender, EventArgs e) {
			var backgroundImage = View.Resources.GetDrawable (Resource.Drawable.ClearButton);
			backgroundImage.SetAlpha (100);
			testButton.SetBackgroundDrawable (backgroundImage);
			testButton.Enabled = false;

			// The connection type is read synchronously on the UI thread. The speed test then runs
			// off it and reports through UpdateBandwidth.
			connectionTypeTextView.Text = bandwidthCheck.CheckConnectionStatus ();

			System.Threading.ThreadPool.QueueUserWorkItem (delegate {
				bandwidthCheck.CheckSpeed (UpdateBandwidth);
			});
		}

		private void UpdateBandwidth(float bandwidth, bool finished) {
			// Called from the worker thread. If the fragment's view is gone, the update is
			// dropped. Otherwise the work is posted to the UI thread.
			var posted = View;
			if (posted != null) {
				posted.Post (delegate() {
					// For example, bandwidth 250000 gives 250000 / 1000000 * 8 = 2, shown as "2.00
					// MB/s".
					float conversion = bandwidth / 1000000 * 8;
					string result = string.Format("{0:0.00}", conversion);
					// OnDestroyView nulls the fields, so a post that runs after teardown does
					// nothing.
					if (displayTextView != null) {
						displayTextView.Text = result + " MB/s";
						bandWidthBarView.Progress =  NormalizeBandwidth (bandwidth);
						bandWidthBarView.PostInvalidate ();
						if (finished) {
							DisplayResultText (bandwidth);
						}
					}
				});
			}
		}

		private void DisplayResultText(float bandwidth) {
			// Only the exact status "WiFi" picks the plain keys. Any other status uses the 3G
			// variants.
			bool isWifi = bandwidthCheck.CheckConnectionStatus ().Equals ("WiFi");
			// For example, bandwidth 500000 gives 500000 * 8 / 1000 = 4000, and 4000 / 250 = 16,
			// so the medium text is chosen. Tab 12 or less means low, and 25 or more means high.
			int tab = (int)(bandwidth * 8 / 1000) / 250;
			string result = AppLogic.Instance.GlobalConfig.GetStrings ().GetString (isWifi ? "labelBWTestLow" : "labelBWTestLow3G");
			if (tab > 12) {
				result = AppLogic.Instance.GlobalConfig.GetStrings ().GetString (isWifi ? "labelBWTestMedium" : "labelBWTestMedium3G");
			} if (tab > 24) {
				result = AppLogic.Instance.GlobalConfig.GetStrings ().GetString (isWifi ? "labelBWTestHigh" : "labelBWTestHigh3G");
			} 
			resultTextView.Text = result;
		}

		private float NormalizeBandwidth(float bandwidth) {
			// The minimum maps to 0, the maximum to 1, and their midpoint to 0.5.
			return (bandwidth - MIN_BANDWIDTH) / (MAX_BANDWIDTH - MIN_BANDWIDTH);
		}

		public override void Resume () {
			// Inserted at index 0 so this screen's handler comes before those already in the back
			// stack. Pause removes it.
			TabsFragment.BackStack.Insert (0, HandleBackClick);			
		}

		public override void Pause () {
			TabsFragment.BackStack.Remove (HandleBackClick);
		}	

		public override void Refresh() {
		}
			
		private bool HandleBackClick () {
			closeButtonClick(null, EventArgs.Empty);
			return true;
		}
		
		/// <summary>
		/// Draws 11 outlined cells across the width, then fills the inside of each cell with the
		/// gradient up to Progress times the canvas width.
		/// </summary>
		public class BandwidthBarView : View {
			private readonly int NUMBER_OF_RECTS = 11;

			private const int SPACING = 5;

			private const float RECT_HEIGHT = 24;

			private RectF[] outerRectangles;

			private RectF[] innerRectangles;

			private LinearGradient gradient;

			private Paint gradientPaint;

			public float Progress { get; set;}

			public BandwidthBarView(Context context) : base(context) {}

			/// <summary>
			/// Releases the shader and paint made lazily in SetGradient once the base view is
			/// disposed.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				base.Dispose (disposing);
				UIUtils.ClearAndDispose (gradient, gradientPaint);
				gradient = null;
				gradientPaint = null;				
			}

			protected override void OnDraw (Canvas canvas) {
				SetGradient (canvas);

				var paint = gradientPaint;
				paint.AntiAlias = true;
				paint.SetStyle(Paint.Style.Stroke);
				paint.StrokeWidth = 3;

				if (outerRectangles == null) {
					// Cell geometry is computed once, on the first draw, from the canvas width.
					// For a width of 720, the usable width is 720 - 13 * 5 = 655 and each cell is
					// 59 wide. Cell i starts at 15 + i * 64, so the last cell spans 655 to 714.
					int useableSpace = canvas.Width - ((NUMBER_OF_RECTS + 2) * SPACING);
					int rectWidth = useableSpace / NUMBER_OF_RECTS;
					outerRectangles = new RectF[NUMBER_OF_RECTS];
					innerRectangles = new RectF[NUMBER_OF_RECTS];
					for (int i = 0; i < NUMBER_OF_RECTS; i++) {
						int left = 15 + i * (rectWidth + SPACING);
						outerRectangles [i] = new RectF (left, 0, rectWidth + left, RECT_HEIGHT);
						// The inner rectangle is inset 2 px on every side, so the fill stays
						// inside the outline stroke.
						innerRectangles[i] = new RectF (left + 2, 2, (rectWidth - 4) + left + 2, RECT_HEIGHT - 2);

					}
				}
				for (int i = 0; i < NUMBER_OF_RECTS; i++) {
					canvas.DrawRect (outerRectangles[i], paint);
				}
				canvas.Save ();
				paint.SetStyle(Paint.Style.Fill);
				// Each cell is clipped to both its inner rectangle and this span. A cell
				// straddling the progress edge is partly filled, and a negative Progress fills
				// nothing.
				var progressRectangle = new RectF (0, 0, canvas.Width * Progress, RECT_HEIGHT);
				for (int i = 0; i < NUMBER_OF_RECTS; i++) {
					canvas.Save ();
					canvas.ClipRect (innerRectangles[i]);
					canvas.ClipRect (progressRectangle);
					canvas.DrawPaint (paint);
					canvas.Restore ();
				
				}
			}

			/// <summary>
			/// The shader and paint are built once, on the first draw, from that canvas width. The
			/// gradient runs red, yellow, green, blue and magenta, evenly spaced left to right.
			/// </summary>
			private void SetGradient (Canvas canvas) {
				if (gradient == null) {
				float[] positions = new float[]{ 0, 0.25f, 0.5f, 0.75f, 1 };
				var colors = new int[]{
					(int)Color.Argb(255, 255, 0, 0),
					(int)Color.Argb(255, 255, 255, 0),
					(int)Color.Argb(255, 0, 255, 0),
					(int)Color.Argb(255, 0, 0, 255),
					(int)Color.Argb(255, 255, 0, 255)};
				gradient = new LinearGradient (0, 0, canvas.Width, 0, colors,positions, Shader.TileMode.Clamp); 
				gradientPaint = new Paint(PaintFlags.AntiAlias | PaintFlags.Dither);
				gradientPaint.SetShader(gradient);
				}
			}
		}

		/// <summary>
		/// Restores the test button dimmed by TestPressed. It then looks up the SETTINGS tab of the
		/// TabsFragment at Resource.Id.tabs as a SettingsFragment, shows it again, and removes this
		/// fragment.
		/// </summary>
		private void closeButtonClick(object sender, EventArgs e) {
			var backgroundImage = View.Resources.GetDrawable (Resource.Drawable.ClearButton);
			backgroundImage.SetAlpha (255);
			testButton.SetBackgroundDrawable (backgroundImage);
			testButton.Enabled = true;

			settingsfragment = ((this.FragmentManager.FindFragmentById (Resource.Id.tabs) as TabsFragment)).TAB_FRAGMENTS [(int)TabsFragment.MenuTab.SETTINGS] as SettingsFragment;
			settingsfragment.scrollview.Visibility = ViewStates.Visible;
			settingsfragment.SetHardMenu (true);
			Android.Support.V4.App.FragmentTransaction transaction = FragmentManager.BeginTransaction ();
			transaction.Remove (this);
			transaction.Commit ();
		}  
		
		/// <summary>
		/// The background is chosen from the state before toggling. The new state is then passed to
		/// FontSizeAction.
		/// </summary>
		private void FontSizeButtonPressed(object sender, EventArgs e) {
			//font size button pressed
			fontSizeButton.SetBackgroundResource (isSmallFont ? Resource.Drawable.SettingsAATButton : Resource.Drawable.SettingsAAWhiteButton);
			isSmallFont = !isSmallFont;

			if (FontSizeAction != null) {
				FontSizeAction.Invoke(isSmallFont);
			}
		}

		private void ChangeFontSize(bool isSmallFont) {
			foreach (var view in this.resizableTextView) {
				// 16 matches the size these views get in OnCreateView, so toggling twice returns
				// to the start.
				view.SetTextSize (ComplexUnitType.Dip, isSmallFont ? 12 : 16);
			}
		}
	}
}
