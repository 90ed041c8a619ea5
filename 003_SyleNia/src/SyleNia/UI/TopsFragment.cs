/*
 * Shows up to ten top news or top clip entries in a pull-to-refresh list. IsClips, read from a
 * layout attribute in OnInflate, chooses the header image, header text, background and loader
 * call. Resume subscribes to pull refresh and starts a non-forced load, while a user pull forces
 * one. Both loads end in HandleTopsLoaded, which posts the first ten entries into the TopsAdapter.
 * The first load result of each instance also starts a newsticker load, once.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using ZalreVia.UI;
using PullToRefresharp.Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyleNia.UI
{
	public class TopsFragment : ResumableFragment
	{
		private View view;

		/// <summary>
		/// Set only from the layout attribute in OnInflate, so it must be known before OnCreateView
		/// runs.
		/// </summary>
		internal bool IsClips { get; set; }

		private ImageView topsHeader;
		private TextView topsHeaderTextView;

		/// <summary>
		/// Cleared by the first load result, so the newsticker load runs once per instance.
		/// </summary>
		private bool isFirst = true;

		/// <summary>
		/// The mask is static and shared by all instances. The tile drawable is per instance
		/// because its image depends on IsClips.
		/// </summary>
		internal static BitmapDrawable maskImage;
		internal BitmapDrawable tileImageDrawable;

		internal PullToRefresharp.Android.Widget.ListView List { get; set; }
		private View ContentListViewBackground { get; set; }
		public ImageButton topsOverlay;

		public enum TYPE
		{
			NEWS,
			CLIPS
		}

		TYPE newsType;
		public TYPE NewsType
		{
			get { return newsType; }
			set{ newsType = value;}
		}


		void HandleRefresh (object sender, EventArgs e)
		{
			onRefresh (true);
		}

		public override void Resume ()
		{
			if (List != null)
			{
				List.RefreshActivated += HandleRefresh;
				LoadEvents (false);
				List.PostDelayed (() => 
				                  {
					ImageCache.INSTANCE.SetStopCacheSize(1);
				},2000);
			}
		}

		void LoadEvents (bool forced)
		{
			if (List != null)
			{
				if ( IsClips )
					ZalreVia.Control.AppLogic.Instance.TopNewsClipsLoader.AsyncLoadTopClips (HandleTopsLoaded,forced);
				else
					ZalreVia.Control.AppLogic.Instance.TopNewsClipsLoader.AsyncLoadTopNews (HandleTopsLoaded, forced);
			
			}
		}

		public override void Pause ()
		{
			if (List != null)
			{
				List.RefreshActivated -= HandleRefresh;
			}
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override void OnInflate (Activity activity, IAttributeSet attrs, Bundle savedInstanceState)
		{
			base.OnInflate (activity, attrs, savedInstanceState);

			Log.Verbose ("[CA]", "onInflate called");
			// The attribute is read as text and parsed with Convert.ToBoolean, so "true" or
			// "false" in any case is accepted and other text throws. If the attribute is missing,
			// IsClips stays false. Recycle releases the TypedArray.
			TypedArray ta = activity.ObtainStyledAttributes (attrs, Resource.Styleable.TopsFragment);
			String clips = ta.GetText (Resource.Styleable.TopsFragment_Clips);
			if (clips != null)
			{
				Log.Verbose ("[CA]", "Clips Received : " + Convert.ToBoolean (clips));
				IsClips = Convert.ToBoolean (clips);
			}
			ta.Recycle ();
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.Tops, container, false);
			// Loaded only while the shared static is null, which it becomes again in
			// OnDestroyView.
			if (maskImage == null)
				maskImage = Resources.GetDrawable (Resource.Drawable.mask_arrow) as BitmapDrawable;
			tileImageDrawable = Resources.GetDrawable (IsClips ? Resource.Drawable.newsandclips_corners : Resource.Drawable.corners) as BitmapDrawable;

			topsHeader = view.FindViewById (Resource.Id.tops_header) as ImageView;
			topsHeader.SetImageResource (IsClips ? Resource.Drawable.clips_headline : Resource.Drawable.news_headline);

			List = view.FindViewById (Resource.Id.tops_content_list_view) as PullToRefresharp.Android.Widget.ListView;
			topsHeaderTextView = view.FindViewById (Resource.Id.tops_header_title) as TextView;

			ContentListViewBackground = view.FindViewById (Resource.Id.content_items_background);
			ContentListViewBackground.SetBackgroundResource (IsClips ? Resource.Drawable.clip_overlay : Resource.Drawable.news_overlay);

			if (AppLogic.Instance.GlobalConfig != null)
				topsHeaderTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings ().GetString (IsClips ? "labelTopClipsCat" : "labelTopNewsCat");
			topsHeaderTextView.SetTypeface (GlobalConstants.Font.ORBIT_BO, Android.Graphics.TypefaceStyle.Normal);
			topsHeaderTextView.SetTextSize (ComplexUnitType.Pt, 9);
			topsHeaderTextView.SetTextColor (Android.Graphics.Color.White);


			List.Adapter = new TopsAdapter (this, inflater);


			// An indeterminate spinner, 30 dp high with a 6 dp top margin, is added to the list's
			// grandparent and set as its EmptyView, so it is shown until the adapter has rows.
			using (var progress = new ProgressBar (inflater.Context)
				{
					Indeterminate = true,
				})
			using (var progressParams = new FrameLayout.LayoutParams (ViewGroup.LayoutParams.FillParent, (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 30f, inflater.Context.Resources.DisplayMetrics)))
			{
				progressParams.TopMargin = (int)TypedValue.ApplyDimension (ComplexUnitType.Dip, 6f, inflater.Context.Resources.DisplayMetrics);
				(List.Parent.Parent as ViewGroup).AddView (progress, progressParams);
				List.EmptyView = progress;
			}

			// Turns off saving and restoring of the framework view state for the root and the
			// list.
			view.SaveEnabled = false;
			view.SaveFromParentEnabled = false;

			List.SaveFromParentEnabled = false;
			List.SaveEnabled = false;
			
			return view;

		}

		/// <summary>
		/// Disposes the adapter before detaching it, then disposes the views and the shared mask.
		/// The nulls that follow make the next OnCreateView load the mask again.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			List.Adapter.Dispose ();
			List.Adapter = null;
			UIUtils.ClearAndDispose (view,
			                         maskImage,
			                         tileImageDrawable,
			                         ContentListViewBackground,
			                         List,
			                         topsHeader,
			                         topsHeaderTextView,
			                         topsOverlay);

			view = null;
			maskImage = null;
			tileImageDrawable = null;
			topsHeader = null;
			ContentListViewBackground = null;
			List = null;
			topsHeaderTextView = null;
			topsOverlay = null;

			view = null;
		}

		public void onRefresh (bool user)
		{
			if (user)
				LoadEvents (true);
		}

		public override void Refresh ()
		{
			LoadEvents (false);
		}

		/// <summary>
		/// Only the first ten entries are kept. For a null result, only the pull indicator is
		/// stopped. The View check is repeated inside Post because the view can be destroyed before
		/// the posted action runs.
		/// </summary>
		void HandleTopsLoaded (System.Collections.ObjectModel.ReadOnlyCollection<TopEntry> entries)
		{
			if (this.View == null)
				return;

			if (isFirst)
			{
				isFirst = false;
				ZalreVia.Control.AppLogic.Instance.NewstickerLoader.LoadNewstickerData (false);
			}
			if (entries != null)
			{
				var newList = entries.Take (10).ToList ();
				List.Post (() =>
				{
					if (this.View == null)
						return; //cant do anything anyways

					(List.Adapter as TopsAdapter).TopsList = newList;
					(List.Adapter as BaseAdapter).NotifyDataSetChanged ();
					List.OnRefreshCompleted ();
				});
			}
			else
				List.Post (() =>
				{
					if (this.View != null)
						List.OnRefreshCompleted ();
				});
		}
	}
}
