// Stand-in for Mono.Android's Android.Views.GestureDetector (see README: stubs/Android).
using Android.Runtime;

namespace Android.Views
{
	public class GestureDetector : Java.Lang.Object
	{
		public GestureDetector(IOnGestureListener listener) { Listener = listener; }

		internal IOnGestureListener Listener { get; }

		public virtual bool OnTouchEvent(MotionEvent e) { return false; }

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
