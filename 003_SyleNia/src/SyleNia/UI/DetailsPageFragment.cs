/*
 * Pages through event details with a ViewPager: each page is a new DetailsFragment for one live
 * event or one top entry. A list handed in through SetNewTopEvents or SetLiveEvents is only
 * staged. Resume applies it, and making one list active clears the other. Resume then tells the
 * adapter the data changed and moves to startIndex. Because GetItemPosition returns PositionNone,
 * every page is rebuilt after that notification. OnDestroyView clears and disposes the pager and
 * the static images shared by DetailsFragment on the UI queue, then drops the lists and forces a
 * garbage collection.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using AndroidPageViewer = Android.Support.V4.View.ViewPager;
using AndroidPageAdapter = Android.Support.V4.View.PagerAdapter;
using AndroidFragmentPageAdapter = Android.Support.V4.App.FragmentPagerAdapter;
using AndroidFragmentPageStateAdapter = Android.Support.V4.App.FragmentStatePagerAdapter;
using AndroidManager = Android.Support.V4.App.FragmentManager;

using ZalreVia.Control;
using ZalreVia.Control.Tops;
using ZalreVia.UI;

using SyleNia.UI;

using Android.Graphics.Drawables;
using Android.Util;

namespace SyleNia {
    namespace UI {
        /// <summary>
        /// A ViewPager subclass that only exposes the constructors. The context-and-attributes
        /// constructor lets a layout inflate it, and the IntPtr/JniHandleOwnership one lets the
        /// Xamarin runtime wrap an existing Java instance.
        /// </summary>
        class DetailsPageViewer : AndroidPageViewer {
            public DetailsPageViewer(Android.Content.Context context) : base(context) { }
            public DetailsPageViewer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public DetailsPageViewer(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs) { }
        }

        /*
         * Details page implemented using the ViewPager
         */
        public class DetailsPageFragment : ResumableFragment {

            public enum TYPE {
                LIVE,
                NEWS_CLIPS
            }

            private View view;
            /// <summary>
            /// The two active lists are never both set: the LiveEvents and TopEvents setters clear
            /// the other one. The adapter uses liveEvents whenever it is non-null.
            /// </summary>
            private IList<LiveEventWithSection> liveEvents = null;
            private IList<TopEntry> topEvents = null;
            /// <summary>
            /// Lists staged by SetNewTopEvents and SetLiveEvents, waiting for the next Resume to
            /// apply them.
            /// </summary>
            private IList<TopEntry> newTopEvents = null;
            private IList<LiveEventWithSection> newLiveEvents = null;
            private DetailsPageViewer detailsPageViewer;

            public DetailsPageFragment()
                : base() {
            }

            public DetailsPageFragment.TYPE Type { get; set; }

            /// <summary>
            /// The page selected on every Resume, not just the first, so returning to the fragment
            /// jumps back to this page.
            /// </summary>
            private int startIndex { get; set; }

            /// <summary>
            /// Returns this, so it can be chained with SetStartIndex.
            /// </summary>
            public DetailsPageFragment SetBackFragment(Android.Support.V4.App.Fragment backFragment) {
                this.BackFragment = backFragment;
                return this;
            }

            public DetailsPageFragment SetStartIndex(int index) {
                startIndex = index;
                return this;
            }

            public override void OnCreate(Bundle savedInstanceState) {
                base.OnCreate(savedInstanceState);
            }

            public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {

                view = inflater.Inflate(Resource.Layout.details_overlay, container, false);

                detailsPageViewer = view.FindViewById<DetailsPageViewer>(Resource.Id.detailsPages);
                // The adapter reads the lists through its reference to this fragment, so its page
                // count follows whichever list is active.
                detailsPageViewer.Adapter = new DetailsFragmentStatePagerAdapter(FragmentManager, this);
                detailsPageViewer.SaveEnabled = false;
                return view;
            }

            public override void OnDestroyView() {
                base.OnDestroyView();

                // The cleanup is queued on the UI thread rather than run now. It disposes the
                // pager, then disposes and nulls DetailsFragment's static images so no field keeps
                // pointing at disposed objects.
                View.Post(() => {
                    detailsPageViewer.Adapter = null;
                    detailsPageViewer.Dispose();
                    detailsPageViewer = null;

                    UIUtils.DestroyImages(DetailsFragment.maskImage,
                                DetailsFragment.tileLiveImage,
                                DetailsFragment.tileEventImage,
                                DetailsFragment.defImageNormal,
                                DetailsFragment.defImagePressed);

                    UIUtils.DestroyImages(DetailsFragment.defPressedMask);

                    UIUtils.ClearAndDispose(DetailsFragment.tileImageDrawable,
                                DetailsFragment.defPressedMaskImage,
                                DetailsFragment.highlightImage,
                                DetailsFragment.imagePlayPressed,
                                DetailsFragment.imagePlayNormal,
                                DetailsFragment.imagePlayDisabled);

                    DetailsFragment.defPressedMask = null;
                    DetailsFragment.defImagePressed = null;
                    DetailsFragment.defImageNormal = null;
                    DetailsFragment.tileEventImage = null;
                    DetailsFragment.tileLiveImage = null;
                    DetailsFragment.maskImage = null;
                    DetailsFragment.highlightImage = null;
                    DetailsFragment.imagePlayDisabled = null;
                    DetailsFragment.imagePlayNormal = null;
                    DetailsFragment.defPressedMaskImage = null;
                    DetailsFragment.imagePlayPressed = null;
                    DetailsFragment.tileImageDrawable = null;
                });

                UIUtils.ClearAndDispose(view);
                view = null;
                liveEvents = null;
                topEvents = null;
                newTopEvents = null;
                newLiveEvents = null;
                
                // Forces a collection right after the view, the lists and the image references are
                // released.
                System.GC.Collect();
            }

            private class DetailsFragmentStatePagerAdapter : AndroidFragmentPageStateAdapter {
                private DetailsPageFragment fragment;

                public DetailsFragmentStatePagerAdapter(AndroidManager fm, DetailsPageFragment fragment)
                    : base(fm) {
                    this.fragment = fragment;
                }

                /// <summary>
                /// Drops the back-reference to the fragment when disposed. Count and GetItem must
                /// not be called after that.
                /// </summary>
                protected override void Dispose(bool disposing) {
                    base.Dispose(disposing);
                    this.fragment = null;
                }

                public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) {
                    base.DestroyItem(container, position, @object);
                }

                public override void DestroyItem(View container, int position, Java.Lang.Object @object) {
                    base.DestroyItem(container, position, @object);
                }

                /// <summary>
                /// Builds a new page each time. Example: with 5 entries, position 0 is marked First
                /// and position 4 Last. position must be within Count for the active list.
                /// </summary>
                public override Android.Support.V4.App.Fragment GetItem(int position) {
                    DetailsFragment detailsFragment = new DetailsFragment();
                    detailsFragment.First = position == 0;
                    detailsFragment.Last = position == Count - 1;
                    if (this.fragment.liveEvents != null) {
                        return detailsFragment.SetBackFragment(this.fragment).SetLiveEvent(this.fragment.liveEvents[position]);
                    }
                    else {
                        return detailsFragment.SetBackFragment(this.fragment).SetTopEntry(this.fragment.topEvents[position]);
                    }
                }

                /// <summary>
                /// Treats every existing page as stale, so NotifyDataSetChanged rebuilds all pages
                /// from the current list.
                /// </summary>
                public override int GetItemPosition(Java.Lang.Object @object) {
                    return PositionNone;
                }

                /// <summary>
                /// Counts the live events when that list is set, otherwise the top entries. With
                /// neither set, the count is 0.
                /// </summary>
                public override int Count {
                    get {
                        if (this.fragment.liveEvents != null) {
                            return this.fragment.liveEvents != null ? this.fragment.liveEvents.Count : 0;
                        }

                        return this.fragment.topEvents != null ? this.fragment.topEvents.Count : 0;
                    }
                }
            }

            public void GotoOneBack() {
                // At the first page this asks for page -1. The next method asks for one past the
                // current page. ViewPager.SetCurrentItem clamps the index into range, so both ends
                // stay put.
                GotoPage(detailsPageViewer.CurrentItem - 1);
            }

            public void GotoOneForth() {
                GotoPage(detailsPageViewer.CurrentItem + 1);
            }

            public void GotoPage(int index) {
                detailsPageViewer.SetCurrentItem(index, true);
            }

            public override void Resume() {
                // Posted so it runs after the view is laid out. The null check covers a view
                // destroyed before the post runs.
                View.Post(() => {
                    if (View == null) {
                        return;
                    }

                    // If both lists are staged, the top entries win and the staged live events are
                    // discarded.
                    if (newTopEvents != null || newLiveEvents != null) {
                        if (newTopEvents != null) {
                            TopEvents = newTopEvents;
                        }
                        else {
                            LiveEvents = newLiveEvents;
                        }
                        newTopEvents = null;
                        newLiveEvents = null;
                        detailsPageViewer.Adapter.NotifyDataSetChanged();
                    }
                    detailsPageViewer.RequestLayout();
                    detailsPageViewer.SetCurrentItem(startIndex, true);
                });
                // Puts the back handler at the front of the shared back stack. Pause removes it
                // again.
                TabsFragment.BackStack.Insert(0, HandleBackClick);
            }

            public override void Pause() {
                TabsFragment.BackStack.Remove(HandleBackClick);
            }

            private bool HandleBackClick() {
                ((FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment)).RemoveTabOverlay();
                return true;
            }

            /// <summary>
            /// Only stages the list. Nothing changes on screen until the next Resume applies it.
            /// </summary>
            public void SetNewTopEvents(IList<TopEntry> events) {
                newTopEvents = events;
            }

            public void SetLiveEvents(IList<LiveEventWithSection> liveEvents) {
                this.newLiveEvents = liveEvents;
            }

            private IList<LiveEventWithSection> LiveEvents {
                set {
                    this.liveEvents = value;
                    this.topEvents = null;
                }
            }

            private IList<TopEntry> TopEvents {
                set {
                    this.liveEvents = null;
                    this.topEvents = value;
                }
            }

            public override void Refresh() {

            }


        }
    }
}
