/*
 * Loads images for views through AppLogic's image loader and delivers them on the UI thread only
 * while the view still wants the same URL. Every queued step runs through a scheduler limited to
 * one task at a time, so loads and post-processing are serialised in queue order. checkbackFunc
 * reports the URL a view currently wants. It is checked before loading, before post-processing and
 * again on the UI thread, so stale results are dropped. Superseded cancellation sources are parked
 * in an LRU cache and cancelled only when evicted.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Graphics;
using Java.IO;
using Android.Graphics.Drawables;
using System.Threading.Tasks.Schedulers;
using ZalreVia.Control;

namespace ZalreVia.UI
{
    public class ImageCache
    {
        /// <summary>
        /// Concurrency level 1 means at most one ImageCache task runs at a time.
        /// </summary>
        static LimitedConcurrencyLevelTaskScheduler tasker = new LimitedConcurrencyLevelTaskScheduler(1);
        static TaskFactory taskFact = new TaskFactory(tasker);

        static ImageCache instance;

        /// <summary>
        /// Holds up to 20 old token sources unless resized; evicted sources are cancelled and
        /// disposed by the handler set in the constructor.
        /// </summary>
        private LRUCache.LRUCache<CancellationTokenSource> cancelCache = new LRUCache.LRUCache<CancellationTokenSource>(20);

        private ImageCache()
        {
            cancelCache.DiscardingOldestItem +=
                (oldest) =>
                {
                    oldest.Cancel();
                    oldest.Dispose();
                };
        }

        public void SetStopCacheSize(int size)
        {
            // Assigns only when the capacity actually changes.
            if (cancelCache.Capacity != size)
            {
                cancelCache.Capacity = size;
            }
        }

        public void Clear()
        {
        }

        /// <summary>
        /// Created lazily on first access; the getter takes no lock.
        /// </summary>
        public static ImageCache INSTANCE
        {
            get
            {
                ImageCache ret;
                if (instance == null)
                {
                    ret = new ImageCache();
                    instance = ret;
                }
                else
                {
                    ret = instance;
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns without work when imgUrl is null or the view already wants another URL.
        /// Otherwise it queues a task that parks oldTokenSource in the cancel cache and starts the
        /// load with token. The loaded bitmap is then passed to the private overload with fromCache
        /// set.
        /// </summary>
        public void LoadImage(View view, string imgUrl, Func<string> checkbackFunc, Action<Bitmap> imageLoadedCallback, Func<Bitmap, Bitmap, Bitmap> imageModFunc = null, Bitmap cachedImage = null, bool cacheCustom = true, CancellationToken token = new CancellationToken(), CancellationTokenSource oldTokenSource = null)
        {
            if (imgUrl == null)
            {
                return;
            }

            if (checkbackFunc.Invoke() == imgUrl)
            {
                taskFact.StartNew(new Action(
                    () =>
                    {
                        if (oldTokenSource != null)
                        {
                            cancelCache.Add(oldTokenSource);
                        }
                        AppLogic.Instance.ImageLoader.LoadImageWithURL(imgUrl, (img) =>
                        {
                            LoadImage(view, img, imgUrl, checkbackFunc, imageLoadedCallback, true, imageModFunc, cachedImage, cacheCustom);
                        }, token);
                    }));
            }
        }

        /// <summary>
        /// The public overload calls this with fromCache true, so results take the queued branch;
        /// the first branch hands an image straight to the callback on the calling thread.
        /// </summary>
        private void LoadImage(View view, Bitmap image, string url, Func<string> checkbackFunc, Action<Bitmap> imageLoadedCallback, bool fromCache, Func<Bitmap, Bitmap, Bitmap> imageModFunc, Bitmap cachedImage, bool cacheCustom)
        {
            if (!fromCache && cacheCustom)
            {
                if (image != null && imageLoadedCallback != null)
                {
                    imageLoadedCallback(image);   
                }
            }
            else
            {
                taskFact.StartNew((state) =>
                {
                    Bitmap customImage = null;
                    Bitmap img = state as Bitmap;

                    // Drops the result if the bitmap is missing, its Java handle is gone or the
                    // view has moved on to another URL.
                    if (img == null || img.Handle == IntPtr.Zero || !checkbackFunc().Equals(url))
                    {
                        return;
                    }

                    if (imageModFunc != null)
                    {
                        // A cachedImage passed to imageModFunc must still be alive; a freed or
                        // recycled one aborts without a callback.
                        if (cachedImage != null)
                        {
                            if (cachedImage.Handle == IntPtr.Zero || cachedImage.IsRecycled)
                            {
                                return;
                            }
                        }

                        customImage = imageModFunc(img, cachedImage);
                    }
                    else
                    {
                        customImage = state as Bitmap;
                    }

                    // Posts to the UI context and checks the URL again there, since the view may
                    // have been rebound while this task waited.
                    Application.SynchronizationContext.Post(
                        (_) =>
                        {
                            var currentUrl = checkbackFunc != null ? checkbackFunc() : null;
                            if (url.Equals(currentUrl))
                            {
                                imageLoadedCallback(customImage);
                            }
                        }, null);
                }, image);
            }
        }
    }
}
