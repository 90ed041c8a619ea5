// Stand-in for Android Support v4's Android.Support.V4.Widget.DrawerLayout (see README: stubs/Android); it makes `using Android.Support.V4.Widget;` resolve.
namespace Android.Support.V4.Widget
{
	public class DrawerLayout : Android.Views.ViewGroup
	{
		public DrawerLayout(Android.Content.Context context) : base(context) { }
	}
}
