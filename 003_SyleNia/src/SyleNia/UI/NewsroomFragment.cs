/*
 * Shows the newsroom screen, which holds two TopsFragment children (news and clips) in two
 * containers, plus an optional special panel. The children are created once in OnAttach, added to
 * their containers in each OnStart and removed in each OnStop, so they come and go with this
 * fragment's visible lifetime. The panel's open state lives in SpecialIsActive and is copied to
 * AppLogic.Instance.IsSpecialActive on every toggle, so a recreated view reopens the same way.
 * Clicks, single taps and flings on the panel buttons all route to one toggle method. Resume loads
 * top data for the special categories and writes the first qualifying entry's name into the panel.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using ZalreVia.UI;
using System.Linq;
using Android.Graphics;
using Android.App;
using Android.Graphics.Drawables;


namespace SyleNia.UI
{
	public class NewsroomFragment : ResumableFragment, GestureDetector.IOnGestureListener
	{

		/// <summary>
		/// The special views are looked up only when the global config reports a special; otherwise
		/// they stay null, and the click handler and OnDestroyView check for that.
		/// </summary>
		Button SpecialButton;
		Button SpecialButtonClose;

		RelativeLayout SpecialLayout;
		ImageView SpecialBanner;

		/// <summary>
		/// Read from AppLogic in OnCreate and written back on every toggle, so the panel keeps its
		/// state across view recreation.
		/// </summary>
		bool SpecialIsActive;

		View view;
		/// <summary>
		/// Both child fragments are created in OnAttach and outlive the view; OnStart re-adds them
		/// each time.
		/// </summary>
		TopsFragment newsFragment;
		TopsFragment clipsFragment;

		/// <summary>
		/// The JNI constructor lets the Android runtime build a managed wrapper around an existing
		/// Java object.
		/// </summary>
		public NewsroomFragment (IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)	{
			init ();
		}

		public NewsroomFragment ()
		{
			init ();
		}

		void init ()
		{
						
		}
		
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			OmnitureHelper.TrackState ("newsroom");
		    SpecialIsActive = AppLogic.Instance.IsSpecialActive;
		}
		
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.newsroom, container, false);
			// Stops the view from saving its own state and from being saved when its parent saves.
			view.SaveEnabled = false;
			view.SaveFromParentEnabled = false;
			if (view != null && AppLogic.Instance.GlobalConfig.HasSpecial ()) {
				SpecialButton = view.FindViewById<Button> (Resource.Id.button1);
				SpecialButtonClose = view.FindViewById<Button> (Resource.Id.button2);
				SpecialLayout = view.FindViewById<RelativeLayout> (Resource.Id.specialLayout);
				SpecialBanner = SpecialLayout.FindViewById<ImageView> (Resource.Id.imageView1);
				
				// The open button is shown by default; the block below swaps in the close button
				// when the panel was left open.
				SpecialButton.Visibility = ViewStates.Visible;

				SpecialButton.Click += OnSpecialButtonClicked;
				SpecialButtonClose.Click += OnSpecialButtonClicked;
				SpecialBanner.Click += OnSpecialImageClicked;
					// Raw touches on both buttons also go to the gesture detector, so a tap-up or
					// a fling reaches OnSingleTapUp or OnFling and toggles the panel.
					SpecialButton.Touch += HandleTouchOnButton;
					SpecialButtonClose.Touch += HandleTouchOnButton;
					
					// The detector is created once per fragment instance and reused when the view
					// is rebuilt.
					if(MyGestureDetector == null)
						MyGestureDetector = new GestureDetector (this);

				if (AppLogic.Instance.IsSpecialActive) {
					SpecialLayout.Visibility = ViewStates.Visible;
					SpecialButton.Visibility = ViewStates.Gone;
					SpecialButtonClose.Visibility = ViewStates.Visible;
					SpecialIsActive = true;
				}
			}
			return view;
		}

		void HandleTouchOnButton (object sender, View.TouchEventArgs e)
		{
			MyGestureDetector.OnTouchEvent(e.Event);
		}
		
		public override void OnAttach (Android.App.Activity activity)
		{
			base.OnAttach (activity);
			// Both children are created together, so checking one covers both, and a repeated
			// attach reuses them.
			if (newsFragment == null) {
				newsFragment = new TopsFragment ();
				clipsFragment = new TopsFragment ();
				clipsFragment.NewsType = TopsFragment.TYPE.CLIPS;
				clipsFragment.IsClips = true;
			}
		}
		
		
		/// <summary>
		/// Toggles the panel. When it is open, the layout is hidden, the small background is used
		/// and the open button replaces the close button. When it is closed, the reverse happens
		/// with the large background. Example: flag false gives a visible layout, the open button
		/// gone, the close button visible and the flag true. When SpecialLayout is null, nothing
		/// changes.
		/// </summary>
		private void OnSpecialButtonClicked(object sender, EventArgs e) 
		{
			if (SpecialLayout != null)
			{
				SpecialLayout.Visibility = SpecialIsActive ? ViewStates.Gone : ViewStates.Visible;
				SpecialButton.SetBackgroundResource (SpecialIsActive ? Resource.Drawable.specialbuttonleft : Resource.Drawable.specialbuttonleftlarge);
				
				if (SpecialIsActive)
				{
					SpecialButton.Visibility=ViewStates.Visible;
					SpecialButtonClose.Visibility = ViewStates.Gone;
				}
				else
				{
					SpecialButton.Visibility = ViewStates.Gone;
					SpecialButtonClose.Visibility = ViewStates.Visible;
				}
				
				SpecialIsActive = !SpecialIsActive;
				AppLogic.Instance.IsSpecialActive = SpecialIsActive;
			}
		}	
		
		
		/// <summary>
		/// Switches the tab host to index 1, the clips-news tab, then posts the switch to that
		/// fragment's sub-tab 2 so it runs after the tab change has been handled.
		/// </summary>
		private void OnSpecialImageClicked(object sender, EventArgs e) 
		{
			var tabs = this.FragmentManager.FindFragmentById (Resource.Id.tabs) as TabsFragment;
			
			
			tabs.SetCurrentTab (1);
			
			this.TabsFragment.View.Post( () => {
				(tabs.clipsNewsFragment as ClipsNewsFragment).switchTab( 2);
			} );
		}
		
		public override void OnDestroyView ()
		{
			base.OnDestroyView();
			// Unsubscribes under the same condition the handlers were attached; the SpecialButton
			// check covers views built while no special was configured.
			if (view != null && AppLogic.Instance.GlobalConfig.HasSpecial () && SpecialButton!=null) {
				SpecialButton.Click-= OnSpecialButtonClicked;
				SpecialButton.Touch -= HandleTouchOnButton;
				SpecialButtonClose.Click-= OnSpecialButtonClicked;
				SpecialButtonClose.Touch -= HandleTouchOnButton;
				SpecialBanner.Click-= OnSpecialImageClicked;
			}
			UIUtils.ClearAndDispose(view);
			view = null;
			SpecialBanner = null;
			SpecialLayout = null;
			SpecialButton = null;
			SpecialButtonClose = null;
		}

		public override void Pause ()
		{	
		}

		public override void Refresh ()
		{
			if (newsFragment != null)
				newsFragment.Refresh ();
			if (clipsFragment != null)
				clipsFragment.Refresh ();
		}

		public override void OnStart ()
		{
			base.OnStart ();
			
			// With no view, nothing is added; each OnStart add pairs with the removals in OnStop.
			if (view == null) return;
			
			var ft = FragmentManager.BeginTransaction ();
			ft.DisallowAddToBackStack ();
			ft.Add (Resource.Id.fragment_content_newsroom_news, newsFragment);
			ft.Add (Resource.Id.fragment_content_newsroom_clips, clipsFragment);
			
			
			ft.Commit ();
		}
		
		public override void OnStop ()
		{
			base.OnStop ();
			
			var ft = FragmentManager.BeginTransaction ();
			ft.DisallowAddToBackStack ();
			if (newsFragment != null)
				ft.Remove (newsFragment);
			if (clipsFragment != null)
				ft.Remove (clipsFragment);
			
			// Commit throws once the activity's state has been saved, which OnStop can follow;
			// this variant commits anyway.
			ft.CommitAllowingStateLoss ();
		}
		
		public override void Resume ()
		{
			((PlayerFragment)FragmentManager.FindFragmentByTag ("player_fragment")).SwitchLayout (true);
			if (AppLogic.Instance.GlobalConfig.HasSpecial ())
				AppLogic.Instance.TopNewsClipsLoader.LoadFilteredTopData (AppLogic.Instance.GlobalConfig.GetSpecialNewsCat (), AppLogic.Instance.GlobalConfig.GetSpecialClipsCat (), (sender, e) => {
						if (e.News != null && e.Clips != null) {
							var fullList = new List<TopEntry>(e.News.Count+e.Clips.Count);
							fullList.AddRange(e.News);
							fullList.AddRange(e.Clips);
							// Sorting with CompareClipsNews and then reversing yields that
							// comparer's order flipped.
							fullList.Sort (new ClipsNewsFragment.CompareClipsNews ());
							fullList.Reverse ();
							// Skips leading clip entries that are not highlights, so the result is
							// the first news entry or highlighted clip. Example: [clip,
							// highlighted clip, news] gives the highlighted clip; an empty list
							// gives null.
							var firstHighlight = fullList.SkipWhile(t=>(t.Type == TopEntry.TopEntryType.TopClipsEntry) && !t.IsHighlight).FirstOrDefault();

							if (SpecialLayout != null && firstHighlight != null)
							{
								SpecialLayout.Post ( () => {
									// The runnable can run after OnDestroyView has cleared
									// SpecialLayout, so it checks again.
									if (SpecialLayout == null)
										return;
									var lowerText = SpecialLayout.FindViewById<TextView> (Resource.Id.lowerText);
									
									lowerText.Text = firstHighlight.ArticleNameNoDate;
								} );
							}
						}
				}, false);
		}
		
		/// <summary>
		/// Created in OnCreateView the first time the special panel is set up; only the button
		/// touch handler uses it.
		/// </summary>
		GestureDetector MyGestureDetector = null;

		public bool OnDown (MotionEvent e)
		{
			return false;
		}
		
		public bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			OnSpecialButtonClicked (this, null);
			// Returning true marks the fling as consumed after toggling the panel.
			return true;
		}

		public void OnLongPress (MotionEvent e)
		{

		}
		
		public bool OnScroll (MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			return false;
		}

		public void OnShowPress (MotionEvent e)
		{

		}
		
		public bool OnSingleTapUp (MotionEvent e)
		{
			// A completed single tap toggles the panel just as a fling does.
			OnSpecialButtonClicked (this, null);
			return true;
		}

	}
}
