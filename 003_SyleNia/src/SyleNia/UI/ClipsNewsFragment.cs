/*
 * Shows a tabbed, pull-to-refresh list of news and clip entries, with a category filter overlay
 * that can be opened over it. The meaning of the three tabs depends on GlobalConfig.HasSpecial():
 * with it, tabs 0, 1 and 2 are news, clips and special; without it, they are the combined list,
 * news and clips. Resume subscribes to list, filter and loader events and normally calls
 * HandleFilterSelected(0, null). That call resets the categories and calls Refresh. Refresh picks
 * a loader call from currentListId and filterEnabled, and the results come back through
 * HandleTopsLoaded or HandleCatLoaded, which post the new list into the adapter. Pause removes
 * those subscriptions. restoreTabState, set when an item is opened, keeps the tab and filter
 * through the next OnCreate and Resume.
 */
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Content.Res;
using ZalreVia.UI;
using Android.Text;
using System.Collections.ObjectModel;

using Android.Graphics.Drawables;

namespace SyleNia.UI
{
	public class ClipsNewsFragment : ResumableFragment
	{
		PullToRefresharp.Android.Widget.ListView ClipsNewsContentListView { get; set; }

		/// <summary>
		/// Static, so it is shared by every instance. It is loaded in OnCreateView only while null,
		/// and disposed and nulled in OnDestroyView, which makes the next view load it again.
		/// </summary>
		internal static BitmapDrawable maskImage;
		internal static BitmapDrawable tileImageDrawable;

		private Button alleButton;
		private Button newsButton;
		private Button clipsButton;
		private ImageButton filterButton;

		private ImageView tabsBar;

		private View ClipsNewsListViewBackground { get; set; }

		/// <summary>
		/// The array position doubles as each view's Tag: 0 to 2 are the tabs and 3 is the filter
		/// button, which HandleTouchUpInside checks for.
		/// </summary>
		View[] buttons;

		/// <summary>
		/// Both arrays hold three entries indexed by currentListId, and their order must match
		/// GetFilterType, Refresh and HandleTopsLoaded.
		/// </summary>
		int[] tabBackgrounds;
		int[] tabHeaders;

		/// <summary>
		/// Selected tab, 0 to 2. OnCreate resets it to 0 unless restoreTabState is set.
		/// </summary>
		public int currentListId = 0;

		private const float HEADER_SIZE = 30f;
		private const float HEADER_LEFT_OFFSET = 10f;

		/// <summary>
		/// True after a filter with a non-zero index is chosen. It makes Refresh load by category
		/// and keeps the filter icon lit.
		/// </summary>
		private bool filterEnabled = false;
		/// <summary>
		/// Single category used by the plain news or clips tab while a filter is active.
		/// </summary>
		private string filterCat;

		/// <summary>
		/// The list last handed to the adapter. HandleItemClick indexes it with the clicked
		/// position, so it must stay in step with what the list shows.
		/// </summary>
		internal IList<TopEntry> currentList;

		FilterOverlayFragment filterOverlayFragment;
		/// <summary>
		/// Tracks whether the overlay is shown. filterPressed flips it on every call.
		/// </summary>
		bool openFilter = false;

		/// <summary>
		/// News and clip categories for the combined tab. HandleFilterSelected resets them, or sets
		/// them from a DualFilterCategory.
		/// </summary>
		string topsNewsCat;
		string topsClipCat;

		/// <summary>
		/// News and clip categories for the special tab while a filter is active.
		/// </summary>
		string specialNewsCat;
		string specialClipCat;

		private View view;
		/// <summary>
		/// Set when an item is opened, so returning from the detail or playback keeps the tab
		/// (OnCreate) and skips the filter reset (Resume).
		/// </summary>
		bool restoreTabState = false;

		public ClipsNewsFragment ()
		{
		}

