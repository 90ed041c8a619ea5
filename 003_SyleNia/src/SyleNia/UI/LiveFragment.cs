/*
 * Shows live events in a pull-to-refresh list with a styled header and a filter overlay shared
 * through TabsFragment. LoadLiveEvents asks the live events loader for channels and for sectioned
 * events under the current filter category; the callbacks hand the data to the adapter and then
 * refresh the list and header on the UI thread. Choosing a filter resets or sets the category,
 * reloads and closes the overlay. Opening an item passes the adapter's event list to the detail
 * page, and restoreFilterState tells the next Resume whether to keep the active filter or reset
 * it.
 */
using System;
using System.Collections.ObjectModel;

using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;

using Android.Support.V4.App;

using PullToRefresharp.Android.Widget;
using ListView = PullToRefresharp.Android.Widget.ListView;
using Android.Content;
using Android.Media;
using Android.Views.InputMethods;

using ZalreVia.Control;
using ZalreVia.UI;

using SyleNia.UI;

namespace SyleNia.UI
{
	public class LiveFragment : ResumableFragment
	{
		private ListView listview;
		private View headerView;
		private ImageButton filterButton;
		/// <summary>
		/// Sections from the last load; UpdateLiveView reads only the first one to choose header
		/// color and title.
		/// </summary>
		private ReadOnlyCollection<LiveEventSection>  LiveEvents;
		private LetterSpacingTextView headerTextView;

		/// <summary>
		/// filterEnabled marks a non-zero filter index; openFilter tracks whether the overlay is
		/// shown; restoreFilterState makes one Resume keep the filter after returning from a detail
		/// page.
		/// </summary>
		private bool filterEnabled;
		private FilterCategory filterCat;
		private bool openFilter;
		private bool restoreFilterState;

		/// <summary>
		/// Shared overlay owned by TabsFragment; null after OnDestroyView, which makes
		/// LoadLiveEvents do nothing.
		/// </summary>
		private FilterOverlayFragment filterOverlayFragment;

		private View view;

		public LiveFragment()
		{
		}

		public override void OnCreate(Android.OS.Bundle savedInstanceState)
		{
		    base.OnCreate (savedInstanceState);
		    OmnitureHelper.TrackState("liveplaner");
		}

		/// <summary>
		/// Loader callback; the data goes to the adapter first, and only the change notification is
		/// sent to the UI thread, where the view is checked again because it may be gone by then.
		/// </summary>
		private void HandleChannelsLoaded(ReadOnlyCollection<LiveEventChannel> liveEventChannels) 
		{
		    if (View == null) 
		    {
		        return;
		    }
		    ((listview.Adapter as LiveListViewAdapter)).UpdateLiveChannel(liveEventChannels);
		    if (Activity != null) 
		    {
		        Activity.RunOnUiThread (() =>
		            {
		                if (View == null)
		                {
		                    return;
		                }
		                ((listview.Adapter as LiveListViewAdapter)).NotifyDataSetChanged ();
		            });
		    }            
		}

