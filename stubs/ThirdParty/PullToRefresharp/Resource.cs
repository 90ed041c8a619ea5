// Stand-in for the PullToRefresharp library's resource ids (see README: stubs/ThirdParty); the app's Resource.UpdateIdValues assigns them.
namespace PullToRefresharp
{
	public partial class Resource
	{
		public partial class Attribute
		{
			public static int contentViewId, fastScrollThumbWidth, headerIconDrawable, headerId, headerTextColor, ptrHeaderBackground,
				pullDownProgressIndicatorId, pullDownTension, pullEnabled, pullToRefreshText, refreshingText, releaseToRefreshText, snapbackDuration;
		}

		public partial class Color
		{
			public static int ptrsharp_sb_gradient_end, ptrsharp_sb_gradient_start, ptrsharp_sb_header_text, ptrsharp_sb_header_text_shadow;
		}

		public partial class Dimension
		{
			public static int fastscroll_thumb_width;
		}

		public partial class Drawable
		{
			public static int progress_medium_holo, ptrsharp_serious_business_gradient, serious_business_arrow, serious_business_arrow2,
				serious_business_arrow_white, spinner_20_inner_holo, spinner_20_outer_holo;
		}

		public partial class Id
		{
			public static int header, header_container, icon, pullDownProgressIndicator, text;
		}

		public partial class Layout
		{
			public static int ptrsharp_header;
		}

		public partial class String
		{
			public static int library_name, ptrsharp_pull_to_refresh, ptrsharp_refreshing, ptrsharp_release_to_refresh;
		}

		public partial class Style
		{
			public static int HoloProgressMedium;
		}

		public partial class Styleable
		{
			public static int[] PullToRefresharpWrapper;
			public static int PullToRefresharpWrapper_contentViewId, PullToRefresharpWrapper_fastScrollThumbWidth, PullToRefresharpWrapper_headerIconDrawable,
				PullToRefresharpWrapper_headerId, PullToRefresharpWrapper_headerTextColor, PullToRefresharpWrapper_ptrHeaderBackground,
				PullToRefresharpWrapper_pullDownProgressIndicatorId, PullToRefresharpWrapper_pullDownTension, PullToRefresharpWrapper_pullEnabled,
				PullToRefresharpWrapper_pullToRefreshText, PullToRefresharpWrapper_refreshingText, PullToRefresharpWrapper_releaseToRefreshText,
				PullToRefresharpWrapper_snapbackDuration;
		}
	}
}