		/// <summary>
		/// Clears the flag, so the next OnCreate falls back to tab 0 and the next Resume resets the
		/// filter.
		/// </summary>
		public void ResetRestoreTabState ()
		{
			restoreTabState = false;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			OmnitureHelper.TrackState ("clipsnews");

			if (!restoreTabState)
				currentListId = 0;

		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// When the activity is finishing, returns a bare view without inflating the layout or
			// setting any of the fields below.
			if(Activity.IsFinishing)
				return new View(inflater.Context);
			view = inflater.Inflate(Resource.Layout.ClipsNewsFragment, container, false);

			if (maskImage == null)
			{
				maskImage = Resources.GetDrawable(Resource.Drawable.mask_arrow) as BitmapDrawable;
				tileImageDrawable = Resources.GetDrawable(Resource.Drawable.corners) as BitmapDrawable;
			}
			topsNewsCat = AppLogic.Instance.GlobalConfig.GetTopNewsID();
			topsClipCat = AppLogic.Instance.GlobalConfig.GetTopClipsID();

			alleButton = (Button)view.FindViewById (Resource.Id.clips_news_tab_both);
			newsButton = (Button)view.FindViewById (Resource.Id.clips_news_tab_news);
			clipsButton = (Button)view.FindViewById (Resource.Id.clips_news_tab_clips);
			filterButton = (ImageButton)view.FindViewById (Resource.Id.clip_news_tab_filter_button);
			tabsBar = (ImageView)view.FindViewById (Resource.Id.clipsnews_tabsbar);
			this.ClipsNewsListViewBackground = view.FindViewById (Resource.Id.clip_news_items_background);

			// The buttons are fully transparent. The visible tab header comes from the tabsBar
			// background, which is set from tabHeaders.
			alleButton.Alpha = 0;
			newsButton.Alpha = 0;
			clipsButton.Alpha = 0;

			// Picks header and overlay images for the current tab mode. Index 2 is the special tab
			// with HasSpecial(), while index 0 is the combined tab without it.
			if (AppLogic.Instance.GlobalConfig.HasSpecial())
			{
				tabHeaders = new int[] 
				{ 
				Resource.Drawable.clip_news_head_stories, 
				Resource.Drawable.clip_news_head_clips,
				Resource.Drawable.clip_news_head_special};

				tabBackgrounds = new int[] 
				{ 
				Resource.Drawable.news_overlay,
				Resource.Drawable.clip_overlay,
				Resource.Drawable.special_overlay};
			} else
			{
				tabHeaders = new int[] 
				{ 
				Resource.Drawable.stories_and_clips_headline, 
				Resource.Drawable.story_headline,
				Resource.Drawable.clip_headline};

				tabBackgrounds = new int[] 
				{ 
				Resource.Drawable.news_and_clips_overlay,
				Resource.Drawable.news_overlay,
				Resource.Drawable.clip_overlay};
			}

			buttons = new View[]{alleButton, newsButton, clipsButton, filterButton};

			for (int i = 0; i < buttons.Length; i++)
			{
				// The tag lets one shared Click handler tell which view was pressed.
				buttons[i].Tag = i;
				buttons [i].Click += HandleTouchUpInside;
			}


			ClipsNewsContentListView =  view.FindViewById<PullToRefresharp.Android.Widget.ListView>(Resource.Id.clipsnews_content_list_view);

			filterButton.SetImageResource(Resource.Drawable.editorial_filter);		
			ClipsNewsContentListView.Adapter = new ClipsNewsAdapter(this,inflater);

			// The overlay is owned by the TabsFragment under Resource.Id.tabs and is only shown or
			// removed here.
			filterOverlayFragment = (FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).FilterFragment;
			filterButton.Enabled = true;
			// An indeterminate spinner, 30 dp high with a 6 dp top margin, is added to the list's
			// grandparent and set as its EmptyView, so it is shown while the adapter has no rows.
			// The using blocks release the managed wrappers only; the view stays in the layout.
			using (var progress = new ProgressBar(inflater.Context)
			{
				Indeterminate=true,
			})
			using (var progressParams = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.FillParent,(int)TypedValue.ApplyDimension(ComplexUnitType.Dip, HEADER_SIZE, inflater.Context.Resources.DisplayMetrics)))
			{
				progressParams.TopMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 6f, inflater.Context.Resources.DisplayMetrics);
				(ClipsNewsContentListView.Parent.Parent as ViewGroup).AddView(progress, progressParams);
				ClipsNewsContentListView.EmptyView = progress;
			}

			// Uses currentListId as left by OnCreate, so a restored tab gets its own header and
			// background.
			tabsBar.SetBackgroundResource(tabHeaders[currentListId]);

