/*
 * Shows a horizontally scrolling news ticker with a title label and three text labels, fed by
 * AppLogic's newsticker loader. Loader events only stage new titles and texts and set isUpdated;
 * OnAnimationEnd applies the staged data between animation runs by calling UpdateTickerData. Each
 * run slides the layout from the first label's left edge to minus its right edge, with a duration
 * proportional to that label's text length. When a run ends, the labels either take the staged
 * data or rotate one place. The resulting layout pass fires OnGlobalLayout, which starts the next
 * run while isRunning is false.
 */
using ZalreVia.Control;
using ZalreVia.Control.Newsticker;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using ZalreVia.Control.Tops;
using System.Collections.Generic;
using Orientation = Android.Widget.Orientation;
using Android.Views.Animations;
using ZalreVia;
using ZalreVia.UI;

namespace SyleNia.UI
{
    /// <summary>
    /// Newsticker fragment.
    /// </summary>
    public class NewstickerFragment : ResumableFragment
    {
        private readonly string TAG = "NewstickerFragment";

        // UI Widget
        HorizontalScrollView scrollView;
        LinearLayout linearLayout;
        TextView newsTickerTitleLabel;
        /// <summary>
        /// Always three labels, found in OnCreateView; the fill and rotation code indexes 0 to 2
        /// directly.
        /// </summary>
        TextView[] tickerTextLabel;

        /// <summary>
        /// The updated lists hold staged data from the latest changed loader event; titles and
        /// newsText hold what is on screen, swapped in by UpdateTickerData.
        /// </summary>
        List<string> updatedTitles;
        List<string> titles;
        List<string> updatedNewsText;
        List<string> newsText;
        /// <summary>
        /// isUpdated marks staged data not yet shown; isRunning marks an animation in flight, so
        /// OnGlobalLayout does not restart it.
        /// </summary>
        bool isUpdated;
        bool isRunning;
        int titleIndex;

        // Animation
        private Animation animation;
        private LinearInterpolator interpolator;
        /// <summary>
        /// Milliseconds per character, before scaling by the configured animation speed.
        /// </summary>
        private int TICKER_SPEED = 450;
        View view;

        /// <summary>
        /// Width of the scroll view, used as left padding so a label's text starts just beyond the
        /// right edge.
        /// </summary>
        int offset;

        /// <summary>
        /// Raises the create event.
        /// </summary>
        /// <param name="savedInstanceState">Saved instance state.</param>
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            AppLogic.Instance.NewstickerLoader.TickerTextChanged += OnTickerTextChanged;
            // Requests a top news load with an empty completion callback; nothing here uses the
            // result.
            AppLogic.Instance.TopNewsClipsLoader.AsyncLoadTopNews (tops => { }, true);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate (Resource.Layout.newsticker, container, false);

            scrollView = view.FindViewById<HorizontalScrollView> (Resource.Id.newsTickerScrollView1);
            // An attached Touch handler marks the event as handled by default, so this empty
            // delegate stops the user from scrolling the ticker by hand.
            scrollView.Touch += delegate {};

            linearLayout = view.FindViewById<LinearLayout> (Resource.Id.newsTickerTextLayout);

            newsTickerTitleLabel = view.FindViewById<TextView> (Resource.Id.newsticker_newsTickerTitleLabel);

            tickerTextLabel = new TextView[3];
            tickerTextLabel[0] = view.FindViewById<TextView> (Resource.Id.newsticker_tickerLabel1);
            tickerTextLabel[1] = view.FindViewById<TextView> (Resource.Id.newsticker_tickerLabel2);
            tickerTextLabel[2] = view.FindViewById<TextView> (Resource.Id.newsticker_tickerLabel3);

            // Apply font.
            var font = Typeface.CreateFromAsset (Activity.Assets, "fonts/berthold_akzidenz_grotesk_be_medium.ttf");
            float fontSizeInSp = 18;
            var dimensionUnit = Android.Util.ComplexUnitType.Sp;

