/*
 * Shows one detail page, either for a live event or for a top news or clip entry, whichever was
 * set last through SetLiveEvent or SetTopEntry. OnCreateView inflates the layout, builds the
 * shared static tile drawables once, and finds the child views. Resume then attaches the click
 * handlers and calls Refresh, which fills the views through UpdateLiveEvent or UpdateEvent and
 * starts image loads through ImageCache. Loaded bitmaps return to HandleImageLoaded,
 * HandleLiveImageLoaded or HandleIconLoaded, and the channel icon arrives through HandleChannels.
 * Pause removes the handlers, and OnDestroyView releases the views and bitmaps and cancels pending
 * loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Diagnostics;
using System.Drawing;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using ZalreVia.UI;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Xamarin.Auth;
using Java.Util;
using Android.Support.V4.App;
using Android.Animation;
using Android.Views.Animations;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using Con = ZalreVia.Control;
using Color = Android.Graphics.Color;

namespace SyleNia.UI {
  public class DetailsFragment : ResumableFragment {

    private static int instanceCount = 0;
    Button closeButton;
    LetterSpacingTextView closeTextView;
    public Drawable ButtonBackgroundImage { get; set; }
    /// <summary>
    /// Tile-sized bitmap that is created in OnCreateView and handed to ImageCache as the render
    /// target. It is then replaced by whatever RenderThumbnail returns.
    /// </summary>
    Bitmap cachedImage = null;
    ImageButton leftButton;
    ImageButton rightButton;
    TextView dateTimeTextView;
    ImageButton logoButton;
    ImageButton bigImageButton;
    ImageView channelImage;
    TextView headLine;
    LiveIndicatorView liveIndicator;
    Android.Webkit.WebView contentWebView;
    /// <summary>
    /// LiveEvent and TopEntry exclude each other, because each setter clears the other one. Refresh
    /// relies on this when it branches on LiveEvent != null.
    /// </summary>
    public LiveEventWithSection LiveEvent { get; private set; }
    public Con.Tops.TopEntry TopEntry { get; private set; }
    /// <summary>
    /// Static and set once, on the first OnCreateView, from the size of the live tile bitmap. Every
    /// later cachedImage uses this size.
    /// </summary>
    private static Size TILE_SIZE;
    /// <summary>
    /// State sets for the StateListDrawables built below. StateListDrawable picks the first state
    /// that matches, and the wildcard matches everything, so the pressed state must always be added
    /// before the wildcard.
    /// </summary>
    private int[] PRESS_STATE = new int[]{ Android.Resource.Attribute.StatePressed };
    private int[] WILD_CARD = StateSet.WildCard.ToArray();
    /// <summary>
    /// These drawables are shared by all instances and are loaded together in OnCreateView when
    /// maskImage is still null.
    /// </summary>
    internal static BitmapDrawable defPressedMaskImage;
    internal static BitmapDrawable imagePlayPressed;
    internal static BitmapDrawable imagePlayNormal;
    internal static BitmapDrawable imagePlayDisabled;
    internal static BitmapDrawable highlightImage;
    internal static BitmapDrawable tileImageDrawable;
    internal static BitmapDrawable maskImage;
    internal static BitmapDrawable tileLiveImage;
    internal static BitmapDrawable tileEventImage;
    internal static BitmapDrawable rightEdgeImage;
    internal static BitmapDrawable defImagePressed;
    internal static BitmapDrawable defImageNormal;
    const int PLAY_IMG_BOTTOM_INSET = 0;
    /// <summary>
    /// Pixel insets converted from dp in OnCreateView. They position the highlight layer in clip
    /// tiles.
    /// </summary>
    int HIGHLIGHT_IMG_LEFT_INSET;
    int HIGHLIGHT_IMG_TOP_INSET;
    View shareLayout;
    internal static Bitmap defPressedMask;
    View view;
    /// <summary>
    /// One PromoPageFragment instance, created during the one-time static setup and reused by every
    /// details page.
    /// </summary>
    static PromoPageFragment promoPageFragment;
    /// <summary>
    /// Each new load stores a fresh source here and passes the replaced source to ImageCache.
    /// clearMemory cancels and disposes whatever is still held.
    /// </summary>
    CancellationTokenSource detailImageTokenSource;
    CancellationTokenSource iconImageTokenSource;
    /// <summary>
    /// Set by HandleChannels and read by LoadChannelImagesHelper, both as the request URL and
    /// inside its URL callback.
    /// </summary>
    private string channelIconUrl;

    public DetailsFragment() : base() {
      instanceCount++;
    }

    /// <summary>
    /// Fluent setter that returns this so callers can chain the Set methods.
    /// </summary>
    public DetailsFragment SetBackFragment(Android.Support.V4.App.Fragment backFragment) {
      base.BackFragment = backFragment;
      return this;
    }

    public DetailsFragment SetLiveEvent(LiveEventWithSection liveEvent) {
      LiveEvent = liveEvent;
      TopEntry = null;
      return this;
    }

    /// <summary>
    /// Used only for the arrows on top entries. Live events use LiveEvent.IsFirst and
    /// LiveEvent.IsLast instead.
    /// </summary>
    public bool First { get; set; }
    public bool Last { get; set; }

    public DetailsFragment SetTopEntry(Con.Tops.TopEntry topEntry) {
      LiveEvent = null;
      TopEntry = topEntry;
      return this;
    }

    /// <summary>
    /// Offsets passed to RenderThumbnail only when rendering live-event tiles, for the thumbnail
    /// and the right-edge overlay.
    /// </summary>
    static readonly Size thumbnailOffset = new Size(0, 0);
    static readonly Size rightEdgeOffset = new Size(-1, 2);

    public override void OnCreate(Bundle savedInstanceState) {
      base.OnCreate(savedInstanceState);
    }



    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }

    /// <summary>
    /// OnCreateView may have switched the root background to the highlight variant for special
    /// categories, so it is put back to the default here before memory is released.
    /// </summary>
    public override void OnDestroyView() {
      base.OnDestroyView();
      View.RootView.SetBackgroundResource (Resource.Drawable.LiveStreamsBG);
      clearMemory();
    }

    private void clearMemory() {

      // Frees the tile bitmap's pixel memory before it is passed to ClearAndDispose with the
      // views.
      if (cachedImage != null) {
        cachedImage.Recycle();
      }
      UIUtils.ClearAndDispose(   view, cachedImage, closeButton, closeTextView, leftButton, rightButton, 
        dateTimeTextView, logoButton, bigImageButton, channelImage, headLine, liveIndicator, channelImage, 
        headLine, liveIndicator, contentWebView, ButtonBackgroundImage, shareLayout );
      // Dropping these references detaches the fragment from its views. Because LiveEvent and
      // TopEntry are cleared too, a later Refresh reaches UpdateEvent with a null TopEntry and
      // does nothing until content is set again.
      view = null;
      closeButton = null;
      closeTextView = null;
      leftButton = null;
      rightButton = null;
      dateTimeTextView = null;
      logoButton = null;
      bigImageButton = null;
      channelImage = null;
      headLine = null;
      liveIndicator = null;
      channelImage = null;
      headLine = null;
      liveIndicator = null;
      contentWebView = null;
      ButtonBackgroundImage = null;
      shareLayout = null;
      LiveEvent = null;
      TopEntry = null;
      cachedImage = null;

      // Cancelling the pending loads stops their results from being applied to views that are
      // being released. The result callbacks also check View == null.
      if ( detailImageTokenSource!=null) {
        detailImageTokenSource.Cancel();
        detailImageTokenSource.Dispose();
        detailImageTokenSource = null;
      }
      if ( iconImageTokenSource != null) {
        iconImageTokenSource.Cancel();
        iconImageTokenSource.Dispose();
        iconImageTokenSource = null;
      }

      // Forces a full garbage collection right after the references above are released.
      System.GC.Collect();
    }



    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
      view = inflater.Inflate(Resource.Layout.DetailsFragmentLayout, container, false);

      // maskImage serves as the guard for one-time static setup. The order matters: defPressedMask
      // is derived from maskImage, TILE_SIZE comes from tileLiveImage, and defPressedMaskImage
      // wraps defPressedMask.
      if (maskImage == null) {
        maskImage = Resources.GetDrawable(Resource.Drawable.EventTileLiveEventMask) as BitmapDrawable;
        tileLiveImage = Resources.GetDrawable(Resource.Drawable.EventTileLiveEvent) as BitmapDrawable;
        rightEdgeImage = Resources.GetDrawable(Resource.Drawable.EventTileRightEdge) as BitmapDrawable;
        promoPageFragment = new PromoPageFragment();

        tileEventImage = Resources.GetDrawable(Resource.Drawable.EventTileEvent) as BitmapDrawable;

        defPressedMask = UIUtils.AdjustOpacity(maskImage.Bitmap, 100);

        TILE_SIZE = new Size(tileLiveImage.Bitmap.Width, tileLiveImage.Bitmap.Height);

        imagePlayPressed = Resources.GetDrawable(Resource.Drawable.EventTileButtonPlayPressed) as BitmapDrawable;
        imagePlayNormal  = Resources.GetDrawable(Resource.Drawable.EventTileButtonPlayNormal) as BitmapDrawable;
        imagePlayDisabled = Resources.GetDrawable (Resource.Drawable.EventTileButtonPlayDisabled) as BitmapDrawable;
        // A non-fill gravity makes a BitmapDrawable draw at its own size and centered, instead of
        // stretching to its layer bounds.
        imagePlayDisabled.Gravity = imagePlayNormal.Gravity = imagePlayPressed.Gravity = GravityFlags.Center;
        highlightImage = Resources.GetDrawable(Resource.Drawable.EventTileButtonOutline) as BitmapDrawable;
        highlightImage.Gravity = GravityFlags.Top;

        tileImageDrawable = new BitmapDrawable(base.Resources, tileEventImage.Bitmap);
        defPressedMaskImage = new BitmapDrawable(base.Resources, defPressedMask);

        // Renders the default image twice through the tile: once with the pressed mask and once
        // with the full mask. The using blocks dispose the intermediate wrappers after they have
        // been wrapped into the static drawables.
        using (var defImage = Activity.Resources.GetDrawable(Resource.Drawable.DefaultImage) as BitmapDrawable) {

          using (var defPressedImage = UIUtils.RenderThumbnail(null, defImage.Bitmap, defPressedMaskImage.Bitmap, tileImageDrawable.Bitmap)) {
            using (var defNormalImage = UIUtils.RenderThumbnail(null, defImage.Bitmap, maskImage.Bitmap, tileImageDrawable.Bitmap)) {
              defImagePressed = new BitmapDrawable(Resources, defPressedImage);
              defImageNormal = new BitmapDrawable(Resources, defNormalImage);
            }
          }
        }
      }

      // Created again after every clearMemory, since clearMemory sets cachedImage to null.
      if (cachedImage == null) {
        cachedImage = Bitmap.CreateBitmap(TILE_SIZE.Width, TILE_SIZE.Height, Bitmap.Config.Argb8888);
      }

      closeButton = view.FindViewById<Button>(Resource.Id.details_close_button);
      closeTextView = view.FindViewById<LetterSpacingTextView>(Resource.Id.details_close_text);
      closeTextView.SetTypeface(GlobalConstants.Font.ORBIT_BO, TypefaceStyle.Normal);
      closeTextView.SetTextSize(ComplexUnitType.Sp, 11.5f);
      closeTextView.SetTextColor(Color.White);

      leftButton = view.FindViewById<ImageButton>(Resource.Id.details_left_button);
      rightButton = view.FindViewById<ImageButton>(Resource.Id.details_right_button);

      dateTimeTextView = view.FindViewById<TextView>(Resource.Id.details_date);
      logoButton = view.FindViewById<ImageButton>(Resource.Id.details_logo);
      bigImageButton = view.FindViewById<ImageButton>(Resource.Id.details_image);
      channelImage = view.FindViewById<ImageView>(Resource.Id.details_channel_image);
      headLine = view.FindViewById<TextView>(Resource.Id.details_title);
      contentWebView = view.FindViewById<Android.Webkit.WebView>(Resource.Id.details_content);
      headLine.SetTypeface(GlobalConstants.Font.SKY_TEXT_BOLD, TypefaceStyle.Normal);
      headLine.SetTextSize(ComplexUnitType.Sp, 18.5f);
      dateTimeTextView.SetTypeface(GlobalConstants.Font.SKY_TEXT_MEDIUM, TypefaceStyle.Normal);

      contentWebView.SetBackgroundColor(Color.Argb(0, 0, 0, 0));
      shareLayout = view.FindViewById(Resource.Id.details_share_layout);
      shareLayout.Id = UIUtils.GenerateViewId();
      liveIndicator = view.FindViewById<LiveIndicatorView>(Resource.Id.details_live_indicator);
      liveIndicator.IsDetails = true;
      // Converts dp to pixels for the current density. For example, at a density factor of 2.0,
      // -243dp becomes -486 px and 5dp becomes 10 px.
      HIGHLIGHT_IMG_LEFT_INSET = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, -243, view.Context.Resources.DisplayMetrics);
      HIGHLIGHT_IMG_TOP_INSET = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 5, view.Context.Resources.DisplayMetrics);
      // Placeholder state list built from the default images. The big image button shows it until
      // a loaded image replaces it.
      if (ButtonBackgroundImage == null) {
        var render = new StateListDrawable();
        // NewDrawable returns a separate drawable with shared constant state, so adding it to this
        // list does not change the shared static drawables.
        using (var pressedOverlay = defImagePressed.GetConstantState().NewDrawable()) {
          render.AddState(PRESS_STATE, pressedOverlay);
        }
        using (var defOverlay = defImageNormal.GetConstantState().NewDrawable()) {
          render.AddState(WILD_CARD, defOverlay);
        }

        ButtonBackgroundImage = render;
      }

      if (TopEntry != null) {
        string specialNewsCat = ZalreVia.Control.AppLogic.Instance.GlobalConfig.GetSpecialNewsCat();
        string specialClipsCat = ZalreVia.Control.AppLogic.Instance.GlobalConfig.GetSpecialClipsCat();
        // && binds tighter than ||, so each configured category is tested on its own. For example,
        // with specialNewsCat "12" and CategoryID 12, the highlight background is used. A
        // non-numeric config value makes int.Parse throw.
        if (specialNewsCat != null && specialNewsCat.Length > 0 && TopEntry.CategoryID == int.Parse(specialNewsCat) ||
            specialClipsCat != null && specialClipsCat.Length > 0 && TopEntry.CategoryID == int.Parse(specialClipsCat)) {
          view.RootView.SetBackgroundResource(Resource.Drawable.LiveStreamsBG_Hightlight);
        }
      }

      return view;
    }

    /// <summary>
    /// Only clip entries react to this click. A disabled clip switches the tabs to index 4; an
    /// enabled clip loads its details and then plays them.
    /// </summary>
    void HandleClipsNewsBigImageButtonClick (object sender, EventArgs e) {
      if (TopEntry is ZalreVia.Control.Tops.TopClipsEntry) {
        if (TopEntry.Disabled) {
          var tabsFragment = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
          tabsFragment.SetCurrentTab(4);
        } else {
          AppLogic.Instance.TopNewsClipsLoader.LoadDetailsForClip(TopEntry.ArticleID, delegate (ZalreVia.Control.Tops.TopClipsEntry detailedEntry) {
            ZalreVia.Control.AndroidVideoAudioPlayer.PlaybackClip(base.Activity, detailedEntry);
          });
        }
      }
    }

    public override void OnDetach() {
      base.OnDetach();
      Log.Info(base.Tag, "Detaching View");
      view = null;
    }

    void HandleShareButton(object sender, EventArgs e) {
      var shareIntent = new Intent(Intent.ActionSend);
      shareIntent.AddFlags(ActivityFlags.ClearWhenTaskReset);
      shareIntent.SetType("text/plain");
      // Shares the headline and the canonical URL on two lines. The text is read from LiveEvent,
      // so the logo button is clickable only in UpdateLiveEvent.
      shareIntent.PutExtra(Intent.ExtraText, string.Format("{0}\n{1}", headLine.Text, LiveEvent.LiveEvent.WebvodCanonicalURL));
      StartActivity(Intent.CreateChooser(shareIntent, "Diesen Event teilen:"));
    }

    void UpdateEvent() {

      if (TopEntry != null) {
        closeTextView.Text = ZalreVia.Control.AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonClose");
        // "g" is the culture's short date plus short time pattern.
        dateTimeTextView.Text = TopEntry.ArticlePublishedDate.ToString("g");
        // Resource 0 clears the logo image; HandleIconLoaded later sets the category icon.
        logoButton.SetImageResource(0);
        logoButton.Clickable = false;
        headLine.Text = TopEntry.ArticleNameNoDate;
        contentWebView.Visibility = ViewStates.Visible;
        headLine.SetMinLines(1);
        headLine.SetMaxLines(2);
        liveIndicator.Visibility = ViewStates.Gone;
        leftButton.Visibility = First ? ViewStates.Invisible : ViewStates.Visible;
        rightButton.Visibility = Last ? ViewStates.Invisible : ViewStates.Visible;
        bigImageButton.Clickable = TopEntry is ZalreVia.Control.Tops.TopClipsEntry;
        channelImage.Visibility = ViewStates.Gone;

        bigImageButton.SetImageDrawable(ButtonBackgroundImage);

        // HandleChannels returns early while LiveEvent is null, so for top entries this call does
        // not change the channel icon.
        AppLogic.Instance.LiveEventsLoader.GetLiveEventChannels(HandleChannels, false);

        LoadEventImages();

        var css = ZalreVia.Control.AppLogic.Instance.GlobalConfig.GetNewsCSS();

        var sb = new System.Text.StringBuilder();
        // Wraps the entry body in an HTML document styled with the configured news CSS. The
        // charset is passed in the MIME type so that LoadData decodes the text as UTF-8.
        sb.Append("<html><style type=\"text/css\">");
        sb.Append(css);
        sb.Append("</style><body>");
        sb.Append(TopEntry.Body);
        sb.Append("</body></html>");

        contentWebView.LoadData(sb.ToString(), "text/html; charset=UTF-8", "utf-8");
      }

    }

    void LoadEventImages() {
      LoadEventImagesHelper();
    }

    void LoadChannelEventImages() {
      LoadChannelImagesHelper ();
    }

    void LoadChannelImagesHelper() {
      // Post defers the load to the channel view's message queue.
      channelImage.Post (delegate {

      var previousSource = iconImageTokenSource;
        // The replaced source is captured before the assignment below installs a new one. The URL
        // callback reads channelIconUrl when it runs, not when the load starts.
        ImageCache.INSTANCE.LoadImage (channelImage, channelIconUrl, 
          () => channelIconUrl, 
          (Bitmap img) => {
            if (View == null)
              return;

            if (img != null) {
              // 160 is the baseline mdpi density, so the icon is scaled as if it had been authored
              // for mdpi.
              img.Density=160;
              channelImage.SetImageBitmap (img);
            }
          },
        null,
        null,
        true,
        (iconImageTokenSource = new CancellationTokenSource ()).Token,
        previousSource);
      });
    }

    void LoadEventImagesHelper() {
      if (TopEntry != null) {

        // Same pattern as the channel icon: keep the old source, then store a new source and pass
        // its token.
        var previousSourceForImg = detailImageTokenSource;
        ImageCache.INSTANCE.LoadImage(bigImageButton, TopEntry.DetailImageURL,
          () => TopEntry != null ? TopEntry.DetailImageURL : string.Empty,
          HandleImageLoaded,
          (Bitmap image, Bitmap modImg) => {
            // Renders the downloaded image through the event mask and tile into cachedImage. The
            // stored result becomes the reuse target for later loads.
            return cachedImage = UIUtils.RenderThumbnail(modImg, image, maskImage.Bitmap, tileEventImage.Bitmap);
          },
          cachedImage,
          false,
          (detailImageTokenSource = new CancellationTokenSource()).Token,
          previousSourceForImg);

        var previousSourceForIcon = iconImageTokenSource;
        // Also targets bigImageButton, but its result goes to the logo through HandleIconLoaded.
        // It uses the same token slot as the channel icon load.
        ImageCache.INSTANCE.LoadImage(bigImageButton, TopEntry.CategoryIconURL,
          () => TopEntry != null ? TopEntry.CategoryIconURL : string.Empty,
          HandleIconLoaded,
          null,
          null,
          true,
          (iconImageTokenSource = new CancellationTokenSource()).Token,
          previousSourceForIcon);

      } else {
        var previousSource = detailImageTokenSource;
        // Picks the picture at index min(4, Count - 1): 7 pictures give index 4, and 3 pictures
        // give index 2. UpdateLiveEvent calls this only when Count > 0, so the index is never
        // negative.
        ImageCache.INSTANCE.LoadImage(bigImageButton, LiveEvent.LiveEvent.Pictures[Math.Min(4, LiveEvent.LiveEvent.Pictures.Count - 1)].ImageURL,
          () => LiveEvent != null ? LiveEvent.LiveEvent.Pictures[Math.Min(4, LiveEvent.LiveEvent.Pictures.Count - 1)].ImageURL : string.Empty,
          HandleLiveImageLoaded,
          (Bitmap image, Bitmap modImg) => cachedImage = UIUtils.RenderThumbnail(modImg, image, maskImage.Bitmap, tileLiveImage.Bitmap, thumbnailOffset, rightEdgeImage.Bitmap, rightEdgeOffset),
          cachedImage,
          false,
          (detailImageTokenSource = new CancellationTokenSource()).Token,
          previousSource);
      }
    }

    void UpdateLiveEvent() {
      if (LiveEvent != null) {
        closeTextView.Text = ZalreVia.Control.AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonCloseButton");
        // Shows the start as day.month.year plus hour:minute and the end as hour:minute only. H
        // gives the hour without a leading zero.
        dateTimeTextView.Text = string.Format("{0:dd.MM.yyyy H:mm} - {1:H:mm}", LiveEvent.LiveEvent.StartDate, LiveEvent.LiveEvent.EndDate);

        logoButton.SetImageResource(Resource.Drawable.DetailsShareIcon);
        logoButton.Clickable = true;
        headLine.Text = LiveEvent.LiveEvent.Title;

        headLine.SetMaxLines(10);
        liveIndicator.Visibility = ViewStates.Visible;
        contentWebView.Visibility = ViewStates.Gone;
        // Negative once the event has started, because it is StartDate minus the current time.
        liveIndicator.LiveIn = LiveEvent.LiveEvent.StartDate.Subtract(DateTime.Now);
        // The left arrow is hidden only when the event is first in its section and FirstElement is
        // 0.
        leftButton.Visibility = LiveEvent.IsFirst && (LiveEvent.FirstElement==0) ? ViewStates.Invisible : ViewStates.Visible;
        rightButton.Visibility = LiveEvent.IsLast ? ViewStates.Invisible : ViewStates.Visible;
        bigImageButton.Clickable = true;
        channelImage.Visibility = ViewStates.Visible;
        channelImage.SetImageResource(0);
        bigImageButton.SetImageDrawable(ButtonBackgroundImage);

        AppLogic.Instance.LiveEventsLoader.GetLiveEventChannels(HandleChannels, false);

        if (LiveEvent.LiveEvent.Pictures.Count > 0) {
          LoadEventImages();
        }
      }
    }

    /// <summary>
    /// Callbacks can arrive after the view has been destroyed or the content has changed, so both
    /// cases are ignored.
    /// </summary>
    private void HandleChannels(IList<LiveEventChannel> channels) {
      if (View == null)
        return;

      if (LiveEvent == null || LiveEvent.LiveEvent == null)
        return;

      // Matches the channel by code. SingleOrDefault gives null when no channel matches, which
      // leaves channelIconUrl null, and it throws when two channels share the code.
      channelIconUrl = channels != null ? ChannelImageOrNull(channels.SingleOrDefault(x => x.Code.Equals(LiveEvent.LiveEvent.ChannelCode))) : null;
      LoadChannelEventImages();
    }

    /// <summary>
    /// A zero handle means the Java bitmap behind the wrapper is gone.
    /// </summary>
    private void HandleImageLoaded(Bitmap image) {
      if (View == null || image == null || image.Handle == IntPtr.Zero)
        return;

      // Resets to the placeholder first, so the old image is not shown while the layers are built.
      bigImageButton.SetImageDrawable(ButtonBackgroundImage);
      using (var drawable = new BitmapDrawable(base.Resources, image)) {
        using (var render = new StateListDrawable()) {
          Drawable normalResult = null;
          if(TopEntry is ZalreVia.Control.Tops.TopClipsEntry) {
            // Clip layers are the image, a highlight outline, and the play icon. The outline is
            // replaced by an empty bitmap when the user is subscribed or the clip is disabled, and
            // a disabled clip gets the disabled play icon.
            normalResult = new LayerDrawable(new[] {
            drawable, 
            AppLogic.Instance.IsSubscribed ? UIUtils.EMPTY_BITMAP : TopEntry.Disabled ? UIUtils.EMPTY_BITMAP : highlightImage,
            TopEntry.Disabled ? imagePlayDisabled : imagePlayNormal
          });
            ((LayerDrawable)normalResult).SetLayerInset(2, 0, 0, 0, 0);
            ((LayerDrawable)normalResult).SetLayerInset(1, HIGHLIGHT_IMG_LEFT_INSET, HIGHLIGHT_IMG_TOP_INSET, 0, 0);
          } else {
            normalResult = drawable;
          }

          // The pressed state stacks the pressed mask over the normal result. In clips this moves
          // the highlight to index 2 and the play icon to index 3, which is why the inset indices
          // differ from those above.
          LayerDrawable pressedResult = null;
          if (TopEntry is ZalreVia.Control.Tops.TopClipsEntry) {
            pressedResult = new LayerDrawable(new[] {
            normalResult, 
            defPressedMaskImage,
            AppLogic.Instance.IsSubscribed ? UIUtils.EMPTY_BITMAP : TopEntry.Disabled ? UIUtils.EMPTY_BITMAP : highlightImage,
            TopEntry.Disabled ? imagePlayDisabled : imagePlayPressed
          });

            pressedResult.SetLayerInset(3, 0, 0, 0, 0);
            pressedResult.SetLayerInset(2, HIGHLIGHT_IMG_LEFT_INSET, HIGHLIGHT_IMG_TOP_INSET, 0, 0);
          } else {
            pressedResult = new LayerDrawable(new[] {
            normalResult, 
            defPressedMaskImage
          });
          }
          render.AddState(PRESS_STATE, pressedResult);

          render.AddState(WILD_CARD, normalResult);


          bigImageButton.SetImageDrawable(render);
          // Disposes only the C# wrappers. The button still holds the Java drawables through the
          // state list.
          normalResult.Dispose();
          render.Dispose();
          pressedResult.Dispose();
        }
      }
    }

    /// <summary>
    /// Live tiles get only the pressed-mask overlay, with no highlight or play icon.
    /// </summary>
    private void HandleLiveImageLoaded(Bitmap image) {
      if (View == null)
        return;

      bigImageButton.SetImageDrawable(ButtonBackgroundImage);
      using (var drawable = new BitmapDrawable(base.Resources, image)) {
        using (var render = new StateListDrawable()) {
          Drawable normalResult = drawable;

          LayerDrawable pressedResult = new LayerDrawable(new[] {
            normalResult, 
            defPressedMaskImage
          });
          render.AddState(PRESS_STATE, pressedResult);
          render.AddState(WILD_CARD, normalResult);

          bigImageButton.SetImageDrawable(render);
          normalResult.Dispose();
          render.Dispose();
          pressedResult.Dispose();
        }
      }
    }

    private void HandleIconLoaded(Bitmap img) {
      if (View == null || img.Handle==IntPtr.Zero || img.IsRecycled)
        return;

      // Sets the bitmap density before display, which controls how the icon is scaled when drawn.
      img.Density = 360;
      logoButton.SetImageBitmap(img);
    }

    static string ChannelImageOrNull(LiveEventChannel channel) {
      return channel != null ? channel.ImageUrl : null;
    }


    /// <summary>
    /// Refresh must run after the handlers are attached. Attaching a click listener makes an
    /// Android view clickable, and UpdateEvent then sets Clickable back to false for the logo and
    /// for non-clip images.
    /// </summary>
    public override void Resume() {
      closeButton.Click += HandleCloseButtonClick;
      logoButton.Click += HandleShareButton;
      leftButton.Click += HandleLeftClick;
      rightButton.Click += HandleRightClick;
      // The big image handler is chosen by content type. Pause removes both variants, and removing
      // a handler that was never attached has no effect.
      if(LiveEvent!=null)
        bigImageButton.Click += HandleBigImageButton;
      else
        bigImageButton.Click += HandleClipsNewsBigImageButtonClick;
      Refresh();
    }

    /// <summary>
    /// Navigation goes through the detail pager held by the TabsFragment.
    /// </summary>
    void HandleLeftClick(object sender, EventArgs e) {
      TabsFragment tabFragment = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
      tabFragment.DetailPageFragment.GotoOneBack();
    }

    void HandleRightClick(object sender, EventArgs e) {
      TabsFragment tabFragment = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
      tabFragment.DetailPageFragment.GotoOneForth();
    }

    public override void Refresh() {
      if (LiveEvent != null) {
        UpdateLiveEvent();
      } else {
        UpdateEvent();
      }
    }

    /// <summary>
    /// Reuses the shared promo fragment, sets it to this event, and adds it to the overlay
    /// container without a back-stack entry.
    /// </summary>
    void HandleBigImageButton(object sender, EventArgs e) {
      promoPageFragment.SetLiveEvent(LiveEvent);

      var fragmentTransaction = FragmentManager.BeginTransaction();

      fragmentTransaction.Add(Resource.Id.overlay_container, promoPageFragment);
      fragmentTransaction.SetTransition(Android.Support.V4.App.FragmentTransaction.TransitFragmentFade);
      fragmentTransaction.DisallowAddToBackStack();
      fragmentTransaction.Commit();
    }


    public override void Pause() {
      closeButton.Click -= HandleCloseButtonClick;
      bigImageButton.Click -= HandleBigImageButton;
      bigImageButton.Click -= HandleClipsNewsBigImageButtonClick;
      logoButton.Click -= HandleShareButton;
      leftButton.Click -= HandleLeftClick;
      rightButton.Click -= HandleRightClick;
    }

    /// <summary>
    /// Closing removes the tab overlay through TabsFragment instead of popping a back stack.
    /// </summary>
    void HandleCloseButtonClick(object sender, EventArgs e) {
      var tabsFragment = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
      tabsFragment.RemoveTabOverlay();
    }
  }
}
