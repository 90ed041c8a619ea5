/*
 * Shows a promotion for a live event. The text goes into a WebView, and a picture is loaded
 * through the shared image cache and rendered with a mask and tile frame. Callers chain
 * SetBackFragment and SetLiveEvent before the fragment is shown. Resume attaches the close handler
 * and calls Refresh, which reloads content only when LiveEvent is set and registers the back
 * handler. Pause detaches both. Close and back both remove the fragment with a fade and keep it
 * off the back stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Webkit;
using Android.Graphics.Drawables;

using SyleNia.UI;
using ZalreVia.Control;

namespace SyleNia.UI
{
	public class PromoPageFragment : ResumableFragment  {
		Button closeButton;
		LetterSpacingTextView closeTextView;
		Bitmap cachedImage;
		ImageButton bigImageButton;
		WebView contentWebView;
		/// <summary>
		/// Static and shared by all instances. It is measured once from the tile_detail bitmap, and
		/// a width of 0 means it is not yet set.
		/// </summary>
		static System.Drawing.Size TILE_SIZE;
		BitmapDrawable maskImage;
		BitmapDrawable tileDetailImage;
		View view;

		/// <summary>
		/// Bitmaps go through DestroyImages, and drawables and views through ClearAndDispose. The
		/// fields are then nulled so nothing holds the destroyed view.
		/// </summary>
		public override void OnDestroyView () {
			base.OnDestroyView();
			UIUtils.DestroyImages (cachedImage);
			UIUtils.ClearAndDispose (maskImage, tileDetailImage);
			UIUtils.ClearAndDispose (view, closeButton, closeTextView, bigImageButton, contentWebView);
			cachedImage = null;
			closeTextView = null;
			maskImage = tileDetailImage = null;
			closeButton = null;
			bigImageButton = null;
			contentWebView = null;
			view = null;
		}

		/// <summary>
		/// Returns this so the setters can be chained.
		/// </summary>
		public PromoPageFragment SetBackFragment(Android.Support.V4.App.Fragment backFragment){
			BackFragment = backFragment;
			return this;
		}
		public PromoPageFragment SetLiveEvent(LiveEventWithSection liveEvent){
			LiveEvent = liveEvent;
			return this;
		}

		private LiveEventWithSection LiveEvent { get; set; }

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
			view = inflater.Inflate(Resource.Layout.promo_page, container, false);

			maskImage = this.Resources.GetDrawable(Resource.Drawable.maskonepixel) as BitmapDrawable;
			tileDetailImage = this.Resources.GetDrawable(Resource.Drawable.tile_detail) as BitmapDrawable;

			if(TILE_SIZE.Width == 0) {
				TILE_SIZE = new System.Drawing.Size (tileDetailImage.Bitmap.Width, tileDetailImage.Bitmap.Height);
			}
			//Generate an image that is sized just a little bit larger than needed on the detail page
			//This image will then be scaled up by android for the larger screen
			//Creating an image at 2X the size of the image wanted, then modifying it causes OOM Crashes
			cachedImage = Bitmap.CreateBitmap(TILE_SIZE.Width, TILE_SIZE.Height, Bitmap.Config.Argb8888);

			closeButton = view.FindViewById<Button>(Resource.Id.btnClose);
			closeTextView = view.FindViewById<LetterSpacingTextView>(Resource.Id.txtClose);
			closeTextView.SetTypeface(ZalreVia.UI.GlobalConstants.Font.ORBIT_BO, TypefaceStyle.Normal);
			closeTextView.SetTextSize(ComplexUnitType.Dip, 11.5f);
			closeTextView.SetTextColor(Color.White);

			bigImageButton = view.FindViewById<ImageButton>(Resource.Id.imageButton);
			contentWebView = view.FindViewById<WebView>(Resource.Id.contentWebViewPromo);
			contentWebView.SetBackgroundColor(Color.Argb(0,0,0,0));

			return view;
		}

		private void UpdateEvent () {
			closeTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonCloseButton");
			// Clears the previous picture before the new one loads.
			bigImageButton.SetImageResource(0);
			string cssData = AppLogic.Instance.GlobalConfig.GetNewsCSS();
			var sb = new StringBuilder();
			sb.Append("<html><style type=\"text/css\">");
			sb.Append(cssData);
			sb.Append("</style><body>");
			// IsSport selects between the sport and the other promo text, and also the promotion
			// picture key below.
			sb.Append (AppLogic.Instance.GlobalConfig.GetStrings().GetString(LiveEvent.LiveEvent.IsSport ? "labelSportsPromotext" : "labelBLPromotext"));
			sb.Append("</body></html>");
			contentWebView.LoadData (sb.ToString (), "text/html; charset=UTF-8", "utf-8");

			// begin setting the bigger image on screen
			var imageUrl = AppLogic.Instance.GlobalConfig.GetUIBaseUrl() + AppLogic.Instance.UICustoms.GetString (LiveEvent.LiveEvent.IsSport ? "caSportPromotionPicture" : "caBuliPromotionPicture");
			// The render callback combines the loaded image with the mask and tile bitmaps into
			// cachedImage. HandleImageLoaded then shows the result.
			ZalreVia.UI.ImageCache.INSTANCE.LoadImage(bigImageButton, imageUrl, 
				()=> imageUrl, 
				HandleImageLoaded,
				(Bitmap image, Bitmap modImg)=> cachedImage = UIUtils.RenderThumbnail(modImg, image, maskImage.Bitmap, tileDetailImage.Bitmap, default(System.Drawing.Size), null, default(System.Drawing.Size)), 
				cachedImage,
				false);
		}

		private void HandleImageLoaded(Bitmap image) {
			// The load can finish after OnDestroyView, and then the image is ignored.
			if (View == null) {
				return;
			}
			bigImageButton.SetImageBitmap(image);
		}

		static string ChannelImageOrNull(LiveEventChannel channel) {
			// Returns the channel's image URL, or null when no channel is given.
			return (channel != null ? channel.ImageUrl : null);
		}

		public override void Resume() {
			closeButton.Click += HandleCloseButtonClick;
			Refresh();
		}

		public override void Refresh() {
			if (LiveEvent != null) {
				UpdateEvent ();
			}
			// Runs on every Refresh, after Resume has wired the close button.
			this.TabsFragment.BackStack.Insert(0, HandleBackClick);
		}

		public override void Pause() {
			closeButton.Click -= HandleCloseButtonClick;
			this.TabsFragment.BackStack.Remove(HandleBackClick);
		}

		private bool HandleBackClick() {
			HandleCloseButtonClick (null, EventArgs.Empty);
			return true;
		}

		private void HandleCloseButtonClick(object sender, EventArgs e) {
			// Removes this fragment with a fade and does not add the step to the back stack.
			var transaction = FragmentManager.BeginTransaction();
			transaction.Remove (this);
			transaction.SetTransition (Android.Support.V4.App.FragmentTransaction.TransitFragmentFade);
			transaction.DisallowAddToBackStack();
			transaction.Commit();
		}
	}
}
