/*
 * Hosts the five main tabs in a TabHost, where tab i uses tag TABS[i], container TAB_IDS[i] and
 * fragment TAB_FRAGMENTS[i]. Each tab change runs one transaction that adds the new tab's
 * fragment, removes the previous one and removes any open overlay. CurrentFragment,
 * CurrentPlaceholder and CurrentTabId record what is showing, so ExchangeCurrentTab can put
 * another fragment into the current tab and AddTabOverlay and RemoveTabOverlay can cover the tab
 * and restore it. Resume and Pause subscribe and unsubscribe the subscription and
 * network-reachability callbacks that refresh the current fragment. The options menu mirrors the
 * settings fragment's info items, and choosing one jumps to the settings tab.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Graphics;
using Android.OS;

using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZalreVia.Control;
using ZalreVia.UI;

namespace SyleNia.UI
{


	public class TabsFragment : ResumableFragment
	{
		private View mRoot;
		private PlayerFragment videoPlayerFragment;

		/// <summary>
		/// Created once in OnCreate and emptied on every Resume.
		/// </summary>
		public List<Func<bool>> BackStack;

		//Overlay fragment tags
		public const String FILTER_FRAGMENT_TAG = "filter_fragment";
		public const String SETTINGS_SUB_FRAGMENT_TAG = "settings_sub_fragment";
		public const String CONTACT_FEEDBACK_FRAGMENT_TAG = "contact_feedback_fragment";
		public const String BANDWIDTH_CHECK_FRAGMENT_TAG = "bandwidth_check_fragment";

		public const int INDEX_LOOP = 4;
		/// <summary>
		/// SETTINGS is 4 because the settings fragment is the fifth entry, index 4, in
		/// TAB_FRAGMENTS.
		/// </summary>
		public enum MenuTab { SETTINGS = 4 }

		public DetailsPageFragment DetailPageFragment{ get; private set; }
		public FilterOverlayFragment FilterFragment{ get; private set; }
		public FilterOverlayFragment FilterFragmentLive{ get; private set; }
		public SettingsSubFragment settingsSubFragment {get; private set;}
		public ContactFeedbackFragment contactFeedbackFragment {get; set;}
		public BandwidthCheckFragment bandwidthCheckFragment {get; set;}

		internal TabHost mTabHost;
		/// <summary>
		/// -1 means no tab has been shown yet, so the first updateTab call has no previous fragment
		/// to remove.
		/// </summary>
		private int mCurrentTab = -1;

		public Fragment dataCenterFragment;
		public Fragment liveFragment;
		public Fragment newsFragment;
		public Fragment clipsNewsFragment;
		public Fragment settingFragment;
		private const string TAG = "FragmentTabs";
		public readonly List<string> TABS = new List<string> { "tab1", "tab2", "tab3", "tab4", "tab5" };
		public readonly List<int> TAB_IDS = new List<int> { Resource.Id.container1, Resource.Id.container2, Resource.Id.container3, Resource.Id.container4, Resource.Id.container5 };

		/// <summary>
		/// Built in OnCreateView in the same order as TABS and TAB_IDS.
		/// </summary>
		public Fragment[] TAB_FRAGMENTS;

		private Fragment CurrentFragment{ get; set; }
		public Fragment CurrentOverlay { get; private set; }
		private string CurrentTabId { get; set; }
		private int CurrentPlaceholder { get; set; }
		
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			if (BackStack == null)
			{
				BackStack = new List<System.Func<bool>>();
			}
			// The overlay fragments are replaced by new instances on each OnCreate, unlike
			// BackStack, which is kept if it exists.
			FilterFragment = new FilterOverlayFragment ();
			FilterFragmentLive = new FilterOverlayFragment ();
			settingsSubFragment = new SettingsSubFragment();
			DetailPageFragment = new DetailsPageFragment();
			contactFeedbackFragment = new ContactFeedbackFragment();
			bandwidthCheckFragment = new BandwidthCheckFragment();
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			mRoot = inflater.Inflate (Resource.Layout.tabs, container, false);

			mTabHost = (TabHost)mRoot.FindViewById (Android.Resource.Id.TabHost);
			// The assignments inside the initializer put the same instances into the named fields
			// and the array; for example, clipsNewsFragment is TAB_FRAGMENTS[1].
			TAB_FRAGMENTS = new Fragment[] { 
				newsFragment = new NewsroomFragment (),
				clipsNewsFragment = new ClipsNewsFragment (),
				liveFragment = new LiveFragment (),
				dataCenterFragment = new DatacenterFragment (),
				settingFragment = new SettingsFragment ()
			};

			// Subscribed before setupTabs, so the TabHost's selection of the first tab as tabs are
			// added already runs through HandleTabChanged.
			mTabHost.TabChanged += HandleTabChanged;

			setupTabs ();

			HasOptionsMenu = true;

			return mRoot;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			// Once mTabHost is nulled here, a pending delayed re-enable from updateTab finds null
			// and does nothing.
			UIUtils.ClearAndDispose (mRoot, mTabHost);
			mRoot = null;
			mTabHost = null;
		}

		public override void Resume ()
		{
			BackStack.Clear ();
			AppLogic.Instance.Subcribed += HandleSubcribed;

			//Workaround for making "Subscribe" banner really go away if it's not needed
			if (AppLogic.Instance.SubscriptionManager.IsSubscribed ()) {
				(this.FragmentManager.FindFragmentById (Resource.Id.subscribe_button) as SubscriptionButtonFragment).HideSubscribeButton ();
			}

			// Refresh(bool) is the callback; it refreshes the current fragment only when the
			// network is reachable.
			AppLogic.TrackNetworkReachability (this.Refresh);
		}

		void HandleSubcribed (bool obj)
		{
			// The refresh runs on the application's synchronization context rather than on the
			// thread that raised Subcribed.
			Android.App.Application.SynchronizationContext.Post (_ => {
				if(CurrentFragment is ResumableFragment) {
					(CurrentFragment as ResumableFragment).Refresh();
				}
			}, null);
		}

		public void Refresh (bool reachable)
		{
			if(reachable && CurrentFragment is ResumableFragment) {
				(CurrentFragment as ResumableFragment).Refresh();
			}
		}

		public override void Pause ()
		{
			AppLogic.Instance.Subcribed -= HandleSubcribed;
			AppLogic.StopTrackingNetworkReachability ();
		}

		public override void Refresh ()
		{

		}

		public void SetCurrentTab (int nr)
		{
			// Selecting a different tab raises TabChanged, which leads to updateTab.
			mTabHost.CurrentTab = nr;
		}
		
		void HandleTabChanged (object sender, TabHost.TabChangeEventArgs e)
		{
			var tabId = e.TabId;
			
			Log.Debug (TAG, "onTabChanged(): tabId=" + tabId);
			
			var tabNr = TABS.IndexOf (tabId);
			updateTab (tabId, TAB_IDS [tabNr]);
			// Updated only after updateTab, which still needs the old index to remove the previous
			// tab's fragment.
			mCurrentTab = tabNr;
		}

		private void setupTabs ()
		{
			mTabHost.Setup ();

			mTabHost.AddTab (newTab (TABS [0], AppLogic.Instance.GlobalConfig.GetStrings().GetString ("labelNavig1"), TAB_IDS [0], Resource.Drawable.menu1));
			mTabHost.AddTab (newTab (TABS [1], AppLogic.Instance.GlobalConfig.GetStrings().GetString ("labelNavig2"), TAB_IDS [1], Resource.Drawable.menu2));
			mTabHost.AddTab (newTab (TABS [2], AppLogic.Instance.GlobalConfig.GetStrings().GetString ("labelNavig3"), TAB_IDS [2], Resource.Drawable.menu3));
			mTabHost.AddTab (newTab (TABS [3], AppLogic.Instance.GlobalConfig.GetStrings().GetString ("labelNavig4"), TAB_IDS [3], Resource.Drawable.menu4));
			mTabHost.AddTab (newTab (TABS [4], AppLogic.Instance.GlobalConfig.GetStrings().GetString ("labelNavig5"), TAB_IDS [4], Resource.Drawable.menu5));

		}

		TabHost.TabSpec newTab (string tag, string label, int tabContentId, int imageResourceId)
		{
			Log.Debug (TAG, "buildTab(): tag=" + tag);

			// The tab content view is passed only as the parent for layout parameters; with false
			// the indicator is not attached to it.
			View indicator = LayoutInflater.From (this.Activity).Inflate (Resource.Layout.menu_item, (ViewGroup)mRoot.FindViewById (Android.Resource.Id.TabContent), false);
			var labelView = (TextView)indicator.FindViewById (Resource.Id.textView1_1);
			labelView.Text = label;
			labelView.SetTypeface(GlobalConstants.Font.SKY_TEXT_MEDIUM,TypefaceStyle.Normal);
			labelView.SetTextSize (Android.Util.ComplexUnitType.Dip, 11.5f);
			var iconView = (ImageView)indicator.FindViewById (Resource.Id.imageView2);
			iconView.SetImageResource (imageResourceId);

			TabHost.TabSpec tabSpec = mTabHost.NewTabSpec (tag);
			tabSpec.SetIndicator (indicator);
			// The tab shows the container view with this id; updateTab places the fragment into
			// it.
			tabSpec.SetContent (tabContentId);
			return tabSpec;
		}

		

		private void updateTab (string tabId, int placeholder)
		{
			// Passing true makes GetTotalMemory force a collection before it reports, so every tab
			// switch pays for a full GC.
			NonBlockingConsole.WriteLine ("Free mem: {0}", GC.GetTotalMemory (true));

			var fm = FragmentManager;

			var ft = fm.BeginTransaction ();

			var idx = TABS.IndexOf (tabId);

			//prevent back stack
			ft.DisallowAddToBackStack ();

			// Tab clicks are blocked while the switch is committed; the delayed post at the end
			// turns them back on after 300 ms.
			mTabHost.TabWidget.Enabled = false;

			CurrentFragment = TAB_FRAGMENTS [idx] as ResumableFragment;
			CurrentPlaceholder = placeholder;
			CurrentTabId = tabId;

			// Adding under the tab tag lets other code find the fragment with FindFragmentByTag.
			ft.Add (placeholder, CurrentFragment, tabId);

			// Leaving a details-page overlay also resets the clips fragment's restored tab state
			// and the live fragment's filter before the overlay is removed.
			if(CurrentOverlay != null)
			{
				//Reset detail page search when switching to detail page in next tab
				if (CurrentOverlay is DetailsPageFragment) {
					(clipsNewsFragment as ClipsNewsFragment).ResetRestoreTabState ();
					(liveFragment as LiveFragment).ResetFilter();
				}
				ft.Remove (CurrentOverlay);
			}
			//Hides all overlay fragments
			if(FragmentManager.FindFragmentById(Resource.Id.tab_overlay_container) is SocialPageFragment
				&& (FragmentManager.FindFragmentById(Resource.Id.tab_overlay_container) as SocialPageFragment)
				.IsAdded) {
				ft.Remove(FragmentManager.FindFragmentById(Resource.Id.tab_overlay_container) as SocialPageFragment);
			}
			if(FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) is SettingsSubFragment
				&& (FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as SettingsSubFragment)
				.IsAdded) {
				ft.Remove(FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as SettingsSubFragment);
			}
			if(FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) is ContactFeedbackFragment
				&& (FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as ContactFeedbackFragment)
				.IsAdded) {
				ft.Remove(FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as ContactFeedbackFragment);
			}
			if(FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) is BandwidthCheckFragment
				&& (FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as BandwidthCheckFragment)
				.IsAdded) {
				ft.Remove(FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as BandwidthCheckFragment);
			}

			// Removes the previous tab's fragment; this is skipped on the first switch, while
			// mCurrentTab is still -1.
			if (this.mCurrentTab >= 0)
				ft.Remove (TAB_FRAGMENTS [mCurrentTab]);

			ft.Commit ();
			
			if(videoPlayerFragment == null)
				videoPlayerFragment = FragmentManager.FindFragmentByTag ("player_fragment") as PlayerFragment;
			
			if (videoPlayerFragment != null) {
				// The player gets true only when the newsroom tab, index 0, is selected.
				videoPlayerFragment.SwitchLayout(TABS.IndexOf (tabId) == 0);
			}

			if (mTabHost != null) {
				mTabHost.PostDelayed (() => {
					// Checked again because OnDestroyView may null mTabHost before the 300 ms
					// delay ends.
					if (mTabHost != null) {
						mTabHost.TabWidget.Enabled = true;
					}
				}, 300);
			}
		}
		
		
		
		
		/// <summary>
		/// Replaces what is shown in the current tab's placeholder with toExchange. When backable,
		/// the outgoing fragment is stored as its BackFragment. CurrentFragment then points at the
		/// new fragment, so later overlays and RemoveTabOverlay act on it.
		/// </summary>
		public Fragment ExchangeCurrentTab (Fragment toExchange, bool backable = true)
		{
			NonBlockingConsole.WriteLine ("Free mem: {0}", GC.GetTotalMemory (true));

			var fm = FragmentManager;
			
			if(toExchange is ResumableFragment && backable == true) 
				(toExchange as ResumableFragment).BackFragment = CurrentFragment;
			
			var ft = fm.BeginTransaction ();
			
			//prevent back stack
			ft.DisallowAddToBackStack ();
			
			ft.Remove (toExchange);
			ft.Replace (CurrentPlaceholder, toExchange, CurrentTabId);
			ft.SetTransition (FragmentTransaction.TransitFragmentFade);
			
			ft.Commit ();
			
			CurrentFragment = toExchange;
			return CurrentFragment;
		}
		
		/// <summary>
		/// Removes the current tab fragment, puts toAdd into the given container and records it as
		/// CurrentOverlay. RemoveTabOverlay and the next tab change remove it again.
		/// </summary>
		public void AddTabOverlay(int overlayContainerId, Fragment toAdd, bool backable = true)
		{
			NonBlockingConsole.WriteLine ("Free mem: {0}", GC.GetTotalMemory (true));
			var fm = FragmentManager;
			
			if(toAdd is ResumableFragment && backable == true) 
				(toAdd as ResumableFragment).BackFragment = CurrentFragment;
			
			var ft = fm.BeginTransaction ();
			
			ft.Remove (CurrentFragment);
			ft.Replace (overlayContainerId, toAdd);
			ft.SetTransition (FragmentTransaction.TransitFragmentFade);
			
			ft.Commit ();
			CurrentOverlay = toAdd;
		}

		public void RemoveTabOverlay()
		{
			// With no overlay recorded there is nothing to restore.
			if (CurrentOverlay == null) return;
			
			NonBlockingConsole.WriteLine ("Free mem: {0}", GC.GetTotalMemory (true));
			var fm = FragmentManager;
			
			var ft = fm.BeginTransaction ();
			
			// Puts the saved CurrentFragment back into its placeholder under the tab tag, in the
			// same transaction that removes the overlay.
			ft.Replace (CurrentPlaceholder, CurrentFragment, CurrentTabId);
			ft.Remove (CurrentOverlay);
			ft.SetTransition (FragmentTransaction.TransitFragmentFade);
			
			ft.Commit();
			CurrentOverlay = null;
		}

		//Add items to Action Bar from options menu
		public override void OnCreateOptionsMenu (IMenu menu, MenuInflater inflater)
		{
			base.OnCreateOptionsMenu (menu, inflater);
			((SettingsFragment)settingFragment).SetInfoServiceItems();
			for (var i = 0; i < ((SettingsFragment)settingFragment).infoSectionData.Count; i++) {
				menu.Add (((SettingsFragment)settingFragment).infoSectionData[i]);
			}
		}

		public override void OnPrepareOptionsMenu (IMenu menu)
		{
			base.OnPrepareOptionsMenu (menu);
		}

		public override bool OnOptionsItemSelected (IMenuItem item)
		{
			// Menu items are matched back to their list position by title text; with duplicate
			// titles, IndexOf picks the first.
			var position = ((SettingsFragment)settingFragment).infoSectionData.IndexOf (item.ToString ());
			// The tab switch is posted, and the list click is posted again inside it, so the
			// settings tab has been selected before ListItemClickAction runs.
			View.Post (() => {
				var tabs = this.FragmentManager.FindFragmentById (Resource.Id.tabs) as TabsFragment;		
				
				tabs.SetCurrentTab ((int)MenuTab.SETTINGS);
				if(View != null){
					View.Post (() => {
						(settingFragment as SettingsFragment).ListItemClickAction(position);
					});
				}
			});
			return base.OnOptionsItemSelected (item);
		}

	}
}
