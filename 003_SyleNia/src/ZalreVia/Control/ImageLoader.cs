/*
 * Loads bitmaps by URL, checking an in-memory global cache first, then a disk cache, then the
 * network. Requests for the same URL are merged: openRequests maps each URL to its waiting
 * handlers, the caller that finds the list empty performs the load, and later callers only append
 * to it. On completion, caching the bitmap, removing the URL entry and calling every handler
 * happen on the application's synchronization context.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Util;
using System.Threading;
using System.Runtime.CompilerServices;
using ZalreVia.Connection;

namespace ZalreVia.Control
{
	public class ImageLoader
	{
		/// <summary>
		/// This table is shared by the background tasks and the posted callbacks, so every access
		/// to it is made under a lock on the table.
		/// </summary>
		GenericHashTable<string, List<Action<Bitmap>> > openRequests = new GenericHashTable<string, List<Action<Bitmap>> > ();
		DiskCache bitmapCache = DiskCache.CreateCache(AppLogic.Context, "img_cache", "1.1");
		public async void LoadImageWithURL(string url, Action<Bitmap> onLoadHandler, CancellationToken token)
		{
			var cachedImage = AppLogic.Instance.GlobalCache.GetImageWithURL(url);
			Bitmap result = null;
			if(cachedImage != null)
			{
				result = cachedImage as Bitmap;
				if (result != null) {
					// A memory hit calls the handler synchronously on the caller's thread and
					// starts no background work.
					onLoadHandler(result);
				}
				return;
			}

			taskFact.StartNew(async() =>
			{

				List<Action<Bitmap> > handlers;

				lock (openRequests) {
					handlers = openRequests[url];
					if (handlers == null) {
						openRequests[url] = handlers = new List<Action<Bitmap> > ();
					}
				}

				if(handlers.Count == 0)
				{

					lock (openRequests) {
						// first one
						if (!handlers.Contains (onLoadHandler)) {
							handlers.Add (onLoadHandler);
						}
					}

					byte[] imageData = null;
					if ( ! bitmapCache.TryGet (url, out imageData)) {
						var imageBuffer		= await AppLogic.Instance.WebRequestHandler.LoadImageFromURL (url, token);
						if (imageBuffer != null) {
							var img = BitmapFactory.DecodeByteArray (imageBuffer, 0, imageBuffer.Length);
							// The raw bytes are kept on disk for five minutes, so a later request
							// within that time skips the network.
							bitmapCache.AddOrUpdate (url, imageBuffer, TimeSpan.FromMinutes (5));
							Android.App.Application.SynchronizationContext.Post (delegate(object x) {
								AppLogic.Instance.GlobalCache.StoreImageWithURL (url, img);
						
								List<Action<Bitmap> > pendingHandlers = null;
								{
									lock (openRequests) {
										pendingHandlers = handlers;
										openRequests.Remove (url);
									}
								}
								if (img != null) {
									foreach (Action<Bitmap> handler in pendingHandlers) {
										handler (img);
									}
								}
							}, null);
						} 
						else {
							// When the download returns nothing, the entry is dropped without
							// calling any handler, so the waiting callers get no notification and
							// the next request starts a fresh load.
							Android.App.Application.SynchronizationContext.Post (delegate(object x) {
								lock (openRequests) {
									openRequests.Remove (url);
								}
							}, null);
						}
					} else {
						if (imageData != null && imageData.LongLength > 0) {
							var img = BitmapFactory.DecodeByteArray (imageData, 0, imageData.Length);
							Android.App.Application.SynchronizationContext.Post (delegate(object a) {
								AppLogic.Instance.GlobalCache.StoreImageWithURL (url, img);

								List<Action<Bitmap> > pendingHandlers = null;
								{
									lock (openRequests) {
										pendingHandlers = handlers;
										openRequests.Remove (url);
									}
								}
						
								if (img != null) {
									foreach (Action<Bitmap> handler in pendingHandlers) {
										handler (img);
									}
								}
							}, null);
						} else {
							Android.App.Application.SynchronizationContext.Post (delegate(object a) {
								lock (openRequests) {
									openRequests.Remove (url);
								}
							}, null);

						}
					}
				} else {
					// A load for this URL is already under way, so this caller only joins its
					// handler list and is served when that load completes.
					lock (openRequests) {
						if (!handlers.Contains (onLoadHandler)) {
							handlers.Add (onLoadHandler);
						}
					}
				}
			});
		}

		
		/// <summary>
		/// Concurrency level 1 makes the scheduler run queued loader tasks one at a time. Because
		/// it is static, it is shared by all ImageLoader instances.
		/// </summary>
		static System.Threading.Tasks.Schedulers.LimitedConcurrencyLevelTaskScheduler tasker	= new System.Threading.Tasks.Schedulers.LimitedConcurrencyLevelTaskScheduler(1);
		static TaskFactory taskFact															= new TaskFactory(tasker);



	}
}
