// Stand-in for Mono.Android's Android.Widget.Toast and ToastLength (see README: stubs/Android).
using Android.Content;

namespace Android.Widget
{
	public class Toast : Java.Lang.Object
	{
		Toast(string text) { Text = text; }

		public string Text { get; }

		public static Toast MakeText(Context context, string text, ToastLength duration) { return new Toast(text); }

		public virtual void Show() { Android.App.ActivityThread.Toasts.Add(this); }
	}

	public enum ToastLength
	{
		Short = 0,
	}
}
