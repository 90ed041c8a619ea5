/*
 * Supplies the rows of a list of live events grouped into sections such as now, today, this week
 * and this month. UpdateLiveEvents flattens the sections into LiveEventWithSection entries tagged
 * with a section index and first/last flags, and UpdateLiveChannel stores the channel list; both
 * apply their data on the UI thread and then notify the list. GetView binds one entry per row: a
 * time label worded by section type, the title, a header on the first row of each section, a
 * countdown measured from when the events were applied, and image URLs handed to the row holder.
 * The placeholder thumbnail and the mask and tile drawables are built once in the constructor and
 * released in Dispose.
 */
using System;
using Android.Graphics.Drawables;
using Android.Graphics;
using System.Drawing;
using Android.Views;
using Android.Widget;
using ZalreVia.Control;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZalreVia.UI;
using System.Linq;


namespace SyleNia.UI
{
	internal class LiveListViewAdapter : BaseAdapter
	{
        /// <summary>
        /// Holds the tile frame bitmap's pixel size, filled in by the constructor.
        /// </summary>
        readonly System.Drawing.Size TILE_SIZE = new System.Drawing.Size();
		IReadOnlyCollection<LiveEventChannel> channelList;
		internal Android.App.Activity activity;

        internal BitmapDrawable maskImage;
        internal Android.Graphics.Bitmap highlightImage;
        internal BitmapDrawable defImageNormal;
        internal BitmapDrawable tileImageDrawable;

        /// <summary>
        /// Renders the default thumbnail once, from the placeholder bitmap with the mask and the
        /// tile frame applied; the using blocks dispose the temporary placeholder drawable and the
        /// rendered bitmap object after defImageNormal has been created.
        /// </summary>
        public LiveListViewAdapter(Android.App.Activity context)
        {
            activity = context;
            maskImage = activity.Resources.GetDrawable(Resource.Drawable.button_mask_teaser3) as BitmapDrawable;
            tileImageDrawable = activity.Resources.GetDrawable(Resource.Drawable.button_react_living) as BitmapDrawable;

            using(var defImage = context.Resources.GetDrawable(Resource.Drawable.ticker_placehloder) as BitmapDrawable) 
            {
                using (var bmpThumb = UIUtils.RenderThumbnail(null, defImage.Bitmap, maskImage.Bitmap, tileImageDrawable.Bitmap))
                {
                    defImageNormal = new BitmapDrawable(context.Resources, bmpThumb);
                }
            }

            TILE_SIZE.Width = tileImageDrawable.Bitmap.Width;
            TILE_SIZE.Height = tileImageDrawable.Bitmap.Height;
        }
			
		public IList<LiveEventWithSection> EventList { get; private set; }

        /// <summary>
        /// Nulling activity here makes any UI-thread update still queued by UpdateLiveEvents or
        /// UpdateLiveChannel return early.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            UIUtils.DestroyImages(maskImage, tileImageDrawable, defImageNormal);

            maskImage = null;
            highlightImage = null;
            tileImageDrawable = null;
            defImageNormal = null;
            EventList = null;
            channelList = null;
            activity = null;
            inflater = null;
        }

		/// <summary>
		/// Builds the event list from the given sections and applies it on the UI thread.
		/// </summary>
		public void UpdateLiveEvents(ReadOnlyCollection<LiveEventSection> liveEventSections)
		{
			// Null or empty input leaves the current list unchanged rather than clearing it.
			if (activity == null || liveEventSections == null || liveEventSections.Count == 0)
				return;

			List<LiveEventWithSection> newEventList = new List<LiveEventWithSection>();
			bool first = false;

			// Counts only sections that are not null and have an Events list, starting at 0.
			// Sections NOW with two events, null, and TODAY with one event give FirstElement 0, 0
			// and 1, and IsFirst true, false and true. A section with an empty Events list still
			// takes an index but adds no rows.
			int elemCount = -1;
			foreach (var sec in liveEventSections)
			{
				if (sec == null || sec.Events == null)
					continue;

				first = true;
				elemCount++;
				foreach (var ev in sec.Events)
				{
					newEventList.Add(new LiveEventWithSection()
                    {
						LiveEvent = ev,
						IsFirst = first,
						FirstElement = elemCount,
						SectionType = sec.SectionType
					});
					// Only the first event of each section is flagged IsFirst.
					if (first)
						first = false;
				}
			}

			// IsLast marks only the final entry of the whole list, not the end of each section.
			if (newEventList.Count > 0)
				newEventList[newEventList.Count - 1].IsLast = true;

			activity.RunOnUiThread(() =>
				{
					if (activity == null)
						return;
					
					// currentDate is the reference point for every row's LiveIn countdown, so
					// countdowns are measured from when this list was applied, not from when each
					// row is drawn.
					currentDate = DateTime.Now;
					EventList = newEventList;
					NotifyDataSetChanged();
				});
		}