            newsTickerTitleLabel.SetTypeface (font, TypefaceStyle.Normal);
            newsTickerTitleLabel.SetTextColor (GlobalConstants.Color.BREAKING_NEWS_TITLE_COLOR);
            newsTickerTitleLabel.SetTextSize (dimensionUnit, fontSizeInSp);

            foreach (var label in tickerTextLabel) {
                label.SetTextColor (GlobalConstants.Color.BREAKING_NEWS_TEXT_COLOR);
                label.SetTypeface (font, TypefaceStyle.Normal);
                label.SetTextSize (dimensionUnit, fontSizeInSp);
            }

            // Layout passes of the first label drive the animation loop; see OnGlobalLayout.
            tickerTextLabel [0].ViewTreeObserver.GlobalLayout += OnGlobalLayout;

            interpolator = new LinearInterpolator ();

            return view;

        }

        /// <summary>
        /// Raises the destroy view event.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Detaching here stops later layout passes from calling Animate on the views released
            // below.
            tickerTextLabel [0].ViewTreeObserver.GlobalLayout -= OnGlobalLayout;
            isRunning = false;
            isUpdated = false;
            UIUtils.ClearAndDispose(scrollView,
                linearLayout,
                newsTickerTitleLabel,
                animation,
                interpolator,
                view);

