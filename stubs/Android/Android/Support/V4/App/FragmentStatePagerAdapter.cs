// Stand-in for Android Support v4's Android.Support.V4.App.FragmentStatePagerAdapter and FragmentPagerAdapter (see README: stubs/Android).
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Views;

namespace Android.Support.V4.App
{
	// As the real adapter: pages are fragments added to and removed from the pager through one transaction per update.
	public abstract class FragmentStatePagerAdapter : PagerAdapter
	{
		readonly List<Fragment> fragments = new List<Fragment>();
		FragmentTransaction transaction;

		protected FragmentStatePagerAdapter(FragmentManager fm) { FragmentManager = fm; }

		internal FragmentManager FragmentManager { get; }

		public abstract Fragment GetItem(int position);

		public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
		{
			if (position < fragments.Count && fragments[position] != null)
				return fragments[position];
			var fragment = GetItem(position);
			while (fragments.Count <= position)
				fragments.Add(null);
			fragments[position] = fragment;
			(transaction ?? (transaction = FragmentManager.BeginTransaction())).Add(container.Id, fragment);
			return fragment;
		}

		public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
		{
			if (position < fragments.Count)
				fragments[position] = null;
			(transaction ?? (transaction = FragmentManager.BeginTransaction())).Remove((Fragment)@object);
		}

		public override void FinishUpdate(ViewGroup container)
		{
			if (transaction == null)
				return;
			transaction.CommitAllowingStateLoss();
			transaction = null;
			FragmentManager.ExecutePendingTransactions();
		}

		public override bool IsViewFromObject(Android.Views.View view, Java.Lang.Object @object) { return ((Fragment)@object).View == view; }
	}

	public abstract class FragmentPagerAdapter : PagerAdapter
	{
	}
}
