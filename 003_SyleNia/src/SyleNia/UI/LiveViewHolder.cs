/*
 * Holds the views and per-row state for one entry shown through a LiveListViewAdapter, and loads
 * the row's two images on a short debounce. LoadImages restarts a one-shot 30 ms timer. When the
 * timer fires, LoadImageHelper is posted to the application's main synchronization context. There
 * it asks the shared ImageCache to load imgUrl into icon, rendered as a masked thumbnail, and
 * iconUrl into channel if set. Each load gets a fresh CancellationTokenSource, and the previous
 * source is passed in as well. Dispose releases the views and bitmap, cancels both sources and
 * drops the timer and adapter.
 */
using System;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Renderscripts;
using ZalreVia;
using ZalreVia.Control;

namespace SyleNia.UI
{
    class LiveViewHolder : Java.Lang.Object
    {
        public TextView text;
        public TextView time;
        public TextView header;

        public ImageView channel;
        public string imgUrl;
        public string iconUrl;
        public ImageView icon;
        public Bitmap cachedImage;
        public LiveIndicatorView liveIndicator;
        public int pos;

        System.Threading.Timer imageLoadingTimer;
        LiveListViewAdapter adapter;

        public LiveViewHolder(LiveListViewAdapter adapter)
            : base()
        {
            this.adapter = adapter;
            // Built with no due time, so the timer stays idle until LoadImages arms it; its
            // callback runs on a pool thread, hence the Post back to the main context.
            imageLoadingTimer = new System.Threading.Timer((_) =>
            {
                Android.App.Application.SynchronizationContext.Post(LoadImageHelper, null);
            });
        }

        public System.Threading.CancellationTokenSource TokenSource { get; set; }
        public System.Threading.CancellationTokenSource ChannelTokenSource { get; set; }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Runs after the base dispose and nulls every reference, so a late image callback
            // finds nothing to draw into.
            UIUtils.ClearAndDispose(text, time, header, channel, icon, cachedImage, liveIndicator);
            text = null;
            time = null;
            header = null;
            channel = null;
            icon = null;
            cachedImage = null;
            liveIndicator = null;
            imgUrl = iconUrl = null;

            if (TokenSource != null)
            {
                TokenSource.Cancel();
                TokenSource.Dispose();
            }

            if (ChannelTokenSource != null)
            {
                ChannelTokenSource.Cancel();
                ChannelTokenSource.Dispose();
            }
            // Sources are cancelled before disposal, then cleared so LoadImageHelper cannot pass a
            // disposed source as the old token.
            TokenSource = ChannelTokenSource = null;

            if (imageLoadingTimer != null)
                imageLoadingTimer.Dispose();
            imageLoadingTimer = null;

            adapter = null;
        }

        public void LoadImages()
        {
            // Due time 30 ms, period 0, so it fires once; calling again within 30 ms restarts the
            // wait, and rapid rebinding triggers just one load.
            imageLoadingTimer.Change(30, 0);
        }

        private void LoadImageHelper(object obj)
        {
            var oldToken = TokenSource;
            ZalreVia.UI.ImageCache.INSTANCE.LoadImage(icon, imgUrl, () => imgUrl, image =>
                {
                    // Drops the result once the adapter no longer has an activity.
                    if (adapter.activity == null)
                        return;
                    icon.SetImageBitmap(image);
                }, (bitmap, reusedBmp) =>
                {
                    // The rendered thumbnail is kept in cachedImage, which the next load passes
                    // back to the cache as the bitmap to reuse.
                    return cachedImage = UIUtils.RenderThumbnail(reusedBmp, bitmap, adapter.maskImage.Bitmap, adapter.tileImageDrawable.Bitmap, default(System.Drawing.Size), null, default(System.Drawing.Size));
                }, cachedImage, false, (TokenSource = new System.Threading.CancellationTokenSource()).Token, oldToken);

            if (iconUrl != null)
            {
                var oldChannelToken = ChannelTokenSource;
                ZalreVia.UI.ImageCache.INSTANCE.LoadImage(channel, iconUrl, () => iconUrl, image =>
                    {                    
                        if (adapter.activity == null)
                            return;
                        // Density is only set on a bitmap that is non-null, still has a native
                        // handle and is not recycled.
                        if (image != null && image.Handle != IntPtr.Zero && !image.IsRecycled)
                            image.Density = 180;
                        channel.SetImageBitmap(image);
                    }, null, null, true, (ChannelTokenSource = new System.Threading.CancellationTokenSource()).Token, oldChannelToken);
            }
        }
    }
}