            UIUtils.ClearAndDispose (tickerTextLabel);
            scrollView = null;
            linearLayout = null;
            newsTickerTitleLabel = null;
            tickerTextLabel = null;
            updatedTitles = null;
            titles = null;
            updatedNewsText = null;
            newsText = null;
            animation = null;
            interpolator = null;
            view = null;

        }

        /// <summary>
        /// Pause this instance.
        /// </summary>
        public override void Pause()
        {
        }

        /// <summary>
        /// Resume this instance.
        /// </summary>
        public override void Resume()
        {
        }

        public override void Refresh()
        {
            // Reloads the ticker data; any change arrives through OnTickerTextChanged.
            AppLogic.Instance.NewstickerLoader.LoadNewstickerData (true);
        }

        #region Event handler

        void OnTickerTextChanged (object sender, TickerTextHasChangedEventArgs e)
        {
            // Stages the event's data only when it differs: either the count differs, or the count
            // is the same and at least one text differs. Types are not compared, so a change in
            // titles alone leaves isUpdated unchanged. The first event always takes the else
            // branch because updatedNewsText starts null.
            if (updatedNewsText != null && updatedNewsText.Count == e.Text.Count) {
                for (int i = 0; i < updatedNewsText.Count; i++) {
                    if (!updatedNewsText [i].Equals (e.Text [i])) {
                        updatedTitles = e.Type;
                        updatedNewsText = e.Text;
                        isUpdated = true;
                        break;
                    }
                }
            } else {
                updatedTitles = e.Type;
                updatedNewsText = e.Text;
                isUpdated = true;
            }
        }

        #endregion

        #region Private method

        bool UpdateTickerData ()
        {
            // An empty staged list is dropped without touching the labels.
            if (updatedTitles.Count < 1) {
                isUpdated = false;
                return false;
            }

            newsText = updatedNewsText;
            titles = updatedTitles;

            // One item fills all three labels with the same text. Two items leave the third label
            // empty, which becomes a blank slot as the labels rotate. Counts above three replace
            // the lists but leave the labels as they were.
            if (titles.Count == 1) {
                newsTickerTitleLabel.Text = titles [0];

                tickerTextLabel[0].Text = newsText [0];
                tickerTextLabel[1].Text = newsText [0];
                tickerTextLabel[2].Text = newsText [0];
            } else if (titles.Count == 2) {
                newsTickerTitleLabel.Text = titles [0];

                tickerTextLabel[0].Text = newsText [0];
                tickerTextLabel[1].Text = newsText [1];
                tickerTextLabel[2].Text = string.Empty;

            } else if (titles.Count == 3) {
                newsTickerTitleLabel.Text = titles [0];

                tickerTextLabel[0].Text = newsText [0];
                tickerTextLabel[1].Text = newsText [1];
                tickerTextLabel[2].Text = newsText [2];
            }

            isUpdated = false;
            // Restarts title rotation from the first title to match the refilled labels.
            titleIndex = 0;

            return true;

        }

        void Animate ()
        {
            isRunning = true;
            linearLayout.ClearAnimation ();
            // Moves horizontally from the first label's left coordinate to minus its right
            // coordinate, so the layout slides left by about the label's extent, padding included.
            animation = new TranslateAnimation (tickerTextLabel [0].Left, -tickerTextLabel [0].Right, 0, 0);
            animation.Interpolator = interpolator;


            // Duration = (number of characters x GlobalConfig.AppAnimationSpeed x TICKER_SPEED)
            var duration = tickerTextLabel [0].Text.Length * System.Convert.ToInt64 (AppLogic.Instance.GlobalConfig.GetAnimationSpeed () * TICKER_SPEED);

            // Example: 40 characters at an animation speed of 1.0 give 40 × 450 = 18000 ms, and a
            // speed of 0.5 halves that. The product of speed and TICKER_SPEED is rounded to a
            // whole number before it is multiplied by the length.
            animation.Duration = duration;
            animation.RepeatCount = 0;
            // Subscribed per run and removed in OnAnimationEnd, because each run creates a new
            // Animation object.
            animation.AnimationEnd += OnAnimationEnd;
            linearLayout.StartAnimation (animation);

        }

        private void OnAnimationEnd(Object sender, Animation.AnimationEndEventArgs e)
        {
            isRunning = false;

            animation.AnimationEnd -= OnAnimationEnd;

            // Staged data takes priority over rotation; if UpdateTickerData returns false, control
            // falls through to rotation.
            if (isUpdated && UpdateTickerData ()) {
                // With a single item all labels already hold the same text, so the padding is left
                // as it is.
                if (titles == null || titles.Count == 1)
                    return;

                // Example: a scroll view 1080 px wide pads the first label by 1080 and the second
                // by 1130. Both then start offscreen to the right, with a 50 px gap between them.
                offset = scrollView.Right - scrollView.Left;

                tickerTextLabel [0].SetPadding (offset, 0, 0, 0);
                tickerTextLabel [1].SetPadding (offset + 50, 0, 0, 0);

            } else {
                if (titles != null && !tickerTextLabel [1].Text.Equals (string.Empty)) {
                    // Advances the title cyclically: with three titles, index 2 becomes 3 % 3 = 0.
                    // The step is skipped whenever the second label is empty, which happens in the
                    // two-item case.
                    titleIndex = ++titleIndex % titles.Count;
                    newsTickerTitleLabel.Text = titles [titleIndex];
                }

                // Rotates the texts one place left, so A, B, C becomes B, C, A and the next run
                // shows the following item.
                var temp = tickerTextLabel [0].Text;
                tickerTextLabel [0].Text = tickerTextLabel [1].Text;
                tickerTextLabel [1].Text = tickerTextLabel [2].Text;
                tickerTextLabel [2].Text = temp;

                if (titles == null || titles.Count == 1)
                    return;

                offset = scrollView.Right - scrollView.Left;

                tickerTextLabel [0].SetPadding (offset, 0, 0, 0);
                tickerTextLabel [1].SetPadding (offset + 50, 0, 0, 0);

            }
        }

        private void OnGlobalLayout (object sender, System.EventArgs e)
        {
            // Starts a run on the first layout, and again after each run ends, when text and
            // padding changes cause a new layout. Layouts during a run are ignored.
            if (!isRunning)
                Animate ();
        }
        #endregion
    }
}
