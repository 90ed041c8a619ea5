// Stand-in for Android Support v4's Android.Support.V4.App.FragmentActivity (see README: stubs/Android).
namespace Android.Support.V4.App
{
	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager fragmentManager;

		public FragmentActivity() { }

		public FragmentManager SupportFragmentManager { get { return fragmentManager ?? (fragmentManager = new FragmentManager(this)); } }
	}
}
