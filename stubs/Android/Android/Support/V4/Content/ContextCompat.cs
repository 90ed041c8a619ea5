// Stand-in for Android Support v4's Android.Support.V4.Content.ContextCompat (see README: stubs/Android); it makes `using Android.Support.V4.Content;` resolve.
namespace Android.Support.V4.Content
{
	public class ContextCompat : Java.Lang.Object
	{
	}
}
