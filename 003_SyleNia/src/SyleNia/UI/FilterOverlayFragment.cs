/*
 * Displays the filter categories for the current FilterType and reports a chosen category through
 * FilterSelected. Resume calls Refresh, which asks a loader picked by FilterType for categories.
 * Each result handler copies the data into a new list and, on the UI thread, swaps it into
 * filterItems and notifies the adapter. FilterAdapter reads filterItems and SelectedIndex straight
 * from the fragment, so that swap plus NotifyDataSetChanged is what redraws the list. A row click
 * stores the row as SelectedIndex, redraws so that only that row carries the type-specific
 * overlay, and raises FilterSelected.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Graphics;
using Android.Views;
using Android.App;
using ZalreVia.Control;
using System.Collections.ObjectModel;
using SyleNia.UI;

namespace SyleNia.UI
{
	public class FilterOverlayFragment : ResumableFragment
	{
		public event Action<int, FilterCategory> FilterSelected;

		/// <summary>
		/// Static empty list shared by all instances as the placeholder before data loads and after
		/// OnDestroyView; the shown code never adds to it, only swaps the filterItems reference.
		/// </summary>
		static List<FilterCategory> defItems = new List<FilterCategory>();

		View view;
		List<FilterCategory> filterItems = defItems;
        ListView FilterContentListView { get; set; }
        public enum FILTER_TYPE {ALL, NEWS, CLIPS, SPECIAL, LIVE};
        public FILTER_TYPE FilterType { get; set; }
        /// <summary>
        /// The row drawn with the overlay; it defaults to 0, so the first row is highlighted. It is
        /// not checked against the list size, and an index past the end highlights nothing.
        /// </summary>
        public int SelectedIndex { get; set; }

		public class FilterAdapter : BaseAdapter<FilterCategory>
		{
			/// <summary>
			/// The adapter holds no data of its own; every member reads the fragment's current
			/// filterItems through this reference, so it must stay set while the list is shown.
			/// </summary>
			private FilterOverlayFragment filterOverlayFragment { get; set; }

			public FilterAdapter (FilterOverlayFragment filterOverlayFragment)
			{
				this.filterOverlayFragment = filterOverlayFragment;
			}

			protected override void Dispose (bool disposing)
			{
				base.Dispose (disposing);
				filterOverlayFragment = null;
			}

			public override int Count 
			{
				get 
				{
					return filterOverlayFragment.filterItems.Count;
				}
			}

			public override long GetItemId (int position)
			{
				var item = filterOverlayFragment.filterItems [position];
				var id = item != null ? item.Id : null;
				// Ids come from the category Id's hash code, so equal Ids give equal item ids; a
				// null item or a null Id maps to long.MinValue.
				return id != null ? id.GetHashCode () : long.MinValue;
			}

			public override FilterCategory this [int position]
			{
				get { return filterOverlayFragment.filterItems [position]; }
			}

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				View view = convertView;
				FilterViewWrapper viewHolder = null;

				// A newly inflated row gets a FilterViewWrapper in its Tag; recycled rows reuse
				// that wrapper, so their children are looked up only once.
				if (view == null)
				{
					var inflater = (LayoutInflater)filterOverlayFragment.View.Context.GetSystemService ("layout_inflater");
					view = inflater.Inflate (SyleNia.Resource.Layout.FilterList, parent, false);
					viewHolder = new FilterViewWrapper (view);
					view.Tag = viewHolder;
				}
				else
				{
					viewHolder = (FilterViewWrapper)view.Tag;
				}

				var resId = 0;
				// ALL and SPECIAL share tile_overlay_all, NEWS and LIVE share tile_overlay_news,
				// and CLIPS uses tile_overlay_clip; for example, FilterType CLIPS with
				// SelectedIndex 2 gives row 2 the clip overlay and every other row
				// tile_overlay_blank.
				switch (filterOverlayFragment.FilterType)
				{
				case FilterOverlayFragment.FILTER_TYPE.ALL:
					resId = SyleNia.Resource.Drawable.tile_overlay_all;
					break;
				case FILTER_TYPE.NEWS:
				case FILTER_TYPE.LIVE:
					resId = SyleNia.Resource.Drawable.tile_overlay_news;
					break;
				case FilterOverlayFragment.FILTER_TYPE.CLIPS:
					resId = SyleNia.Resource.Drawable.tile_overlay_clip;
					break;
				case FilterOverlayFragment.FILTER_TYPE.SPECIAL:
					resId = SyleNia.Resource.Drawable.tile_overlay_all;
					break;
				}

				viewHolder.FilterSelectionImageButton.SetBackgroundResource ((position == filterOverlayFragment.SelectedIndex) ? resId : Resource.Drawable.tile_overlay_blank);

				viewHolder.FilterCategoryTextView.Text = filterOverlayFragment.filterItems [position].Name;

				return view;
			}
			/// <summary>
			/// Derives from Java.Lang.Object so it can be stored in View.Tag; each child view is
			/// found on first access and then cached.
			/// </summary>
			private class FilterViewWrapper:Java.Lang.Object
			{
				Android.Views.View outer;
				TextView categoryTextView;
				ImageButton filterImageButtonOverlay;

				public FilterViewWrapper (Android.Views.View outer)
				{
					this.outer = outer;
				}

				protected override void Dispose (bool disposing)
				{
					base.Dispose (disposing);
					UIUtils.ClearAndDispose(categoryTextView, filterImageButtonOverlay);
					categoryTextView = null;
					filterImageButtonOverlay = null;
					outer = null;
				}

				public TextView FilterCategoryTextView 
				{
					get 
					{
						if (categoryTextView == null) 
						{
							categoryTextView = outer.FindViewById (Resource.Id.textView1) as TextView;
							// The typeface and the 7 pt size are applied only on the first lookup,
							// and recycled rows keep them.
							categoryTextView.SetTypeface (ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM, Android.Graphics.TypefaceStyle.Normal);
							categoryTextView.SetTextSize (Android.Util.ComplexUnitType.Pt, 7f);
						}
						return categoryTextView;
					}
				}
				public ImageButton FilterSelectionImageButton 
				{
					get {
						if (filterImageButtonOverlay == null) 
						{
							filterImageButtonOverlay = outer.FindViewById (Resource.Id.imageButton1) as ImageButton;
						}
						return filterImageButtonOverlay;
					}
				}
			}
		}
			
		public FilterOverlayFragment () : base ()
		{
		}

		public override void OnCreate(Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}
			
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.FilterOverlay,container,false);
			FilterContentListView = view.FindViewById(Resource.Id.filterlistView1) as ListView;
			// The adapter created here is disposed in OnDestroyView, which also clears its back
			// reference.
			FilterContentListView.Adapter = new FilterAdapter(this);
			FilterContentListView.ItemClick += list_ItemClick;
            return view;
		}

		void list_ItemClick (object sender, AdapterView.ItemClickEventArgs e)
		{
			//Grab the item we clicked on using the ListView adapter
			var entry = (FilterContentListView.Adapter as FilterAdapter)[e.Position];
            //Handle the selection
            ItemSelected(e.Position, entry);
		}

		public override void OnDestroyView()
		{
			base.OnDestroyView ();
			FilterContentListView.Adapter.Dispose ();
			FilterContentListView.Adapter = null;
			UIUtils.ClearAndDispose(view, FilterContentListView);
			FilterContentListView = null;
			// Restores the shared empty placeholder, so a recreated view starts empty until the
			// next load finishes.
			filterItems = defItems;
			view = null;
		}

		public override void Resume()
		{
			Refresh ();	
		}

		public override void Pause()
		{
		}

		public override void Refresh ()
		{
			RefreshData ();
		}

		public void RefreshData()
		{
            switch (FilterType)
            {
                case FilterOverlayFragment.FILTER_TYPE.ALL:
                    AppLogic.Instance.TopNewsClipsLoader.LoadArticleAndClipsCategories(HandleDualCatLoaded, false);
                    break;
                case FilterOverlayFragment.FILTER_TYPE.NEWS:
                    AppLogic.Instance.TopNewsClipsLoader.LoadArticleCategories(HandleCatLoaded, false);
                    break;
                case FilterOverlayFragment.FILTER_TYPE.CLIPS:
                    AppLogic.Instance.TopNewsClipsLoader.LoadClipsCategories(HandleCatLoaded, false);
                    break;
                case FilterOverlayFragment.FILTER_TYPE.SPECIAL:
                    HandleSpecialFilters();
                    break;
                // The default branch handles LIVE, the one enum value without its own case.
                default:
                    AppLogic.Instance.LiveEventsLoader.GetLiveCategories(HandleLiveCatsLoaded);
                    break;
            }
		}

        private void HandleLiveCatsLoaded(ReadOnlyCollection<FilterCategory> data)
		{
			if (data != null)
            {
				// Copies the data before posting so the UI thread gets its own list; null data
				// leaves the current items in place. The null check on the list view covers
				// results that arrive after OnDestroyView.
				var newFilterItems = new List<FilterCategory>(data);
				Android.App.Application.SynchronizationContext.Post( delegate {
                    filterItems = newFilterItems;
                    if (FilterContentListView != null)
                    {
                        (FilterContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
                    }
                }, null);
			}
		}

        private void HandleDualCatLoaded(ReadOnlyCollection<DualFilterCategory> data)
        {
            if (data != null)
            {
                // DualFilterCategory derives from FilterCategory, which is why the list
                // constructor accepts these items; they are displayed by Name like any other
                // category.
                var newFilterItems = new List<FilterCategory>(data);
                Android.App.Application.SynchronizationContext.Post(delegate {
                    filterItems = newFilterItems;
                    if (FilterContentListView != null)
                    {
                        (FilterContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
                    }
                }, null);
            }
        }

        private void HandleCatLoaded(Dictionary<string, FilterCategory> data)
        {
            if (data != null)
            {
                // Row order follows the enumeration order of the dictionary's Values.
                var newFilterItems = new List<FilterCategory>(data.Values);
                Android.App.Application.SynchronizationContext.Post(delegate {
                    filterItems = newFilterItems;
                    if (FilterContentListView != null)
                    {
                        (FilterContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
                    }
                }, null);
            }
        }

        void HandleSpecialFilters()
        {
            // Builds three rows from config: first a description row carrying both the news Id and
            // the clips SecondId, then a news-only row (Id) and a clips-only row (SecondId). It is
            // posted like the loader results so that filterItems changes only on the UI thread.
            var newFilterItems = new List<FilterCategory>(3);
            var newsFilter = new DualFilterCategory { Name = AppLogic.Instance.GlobalConfig.GetSpecialNewsTitle(), Id = AppLogic.Instance.GlobalConfig.GetSpecialNewsCat() };
            var clipsFilter = new DualFilterCategory { Name = AppLogic.Instance.GlobalConfig.GetSpecialClipsTitle(), SecondId = AppLogic.Instance.GlobalConfig.GetSpecialClipsCat() };
            var descriptionFilter = new DualFilterCategory { Name = AppLogic.Instance.GlobalConfig.GetSpecialDescription(), Id = AppLogic.Instance.GlobalConfig.GetSpecialNewsCat(), SecondId = AppLogic.Instance.GlobalConfig.GetSpecialClipsCat() };
            newFilterItems.Add(descriptionFilter);
            newFilterItems.Add(newsFilter);
            newFilterItems.Add(clipsFilter);
            Android.App.Application.SynchronizationContext.Post(delegate {
                filterItems = newFilterItems;
                if (FilterContentListView != null)
                {
                    (FilterContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
                }
            }, null);

        }
			
		public void ItemSelected(int row, FilterCategory entry)
		{
			// Unlike ResetSelection, this assumes the list view exists. The highlight moves before
			// subscribers are told about the selection.
			SelectedIndex = row;
			(FilterContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
			if (FilterSelected != null)
			{
				FilterSelected(row, entry);
			}
		}

		public void ResetSelection()
		{
			// Moves the highlight back to the first row without raising FilterSelected.
			SelectedIndex = 0;
			if (FilterContentListView != null)
			{
				(FilterContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
			}
		}
	}
}
