/*
 * Static Android helpers that fade bitmaps, detach drawables from views before teardown, recycle
 * or dispose images, hand out view IDs, look up bitmaps in a size-keyed pool and composite
 * thumbnails. Shared Paint objects are set up once in the static constructor and reused by every
 * RenderThumbnail call. RenderThumbnail layers a background, an image, a clipping pass, an overlay
 * and an optional edge image onto one bitmap. The pool tables are keyed by pixel width and height,
 * and IsPooled reads them under poolLock. GenerateViewId uses an atomic compare-and-set counter so
 * that concurrent callers get distinct IDs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.Content;
using Android.Graphics;
using Java.Util.Concurrent.Atomic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using Android.Util;
using Java.IO;
using System.Drawing;
using ZalreVia.Control;

namespace SyleNia.UI
{
    public static class UIUtils
    {

        /// <summary>
        /// A 1×1 ARGB bitmap whose alpha AdjustOpacity multiplies by 0, giving a fully transparent
        /// drawable.
        /// </summary>
        public static readonly BitmapDrawable EMPTY_BITMAP = new BitmapDrawable(AdjustOpacity(Bitmap.CreateBitmap(1, 1, Bitmap.Config.Argb8888), 0));

        /// <summary>
        /// Counter behind GenerateViewId; starting at 1 keeps every returned ID in the range 1 to
        /// 0x00FFFFFF.
        /// </summary>
        private static AtomicInteger sNextGeneratedId = new AtomicInteger(1);

        /// <summary>
        /// Lock for the pool tables; IsPooled reads under it, while AddToPool takes no lock itself.
        /// </summary>
        private static Object poolLock = new Object();
        /// <summary>
        /// Bitmap lists per width×height; a size with no entry reads back as null, which both
        /// IsPooled and AddToPool check for.
        /// </summary>
        private static readonly GenericHashTable<Size, List<Bitmap>> imagePoolUsed = new GenericHashTable<Size,List<Bitmap>>();
		private static readonly GenericHashTable<Size, List<Bitmap>> imagePoolUnUsed = new GenericHashTable<Size,List<Bitmap>>();

        /// <summary>
        /// FilterBitmap gives smooth scaling when RenderThumbnail stretches bitmaps into
        /// destination rects.
        /// </summary>
        private static Paint DEFAULT_PAINT = new Paint(PaintFlags.FilterBitmap | PaintFlags.Dither | PaintFlags.AntiAlias);
		private static Paint CLIPPING_PAINT = new Paint(PaintFlags.AntiAlias);
        private static Paint FONT_PAINT = new Paint(PaintFlags.AntiAlias);

        static UIUtils()
        {
            DEFAULT_PAINT.Alpha = 255;
            
            FONT_PAINT.TextSize = 24;            
            FONT_PAINT.Color = Android.Graphics.Color.White;
            // DstIn keeps what is already on the canvas only where the drawn bitmap has alpha,
            // scaled by that alpha; RenderThumbnail uses it to cut the image to the background's
            // shape.
            CLIPPING_PAINT.SetXfermode(new PorterDuffXfermode(PorterDuff.Mode.DstIn));
        }

        /// <summary>
        /// Multiplies every pixel's alpha by opacity/255 by filling with black in DstIn mode, which
        /// keeps the destination colour and scales its alpha by the source alpha. An immutable
        /// input is left untouched and a mutable ARGB copy is returned instead, so callers must use
        /// the return value. Null or recycled input is returned as is.
        /// </summary>
        public static Bitmap AdjustOpacity(Bitmap bitmap, int opacity)
        {
             if (bitmap == null || bitmap.IsRecycled)
                {
                return bitmap;
                }
               Bitmap mutableBitmap = bitmap.IsMutable ? bitmap : bitmap.Copy(Bitmap.Config.Argb8888, true);

            Canvas canvas = new Canvas(mutableBitmap);

            // Only the low byte is used as alpha: opacity 128 gives 0x80000000 and roughly halves
            // each alpha, and 300 becomes 44.
            int colour = (opacity & 0xFF) << 24;
            canvas.DrawColor(new Android.Graphics.Color(colour), PorterDuff.Mode.DstIn);

            return mutableBitmap;
        }

        /// <summary>
        /// Recursively clears drawable callbacks so drawables no longer reference their views, then
        /// detaches children.
        /// </summary>
        public static void UnbindDrawables(View view)
        {
            if (view == null)
            {
                return;
            }

            if (view is ImageView)
            {
                ImageView imageView = view as ImageView;
                if (imageView.Drawable != null)
                {
                    imageView.Drawable.SetCallback(null);
                }                    
            }
            else if (view is ImageButton)
            {
                ImageButton imageButton = view as ImageButton;
                if (imageButton.Drawable != null)
                {
                    imageButton.Drawable.SetCallback(null);
                }
            }

            if (view.Background != null)
            {
                view.Background.SetCallback(null);
            }

            // Children are unbound before RemoveAllViews so they are still reachable through
            // GetChildAt.
            if (view is ViewGroup)
            {
                for (int i = 0; i < ((ViewGroup)view).ChildCount; i++)
                {
                    UnbindDrawables(((ViewGroup)view).GetChildAt(i));
                }
                // AdapterView throws on RemoveAllViews, so its children are left attached after
                // being unbound.
                if (!(view is AdapterView))
                {
                    (view as ViewGroup).RemoveAllViews();
                }
            }
        }

        /// <summary>
        /// Recycles each bitmap once; null and already recycled entries are skipped, so repeated
        /// calls are harmless.
        /// </summary>
        public static void DestroyImages(params Bitmap[] bitmaps)
        {
            if (bitmaps == null)
            {
                return;
            }

            foreach (Bitmap bmp in bitmaps)
            {
                if (bmp != null && !bmp.IsRecycled)
                {
                    bmp.Recycle();
                }
            }
        }

        public static void DestroyImages(params BitmapDrawable[] drawables)
        {
            if (drawables == null)
            {
                return;
            }

            foreach (BitmapDrawable drawable in drawables)
            {
                if(drawable!=null)
                {
                    // The callback is cleared before the bitmap is recycled so the drawable no
                    // longer calls back into a view.
                    drawable.SetCallback(null);
                    if (drawable.Bitmap != null && !drawable.Bitmap.IsRecycled)
                    {
                        drawable.Bitmap.Recycle();
                    }
                }
            }
            
        }

        public static void RemoveCallback(params BitmapDrawable[] drawables)
        {
            if (drawables == null)
            {
                return;
            }

            foreach (BitmapDrawable drawable in drawables)
            {
                if (drawable != null)
                {
                    drawable.SetCallback(null);
                }
            }

        }

        /// <summary>
        /// Null entries are skipped, and BitmapDrawable entries have their callback cleared before
        /// Dispose.
        /// </summary>
        public static void ClearAndDispose(params IDisposable[] objs)
        {
            if (objs == null)
            {
                return;
            }

            foreach (IDisposable obj in objs)
            {
                if (obj != null)
                {
                    if (obj is BitmapDrawable)
                    {
                        (obj as BitmapDrawable).SetCallback(null);
                    }
                    obj.Dispose();
                }
            }
        }

        /// <summary>
        /// Reads the counter, computes the successor and returns only if CompareAndSet installs it;
        /// if another thread moved the counter in between, the loop retries with the fresh value.
        /// </summary>
        public static int GenerateViewId()
        {
            for (; ; )
            {
                int result = sNextGeneratedId.Get();
                // aapt-generated IDs have the high byte nonzero; clamp to the range under that.
                int newValue = result + 1;
                // Example: at 0x00FFFFFF the call returns 0x00FFFFFF and stores 1 for the next
                // caller.
                if (newValue > 0x00FFFFFF) newValue = 1; // Roll over to 1, not 0.
                if (sNextGeneratedId.CompareAndSet(result, newValue))
                {
                    return result;
                }
            }
        }

        /// <summary>
        /// Extension method that looks up the list for the bitmap's exact width and height and
        /// checks whether the bitmap is in it.
        /// </summary>
        public static bool IsPooled(this Bitmap bmp)
        {
            lock (poolLock)
            {
                Size size = new Size(bmp.Width, bmp.Height);
                List<Bitmap> bitmaps = imagePoolUsed[size];
                return bitmaps != null && bitmaps.Contains(bmp);
            }
        }

        /// <summary>
        /// Creates the list when the first bitmap of a size arrives, then appends; duplicates are
        /// not filtered.
        /// </summary>
        private static void AddToPool(GenericHashTable<Size, List<Bitmap>> pool, Size size, Bitmap bitmap)
        {
            List<Bitmap> bitmaps = pool[size];

            if (bitmaps == null)
            {
                bitmaps = pool[size] = new List<Bitmap>();
            }

            bitmaps.Add(bitmap);
        }

        public static void FreePooledBitmap(Bitmap bmp)
        {
        }

        public static string GetImageUrl(string previewUrl, string replacement)
        {
            // string.Replace swaps every case-sensitive occurrence: ".../preview/a_preview.jpg"
            // with "large" gives ".../large/a_large.jpg".
            return previewUrl.Replace("preview", replacement);
        }

        /// <summary>
        /// Inset in pixels, applied to the image rect and to the edge image's position.
        /// </summary>
        private const int THUMB_IMAGE_OFFSET = 1;
        /// <summary>
        /// Composites onto a bitmap the size of the overlay in this order: the background stretched
        /// to the frame, the image scaled to the background's height, the background again in DstIn
        /// mode to clip the image, the overlay, then rightEdgeImage near the bottom-right corner.
        /// Pass imageToRender to draw onto an existing mutable bitmap instead of allocating one.
        /// Returns null when the overlay has no area or a required bitmap is missing or recycled.
        /// </summary>
        public static Bitmap RenderThumbnail(Bitmap imageToRender, Bitmap image, Bitmap background, Bitmap overlay, Size offset = default(Size), Bitmap rightEdgeImage = null, Size edgeOffset = default(Size))
        {
            if (overlay.Width == 0 || overlay.Height == 0 || overlay.IsRecycled || background.IsRecycled || image == null || image.IsRecycled)
            {
                return null;
            }

            // Scale that makes the image as tall as the background; diff is half of how much wider
            // the scaled image is than the background, and it is used to centre the image.
            float imageScaleRatio = (float)background.Height / (float)image.Height;
            float diff = (imageScaleRatio * image.Width - background.Width) / 2;

            Size finalSize = new Size(overlay.Width, overlay.Height);

            Bitmap output = imageToRender == null ? Bitmap.CreateBitmap(finalSize.Width, finalSize.Height, Bitmap.Config.Argb8888) : imageToRender;

            using (Canvas canvas = new Canvas(output))
            {
                using (Rect frameDim = new Rect(0, 0, overlay.Width, overlay.Height))
                {
                    using (Rect backDim = new Rect(0, 0, background.Width, background.Height))
                    {
                        // Example: a 100×100 background and a 200×100 image give ratio 1 and diff
                        // 50, so the image rect is left −51, top 1, right 98, bottom 98.
                        using (Rect imgDim = new Rect((diff < 0) ? (int)(diff + THUMB_IMAGE_OFFSET) : -(int)(diff + THUMB_IMAGE_OFFSET), THUMB_IMAGE_OFFSET, (int)(-(2 * (diff + THUMB_IMAGE_OFFSET)) + image.Width * imageScaleRatio), background.Height - 2 * THUMB_IMAGE_OFFSET))
                        {
                            using (Rect bmpRect = new Rect(0, 0, image.Width, image.Height))
                            {
                                canvas.DrawBitmap(background, backDim, frameDim, DEFAULT_PAINT);
                                if (image != null && image.Handle != IntPtr.Zero && !image.IsRecycled && image.Width > 0 && !image.Equals(float.NaN))
                                {
                                    canvas.DrawBitmap(image, bmpRect, imgDim, DEFAULT_PAINT);
                                    // The second background pass keeps the image only where the
                                    // background is opaque; the overlay drawn next is not clipped.
                                    canvas.DrawBitmap(background, backDim, frameDim, CLIPPING_PAINT);
                                }
                                canvas.DrawBitmap(overlay, frameDim, frameDim, DEFAULT_PAINT);

                                if (rightEdgeImage != null)
                                {
                                    using (Rect rightEdgeImageDim = new Rect(0, 0, rightEdgeImage.Width, rightEdgeImage.Height))
                                    {
                                        // Example: a 120×90 overlay, a 20×20 edge image and zero
                                        // offsets give left 99 and top 69, so the edge image ends
                                        // one pixel short of the right and bottom edges.
                                        int left = frameDim.Width() - rightEdgeImage.Width - THUMB_IMAGE_OFFSET - offset.Width - edgeOffset.Width;
                                        int top = frameDim.Height() - rightEdgeImage.Height - THUMB_IMAGE_OFFSET - offset.Height - edgeOffset.Height;
                                        using (Rect frameRect = new Rect(left, top, left + rightEdgeImage.Width, top + rightEdgeImage.Height))
                                        {
                                            canvas.DrawBitmap(rightEdgeImage, rightEdgeImageDim, frameRect, DEFAULT_PAINT);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return output;
        }

    }
}
