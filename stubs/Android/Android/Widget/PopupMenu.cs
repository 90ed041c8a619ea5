// Stand-in for Mono.Android's Android.Widget.PopupMenu (see README: stubs/Android); the app names it only in an alias.
namespace Android.Widget
{
	public class PopupMenu : Java.Lang.Object
	{
	}
}