		/// <summary>
		/// Loader callback for sections; besides notifying the list it stores the sections,
		/// rebuilds the header and ends the pull-to-refresh indicator.
		/// </summary>
		private void OnSectionsLoaded(ReadOnlyCollection<LiveEventSection> liveEventSections)
		{
		    if (View == null) 
		    {
		        return;
		    }
		    ((listview.Adapter as LiveListViewAdapter)).UpdateLiveEvents(liveEventSections);
		    if (Activity != null) 
		    {
		        Activity.RunOnUiThread (() =>
		            {
		                if (View == null)
		                {
		                    return;
		                }
		                LiveEvents = liveEventSections;
		                UpdateLiveView(true);
		                listview.OnRefreshCompleted();
		            });
		    }            
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
		    view = inflater.Inflate(Resource.Layout.fragment_live_list, container, false);
		    
		    listview = view.FindViewById<ListView>(Resource.Id.listView1);
		    listview.Adapter = new LiveListViewAdapter(Activity);
		    headerView = view.FindViewById(Resource.Id.headerLayout);
		    headerTextView = view.FindViewById <LetterSpacingTextView >(Resource.Id.textView1);

		    headerTextView.SetTypeface (GlobalConstants.Font.ORBIT_BO, TypefaceStyle.Normal);
		    headerTextView.SetTextSize  (Android.Util.ComplexUnitType.Pt, 9f);
		    headerTextView.SetTextColor (Android.Graphics.Color.White);
		    headerTextView.SetLetterSpacing(-1.0001f);
		    float gradientHeight = headerTextView.Paint.TextSize;

		    // Vertical gradient over the glyph band: grey 173 to 253 and back from half the text
		    // size down to the full size; Clamp keeps the upper half at grey 173.
		    using(Shader shader = new LinearGradient(0, gradientHeight/2, 0, gradientHeight,
		                                    new int[]{ Android.Graphics.Color.Argb(255, 173,173,173), Android.Graphics.Color.Argb(255, 253,253,253), Android.Graphics.Color.Argb(255, 173,173,173)},
		                                                     new float[] { 0, 0.5f, 1 }, Shader.TileMode.Clamp))
		    {
				headerTextView.Paint.SetShader(shader);
		    }

		    headerTextView.SetShadowLayer(2f, 2f, 2f, Android.Graphics.Color.Black);

		    
		    filterButton = view.FindViewById<ImageButton>(Resource.Id.filterbutton);
		    filterOverlayFragment = (FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).FilterFragmentLive;
		    
		    // Indeterminate spinner 30 dp tall with a 6 dp top margin, added to the list's
		    // grandparent; as the EmptyView it shows until the adapter has items.
		    using (ProgressBar progress = new ProgressBar(inflater.Context))
		    {
		        progress.Indeterminate = true;
		        using (RelativeLayout.LayoutParams progressParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 30, inflater.Context.Resources.DisplayMetrics)))
		        {
		            progressParams.AddRule(LayoutRules.AlignTop, (listview.Parent as ViewGroup).Id);
		            progressParams.TopMargin = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 6, inflater.Context.Resources.DisplayMetrics);
		            (listview.Parent.Parent as ViewGroup).AddView(progress, progressParams);
		        }
		        listview.EmptyView = progress;
		    }
		    
		    SetFilterButtonIcon();

		    return view;
		}

		/// <summary>
		/// Clears the flags only; filterCat and the button icon stay until the next filter
		/// selection or Resume.
		/// </summary>
		public void ResetFilter()
		{
			filterEnabled = false;
			restoreFilterState = false;
		}

		public override void OnDestroyView()
		{
		  base.OnDestroyView();
		  (listview.Adapter as LiveListViewAdapter).Dispose();
		  listview.Adapter = null;
		  UIUtils.ClearAndDispose(view, headerView, filterButton, filterButton, listview, headerTextView);
          headerView = null;
          filterButton = null;
          filterButton = null;
          listview = null;
          view = null;
          this.filterOverlayFragment = null;
		  headerTextView = null;
          LiveEvents = null;
		}

		private void HandleFilterClicked (object sender, EventArgs e)
		{
		    filterPressed();
		}

		/// <summary>
		/// Toggles the overlay: replaces the liveListView1 container with it when not added,
		/// otherwise removes it; openFilter flips to match and the icon follows.
		/// </summary>
		private void filterPressed()
		{
		    Android.Support.V4.App.FragmentTransaction transaction = FragmentManager.BeginTransaction();
		    transaction.DisallowAddToBackStack();
		    transaction.SetCustomAnimations(Resource.Animation.filter_slide_down, Resource.Animation.filter_slide_up);
		    if (!filterOverlayFragment.IsAdded) 
		    {
		        transaction.Replace(Resource.Id.liveListView1, filterOverlayFragment, "filter_fragment");
		    } 
		    else 
		    {
		        transaction.Remove(filterOverlayFragment);
		    }
		    transaction.Commit();
		    openFilter = !openFilter;
		    SetFilterButtonIcon ();
		}

		/// <summary>
		/// Icon shows "on" while the overlay is open or a filter is active.
		/// </summary>
		private void SetFilterButtonIcon()
		{
		    filterButton.SetImageResource (openFilter || filterEnabled ? Resource.Drawable.top_bar_filter_on: Resource.Drawable.top_bar_filter_out);
		}

		/// <summary>
		/// Only a user-triggered refresh forces the loader; other calls are ignored.
		/// </summary>
		public void onRefresh(bool user)
		{
			if(user)
				LoadLiveEvents (true);
		}

		public override void Refresh()
		{
			LoadLiveEvents ();
		}

		/// <summary>
		/// Subscribes handlers that Pause removes, points the shared overlay at live filters and
		/// loads data.
		/// </summary>
		public override void Resume()
		{
			filterButton.Click += HandleFilterClicked;
			filterOverlayFragment.FilterSelected += HandleFilterSelected;
			listview.ItemClick += HandleItemClick;
			listview.RefreshActivated += HandleRefreshActivated;

			filterOverlayFragment.FilterType = FilterOverlayFragment.FILTER_TYPE.LIVE;

			LoadLiveEvents ();

			// Without a pending restore the filter resets to index 0, which also triggers a second
			// load with no category.
			if (!restoreFilterState)			
			{
				HandleFilterSelected(0, null);
			}

			SetFilterButtonIcon();
			// Cleared so only the first Resume after a detail page keeps the filter.
			restoreFilterState = false;
		}

		public override void Pause()
		{
			filterButton.Click -= HandleFilterClicked;
			listview.RefreshActivated -= HandleRefreshActivated;
			listview.ItemClick -= HandleItemClick;
			filterOverlayFragment.FilterSelected -= HandleFilterSelected;
		}

		void HandleRefreshActivated (object sender, EventArgs e)
		{
			onRefresh(true);
		}

		/// <summary>
		/// Records whether a filter is active so returning from the detail page keeps it, then
		/// opens the detail overlay at the clicked position.
		/// </summary>
		void HandleItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			if (filterEnabled)
			{
				restoreFilterState = true;
			}
			else
			{
				restoreFilterState = false;
			}
			TabsFragment tabsFragment = FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
			tabsFragment.DetailPageFragment.SetLiveEvents((listview.Adapter as LiveListViewAdapter).EventList);
			tabsFragment.AddTabOverlay(Resource.Id.tabs_overlay, tabsFragment.DetailPageFragment.SetStartIndex(e.Position), true);
		}


		/// <summary>
		/// force is passed through to both loader requests; sections are limited to filterCat,
		/// which is null when no filter is set.
		/// </summary>
		private void LoadLiveEvents(bool force = false)
		{
		    if (filterOverlayFragment != null) 
		    {
		        AppLogic.Instance.LiveEventsLoader.GetLiveEventChannels(HandleChannelsLoaded, force);
                AppLogic.Instance.LiveEventsLoader.GetSectionedEvents(OnSectionsLoaded, force, LiveEventSection.TYPE.ALL, filterCat);
		        filterOverlayFragment.RefreshData();
		    }
		}
		
		/// <summary>
		/// Example: first section TODAY with no category gives the upcoming background but the
		/// labelTodayLive title; only NOW selects the live background.
		/// </summary>
		private void UpdateLiveView(bool refresh = false)
		{
		    headerTextView.Text = string.Empty;
		    bool timeNow = LiveEvents != null && LiveEvents.Count > 0 && LiveEvents [0].SectionType == LiveEventSection.TYPE.NOW;
		    bool timeToday = LiveEvents != null && LiveEvents.Count > 0 && LiveEvents [0].SectionType == LiveEventSection.TYPE.TODAY;
		    headerView.SetBackgroundResource(timeNow ?
		                                     Resource.Drawable.live_gradient_bar_live : 
		                                     Resource.Drawable.live_gradient_bar_upcoming);
		    // A selected category with an Id supplies the title; otherwise the label key comes
		    // from the first section's type.
		    string headerTitle = filterCat != null && filterCat.Id != null ? filterCat.Name : AppLogic.Instance.GlobalConfig.GetStrings().GetString(timeNow ? "labelNowLive" : timeToday ? "labelTodayLive" : "labelUpcomingLiveEvent");
		    headerTextView.Text = headerTitle;
		    if (refresh && View != null)
		    {
		        (listview.Adapter as LiveListViewAdapter).NotifyDataSetChanged ();
		    }
		}
            
		/// <summary>
		/// Scrolls to the top after the list settles, updates filter state and category, reloads,
		/// and closes the overlay if it is open.
		/// </summary>
		void HandleFilterSelected (int index, FilterCategory filterCategory)
		{
		    if (listview != null)
		    {
		        listview.Post (() =>
		        {
		            if (listview != null)
		            {
		                listview.SetSelection (0); 
		            }
		        });
		    }
		    // Index 0 is treated as no filter: the overlay's selection is reset and the icon
		    // returns to off unless the overlay is open.
		    if (index == 0) 
		    {
		        filterOverlayFragment.ResetSelection ();
		        filterEnabled = false;
		    }
		    else 
		    {
		        filterEnabled = true;
		    }
			    
		    filterCat = filterCategory;
			    
		    LoadLiveEvents ();
		    // filterPressed also flips openFilter back to false, so the icon update below sees the
		    // closed state.
		    if (openFilter)
		    {
		        filterPressed ();
		    }
		    SetFilterButtonIcon ();
		}
	}
}