        public void UpdateLiveChannel(ReadOnlyCollection<LiveEventChannel> liveEventChannels)
		{
			// There is no emptiness check, so an empty or null collection replaces the stored
			// channels, and rows then get no channel image.
			if (activity == null)
				return;
				
			activity.RunOnUiThread(() =>
				{
					if (activity == null)
						return;
						
					channelList = liveEventChannels;
					NotifyDataSetChanged();
				});
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Rows are read from EventList by position, and item ids are just the positions.
			return null;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int Count
		{
			get 
            { 
                return EventList != null ? EventList.Count : 0;
            }
		}
			
		private static string ChannelImageOrNull(LiveEventChannel channel)
		{
			return channel != null ? channel.ImageUrl : null;
		}


        Android.Views.LayoutInflater inflater;
        DateTime currentDate;
        public override View GetView(int position, View convertView, ViewGroup parent)
		{
            // Re-use an existing view, if one is available
            var view = convertView;

			// Otherwise create a new one
			if (view == null)
			{
                // The inflater is taken from the activity on the first inflation and then reused.
                if (inflater == null)
                {
                    inflater = activity.LayoutInflater;
                }

				// Inflate a new view
				view = inflater.Inflate(Resource.Layout.live_event_cell, parent, false);

				// Create a "Wrapper" for easy access to the inflated views and initialize them
				LiveViewHolder viewHolder = new LiveViewHolder(this);
                viewHolder.text = view.FindViewById<TextView>(Resource.Id.textView1);
                viewHolder.time = view.FindViewById<TextView>(Resource.Id.TextView01);
                viewHolder.header = view.FindViewById<TextView>(Resource.Id.headertextView);
                viewHolder.channel = view.FindViewById<ImageView>(Resource.Id.imageView2);
                viewHolder.icon = view.FindViewById<ImageView>(Resource.Id.imageView1);
                viewHolder.liveIndicator = view.FindViewById<LiveIndicatorView>(Resource.Id.liveIndicatorView1);

                viewHolder.header.SetTypeface(ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM, Android.Graphics.TypefaceStyle.Normal);
                viewHolder.time.SetTypeface(ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM,  Android.Graphics.TypefaceStyle.Normal);
                viewHolder.text.SetTypeface(ZalreVia.UI.GlobalConstants.Font.SKY_TEXT_MEDIUM,  Android.Graphics.TypefaceStyle.Normal);
				// Store the wrapper in the tag of the view, so re-used views don't have to look for their children
				view.Tag = viewHolder;
			}

			var eventWithSection = EventList[position];

			// Get the wrapper that holds the fields of the inflated layout
            LiveViewHolder wrapper = (LiveViewHolder)view.Tag;

            //# Lets first draw the proper template
            wrapper.icon.SetImageDrawable(defImageNormal);
			wrapper.pos = position;
            // An event starting at 20:15 with currentDate at 19:45 gives LiveIn 30 minutes; events
            // that have already started give a negative span.
            wrapper.liveIndicator.LiveIn = eventWithSection.LiveEvent.StartDate.Subtract(currentDate);

			string imgUrl = null;
			// Uses only the first picture; imgUrl stays null when there is none.
			if(eventWithSection.LiveEvent.Pictures.Count > 0)
			{
				imgUrl = eventWithSection.LiveEvent.Pictures[0].ImageURL;
			}

			// Matches channels by code. SingleOrDefault throws if two channels share a code, and a
			// channel with a null Code throws in Equals, so codes must be unique and non-null.
			var channel = channelList != null ? channelList.SingleOrDefault(x => x.Code.Equals(eventWithSection.LiveEvent.ChannelCode)) : null;
			var iconUrl = ChannelImageOrNull(channel);
			
			// Together with the icon reset above, clearing the channel image keeps a recycled row
			// from showing the previous row's images before LoadImages sets the new URLs.
			wrapper.channel.SetImageBitmap(null);
            wrapper.imgUrl = imgUrl;
            wrapper.iconUrl= iconUrl;
			wrapper.LoadImages();
			// The colour is reset to white on every bind, because a recycled row may still carry
			// the live colour from a NOW row.
			wrapper.time.SetTextColor(Android.Graphics.Color.White);
			// NOW rows get a fixed label in the live colour; TODAY rows show the start time, so a
			// 20:15 start reads "Heute ab 20:15 Uhr"; every other type shows the start date and
			// time and the end time.
			switch (eventWithSection.SectionType)
			{
				case LiveEventSection.TYPE.NOW:
                    wrapper.time.Text = "Jetzt Live";
                    wrapper.time.SetTextColor(ZalreVia.UI.GlobalConstants.Color.LIVE_TIME_COLOR);
					break;
				case LiveEventSection.TYPE.TODAY:
                    wrapper.time.Text = "Heute ab " + eventWithSection.LiveEvent.StartDate.ToString("HH:mm") + " Uhr";
					break;
				default:
                    wrapper.time.Text = String.Format("{0:dd.MM.yyyy H:mm} - {1:H:mm} Uhr", eventWithSection.LiveEvent.StartDate, eventWithSection.LiveEvent.EndDate);
					break;
			}
                
			wrapper.text.Text = eventWithSection.LiveEvent.Title;

			// The header is shown only on the first row of a section, with text from the
			// configured strings; the TODAY header also adds the start date.
			if (eventWithSection.IsFirst)
			{
                wrapper.header.Visibility = ViewStates.Visible;

				switch (eventWithSection.SectionType)
				{
					case LiveEventSection.TYPE.NOW:
                        wrapper.header.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelNow") + " LIVE";
						break;
					case LiveEventSection.TYPE.TODAY:
                        wrapper.header.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelToday") + "  " + eventWithSection.LiveEvent.StartDate.ToString("dd.MM.yyyy");
						break;
					case LiveEventSection.TYPE.THIS_WEEK:
                        wrapper.header.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelWeek");
						break;
					case LiveEventSection.TYPE.THIS_MONTH:
                        wrapper.header.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelMonth");
						break;
				}
			}
			else
			{
                wrapper.header.Visibility = ViewStates.Gone;
			}
			
			return view;
		}
	}
}