			ClipsNewsListViewBackground.SetBackgroundResource(tabBackgrounds[currentListId]);


			return view;
		}


		public override void OnDetach ()
		{
			base.OnDetach ();
		}

		/// <summary>
		/// Disposes and detaches the adapter first, then the views and the shared static drawables.
		/// Everything is nulled afterwards, so later calls see null references.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			if (this.ClipsNewsContentListView != null)
			{
				UIUtils.ClearAndDispose(ClipsNewsContentListView.Adapter);
				ClipsNewsContentListView.Adapter = null;
			}
			UIUtils.ClearAndDispose(view,
			                        maskImage,
			                        tileImageDrawable,
			                        alleButton, 
			                        newsButton,
			                        clipsButton,
			                        filterButton,
			                        tabsBar,
			                        ClipsNewsListViewBackground,

			                        ClipsNewsContentListView);
			UIUtils.ClearAndDispose (buttons);


			maskImage = null;
			tileImageDrawable = null;

			tileImageDrawable = null;

			alleButton = null;
			newsButton = null;
			clipsButton = null;
			filterButton = null;
			tabsBar = null;

			ClipsNewsListViewBackground = null;

			ClipsNewsContentListView = null;

			buttons = null;
			view = null;
		}


		/// <summary>
		/// A combined list is built only when both News and Clips are present. Sorting ascending by
		/// publish date and then reversing gives newest first: Mon, Wed, Tue sorts to Mon, Tue, Wed
		/// and ends as Wed, Tue, Mon. Entries that are null sort first and so end up last.
		/// </summary>
		void HandleTopsLoaded (object sender, TopsLoadedEventArgs e)
		{
			if(View == null)
				return;
			
			List<TopEntry> allListTemp = null;
			if (e.News != null && e.Clips != null)
			{
				allListTemp = new List<TopEntry> ();
				if (e.News != null)
				allListTemp.AddRange (e.News);
				if (e.Clips != null)
				allListTemp.AddRange (e.Clips);
				allListTemp.Sort (new CompareClipsNews ());
				allListTemp.Reverse ();
			}

			// Applies the result inside Post, so the adapter is changed on the UI thread, and
			// checks again for a destroyed view.
			ClipsNewsContentListView.Post (() =>
			{
				if (ClipsNewsContentListView == null)
					return; //cant do anything anyways

				var oldList = currentList;
				// Picks the part that matches the tab: the combined list goes to tab 2 with
				// HasSpecial() and to tab 0 without it. If that part is null, currentList stays as
				// it was.
				if (AppLogic.Instance.GlobalConfig.HasSpecial ())
				{
					if (currentListId == 0 && e.News != null)
						currentList = e.News;
					else if (currentListId == 1 && e.Clips != null)
						currentList = e.Clips;
					else if (currentListId == 2 && allListTemp != null)
						currentList = allListTemp;
				} else
				{
					if (currentListId == 0 && allListTemp != null)
						currentList = allListTemp;
					else if (currentListId == 1 && e.News != null)
						currentList = e.News;
					else if (currentListId == 2 && e.Clips != null)
						currentList = e.Clips;
				}

				// The adapter is only rebound when the reference changed, but the pull indicator
				// is always stopped.
				if (oldList != currentList)
				{
					(ClipsNewsContentListView.Adapter as ClipsNewsAdapter).ClipsNewsList = currentList as List<TopEntry>;
					(ClipsNewsContentListView.Adapter as BaseAdapter).NotifyDataSetChanged ();
				}
				ClipsNewsContentListView.OnRefreshCompleted ();
				return;

			});
		}

		void HandleTopsTriggered ()
		{
		}

		/// <summary>
		/// Tag 3 is the filter button. Any other tag is a tab index passed to switchTab.
		/// </summary>
		void HandleTouchUpInside (object sender, EventArgs e)
		{
			int index = (int)((sender as View).Tag);
			if (index == 3)
				filterPressed ();
			else
			{
				switchTab (index);
			}

		}

		/// <summary>
		/// Toggles the overlay: it is placed into the placeholder if not yet added, otherwise
		/// removed, with slide animations either way. openFilter and the icon follow each call.
		/// </summary>
		void filterPressed ()
		{

			var fm = this.FragmentManager;
			var fragmentTransaction = fm.BeginTransaction ();
			fragmentTransaction.SetCustomAnimations(Resource.Animator.slide_in, Resource.Animator.slide_out);
			if (!filterOverlayFragment.IsAdded) {
				fragmentTransaction.Replace (Resource.Id.cliptabs_fragment_placeholder, filterOverlayFragment, "filter_fragment");
			} else {
				fragmentTransaction.Remove (filterOverlayFragment);
			}
			fragmentTransaction.Commit ();
			openFilter = !openFilter;
			SetFilterButtonIcon ();

		}

		/// <summary>
		/// Scrolls to the top and swaps the header and background. It retargets the overlay's
		/// filter type and closes the overlay if open, refreshing its data. Then it resets the
		/// filter and reloads through HandleFilterSelected(0, null).
		/// </summary>
		public void switchTab (int nr)
		{
			ClipsNewsContentListView.SetSelection (0);

			tabsBar.SetBackgroundResource(tabHeaders[nr]);

			ClipsNewsListViewBackground.SetBackgroundResource(tabBackgrounds[nr]);

			currentListId = nr;

			filterOverlayFragment.FilterType = GetFilterType (nr);
			// filterPressed closes the overlay and clears openFilter, so the HandleFilterSelected
			// call below does not toggle it again.
			if (openFilter) {
				filterPressed ();
				filterOverlayFragment.RefreshData ();
			}
			HandleFilterSelected (0, null);

			filterButton.Enabled = true;

		}

		/// <summary>
		/// Maps the tab to the overlay's filter type for the current tab mode. Any index outside 0
		/// to 2 falls back to ALL.
		/// </summary>
		FilterOverlayFragment.FILTER_TYPE GetFilterType (int selectedTab)
		{
			if (AppLogic.Instance.GlobalConfig.HasSpecial())
			{
				switch (selectedTab)
				{
				case 0: return FilterOverlayFragment.FILTER_TYPE.NEWS;
				case 1: return FilterOverlayFragment.FILTER_TYPE.CLIPS;
				case 2: return FilterOverlayFragment.FILTER_TYPE.SPECIAL;
				}
			}
			else
				switch (selectedTab)
				{
				case 0: return FilterOverlayFragment.FILTER_TYPE.ALL;
				case 1:	return FilterOverlayFragment.FILTER_TYPE.NEWS;
				case 2: return FilterOverlayFragment.FILTER_TYPE.CLIPS;
				}
			return FilterOverlayFragment.FILTER_TYPE.ALL;
		}

		/// <summary>
		/// Index 0 means reset to the default categories. Any other index applies the category. The
		/// shown list is cleared first, so old rows do not stay visible while the new data loads.
		/// </summary>
		private void HandleFilterSelected (int index, FilterCategory category)
		{
			// Looks like if I cant animate it in a nicer way than just clearing it, so lets just clear it

			HandleCatLoaded (new ReadOnlyCollection<TopEntry> (new List<TopEntry> ()));

			ClipsNewsContentListView.SetSelection (0);

			if (index == 0) {
				//Reset to Tops and Clips by default
				topsNewsCat = AppLogic.Instance.GlobalConfig.HasSpecial () && currentListId == 2 ? AppLogic.Instance.GlobalConfig.GetSpecialNewsCat () : AppLogic.Instance.GlobalConfig.GetTopNewsID ();
				topsClipCat = AppLogic.Instance.GlobalConfig.HasSpecial () && currentListId == 2 ? AppLogic.Instance.GlobalConfig.GetSpecialClipsCat () : AppLogic.Instance.GlobalConfig.GetTopClipsID ();

				filterEnabled = false;
				SetFilterButtonIcon ();

				//reset filteroverlay on all
				filterOverlayFragment.ResetSelection ();
			} else {
				filterEnabled = true;

				// The dual-category tab (special with HasSpecial(), combined without it) expects a
				// DualFilterCategory: Id is the news category and SecondId is the clips category.
				// Every other tab uses category.Id alone.
				if (AppLogic.Instance.GlobalConfig.HasSpecial()) {
					if(currentListId != 2)
						filterCat = category.Id;
					else
					{
						var dualCategory = category as DualFilterCategory;
						specialNewsCat = dualCategory.Id;
						specialClipCat = dualCategory.SecondId;
					}
				}
				else
				{
					if(currentListId != 0)
						filterCat = category.Id;
					else
					{
						var dualCategory = category as DualFilterCategory;
						topsNewsCat = dualCategory.Id;
						topsClipCat = dualCategory.SecondId;
					}
				}
			}

			if (openFilter) {
				filterPressed ();
			}

			//Since we dont have the load trigger, we need to load manually.
			Refresh ();
		}

		/// <summary>
		/// A null entries keeps the current list but still rebinds it and stops the pull indicator.
		/// Nothing is posted once the list view is gone.
		/// </summary>
		void HandleCatLoaded (ReadOnlyCollection<TopEntry> entries)
		{
			if (ClipsNewsContentListView != null)
				ClipsNewsContentListView.Post(() =>
				                              {
				                              	if(entries != null)
				                              		currentList = entries;
													if(ClipsNewsContentListView.Adapter != null)
													{
					                              		(ClipsNewsContentListView.Adapter as ClipsNewsAdapter).ClipsNewsList = currentList as List<TopEntry> ;
					                              		(ClipsNewsContentListView.Adapter as BaseAdapter).NotifyDataSetChanged ();
					                              		ClipsNewsContentListView.OnRefreshCompleted ();
													}
				                              });
		}

		/// <summary>
		/// The icon is lit while a filter is active or while the overlay is open.
		/// </summary>
		void SetFilterButtonIcon ()
		{
			if(filterEnabled)
				filterButton.SetImageResource(Resource.Drawable.editorial_filter_on);
			else
				filterButton.SetImageResource(openFilter?Resource.Drawable.editorial_filter_on:Resource.Drawable.editorial_filter);

		}

		/// <summary>
		/// Each subscription here is undone in Pause. The overlay's filter type is synced to the
		/// kept tab before a possible reset, and restoreTabState is used once and then cleared.
		/// </summary>
		public override void Resume ()
		{
			ClipsNewsContentListView.RefreshActivated += HandleRefreshActivated;

			filterOverlayFragment.FilterSelected += HandleFilterSelected;


			ClipsNewsContentListView.ItemClick += HandleItemClick;

			AppLogic.Instance.TopNewsClipsLoader.TopsLoaded += HandleTopsLoaded;
			AppLogic.Instance.TopNewsClipsLoader.TopsTriggered += HandleTopsTriggered;

			filterOverlayFragment.FilterType = GetFilterType (currentListId);

			if(!restoreTabState)
				HandleFilterSelected(0,null);
			SetFilterButtonIcon ();
			restoreTabState = false;

		}

		void HandleRefreshActivated (object sender, EventArgs e)
		{
			onRefresh (true);
		}

		public override void Pause ()
		{
			ClipsNewsContentListView.RefreshActivated -= HandleRefreshActivated;

			ClipsNewsContentListView.ItemClick -= HandleItemClick;

			filterOverlayFragment.FilterSelected -= HandleFilterSelected;

			AppLogic.Instance.TopNewsClipsLoader.TopsLoaded -= HandleTopsLoaded;
			AppLogic.Instance.TopNewsClipsLoader.TopsTriggered -= HandleTopsTriggered;
		}

		/// <summary>
		/// Only a user pull forces a reload.
		/// </summary>
		public void onRefresh (bool user)
		{
			if (user)
				Refresh (true);
		}

		public override void Refresh ()
		{
			Refresh (false);
		}

		/// <summary>
		/// Runs inside View.Post and chooses one loader call. Unfiltered without HasSpecial(): tab
		/// 1 loads news, tab 2 clips, and any other tab the combined list. Filtered single-category
		/// loads report to HandleCatLoaded, and the dual-category loads report to HandleTopsLoaded.
		/// </summary>
		public void Refresh (bool forced)
		{
			if(View == null)
				return;
			View.Post (() =>
			           {
				if (ClipsNewsContentListView == null)
					return;
				if (filterEnabled)
				{
					if (AppLogic.Instance.GlobalConfig.HasSpecial())
					{
						switch (currentListId) {
						case 0:
							AppLogic.Instance.TopNewsClipsLoader.LoadNewsFromCategory (filterCat, HandleCatLoaded, forced); 
							break;
						case 1:
							AppLogic.Instance.TopNewsClipsLoader.LoadClipsFromCategory (filterCat,  HandleCatLoaded, forced);
							break;
						case 2:
							AppLogic.Instance.TopNewsClipsLoader.LoadFilteredTopData (specialNewsCat, specialClipCat, HandleTopsLoaded, forced);
							break;
						}
					}
					else
						switch (currentListId) {
						case 1:
							AppLogic.Instance.TopNewsClipsLoader.LoadNewsFromCategory (filterCat, HandleCatLoaded, forced); 
							break;
						case 2:
							AppLogic.Instance.TopNewsClipsLoader.LoadClipsFromCategory (filterCat,  HandleCatLoaded, forced);
							break;
						default:
							AppLogic.Instance.TopNewsClipsLoader.LoadFilteredTopData (topsNewsCat, topsClipCat, HandleTopsLoaded, forced);
							break;
						}
				} else {
					if (AppLogic.Instance.GlobalConfig.HasSpecial())
					{
						switch (currentListId) {
						case 0:
							AppLogic.Instance.TopNewsClipsLoader.LoadAllNews (HandleTopsLoaded, forced);
							break;
						case 1:
							AppLogic.Instance.TopNewsClipsLoader.LoadAllClips (HandleTopsLoaded, forced);
							break;
						case 2:								
							var specialNews = AppLogic.Instance.GlobalConfig.GetSpecialNewsCat ();
							var specialClips = AppLogic.Instance.GlobalConfig.GetSpecialClipsCat ();
							AppLogic.Instance.TopNewsClipsLoader.LoadFilteredTopData (specialNews, specialClips, HandleTopsLoaded, forced);
							break;
						}
					} else
						switch (currentListId) {
						case 1:
							AppLogic.Instance.TopNewsClipsLoader.LoadAllNews (HandleTopsLoaded, forced);
							break;
						case 2:
							AppLogic.Instance.TopNewsClipsLoader.LoadAllClips (HandleTopsLoaded, forced);
							break;
						default:
							AppLogic.Instance.TopNewsClipsLoader.LoadAllClipsNews (HandleTopsLoaded, forced);
							break;
						}
				}
			});
		}

		public override void OnHiddenChanged (bool hidden)
		{
			base.OnHiddenChanged (hidden);

		}

		/// <summary>
		/// Sets restoreTabState so coming back keeps the tab. A disabled clip switches TabsFragment
		/// to tab 4. Any other clip is played once its details load. A non-clip entry opens the
		/// detail page over the whole currentList, starting at the tapped position.
		/// </summary>
		void HandleItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			restoreTabState = true;
			TopEntry data = currentList [e.Position];
			if (data is TopClipsEntry)
			{
				//check if clip is disabled
				if (data.Disabled)
				{
					var parent = FragmentManager.FindFragmentById (Resource.Id.tabs) as TabsFragment;
					parent.SetCurrentTab (4);
				}
				else
				{
					AppLogic.Instance.TopNewsClipsLoader.LoadDetailsForClip (data.ArticleID, (TopClipsEntry detailedEntry) =>
					                                                         {
						
						AndroidVideoAudioPlayer.PlaybackClip (Activity,detailedEntry);
					});
				}
			}
			else
			{
				var parent = FragmentManager.FindFragmentById (Resource.Id.tabs) as TabsFragment;
				parent.DetailPageFragment.SetNewTopEvents (currentList);
				parent.AddTabOverlay (Resource.Id.tabs_overlay, parent.DetailPageFragment.SetStartIndex (e.Position), true);
			}
		}

		/// <summary>
		/// Orders entries by ArticlePublishedDate, oldest first, with null entries before all
		/// others.
		/// </summary>
		public class CompareClipsNews : IComparer<TopEntry>
		{
			public int Compare (TopEntry x, TopEntry y)
			{
				if ((x == null) && (y == null))
				{
					return 0;
				}
				if ((x == null) && (y != null))
				{
					return -1;
				}
				if ((x != null) && (y == null))
				{
					return 1;
				}

				return x.ArticlePublishedDate.CompareTo (y.ArticlePublishedDate);
			}
		}
	}
}
