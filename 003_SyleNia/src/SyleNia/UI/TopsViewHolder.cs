using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ZalreVia.Control;
using ZalreVia.Control.Tops;
using ZalreVia.UI;

namespace SyleNia.UI
{
	/// <summary>
	/// A row of the tops and the clips &amp; news lists: image, headline, teaser, and for clips the overlays of the details page.
	/// </summary>
	class TopsViewHolder : Java.Lang.Object
	{
		TextView title;
		TextView teaser;
		ImageView image;
		ImageView highlight;
		ImageView play;
		string imgUrl;
		Bitmap cachedImage;

		public static View GetView(LayoutInflater inflater, View convertView, ViewGroup parent, TopEntry entry, BitmapDrawable maskImage, BitmapDrawable tileImageDrawable)
		{
			var view = convertView;
			if (view == null)
			{
				view = inflater.Inflate(Resource.Layout.tops_news_clips_cell_item, parent, false);
				var holder = new TopsViewHolder();
				holder.title = view.FindViewById<TextView>(Resource.Id.title);
				holder.teaser = view.FindViewById<TextView>(Resource.Id.text);
				holder.image = view.FindViewById<ImageView>(Resource.Id.image);
				holder.highlight = view.FindViewById<ImageView>(Resource.Id.highlight);
				holder.play = view.FindViewById<ImageView>(Resource.Id.icon);
				holder.title.SetTypeface(GlobalConstants.Font.SKY_TEXT_BOLD, TypefaceStyle.Normal);
				holder.teaser.SetTypeface(GlobalConstants.Font.SKY_TEXT_MEDIUM, TypefaceStyle.Normal);
				holder.highlight.SetImageResource(Resource.Drawable.EventTileButtonOutline);
				view.Tag = holder;
			}
			(view.Tag as TopsViewHolder).Show(entry, maskImage, tileImageDrawable);
			return view;
		}

		void Show(TopEntry entry, BitmapDrawable maskImage, BitmapDrawable tileImageDrawable)
		{
			var clip = entry is TopClipsEntry;
			title.Text = entry.ArticleName;
			teaser.Text = entry.Teaser;
			highlight.Visibility = clip && !entry.Disabled && !AppLogic.Instance.IsSubscribed ? ViewStates.Visible : ViewStates.Gone;
			play.Visibility = clip ? ViewStates.Visible : ViewStates.Gone;
			play.SetImageResource(entry.Disabled ? Resource.Drawable.EventTileButtonPlayDisabled : Resource.Drawable.EventTileButtonPlayNormal);

			image.SetImageBitmap(null);
			imgUrl = entry.PreviewImageURL;
			ImageCache.INSTANCE.LoadImage(image, imgUrl, () => imgUrl, bitmap => image.SetImageBitmap(bitmap),
				(bitmap, reused) => cachedImage = UIUtils.RenderThumbnail(reused, bitmap, maskImage.Bitmap, tileImageDrawable.Bitmap),
				cachedImage, false);
		}
	}
}
