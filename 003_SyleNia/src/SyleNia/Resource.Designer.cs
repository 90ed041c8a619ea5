#pragma warning disable 1591

namespace SyleNia
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
			global::PullToRefresharp.Resource.Attribute.contentViewId = global::SyleNia.Resource.Attribute.contentViewId;
			global::PullToRefresharp.Resource.Attribute.fastScrollThumbWidth = global::SyleNia.Resource.Attribute.fastScrollThumbWidth;
			global::PullToRefresharp.Resource.Attribute.headerIconDrawable = global::SyleNia.Resource.Attribute.headerIconDrawable;
			global::PullToRefresharp.Resource.Attribute.headerId = global::SyleNia.Resource.Attribute.headerId;
			global::PullToRefresharp.Resource.Attribute.headerTextColor = global::SyleNia.Resource.Attribute.headerTextColor;
			global::PullToRefresharp.Resource.Attribute.ptrHeaderBackground = global::SyleNia.Resource.Attribute.ptrHeaderBackground;
			global::PullToRefresharp.Resource.Attribute.pullDownProgressIndicatorId = global::SyleNia.Resource.Attribute.pullDownProgressIndicatorId;
			global::PullToRefresharp.Resource.Attribute.pullDownTension = global::SyleNia.Resource.Attribute.pullDownTension;
			global::PullToRefresharp.Resource.Attribute.pullEnabled = global::SyleNia.Resource.Attribute.pullEnabled;
			global::PullToRefresharp.Resource.Attribute.pullToRefreshText = global::SyleNia.Resource.Attribute.pullToRefreshText;
			global::PullToRefresharp.Resource.Attribute.refreshingText = global::SyleNia.Resource.Attribute.refreshingText;
			global::PullToRefresharp.Resource.Attribute.releaseToRefreshText = global::SyleNia.Resource.Attribute.releaseToRefreshText;
			global::PullToRefresharp.Resource.Attribute.snapbackDuration = global::SyleNia.Resource.Attribute.snapbackDuration;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_gradient_end = global::SyleNia.Resource.Color.ptrsharp_sb_gradient_end;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_gradient_start = global::SyleNia.Resource.Color.ptrsharp_sb_gradient_start;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_header_text = global::SyleNia.Resource.Color.ptrsharp_sb_header_text;
			global::PullToRefresharp.Resource.Color.ptrsharp_sb_header_text_shadow = global::SyleNia.Resource.Color.ptrsharp_sb_header_text_shadow;
			global::PullToRefresharp.Resource.Dimension.fastscroll_thumb_width = global::SyleNia.Resource.Dimension.fastscroll_thumb_width;
			global::PullToRefresharp.Resource.Drawable.progress_medium_holo = global::SyleNia.Resource.Drawable.progress_medium_holo;
			global::PullToRefresharp.Resource.Drawable.ptrsharp_serious_business_gradient = global::SyleNia.Resource.Drawable.ptrsharp_serious_business_gradient;
			global::PullToRefresharp.Resource.Drawable.serious_business_arrow = global::SyleNia.Resource.Drawable.serious_business_arrow;
			global::PullToRefresharp.Resource.Drawable.serious_business_arrow2 = global::SyleNia.Resource.Drawable.serious_business_arrow2;
			global::PullToRefresharp.Resource.Drawable.serious_business_arrow_white = global::SyleNia.Resource.Drawable.serious_business_arrow_white;
			global::PullToRefresharp.Resource.Drawable.spinner_20_inner_holo = global::SyleNia.Resource.Drawable.spinner_20_inner_holo;
			global::PullToRefresharp.Resource.Drawable.spinner_20_outer_holo = global::SyleNia.Resource.Drawable.spinner_20_outer_holo;
			global::PullToRefresharp.Resource.Id.header = global::SyleNia.Resource.Id.header;
			global::PullToRefresharp.Resource.Id.header_container = global::SyleNia.Resource.Id.header_container;
			global::PullToRefresharp.Resource.Id.icon = global::SyleNia.Resource.Id.icon;
			global::PullToRefresharp.Resource.Id.pullDownProgressIndicator = global::SyleNia.Resource.Id.pullDownProgressIndicator;
			global::PullToRefresharp.Resource.Id.text = global::SyleNia.Resource.Id.text;
			global::PullToRefresharp.Resource.Layout.ptrsharp_header = global::SyleNia.Resource.Layout.ptrsharp_header;
			global::PullToRefresharp.Resource.String.library_name = global::SyleNia.Resource.String.library_name;
			global::PullToRefresharp.Resource.String.ptrsharp_pull_to_refresh = global::SyleNia.Resource.String.ptrsharp_pull_to_refresh;
			global::PullToRefresharp.Resource.String.ptrsharp_refreshing = global::SyleNia.Resource.String.ptrsharp_refreshing;
			global::PullToRefresharp.Resource.String.ptrsharp_release_to_refresh = global::SyleNia.Resource.String.ptrsharp_release_to_refresh;
			global::PullToRefresharp.Resource.Style.HoloProgressMedium = global::SyleNia.Resource.Style.HoloProgressMedium;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_contentViewId = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_contentViewId;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_fastScrollThumbWidth = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_fastScrollThumbWidth;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_headerIconDrawable = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_headerIconDrawable;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_headerId = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_headerId;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_headerTextColor = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_headerTextColor;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_ptrHeaderBackground = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_ptrHeaderBackground;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullDownProgressIndicatorId = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_pullDownProgressIndicatorId;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullDownTension = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_pullDownTension;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullEnabled = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_pullEnabled;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_pullToRefreshText = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_pullToRefreshText;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_refreshingText = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_refreshingText;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_releaseToRefreshText = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_releaseToRefreshText;
			global::PullToRefresharp.Resource.Styleable.PullToRefresharpWrapper_snapbackDuration = global::SyleNia.Resource.Styleable.PullToRefresharpWrapper_snapbackDuration;
		}
		
		public partial class Animation
		{
			
			// aapt resource value: 0x7f040005
			public const int animator_slide_from_bottom = 2130968581;
			
			// aapt resource value: 0x7f040006
			public const int animator_slide_to_top = 2130968582;
			
			// aapt resource value: 0x7f040000
			public const int details_fragment = 2130968576;
			
			// aapt resource value: 0x7f040007
			public const int filter_slide_down = 2130968583;
			
			// aapt resource value: 0x7f040008
			public const int filter_slide_up = 2130968584;
			
			// aapt resource value: 0x7f040001
			public const int slide_down = 2130968577;
			
			// aapt resource value: 0x7f040002
			public const int slide_down_2 = 2130968578;
			
			// aapt resource value: 0x7f040003
			public const int slide_up = 2130968579;
			
			// aapt resource value: 0x7f040004
			public const int slide_up_2 = 2130968580;
			
			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animation()
			{
			}
		}
		
		public partial class Animator
		{
			
			// aapt resource value: 0x7f0a0000
			public const int slide_in = 2131361792;
			
			// aapt resource value: 0x7f0a0001
			public const int slide_out = 2131361793;
			
			static Animator()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Animator()
			{
			}
		}
		
		public partial class Attribute
		{
			
			// aapt resource value: 0x7f01000d
			public const int clips = 2130771981;
			
			// aapt resource value: 0x7f010001
			public const int contentViewId = 2130771969;
			
			// aapt resource value: 0x7f01000c
			public const int fastScrollThumbWidth = 2130771980;
			
			// aapt resource value: 0x7f01000a
			public const int headerIconDrawable = 2130771978;
			
			// aapt resource value: 0x7f010000
			public const int headerId = 2130771968;
			
			// aapt resource value: 0x7f010009
			public const int headerTextColor = 2130771977;
			
			// aapt resource value: 0x7f010008
			public const int ptrHeaderBackground = 2130771976;
			
			// aapt resource value: 0x7f010002
			public const int pullDownProgressIndicatorId = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int pullDownTension = 2130771972;
			
			// aapt resource value: 0x7f01000b
			public const int pullEnabled = 2130771979;
			
			// aapt resource value: 0x7f010005
			public const int pullToRefreshText = 2130771973;
			
			// aapt resource value: 0x7f010007
			public const int refreshingText = 2130771975;
			
			// aapt resource value: 0x7f010006
			public const int releaseToRefreshText = 2130771974;
			
			// aapt resource value: 0x7f010003
			public const int snapbackDuration = 2130771971;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Color
		{
			
			// aapt resource value: 0x7f050001
			public const int ptrsharp_sb_gradient_end = 2131034113;
			
			// aapt resource value: 0x7f050000
			public const int ptrsharp_sb_gradient_start = 2131034112;
			
			// aapt resource value: 0x7f050002
			public const int ptrsharp_sb_header_text = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int ptrsharp_sb_header_text_shadow = 2131034115;
			
			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color()
			{
			}
		}
		
		public partial class Dimension
		{
			
			// aapt resource value: 0x7f060000
			public const int fastscroll_thumb_width = 2131099648;
			
			static Dimension()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension()
			{
			}
		}
		
		public partial class Drawable
		{
			
			// aapt resource value: 0x7f0200b9
			public const int bg_livestream_small = 2130837689;
			
			// aapt resource value: 0x7f020000
			public const int button_audio = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int button_audio_inverted = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int button_audio_small = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int button_filter_button = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int button_filter_button_inverted = 2130837508;
			
			// aapt resource value: 0x7f0200ba
			public const int button_mask_teaser3 = 2130837690;
			
			// aapt resource value: 0x7f0200bb
			public const int button_react_living = 2130837691;
			
			// aapt resource value: 0x7f020005
			public const int button_share = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int button_video = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int button_video_inverted = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int button_video_small = 2130837512;
			
			// aapt resource value: 0x7f0200bc
			public const int ClearButton = 2130837692;
			
			// aapt resource value: 0x7f0200bd
			public const int clip_headline = 2130837693;
			
			// aapt resource value: 0x7f0200be
			public const int clip_news_head_clips = 2130837694;
			
			// aapt resource value: 0x7f0200bf
			public const int clip_news_head_special = 2130837695;
			
			// aapt resource value: 0x7f0200c0
			public const int clip_news_head_stories = 2130837696;
			
			// aapt resource value: 0x7f0200c1
			public const int clip_overlay = 2130837697;
			
			// aapt resource value: 0x7f0200c2
			public const int clips_headline = 2130837698;
			
			// aapt resource value: 0x7f0200c3
			public const int corners = 2130837699;
			
			// aapt resource value: 0x7f020009
			public const int default_img = 2130837513;
			
			// aapt resource value: 0x7f0200c4
			public const int DefaultImage = 2130837700;
			
			// aapt resource value: 0x7f0200c5
			public const int DetailsShareIcon = 2130837701;
			
			// aapt resource value: 0x7f0200c6
			public const int editorial_filter = 2130837702;
			
			// aapt resource value: 0x7f0200c7
			public const int editorial_filter_on = 2130837703;
			
			// aapt resource value: 0x7f0200c8
			public const int EventTileButtonOutline = 2130837704;
			
			// aapt resource value: 0x7f0200c9
			public const int EventTileButtonPlayDisabled = 2130837705;
			
			// aapt resource value: 0x7f0200ca
			public const int EventTileButtonPlayNormal = 2130837706;
			
			// aapt resource value: 0x7f0200cb
			public const int EventTileButtonPlayPressed = 2130837707;
			
			// aapt resource value: 0x7f0200cc
			public const int EventTileEvent = 2130837708;
			
			// aapt resource value: 0x7f0200cd
			public const int EventTileLiveEvent = 2130837709;
			
			// aapt resource value: 0x7f0200ce
			public const int EventTileLiveEventMask = 2130837710;
			
			// aapt resource value: 0x7f0200cf
			public const int EventTileRightEdge = 2130837711;
			
			// aapt resource value: 0x7f0200d0
			public const int font_big_icon = 2130837712;
			
			// aapt resource value: 0x7f0200d1
			public const int font_small_icon = 2130837713;
			
			// aapt resource value: 0x7f02000a
			public const int i00_001_tabbar_bg = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int i00_002_tabbar_separator = 2130837515;
			
			// aapt resource value: 0x7f02000c
			public const int i00_003_newsroom_icon_default = 2130837516;
			
			// aapt resource value: 0x7f02000d
			public const int i00_003_newsroom_icon_selected = 2130837517;
			
			// aapt resource value: 0x7f02000e
			public const int i00_004_clips_news_icon_default = 2130837518;
			
			// aapt resource value: 0x7f02000f
			public const int i00_004_clips_news_icon_selected = 2130837519;
			
			// aapt resource value: 0x7f020010
			public const int i00_005_liveplaner_icon_default = 2130837520;
			
			// aapt resource value: 0x7f020011
			public const int i00_005_liveplaner_icon_selected = 2130837521;
			
			// aapt resource value: 0x7f020012
			public const int i00_006_datencenter_icon_default = 2130837522;
			
			// aapt resource value: 0x7f020013
			public const int i00_006_datencenter_icon_selected = 2130837523;
			
			// aapt resource value: 0x7f020014
			public const int i00_007_settings_icon_default = 2130837524;
			
			// aapt resource value: 0x7f020015
			public const int i00_007_settings_icon_selected = 2130837525;
			
			// aapt resource value: 0x7f020016
			public const int i00_008_tabbar_selected = 2130837526;
			
			// aapt resource value: 0x7f020017
			public const int i00_009_tabbar_top_shadow = 2130837527;
			
			// aapt resource value: 0x7f020018
			public const int i00_010_standard_background = 2130837528;
			
			// aapt resource value: 0x7f020019
			public const int i00_011_breakingnews_top_shadow = 2130837529;
			
			// aapt resource value: 0x7f02001a
			public const int i00_012_breakingnews_bg = 2130837530;
			
			// aapt resource value: 0x7f02001b
			public const int i00_013_breakingnews_overlay_txt_start = 2130837531;
			
			// aapt resource value: 0x7f02001c
			public const int i00_014_breakingnews_overlay_txt_end = 2130837532;
			
			// aapt resource value: 0x7f02001d
			public const int i00_015_btn_abonnieren = 2130837533;
			
			// aapt resource value: 0x7f02001e
			public const int i00_015_btn_abonnieren_empty = 2130837534;
			
			// aapt resource value: 0x7f02001f
			public const int i00_016_icon_filter_default = 2130837535;
			
			// aapt resource value: 0x7f020020
			public const int i00_017_icon_filter_active = 2130837536;
			
			// aapt resource value: 0x7f020021
			public const int i00_018_bg_filter_overlay = 2130837537;
			
			// aapt resource value: 0x7f020022
			public const int i00_019_btn_filter_inactive = 2130837538;
			
			// aapt resource value: 0x7f020023
			public const int i00_020_btn_filter_grey_selected = 2130837539;
			
			// aapt resource value: 0x7f020024
			public const int i00_021_btn_filter_blue_selected = 2130837540;
			
			// aapt resource value: 0x7f020025
			public const int i00_022_btn_filter_red_selected = 2130837541;
			
			// aapt resource value: 0x7f020026
			public const int i00_023_filter_divider = 2130837542;
			
			// aapt resource value: 0x7f020027
			public const int i00_024_btn_schliessen_empty = 2130837543;
			
			// aapt resource value: 0x7f020028
			public const int i00_025_bg_detail_page = 2130837544;
			
			// aapt resource value: 0x7f020029
			public const int i00_026_detail_page_tile_shine = 2130837545;
			
			// aapt resource value: 0x7f02002a
			public const int i00_027_detail_page_tile_shine_with_countdown = 2130837546;
			
			// aapt resource value: 0x7f02002b
			public const int i00_028_detail_page_tile_shine_mask = 2130837547;
			
			// aapt resource value: 0x7f02002c
			public const int i00_029_detail_page_arrow_left = 2130837548;
			
			// aapt resource value: 0x7f02002d
			public const int i00_030_detail_page_arrow_right = 2130837549;
			
			// aapt resource value: 0x7f02002e
			public const int i00_031_detail_page_scroll_overlay_shadow = 2130837550;
			
			// aapt resource value: 0x7f02002f
			public const int i00_032_icon_play_livestream_small_default = 2130837551;
			
			// aapt resource value: 0x7f020030
			public const int i00_033_icon_play_livestream_small_selected = 2130837552;
			
			// aapt resource value: 0x7f020031
			public const int i00_034_icon_audio_livestream_small_default = 2130837553;
			
			// aapt resource value: 0x7f020032
			public const int i00_035_icon_audio_livestream_small_selected = 2130837554;
			
			// aapt resource value: 0x7f020033
			public const int i00_036_logo_livestream = 2130837555;
			
			// aapt resource value: 0x7f020034
			public const int i00_037_bg_livestream_old_small = 2130837556;
			
			// aapt resource value: 0x7f020035
			public const int i00_037_bg_livestream_small = 2130837557;
			
			// aapt resource value: 0x7f020036
			public const int i00_038_icon_share_default = 2130837558;
			
			// aapt resource value: 0x7f020037
			public const int i00_039_icon_share_selected = 2130837559;
			
			// aapt resource value: 0x7f020038
			public const int i00_040_bg_share = 2130837560;
			
			// aapt resource value: 0x7f020039
			public const int i00_041_btn_share_facebook = 2130837561;
			
			// aapt resource value: 0x7f02003a
			public const int i00_042_btn_share_twitter = 2130837562;
			
			// aapt resource value: 0x7f02003b
			public const int i00_043_scroll_overlay_shadow = 2130837563;
			
			// aapt resource value: 0x7f02003c
			public const int i00_044_btn_share_facebook_inactive = 2130837564;
			
			// aapt resource value: 0x7f02003d
			public const int i00_045_btn_share_twitter_inactive = 2130837565;
			
			// aapt resource value: 0x7f02003e
			public const int i00_046_btn_akzeptieren = 2130837566;
			
			// aapt resource value: 0x7f02003f
			public const int i00_047_bg_bar_eula = 2130837567;
			
			// aapt resource value: 0x7f020040
			public const int i00_048_ssn_livestream_video_shadow_bottom = 2130837568;
			
			// aapt resource value: 0x7f020041
			public const int i00_049_ssn_livestream_window_close = 2130837569;
			
			// aapt resource value: 0x7f020042
			public const int i00_050_share_facebook = 2130837570;
			
			// aapt resource value: 0x7f020043
			public const int i00_051_share_twitter = 2130837571;
			
			// aapt resource value: 0x7f020044
			public const int i00_052_video_socialmedia_container = 2130837572;
			
			// aapt resource value: 0x7f020045
			public const int i00_053_audio_control_bg = 2130837573;
			
			// aapt resource value: 0x7f020046
			public const int i00_054_Merged_Social_icon_Active_200x151 = 2130837574;
			
			// aapt resource value: 0x7f020047
			public const int i00_055_Merged_Social_icon_Default_200x151 = 2130837575;
			
			// aapt resource value: 0x7f020048
			public const int i10_001_icon_clip_tile_playbutton_active = 2130837576;
			
			// aapt resource value: 0x7f020049
			public const int i10_001_icon_clip_tile_playbutton_default = 2130837577;
			
			// aapt resource value: 0x7f02004a
			public const int i10_001_icon_clip_tile_playbutton_inactive = 2130837578;
			
			// aapt resource value: 0x7f02004b
			public const int i10_002_ssn_livestream_window_logo = 2130837579;
			
			// aapt resource value: 0x7f02004c
			public const int i10_003_ssn_livestream_window_large_bg = 2130837580;
			
			// aapt resource value: 0x7f02004d
			public const int i10_004_ssn_livestream_window_promo_bg = 2130837581;
			
			// aapt resource value: 0x7f02004e
			public const int i10_005_icon_play_livestream_large_default = 2130837582;
			
			// aapt resource value: 0x7f02004f
			public const int i10_005_icon_play_livestream_large_selected = 2130837583;
			
			// aapt resource value: 0x7f020050
			public const int i10_006_icon_audio_livestream_large_default = 2130837584;
			
			// aapt resource value: 0x7f020051
			public const int i10_006_icon_audio_livestream_large_selected = 2130837585;
			
			// aapt resource value: 0x7f020052
			public const int i10_007_header_top_clips_default = 2130837586;
			
			// aapt resource value: 0x7f020053
			public const int i10_007_header_top_clips_empty = 2130837587;
			
			// aapt resource value: 0x7f020054
			public const int i10_008_header_top_news_default = 2130837588;
			
			// aapt resource value: 0x7f020055
			public const int i10_008_header_top_news_empty = 2130837589;
			
			// aapt resource value: 0x7f020056
			public const int i10_009_background_top_clips_segment = 2130837590;
			
			// aapt resource value: 0x7f020057
			public const int i10_010_background_top_news_segment = 2130837591;
			
			// aapt resource value: 0x7f020058
			public const int i10_011_news_tile_shine = 2130837592;
			
			// aapt resource value: 0x7f020059
			public const int i10_012_clip_tile_shine = 2130837593;
			
			// aapt resource value: 0x7f02005a
			public const int i10_013_clip_news_tile_maske = 2130837594;
			
			// aapt resource value: 0x7f02005b
			public const int i10_014_label_clip_tile_highlight = 2130837595;
			
			// aapt resource value: 0x7f02005c
			public const int i20_000_header_bar_red_empty = 2130837596;
			
			// aapt resource value: 0x7f02005d
			public const int i20_001_header_bar_red_with_label = 2130837597;
			
			// aapt resource value: 0x7f02005e
			public const int i20_002_bg_content_block = 2130837598;
			
			// aapt resource value: 0x7f02005f
			public const int i20_003_bg_content_block_top = 2130837599;
			
			// aapt resource value: 0x7f020060
			public const int i20_004_bg_content_block_middle = 2130837600;
			
			// aapt resource value: 0x7f020061
			public const int i20_005_bg_content_block_bottom = 2130837601;
			
			// aapt resource value: 0x7f020062
			public const int i20_010_icon_next_page_small = 2130837602;
			
			// aapt resource value: 0x7f020063
			public const int i20_011_icon_next_page_large = 2130837603;
			
			// aapt resource value: 0x7f020064
			public const int i20_012_liveplaner_tile_shine_with_countdown = 2130837604;
			
			// aapt resource value: 0x7f020065
			public const int i20_013_liveplaner_tile_shine = 2130837605;
			
			// aapt resource value: 0x7f020066
			public const int i20_014_liveplaner_tile_mask = 2130837606;
			
			// aapt resource value: 0x7f020067
			public const int i20_016_header_bar_black_empty = 2130837607;
			
			// aapt resource value: 0x7f020068
			public const int i30_001_overview_background = 2130837608;
			
			// aapt resource value: 0x7f020069
			public const int i30_002_news_background = 2130837609;
			
			// aapt resource value: 0x7f02006a
			public const int i30_003_clips_background = 2130837610;
			
			// aapt resource value: 0x7f02006b
			public const int i30_004_tabs_alle_active = 2130837611;
			
			// aapt resource value: 0x7f02006c
			public const int i30_005_tabs_news_active = 2130837612;
			
			// aapt resource value: 0x7f02006d
			public const int i30_006_tabs_clips_active = 2130837613;
			
			// aapt resource value: 0x7f02006e
			public const int i30_007_border = 2130837614;
			
			// aapt resource value: 0x7f02006f
			public const int i30_008_clips_news_overview_divider = 2130837615;
			
			// aapt resource value: 0x7f020070
			public const int i30_009_icon_clip_tile_playbutton_default = 2130837616;
			
			// aapt resource value: 0x7f020071
			public const int i30_010_icon_clip_tile_playbutton_active = 2130837617;
			
			// aapt resource value: 0x7f020072
			public const int i30_011_icon_clip_tile_playbutton_inactive = 2130837618;
			
			// aapt resource value: 0x7f020073
			public const int i30_013_news_tile_shine = 2130837619;
			
			// aapt resource value: 0x7f020074
			public const int i30_014_clips_tile_shine = 2130837620;
			
			// aapt resource value: 0x7f020075
			public const int i30_015_clips_tile_mask = 2130837621;
			
			// aapt resource value: 0x7f020076
			public const int i30_016_justglass_tile_shine = 2130837622;
			
			// aapt resource value: 0x7f020077
			public const int i30_017_date_underliner = 2130837623;
			
			// aapt resource value: 0x7f020078
			public const int i40_000_bg_content_top = 2130837624;
			
			// aapt resource value: 0x7f020079
			public const int i40_001_bg_content_middle = 2130837625;
			
			// aapt resource value: 0x7f02007a
			public const int i40_002_bg_content_bottom = 2130837626;
			
			// aapt resource value: 0x7f02007b
			public const int i40_003_divider = 2130837627;
			
			// aapt resource value: 0x7f02007c
			public const int i40_004_bg_highlight_top = 2130837628;
			
			// aapt resource value: 0x7f02007d
			public const int i40_005_bg_highlight_middle = 2130837629;
			
			// aapt resource value: 0x7f02007e
			public const int i40_006_bg_highlight_bottom = 2130837630;
			
			// aapt resource value: 0x7f02007f
			public const int i40_007_bg_default_top = 2130837631;
			
			// aapt resource value: 0x7f020080
			public const int i40_008_bg_default_middle = 2130837632;
			
			// aapt resource value: 0x7f020081
			public const int i40_009_bg_default_bottom = 2130837633;
			
			// aapt resource value: 0x7f020082
			public const int i40_011_btn_abo_verwalten_empty = 2130837634;
			
			// aapt resource value: 0x7f020083
			public const int i40_012_arrow = 2130837635;
			
			// aapt resource value: 0x7f020084
			public const int i40_013_btn_font_larger = 2130837636;
			
			// aapt resource value: 0x7f020085
			public const int i40_014_btn_font_smaller = 2130837637;
			
			// aapt resource value: 0x7f020086
			public const int i40_015_btn_pdf_download = 2130837638;
			
			// aapt resource value: 0x7f020087
			public const int i40_016_btn_blue_empty = 2130837639;
			
			// aapt resource value: 0x7f020088
			public const int i40_017_btn_arrow_up = 2130837640;
			
			// aapt resource value: 0x7f020089
			public const int i40_018_btn_arrow_down = 2130837641;
			
			// aapt resource value: 0x7f02008a
			public const int i40_019_btn_senden = 2130837642;
			
			// aapt resource value: 0x7f02008b
			public const int i40_020_btn_red_empty = 2130837643;
			
			// aapt resource value: 0x7f02008c
			public const int i40_021_btn_red_testen = 2130837644;
			
			// aapt resource value: 0x7f02008d
			public const int i40_022_btn_red_anmelden = 2130837645;
			
			// aapt resource value: 0x7f02008e
			public const int i40_023_bg_textfield_email = 2130837646;
			
			// aapt resource value: 0x7f02008f
			public const int i40_024_bg_textfield_message = 2130837647;
			
			// aapt resource value: 0x7f020090
			public const int i40_025_radiobutton_default = 2130837648;
			
			// aapt resource value: 0x7f020091
			public const int i40_026_radiobutton_selected = 2130837649;
			
			// aapt resource value: 0x7f020092
			public const int i40_027_btn_blue_empty = 2130837650;
			
			// aapt resource value: 0x7f020093
			public const int i40_028_btn_blue_abmelden = 2130837651;
			
			// aapt resource value: 0x7f020094
			public const int i40_029_bg_textfield_message_top = 2130837652;
			
			// aapt resource value: 0x7f020095
			public const int i40_030_bg_textfield_message = 2130837653;
			
			// aapt resource value: 0x7f020096
			public const int i40_030_bg_textfield_message_middle = 2130837654;
			
			// aapt resource value: 0x7f020097
			public const int i40_031_bg_textfield_message_bottom = 2130837655;
			
			// aapt resource value: 0x7f020098
			public const int i40_032_switch_button = 2130837656;
			
			// aapt resource value: 0x7f020099
			public const int i40_033_switch_background = 2130837657;
			
			// aapt resource value: 0x7f02009a
			public const int Icon = 2130837658;
			
			// aapt resource value: 0x7f02009b
			public const int icon_push = 2130837659;
			
			// aapt resource value: 0x7f02009c
			public const int Landing_Page__Main_Banner = 2130837660;
			
			// aapt resource value: 0x7f02009d
			public const int live_event_bg = 2130837661;
			
			// aapt resource value: 0x7f0200d2
			public const int live_gradient_bar_live = 2130837714;
			
			// aapt resource value: 0x7f0200d3
			public const int live_gradient_bar_upcoming = 2130837715;
			
			// aapt resource value: 0x7f0200d4
			public const int LiveStreamsBG = 2130837716;
			
			// aapt resource value: 0x7f0200d5
			public const int LiveStreamsBG_Hightlight = 2130837717;
			
			// aapt resource value: 0x7f0200d6
			public const int logo_livestream = 2130837718;
			
			// aapt resource value: 0x7f0200d7
			public const int mask_arrow = 2130837719;
			
			// aapt resource value: 0x7f0200d8
			public const int maskonepixel = 2130837720;
			
			// aapt resource value: 0x7f0200d9
			public const int menu1 = 2130837721;
			
			// aapt resource value: 0x7f0200da
			public const int menu2 = 2130837722;
			
			// aapt resource value: 0x7f0200db
			public const int menu3 = 2130837723;
			
			// aapt resource value: 0x7f0200dc
			public const int menu4 = 2130837724;
			
			// aapt resource value: 0x7f0200dd
			public const int menu5 = 2130837725;
			
			// aapt resource value: 0x7f0200de
			public const int news_and_clips_overlay = 2130837726;
			
			// aapt resource value: 0x7f0200df
			public const int news_headline = 2130837727;
			
			// aapt resource value: 0x7f0200e0
			public const int news_overlay = 2130837728;
			
			// aapt resource value: 0x7f0200e1
			public const int newsandclips_corners = 2130837729;
			
			// aapt resource value: 0x7f0200e2
			public const int play_audio_button_live_hover_active_small = 2130837730;
			
			// aapt resource value: 0x7f0200e3
			public const int play_audio_button_live_hover_big = 2130837731;
			
			// aapt resource value: 0x7f0200e4
			public const int play_audio_button_live_hover_small = 2130837732;
			
			// aapt resource value: 0x7f0200e5
			public const int play_video_button_live_hover_active_small = 2130837733;
			
			// aapt resource value: 0x7f0200e6
			public const int play_video_button_live_hover_big = 2130837734;
			
			// aapt resource value: 0x7f0200e7
			public const int play_video_button_live_hover_small = 2130837735;
			
			// aapt resource value: 0x7f02009e
			public const int progress_medium_holo = 2130837662;
			
			// aapt resource value: 0x7f02009f
			public const int Promotional_Overlay_Android = 2130837663;
			
			// aapt resource value: 0x7f0200a0
			public const int ptrsharp_serious_business_gradient = 2130837664;
			
			// aapt resource value: 0x7f0200a1
			public const int s30_004_tabs_clips_active = 2130837665;
			
			// aapt resource value: 0x7f0200a2
			public const int s30_004_tabs_news_active = 2130837666;
			
			// aapt resource value: 0x7f0200a3
			public const int s30_004_tabs_special_active = 2130837667;
			
			// aapt resource value: 0x7f0200a4
			public const int serious_business_arrow = 2130837668;
			
			// aapt resource value: 0x7f0200a5
			public const int serious_business_arrow2 = 2130837669;
			
			// aapt resource value: 0x7f0200a6
			public const int serious_business_arrow_white = 2130837670;
			
			// aapt resource value: 0x7f0200e8
			public const int SettingsAATButton = 2130837736;
			
			// aapt resource value: 0x7f0200e9
			public const int SettingsAAWhiteButton = 2130837737;
			
			// aapt resource value: 0x7f0200a7
			public const int Sochi_Special_Composite_Logo = 2130837671;
			
			// aapt resource value: 0x7f0200ea
			public const int social_share_button = 2130837738;
			
			// aapt resource value: 0x7f0200eb
			public const int social_share_button_hover = 2130837739;
			
			// aapt resource value: 0x7f0200a8
			public const int Special_Directory_Background = 2130837672;
			
			// aapt resource value: 0x7f0200ec
			public const int special_overlay = 2130837740;
			
			// aapt resource value: 0x7f0200ed
			public const int specialbuttonleft = 2130837741;
			
			// aapt resource value: 0x7f0200ee
			public const int specialbuttonleftlarge = 2130837742;
			
			// aapt resource value: 0x7f0200a9
			public const int spinner_20_inner_holo = 2130837673;
			
			// aapt resource value: 0x7f0200aa
			public const int spinner_20_outer_holo = 2130837674;
			
			// aapt resource value: 0x7f0200ab
			public const int splash_screen = 2130837675;
			
			// aapt resource value: 0x7f0200ef
			public const int ssn_livestream_window_large_bg = 2130837743;
			
			// aapt resource value: 0x7f0200f0
			public const int ssn_livestream_window_logo = 2130837744;
			
			// aapt resource value: 0x7f0200f1
			public const int ssn_logo_notification = 2130837745;
			
			// aapt resource value: 0x7f0200f2
			public const int stories_and_clips_headline = 2130837746;
			
			// aapt resource value: 0x7f0200f3
			public const int story_headline = 2130837747;
			
			// aapt resource value: 0x7f0200ac
			public const int Swipe_handle_collapsed = 2130837676;
			
			// aapt resource value: 0x7f0200ad
			public const int Swipe_handle_on_glass = 2130837677;
			
			// aapt resource value: 0x7f0200ae
			public const int tab_focused = 2130837678;
			
			// aapt resource value: 0x7f0200af
			public const int tab_icon_clips_news = 2130837679;
			
			// aapt resource value: 0x7f0200b0
			public const int tab_icon_datacenter = 2130837680;
			
			// aapt resource value: 0x7f0200b1
			public const int tab_icon_live = 2130837681;
			
			// aapt resource value: 0x7f0200b2
			public const int tab_icon_newsroom = 2130837682;
			
			// aapt resource value: 0x7f0200b3
			public const int tab_icon_settings = 2130837683;
			
			// aapt resource value: 0x7f0200b4
			public const int tab_pressed = 2130837684;
			
			// aapt resource value: 0x7f0200b5
			public const int tab_selected = 2130837685;
			
			// aapt resource value: 0x7f0200b6
			public const int tab_selector = 2130837686;
			
			// aapt resource value: 0x7f0200b7
			public const int tab_text_selector = 2130837687;
			
			// aapt resource value: 0x7f0200b8
			public const int tab_unselected = 2130837688;
			
			// aapt resource value: 0x7f0200f4
			public const int ticker_placehloder = 2130837748;
			
			// aapt resource value: 0x7f0200f5
			public const int tile_detail = 2130837749;
			
			// aapt resource value: 0x7f0200f6
			public const int tile_overlay_all = 2130837750;
			
			// aapt resource value: 0x7f0200f7
			public const int tile_overlay_blank = 2130837751;
			
			// aapt resource value: 0x7f0200f8
			public const int tile_overlay_clip = 2130837752;
			
			// aapt resource value: 0x7f0200f9
			public const int tile_overlay_news = 2130837753;
			
			// aapt resource value: 0x7f0200fa
			public const int top_bar_filter_on = 2130837754;
			
			// aapt resource value: 0x7f0200fb
			public const int top_bar_filter_out = 2130837755;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			// aapt resource value: 0x7f09005f
			public const int CANCEL = 2131296351;
			
			// aapt resource value: 0x7f09005e
			public const int OK = 2131296350;
			
			// aapt resource value: 0x7f090069
			public const int anchor_video_view = 2131296361;
			
			// aapt resource value: 0x7f0900b7
			public const int arrowImageView = 2131296439;
			
			// aapt resource value: 0x7f0900b8
			public const int audio_bar = 2131296440;
			
			// aapt resource value: 0x7f090000
			public const int audioBarLayout = 2131296256;
			
			// aapt resource value: 0x7f090067
			public const int audio_bar_fragment = 2131296359;
			
			// aapt resource value: 0x7f0900b9
			public const int audioButton = 2131296441;
			
			// aapt resource value: 0x7f0900ba
			public const int audioRewindButton = 2131296442;
			
			// aapt resource value: 0x7f090005
			public const int bandwidthCloseImageButton = 2131296261;
			
			// aapt resource value: 0x7f090006
			public const int bandwidthCloseTextView = 2131296262;
			
			// aapt resource value: 0x7f09000f
			public const int bandwidthConnectiontypeTextView = 2131296271;
			
			// aapt resource value: 0x7f09000e
			public const int bandwidthConnectiontypeTitleTextView = 2131296270;
			
			// aapt resource value: 0x7f09000d
			public const int bandwidthDisplayTextView = 2131296269;
			
			// aapt resource value: 0x7f09000c
			public const int bandwidthDisplayTitleTextView = 2131296268;
			
			// aapt resource value: 0x7f090010
			public const int bandwidthResultTextView = 2131296272;
			
			// aapt resource value: 0x7f09000a
			public const int bandwidthTesteImageButton = 2131296266;
			
			// aapt resource value: 0x7f090007
			public const int bandwidthTextSizeImageButton = 2131296263;
			
			// aapt resource value: 0x7f090008
			public const int bandwidthTitleTextView = 2131296264;
			
			// aapt resource value: 0x7f09000b
			public const int bandwidthcheckContainer = 2131296267;
			
			// aapt resource value: 0x7f090009
			public const int bandwidthcheckTextView = 2131296265;
			
			// aapt resource value: 0x7f090088
			public const int big__promo_image_button = 2131296392;
			
			// aapt resource value: 0x7f09003a
			public const int big_image_button = 2131296314;
			
			// aapt resource value: 0x7f0900bb
			public const int btn_accept = 2131296443;
			
			// aapt resource value: 0x7f0900bc
			public const int btn_close = 2131296444;
			
			// aapt resource value: 0x7f0900bd
			public const int btn_close_text = 2131296445;
			
			// aapt resource value: 0x7f0900be
			public const int btn_test = 2131296446;
			
			// aapt resource value: 0x7f0900bf
			public const int btnClose = 2131296447;
			
			// aapt resource value: 0x7f0900c0
			public const int button1 = 2131296448;
			
			// aapt resource value: 0x7f0900c1
			public const int button2 = 2131296449;
			
			// aapt resource value: 0x7f09007e
			public const int buttonAudio = 2131296382;
			
			// aapt resource value: 0x7f090080
			public const int buttonVideo = 2131296384;
			
			// aapt resource value: 0x7f0900c2
			public const int bw_bar_graph = 2131296450;
			
			// aapt resource value: 0x7f09003c
			public const int channel_image = 2131296316;
			
			// aapt resource value: 0x7f0900c3
			public const int clip_news_items_background = 2131296451;
			
			// aapt resource value: 0x7f0900c4
			public const int clip_news_tab_filter_button = 2131296452;
			
			// aapt resource value: 0x7f090014
			public const int clipanewsUnderlineImageButton = 2131296276;
			
			// aapt resource value: 0x7f0900c5
			public const int clips_news_tab_both = 2131296453;
			
			// aapt resource value: 0x7f0900c6
			public const int clips_news_tab_clips = 2131296454;
			
			// aapt resource value: 0x7f0900c7
			public const int clips_news_tab_news = 2131296455;
			
			// aapt resource value: 0x7f0900c8
			public const int clipsnews_content_list_view = 2131296456;
			
			// aapt resource value: 0x7f0900c9
			public const int clipsnews_tabsbar = 2131296457;
			
			// aapt resource value: 0x7f09001a
			public const int clipsNewsAlleButton = 2131296282;
			
			// aapt resource value: 0x7f090018
			public const int clipsNewsClipsButton = 2131296280;
			
			// aapt resource value: 0x7f09001e
			public const int clipsNewsContentListView = 2131296286;
			
			// aapt resource value: 0x7f090012
			public const int clipsNewsDateTimeTextView = 2131296274;
			
			// aapt resource value: 0x7f09001b
			public const int clipsNewsFilterButton = 2131296283;
			
			// aapt resource value: 0x7f090020
			public const int clipsNewsFilterContainer = 2131296288;
			
			// aapt resource value: 0x7f09001c
			public const int clipsNewsListViewBackground = 2131296284;
			
			// aapt resource value: 0x7f090019
			public const int clipsNewsNewsButton = 2131296281;
			
			// aapt resource value: 0x7f090017
			public const int clipsNewsTabsBar = 2131296279;
			
			// aapt resource value: 0x7f09001f
			public const int clipsNewsTabsOutline = 2131296287;
			
			// aapt resource value: 0x7f090015
			public const int clipsNewsTitleTextView = 2131296277;
			
			// aapt resource value: 0x7f090016
			public const int clipsnewsDividerCell = 2131296278;
			
			// aapt resource value: 0x7f090013
			public const int clipsnewsLogoImageView = 2131296275;
			
			// aapt resource value: 0x7f090011
			public const int clipsnewsOverlayImageButton = 2131296273;
			
			// aapt resource value: 0x7f0900ca
			public const int cliptabs_fragment_placeholder = 2131296458;
			
			// aapt resource value: 0x7f0900cb
			public const int close_btn = 2131296459;
			
			// aapt resource value: 0x7f090035
			public const int close_button = 2131296309;
			
			// aapt resource value: 0x7f0900cc
			public const int close_text = 2131296460;
			
			// aapt resource value: 0x7f0900cd
			public const int close_video = 2131296461;
			
			// aapt resource value: 0x7f0900ce
			public const int closeButton = 2131296462;
			
			// aapt resource value: 0x7f0900cf
			public const int closeTextView = 2131296463;
			
			// aapt resource value: 0x7f090028
			public const int contactCloseImageButton = 2131296296;
			
			// aapt resource value: 0x7f090029
			public const int contactCloseTextView = 2131296297;
			
			// aapt resource value: 0x7f09002d
			public const int contactEmailEditText = 2131296301;
			
			// aapt resource value: 0x7f09002c
			public const int contactInformationTextView = 2131296300;
			
			// aapt resource value: 0x7f090031
			public const int contactMessageEditText = 2131296305;
			
			// aapt resource value: 0x7f09002e
			public const int contactNameEditText = 2131296302;
			
			// aapt resource value: 0x7f09002a
			public const int contactSendImageButton = 2131296298;
			
			// aapt resource value: 0x7f09002b
			public const int contactTitleTextView = 2131296299;
			
			// aapt resource value: 0x7f09002f
			public const int contactTopicSelectionTextView = 2131296303;
			
			// aapt resource value: 0x7f090027
			public const int contactrelativelayout = 2131296295;
			
			// aapt resource value: 0x7f0900d0
			public const int container1 = 2131296464;
			
			// aapt resource value: 0x7f0900d1
			public const int container2 = 2131296465;
			
			// aapt resource value: 0x7f0900d2
			public const int container3 = 2131296466;
			
			// aapt resource value: 0x7f0900d3
			public const int container4 = 2131296467;
			
			// aapt resource value: 0x7f0900d4
			public const int container5 = 2131296468;
			
			// aapt resource value: 0x7f0900d5
			public const int content_items_background = 2131296469;
			
			// aapt resource value: 0x7f0900b3
			public const int contentListView = 2131296435;
			
			// aapt resource value: 0x7f0900b1
			public const int contentListViewBackground = 2131296433;
			
			// aapt resource value: 0x7f09003e
			public const int content_webview = 2131296318;
			
			// aapt resource value: 0x7f0900d6
			public const int contentWebViewPromo = 2131296470;
			
			// aapt resource value: 0x7f090032
			public const int datacenter_webview = 2131296306;
			
			// aapt resource value: 0x7f090037
			public const int date_time_view = 2131296311;
			
			// aapt resource value: 0x7f0900d7
			public const int details_channel_image = 2131296471;
			
			// aapt resource value: 0x7f0900d8
			public const int details_close_button = 2131296472;
			
			// aapt resource value: 0x7f0900d9
			public const int details_close_text = 2131296473;
			
			// aapt resource value: 0x7f0900da
			public const int details_content = 2131296474;
			
			// aapt resource value: 0x7f0900db
			public const int details_date = 2131296475;
			
			// aapt resource value: 0x7f0900dc
			public const int details_image = 2131296476;
			
			// aapt resource value: 0x7f0900dd
			public const int details_left_button = 2131296477;
			
			// aapt resource value: 0x7f0900de
			public const int details_live_indicator = 2131296478;
			
			// aapt resource value: 0x7f0900df
			public const int details_logo = 2131296479;
			
			// aapt resource value: 0x7f090036
			public const int detailsCloseTextView = 2131296310;
			
			// aapt resource value: 0x7f090042
			public const int details_page_viewer = 2131296322;
			
			// aapt resource value: 0x7f0900e0
			public const int details_right_button = 2131296480;
			
			// aapt resource value: 0x7f0900e1
			public const int details_share_layout = 2131296481;
			
			// aapt resource value: 0x7f0900e2
			public const int details_title = 2131296482;
			
			// aapt resource value: 0x7f0900e3
			public const int detailsPages = 2131296483;
			
			// aapt resource value: 0x7f09005c
			public const int editLogin = 2131296348;
			
			// aapt resource value: 0x7f09005d
			public const int editPassword = 2131296349;
			
			// aapt resource value: 0x7f0900e4
			public const int emailEditText = 2131296484;
			
			// aapt resource value: 0x7f090048
			public const int eula_accept = 2131296328;
			
			// aapt resource value: 0x7f090047
			public const int eula_bottom = 2131296327;
			
			// aapt resource value: 0x7f090045
			public const int eula_fontsize = 2131296325;
			
			// aapt resource value: 0x7f090044
			public const int eula_middle = 2131296324;
			
			// aapt resource value: 0x7f090043
			public const int eula_top = 2131296323;
			
			// aapt resource value: 0x7f090046
			public const int eula_webview = 2131296326;
			
			// aapt resource value: 0x7f0900e5
			public const int facebook_button = 2131296485;
			
			// aapt resource value: 0x7f090085
			public const int facebookButton = 2131296389;
			
			// aapt resource value: 0x7f0900a7
			public const int facebookShareButton = 2131296423;
			
			// aapt resource value: 0x7f0900e6
			public const int FeaturesWebView = 2131296486;
			
			// aapt resource value: 0x7f0900e7
			public const int filterbutton = 2131296487;
			
			// aapt resource value: 0x7f09004a
			public const int filterCategoryTextView = 2131296330;
			
			// aapt resource value: 0x7f090050
			public const int filterContainer = 2131296336;
			
			// aapt resource value: 0x7f09004d
			public const int filterContentListView = 2131296333;
			
			// aapt resource value: 0x7f0900e8
			public const int filterlistView1 = 2131296488;
			
			// aapt resource value: 0x7f09004c
			public const int filterListViewBackground = 2131296332;
			
			// aapt resource value: 0x7f09004b
			public const int filterOverlay = 2131296331;
			
			// aapt resource value: 0x7f090049
			public const int filterSelectionImageButton = 2131296329;
			
			// aapt resource value: 0x7f0900e9
			public const int fontbtn = 2131296489;
			
			// aapt resource value: 0x7f0900ea
			public const int fontSizeButton = 2131296490;
			
			// aapt resource value: 0x7f0900eb
			public const int fragment_content_newsroom_clips = 2131296491;
			
			// aapt resource value: 0x7f0900ec
			public const int fragment_content_newsroom_news = 2131296492;
			
			// aapt resource value: 0x7f09003d
			public const int head_line = 2131296317;
			
			// aapt resource value: 0x7f09008a
			public const int header = 2131296394;
			
			// aapt resource value: 0x7f090089
			public const int header_container = 2131296393;
			
			// aapt resource value: 0x7f0900ed
			public const int headerLabel = 2131296493;
			
			// aapt resource value: 0x7f0900ee
			public const int headerLayout = 2131296494;
			
			// aapt resource value: 0x7f0900ef
			public const int headertextView = 2131296495;
			
			// aapt resource value: 0x7f09013b
			public const int highlight = 2131296571;
			
			// aapt resource value: 0x7f09008c
			public const int icon = 2131296396;
			
			// aapt resource value: 0x7f09006a
			public const int image = 2131296362;
			
			// aapt resource value: 0x7f0900f0
			public const int imageButton = 2131296496;
			
			// aapt resource value: 0x7f0900f1
			public const int imageButton1 = 2131296497;
			
			// aapt resource value: 0x7f09007f
			public const int imageLogo = 2131296383;
			
			// aapt resource value: 0x7f090086
			public const int imageView1 = 2131296390;
			
			// aapt resource value: 0x7f0900f2
			public const int imageView2 = 2131296498;
			
			// aapt resource value: 0x7f0900f3
			public const int infoServiceNameTextView = 2131296499;
			
			// aapt resource value: 0x7f0900f4
			public const int infoTextView = 2131296500;
			
			// aapt resource value: 0x7f09003b
			public const int inicator_view = 2131296315;
			
			// aapt resource value: 0x7f090053
			public const int item_body = 2131296339;
			
			// aapt resource value: 0x7f090041
			public const int left_button = 2131296321;
			
			// aapt resource value: 0x7f09006b
			public const int linearLayout1 = 2131296363;
			
			// aapt resource value: 0x7f0900f5
			public const int listView1 = 2131296501;
			
			// aapt resource value: 0x7f090052
			public const int liveFilterButton = 2131296338;
			
			// aapt resource value: 0x7f090058
			public const int live_channel = 2131296344;
			
			// aapt resource value: 0x7f09004e
			public const int live_header = 2131296334;
			
			// aapt resource value: 0x7f090051
			public const int live_header_text = 2131296337;
			
			// aapt resource value: 0x7f090054
			public const int live_image = 2131296340;
			
			// aapt resource value: 0x7f090055
			public const int live_indicator = 2131296341;
			
			// aapt resource value: 0x7f09004f
			public const int live_listview = 2131296335;
			
			// aapt resource value: 0x7f090057
			public const int live_text = 2131296343;
			
			// aapt resource value: 0x7f090056
			public const int live_time = 2131296342;
			
			// aapt resource value: 0x7f0900f6
			public const int liveIndicatorView1 = 2131296502;
			
			// aapt resource value: 0x7f0900f7
			public const int liveListView1 = 2131296503;
			
			// aapt resource value: 0x7f0900f8
			public const int loadingScreenMain = 2131296504;
			
			// aapt resource value: 0x7f0900f9
			public const int login = 2131296505;
			
			// aapt resource value: 0x7f09005b
			public const int loginDialogPane = 2131296347;
			
			// aapt resource value: 0x7f0900a9
			public const int login_button = 2131296425;
			
			// aapt resource value: 0x7f0900fa
			public const int loginButton = 2131296506;
			
			// aapt resource value: 0x7f0900fb
			public const int loginCancelButton = 2131296507;
			
			// aapt resource value: 0x7f0900fc
			public const int loginOkButton = 2131296508;
			
			// aapt resource value: 0x7f090038
			public const int logo_button = 2131296312;
			
			// aapt resource value: 0x7f0900fd
			public const int logo_livestream = 2131296509;
			
			// aapt resource value: 0x7f0900fe
			public const int lowerText = 2131296510;
			
			// aapt resource value: 0x7f090060
			public const int mainFrame = 2131296352;
			
			// aapt resource value: 0x7f0900ff
			public const int mainPlayerFrameLand = 2131296511;
			
			// aapt resource value: 0x7f090100
			public const int messageEditText = 2131296512;
			
			// aapt resource value: 0x7f090101
			public const int nameEditText = 2131296513;
			
			// aapt resource value: 0x7f090064
			public const int newsticker_fragment = 2131296356;
			
			// aapt resource value: 0x7f090078
			public const int newsticker_label1 = 2131296376;
			
			// aapt resource value: 0x7f090079
			public const int newsticker_label2 = 2131296377;
			
			// aapt resource value: 0x7f09007a
			public const int newsticker_label3 = 2131296378;
			
			// aapt resource value: 0x7f090077
			public const int newsticker_layout = 2131296375;
			
			// aapt resource value: 0x7f090102
			public const int newsticker_newsTickerTitleLabel = 2131296514;
			
			// aapt resource value: 0x7f09007c
			public const int newsticker_overlay_end = 2131296380;
			
			// aapt resource value: 0x7f09007b
			public const int newsticker_overlay_start = 2131296379;
			
			// aapt resource value: 0x7f090076
			public const int newsticker_scrollview = 2131296374;
			
			// aapt resource value: 0x7f090103
			public const int newsticker_tickerLabel1 = 2131296515;
			
			// aapt resource value: 0x7f090104
			public const int newsticker_tickerLabel2 = 2131296516;
			
			// aapt resource value: 0x7f090105
			public const int newsticker_tickerLabel3 = 2131296517;
			
			// aapt resource value: 0x7f090075
			public const int newsticker_title = 2131296373;
			
			// aapt resource value: 0x7f090106
			public const int newsTickerScrollView1 = 2131296518;
			
			// aapt resource value: 0x7f090107
			public const int newsTickerTextLayout = 2131296519;
			
			// aapt resource value: 0x7f090108
			public const int overlay_container = 2131296520;
			
			// aapt resource value: 0x7f090081
			public const int overlay_pane = 2131296385;
			
			// aapt resource value: 0x7f090109
			public const int password = 2131296521;
			
			// aapt resource value: 0x7f090004
			public const int playPauseButton = 2131296260;
			
			// aapt resource value: 0x7f090025
			public const int playerCloseButton = 2131296293;
			
			// aapt resource value: 0x7f090021
			public const int playerWindowPane = 2131296289;
			
			// aapt resource value: 0x7f09007d
			public const int player_button_pane = 2131296381;
			
			// aapt resource value: 0x7f090065
			public const int player_fragment_container = 2131296357;
			
			// aapt resource value: 0x7f09010a
			public const int playpause = 2131296522;
			
			// aapt resource value: 0x7f09010b
			public const int playPauseAudioButton = 2131296523;
			
			// aapt resource value: 0x7f090024
			public const int progressBar = 2131296292;
			
			// aapt resource value: 0x7f09005a
			public const int progressBar1 = 2131296346;
			
			// aapt resource value: 0x7f090023
			public const int progressPane = 2131296291;
			
			// aapt resource value: 0x7f090087
			public const int promoCloseTextView = 2131296391;
			
			// aapt resource value: 0x7f090068
			public const int promotionlayout = 2131296360;
			
			// aapt resource value: 0x7f09001d
			public const int ptr_wrapper = 2131296285;
			
			// aapt resource value: 0x7f09008b
			public const int pullDownProgressIndicator = 2131296395;
			
			// aapt resource value: 0x7f090001
			public const int rewindButton = 2131296257;
			
			// aapt resource value: 0x7f090040
			public const int right_button = 2131296320;
			
			// aapt resource value: 0x7f09010c
			public const int scrollview = 2131296524;
			
			// aapt resource value: 0x7f090093
			public const int scrollView1 = 2131296403;
			
			// aapt resource value: 0x7f090026
			public const int scrollView2 = 2131296294;
			
			// aapt resource value: 0x7f090039
			public const int scrollViewdetails = 2131296313;
			
			// aapt resource value: 0x7f09010d
			public const int send_btn = 2131296525;
			
			// aapt resource value: 0x7f09008f
			public const int settingsArrowImageView = 2131296399;
			
			// aapt resource value: 0x7f090091
			public const int settingsBgTop = 2131296401;
			
			// aapt resource value: 0x7f0900a0
			public const int settingsBgbottom = 2131296416;
			
			// aapt resource value: 0x7f090092
			public const int settingsBgmiddle = 2131296402;
			
			// aapt resource value: 0x7f090090
			public const int settingsDividerImageView = 2131296400;
			
			// aapt resource value: 0x7f09009c
			public const int settingsDividerInfoImageView = 2131296412;
			
			// aapt resource value: 0x7f09008e
			public const int settingsInfoServiceNameTextView = 2131296398;
			
			// aapt resource value: 0x7f09009b
			public const int settingsInfoServicesTextView = 2131296411;
			
			// aapt resource value: 0x7f090096
			public const int settingsPriceTextView = 2131296406;
			
			// aapt resource value: 0x7f090094
			public const int settingsPurchaseStatusTextView = 2131296404;
			
			// aapt resource value: 0x7f09009d
			public const int settingsServicesContentListView = 2131296413;
			
			// aapt resource value: 0x7f0900a1
			public const int settingsSubCloseImageButton = 2131296417;
			
			// aapt resource value: 0x7f09009f
			public const int settingsSubPageContainer = 2131296415;
			
			// aapt resource value: 0x7f0900a3
			public const int settingsSubTextSizeImageButton = 2131296419;
			
			// aapt resource value: 0x7f0900a4
			public const int settingsSubTitleTextView = 2131296420;
			
			// aapt resource value: 0x7f0900a5
			public const int settingsSubWebView = 2131296421;
			
			// aapt resource value: 0x7f090030
			public const int settingsTopicsContainer = 2131296304;
			
			// aapt resource value: 0x7f09009e
			public const int settingsVersionNumberTextView = 2131296414;
			
			// aapt resource value: 0x7f090095
			public const int settings_featurelist_webview = 2131296405;
			
			// aapt resource value: 0x7f09008d
			public const int settings_features_webview = 2131296397;
			
			// aapt resource value: 0x7f09010e
			public const int settings_fragment_root = 2131296526;
			
			// aapt resource value: 0x7f09010f
			public const int SettingsContentListView = 2131296527;
			
			// aapt resource value: 0x7f090098
			public const int settingspushResetImageButton = 2131296408;
			
			// aapt resource value: 0x7f090097
			public const int settingspushResetTextView = 2131296407;
			
			// aapt resource value: 0x7f0900a2
			public const int settingssubCloseTextView = 2131296418;
			
			// aapt resource value: 0x7f09003f
			public const int sharelayout = 2131296319;
			
			// aapt resource value: 0x7f090110
			public const int social_button = 2131296528;
			
			// aapt resource value: 0x7f090082
			public const int socialButton = 2131296386;
			
			// aapt resource value: 0x7f090083
			public const int socialSelectPane = 2131296387;
			
			// aapt resource value: 0x7f0900b0
			public const int social_fragment_container = 2131296432;
			
			// aapt resource value: 0x7f090111
			public const int social_select_pane = 2131296529;
			
			// aapt resource value: 0x7f090061
			public const int spacer_fragment = 2131296353;
			
			// aapt resource value: 0x7f09006e
			public const int special_banner = 2131296366;
			
			// aapt resource value: 0x7f09006f
			public const int special_banner_image = 2131296367;
			
			// aapt resource value: 0x7f090070
			public const int special_banner_text = 2131296368;
			
			// aapt resource value: 0x7f090073
			public const int special_button_close = 2131296371;
			
			// aapt resource value: 0x7f090074
			public const int special_button_open = 2131296372;
			
			// aapt resource value: 0x7f090112
			public const int specialLayout = 2131296530;
			
			// aapt resource value: 0x7f090113
			public const int statusbar_fragment = 2131296531;
			
			// aapt resource value: 0x7f090114
			public const int stop = 2131296532;
			
			// aapt resource value: 0x7f090115
			public const int stopAudioButton = 2131296533;
			
			// aapt resource value: 0x7f090003
			public const int stopButton = 2131296259;
			
			// aapt resource value: 0x7f090116
			public const int sub_web_view = 2131296534;
			
			// aapt resource value: 0x7f090063
			public const int subscribe_bar_fragment = 2131296355;
			
			// aapt resource value: 0x7f0900aa
			public const int subscribe_button = 2131296426;
			
			// aapt resource value: 0x7f090117
			public const int subscribebutton = 2131296535;
			
			// aapt resource value: 0x7f0900ab
			public const int tab_1 = 2131296427;
			
			// aapt resource value: 0x7f0900ac
			public const int tab_2 = 2131296428;
			
			// aapt resource value: 0x7f0900ad
			public const int tab_3 = 2131296429;
			
			// aapt resource value: 0x7f0900ae
			public const int tab_4 = 2131296430;
			
			// aapt resource value: 0x7f0900af
			public const int tab_5 = 2131296431;
			
			// aapt resource value: 0x7f090118
			public const int tab_overlay_container = 2131296536;
			
			// aapt resource value: 0x7f090119
			public const int tabs = 2131296537;
			
			// aapt resource value: 0x7f090066
			public const int tabs_fragment = 2131296358;
			
			// aapt resource value: 0x7f09011a
			public const int tabs_overlay = 2131296538;
			
			// aapt resource value: 0x7f09006d
			public const int text = 2131296365;
			
			// aapt resource value: 0x7f09011b
			public const int TextView01 = 2131296539;
			
			// aapt resource value: 0x7f09011c
			public const int textView1 = 2131296540;
			
			// aapt resource value: 0x7f09011d
			public const int textView1_1 = 2131296541;
			
			// aapt resource value: 0x7f09011e
			public const int textView2 = 2131296542;
			
			// aapt resource value: 0x7f09011f
			public const int TextViewPrice = 2131296543;
			
			// aapt resource value: 0x7f090120
			public const int TextViewStatusInfo = 2131296544;
			
			// aapt resource value: 0x7f090121
			public const int TextViewTogglePush = 2131296545;
			
			// aapt resource value: 0x7f09006c
			public const int title = 2131296364;
			
			// aapt resource value: 0x7f090122
			public const int titleTextView = 2131296546;
			
			// aapt resource value: 0x7f090123
			public const int ToggleImageButton = 2131296547;
			
			// aapt resource value: 0x7f090124
			public const int ToggleImageOff = 2131296548;
			
			// aapt resource value: 0x7f090125
			public const int ToggleImageOn = 2131296549;
			
			// aapt resource value: 0x7f09009a
			public const int toggleOff = 2131296410;
			
			// aapt resource value: 0x7f090099
			public const int toggleOn = 2131296409;
			
			// aapt resource value: 0x7f090072
			public const int top_clips_fragment_container = 2131296370;
			
			// aapt resource value: 0x7f090071
			public const int top_news_fragment_container = 2131296369;
			
			// aapt resource value: 0x7f090126
			public const int topicsLayout = 2131296550;
			
			// aapt resource value: 0x7f090127
			public const int tops_content_list_view = 2131296551;
			
			// aapt resource value: 0x7f090128
			public const int tops_header = 2131296552;
			
			// aapt resource value: 0x7f090129
			public const int tops_header_title = 2131296553;
			
			// aapt resource value: 0x7f0900b2
			public const int topsHeader = 2131296434;
			
			// aapt resource value: 0x7f0900b4
			public const int topsHeaderTextView = 2131296436;
			
			// aapt resource value: 0x7f0900b5
			public const int topsOverlayImageButton = 2131296437;
			
			// aapt resource value: 0x7f0900b6
			public const int topsTitleTextView = 2131296438;
			
			// aapt resource value: 0x7f09012a
			public const int twitter_button = 2131296554;
			
			// aapt resource value: 0x7f090084
			public const int twitterButton = 2131296388;
			
			// aapt resource value: 0x7f0900a6
			public const int twitterShareButton = 2131296422;
			
			// aapt resource value: 0x7f09012b
			public const int txt_bw_result_test = 2131296555;
			
			// aapt resource value: 0x7f09012c
			public const int txt_check_connect = 2131296556;
			
			// aapt resource value: 0x7f09012d
			public const int txt_connection_type_text = 2131296557;
			
			// aapt resource value: 0x7f09012e
			public const int txt_connection_type_value = 2131296558;
			
			// aapt resource value: 0x7f09012f
			public const int txt_speed_megabits = 2131296559;
			
			// aapt resource value: 0x7f090130
			public const int txt_speed_value = 2131296560;
			
			// aapt resource value: 0x7f090131
			public const int txtClose = 2131296561;
			
			// aapt resource value: 0x7f090132
			public const int upper_pane = 2131296562;
			
			// aapt resource value: 0x7f090062
			public const int upperPane = 2131296354;
			
			// aapt resource value: 0x7f090133
			public const int versionName = 2131296563;
			
			// aapt resource value: 0x7f090134
			public const int video_player_container = 2131296564;
			
			// aapt resource value: 0x7f090135
			public const int video_player_pane = 2131296565;
			
			// aapt resource value: 0x7f090136
			public const int videoButton = 2131296566;
			
			// aapt resource value: 0x7f090022
			public const int videoView = 2131296290;
			
			// aapt resource value: 0x7f090137
			public const int VideoView = 2131296567;
			
			// aapt resource value: 0x7f090138
			public const int videoView1 = 2131296568;
			
			// aapt resource value: 0x7f090059
			public const int view = 2131296345;
			
			// aapt resource value: 0x7f090002
			public const int volumeBar = 2131296258;
			
			// aapt resource value: 0x7f090034
			public const int webProgressbar = 2131296308;
			
			// aapt resource value: 0x7f090033
			public const int webProgressbarPane = 2131296307;
			
			// aapt resource value: 0x7f0900a8
			public const int web_view = 2131296424;
			
			// aapt resource value: 0x7f090139
			public const int webView1 = 2131296569;
			
			// aapt resource value: 0x7f09013a
			public const int webViewEula = 2131296570;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			// aapt resource value: 0x7f030000
			public const int audio_bar = 2130903040;
			
			// aapt resource value: 0x7f030024
			public const int bandwidth_check = 2130903076;
			
			// aapt resource value: 0x7f030001
			public const int bandwidth_check_fragment = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int clips_news_cell_item = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int clips_news_fragment = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int clips_player = 2130903044;
			
			// aapt resource value: 0x7f030025
			public const int ClipsNewsFragment = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int ClipsPlayerView = 2130903078;
			
			// aapt resource value: 0x7f030005
			public const int contact_feedback_fragment = 2130903045;
			
			// aapt resource value: 0x7f030027
			public const int contact_feedback_overlay = 2130903079;
			
			// aapt resource value: 0x7f030006
			public const int content_fragment = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int datacenter_fragment = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int details_fragment = 2130903048;
			
			// aapt resource value: 0x7f030028
			public const int details_overlay = 2130903080;
			
			// aapt resource value: 0x7f030009
			public const int details_page = 2130903049;
			
			// aapt resource value: 0x7f030029
			public const int DetailsFragmentLayout = 2130903081;
			
			// aapt resource value: 0x7f03002a
			public const int eula = 2130903082;
			
			// aapt resource value: 0x7f03000a
			public const int eula_screen = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int filter_cell_item = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int filter_overlay = 2130903052;
			
			// aapt resource value: 0x7f03002b
			public const int FilterList = 2130903083;
			
			// aapt resource value: 0x7f03002c
			public const int FilterOverlay = 2130903084;
			
			// aapt resource value: 0x7f03002d
			public const int fragment_live_list = 2130903085;
			
			// aapt resource value: 0x7f03002e
			public const int fragment_settings = 2130903086;
			
			// aapt resource value: 0x7f03002f
			public const int fragment_webview = 2130903087;
			
			// aapt resource value: 0x7f030030
			public const int live_event_cell = 2130903088;
			
			// aapt resource value: 0x7f03000d
			public const int live_fragment = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int live_list_item = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int loading_screen = 2130903055;
			
			// aapt resource value: 0x7f030031
			public const int LoadingScreen = 2130903089;
			
			// aapt resource value: 0x7f030010
			public const int login_dialog = 2130903056;
			
			// aapt resource value: 0x7f030032
			public const int LoginDialog = 2130903090;
			
			// aapt resource value: 0x7f030011
			public const int Main = 2130903057;
			
			// aapt resource value: 0x7f030033
			public const int MainPlayerFragmentLand = 2130903091;
			
			// aapt resource value: 0x7f030034
			public const int menu_item = 2130903092;
			
			// aapt resource value: 0x7f030012
			public const int news_notification = 2130903058;
			
			// aapt resource value: 0x7f030035
			public const int newsroom = 2130903093;
			
			// aapt resource value: 0x7f030013
			public const int newsroom_fragment = 2130903059;
			
			// aapt resource value: 0x7f030036
			public const int newsticker = 2130903094;
			
			// aapt resource value: 0x7f030014
			public const int newsticker_fragment = 2130903060;
			
			// aapt resource value: 0x7f030037
			public const int player = 2130903095;
			
			// aapt resource value: 0x7f030015
			public const int player_fragment = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int player_notificaion = 2130903062;
			
			// aapt resource value: 0x7f030038
			public const int player_notification = 2130903096;
			
			// aapt resource value: 0x7f030039
			public const int promo_page = 2130903097;
			
			// aapt resource value: 0x7f030017
			public const int promo_page_fragment = 2130903063;
			
			// aapt resource value: 0x7f030018
			public const int ptrsharp_header = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int settings_fragment = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int settings_InfoService_cell_item = 2130903066;
			
			// aapt resource value: 0x7f03003a
			public const int settings_list_item = 2130903098;
			
			// aapt resource value: 0x7f03001b
			public const int settings_main_fragment = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int settings_sub_fragment = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int share_fragment = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int SocialPageFragment = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int subscription_button_bar = 2130903071;
			
			// aapt resource value: 0x7f03003b
			public const int SubscriptionButton = 2130903099;
			
			// aapt resource value: 0x7f030020
			public const int tab = 2130903072;
			
			// aapt resource value: 0x7f03003c
			public const int tabs = 2130903100;
			
			// aapt resource value: 0x7f030021
			public const int tabs_fragment = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int top_fragment = 2130903074;
			
			// aapt resource value: 0x7f03003d
			public const int Tops = 2130903101;
			
			// aapt resource value: 0x7f030023
			public const int tops_news_clips_cell_item = 2130903075;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			// aapt resource value: 0x7f070006
			public const int app_name = 2131165190;
			
			// aapt resource value: 0x7f070004
			public const int com_crashlytics_android_build_id = 2131165188;
			
			// aapt resource value: 0x7f070007
			public const int email_hint = 2131165191;
			
			// aapt resource value: 0x7f070005
			public const int hello = 2131165189;
			
			// aapt resource value: 0x7f070000
			public const int library_name = 2131165184;
			
			// aapt resource value: 0x7f070009
			public const int message_hint = 2131165193;
			
			// aapt resource value: 0x7f070008
			public const int name_hint = 2131165192;
			
			// aapt resource value: 0x7f070001
			public const int ptrsharp_pull_to_refresh = 2131165185;
			
			// aapt resource value: 0x7f070003
			public const int ptrsharp_refreshing = 2131165187;
			
			// aapt resource value: 0x7f070002
			public const int ptrsharp_release_to_refresh = 2131165186;
			
			// aapt resource value: 0x7f07000a
			public const int textFieldEmailPlaceholder = 2131165194;
			
			// aapt resource value: 0x7f07000b
			public const int textFieldMessagePlaceholder = 2131165195;
			
			// aapt resource value: 0x7f07000c
			public const int textFieldNamePlaceholder = 2131165196;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			// aapt resource value: 0x7f080000
			public const int HoloProgressMedium = 2131230720;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
		
		public partial class Styleable
		{
			
			// aapt resource value: { 0x7f010000,0x7f010001,0x7f010002,0x7f010003,0x7f010004,0x7f010005,0x7f010006,0x7f010007,0x7f010008,0x7f010009,0x7f01000a,0x7f01000b,0x7f01000c }
			public static int[] PullToRefresharpWrapper = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771978,
					2130771979,
					2130771980};
			
			// aapt resource value: 1
			public const int PullToRefresharpWrapper_contentViewId = 1;
			
			// aapt resource value: 12
			public const int PullToRefresharpWrapper_fastScrollThumbWidth = 12;
			
			// aapt resource value: 10
			public const int PullToRefresharpWrapper_headerIconDrawable = 10;
			
			// aapt resource value: 0
			public const int PullToRefresharpWrapper_headerId = 0;
			
			// aapt resource value: 9
			public const int PullToRefresharpWrapper_headerTextColor = 9;
			
			// aapt resource value: 8
			public const int PullToRefresharpWrapper_ptrHeaderBackground = 8;
			
			// aapt resource value: 2
			public const int PullToRefresharpWrapper_pullDownProgressIndicatorId = 2;
			
			// aapt resource value: 4
			public const int PullToRefresharpWrapper_pullDownTension = 4;
			
			// aapt resource value: 11
			public const int PullToRefresharpWrapper_pullEnabled = 11;
			
			// aapt resource value: 5
			public const int PullToRefresharpWrapper_pullToRefreshText = 5;
			
			// aapt resource value: 7
			public const int PullToRefresharpWrapper_refreshingText = 7;
			
			// aapt resource value: 6
			public const int PullToRefresharpWrapper_releaseToRefreshText = 6;
			
			// aapt resource value: 3
			public const int PullToRefresharpWrapper_snapbackDuration = 3;
			
			// aapt resource value: { 0x7f01000d }
			public static int[] TopsFragment = new int[] {
					2130771981};
			
			// aapt resource value: 0
			public const int TopsFragment_clips = 0;
			
			// aapt resource value: 0
			public const int TopsFragment_Clips = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591
