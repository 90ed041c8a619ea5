/*
 * Holds UI constants shared across the app in nested static classes: layout offsets, typefaces,
 * colors, a file name, a loading delay and identifier strings. The typefaces are loaded from the
 * app's assets through the application context when the Font class is first used.
 */
using Android.Graphics;
using System.Drawing;

namespace ZalreVia.UI
{
    public static class GlobalConstants
    {
        /// <summary>
        /// const values are copied into calling code at compile time, so changing one means
        /// rebuilding those callers; the static readonly sizes are read at run time.
        /// </summary>
        public static class Sizes
        {
            public const float IPAD_TOP_NEWS_TITLE_OFFSET = 69f;
            public const float IPHONE_FILTER_OVERLAY_OFFSET = 40f;

            public static readonly SizeF IPAD_TOP_NEWS_OFFSET = new SizeF(5f, 6f);
            public static readonly SizeF IPAD_CLIPS_NEWS_TITLE_OFFSET = new SizeF(5f,104f);
        }

        /// <summary>
        /// Font.
        /// </summary>
        public static class Font
        {
            /// <summary>
            /// These load when the Font class is first initialised, so the application context must
            /// already exist by then.
            /// </summary>
            public static readonly Typeface ORBIT_BO =  Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "fonts/orbit_bo.ttf");
            public static readonly Typeface SKY_TEXT_MEDIUM = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "fonts/SkyTextMedium-Regular.ttf");
            public static readonly Typeface SKYTEXT_BOLD_FONT = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "fonts/SkyText-Bold.ttf");
            /// <summary>
            /// Loads the same asset file as SKYTEXT_BOLD_FONT into a separate Typeface object.
            /// </summary>
            public static readonly Typeface SKY_TEXT_BOLD = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, "fonts/SkyText-Bold.ttf");
        }

        /// <summary>
        /// Color.
        /// </summary>
        public static class Color
        {
            /// <summary>
            /// Title text is drawn in yellow (255, 222, 0) and ticker text in white.
            /// </summary>
            public static readonly Android.Graphics.Color BREAKING_NEWS_TITLE_COLOR = Android.Graphics.Color.Rgb(255, 222, 0);
            public static readonly Android.Graphics.Color BREAKING_NEWS_TEXT_COLOR = Android.Graphics.Color.Rgb(255, 255, 255);
            public static readonly Android.Graphics.Color LIVE_TIME_COLOR = Android.Graphics.Color.Rgb(255, 221, 0);
        }

        /// <summary>
        /// Cascading Style Sheet.
        /// </summary>
        public static class CSS
        {
            public static readonly string SUBSCRIPTION_HTML = "Subscription.html";
        }

        /// <summary>
        /// Int.
        /// </summary>
        public static class Ints
        {
            public const int IMAGE_LOADING_DELAY = 30;
        }
        
        /// <summary>
        /// String.
        /// </summary>
        public static class Strings
        {
            /// <summary>
            /// Composite format string: string.Format(FILTER_PATTERN, "Sport") yields "Filter:
            /// Sport".
            /// </summary>
            public const string FILTER_PATTERN = "Filter: {0}";

            // Customer code
            public const string CUSTOMER_CODE = "CAPT_AMERICA";
            public const string PRODUCT_NAME = "product";
            public const string PRODUCT_CODE = "CA";
        }
    }
}
