// Stand-in for Mono.Android's Android.Views.GestureDetector (see README: stubs/Android): single taps, scrolls and flings
// from the MotionEvents it is given (a device builds them with MotionEvent.Obtain: Down, then Up at the same point for a
// tap, or at least 8 dp away and soon after for a fling).
using System;
using Android.Runtime;

namespace Android.Views
{
	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;
		MotionEvent down, last;
		bool inTapRegion;

		public GestureDetector(IOnGestureListener listener) { this.listener = listener; }

		public virtual bool OnTouchEvent(MotionEvent e)
		{
			float density = Android.App.Application.Context?.Resources?.DisplayMetrics?.Density ?? 1f;
			switch (e.Action)
			{
				case MotionEventActions.Down:
					down = last = e;
					inTapRegion = true;
					return listener.OnDown(e);
				case MotionEventActions.Move:
					if (down == null)
						return false;
					inTapRegion &= Distance(down, e) <= 8 * density;
					var previous = last;
					last = e;
					return !inTapRegion && listener.OnScroll(down, e, previous.X - e.X, previous.Y - e.Y);
				case MotionEventActions.Up:
					if (down == null)
						return false;
					var start = down;
					down = null;
					if (inTapRegion && Distance(start, e) <= 8 * density)
						return listener.OnSingleTapUp(e);
					float seconds = Math.Max(1, e.EventTime - start.EventTime) / 1000f;
					float velocityX = (e.X - start.X) / seconds, velocityY = (e.Y - start.Y) / seconds;
					return Math.Max(Math.Abs(velocityX), Math.Abs(velocityY)) > 50 * density && listener.OnFling(start, e, velocityX, velocityY);
				default:
					down = null;
					return false;
			}
		}

		static float Distance(MotionEvent a, MotionEvent b) { return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y)); }

		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown(MotionEvent e);
			bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			void OnLongPress(MotionEvent e);
			bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
			void OnShowPress(MotionEvent e);
			bool OnSingleTapUp(MotionEvent e);
		}
	}
}
