// Stand-in for Android Support v4's Android.Support.V4.App.FragmentStatePagerAdapter and FragmentPagerAdapter (see README: stubs/Android).
using Android.Support.V4.View;

namespace Android.Support.V4.App
{
	public abstract class FragmentStatePagerAdapter : PagerAdapter
	{
		protected FragmentStatePagerAdapter(FragmentManager fm) { FragmentManager = fm; }

		internal FragmentManager FragmentManager { get; }

		public abstract Fragment GetItem(int position);
	}

	public abstract class FragmentPagerAdapter : PagerAdapter
	{
		protected FragmentPagerAdapter(FragmentManager fm) { FragmentManager = fm; }

		internal FragmentManager FragmentManager { get; }

		public abstract Fragment GetItem(int position);
	}
}
