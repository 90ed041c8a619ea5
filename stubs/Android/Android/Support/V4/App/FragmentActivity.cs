// Stand-in for Android Support v4's Android.Support.V4.App.FragmentActivity (see README: stubs/Android): it moves its
// fragments through their lifecycle along with its own.
using Android.Views;

namespace Android.Support.V4.App
{
	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager fragmentManager;

		public FragmentManager SupportFragmentManager { get { return fragmentManager ?? (fragmentManager = new FragmentManager(this)); } }

		internal override void MoveFragments(int fragmentState)
		{
			var manager = SupportFragmentManager;
			if (fragmentState == FragmentManager.Started && manager.State < FragmentManager.Started)
			{
				manager.Dispatch(FragmentManager.ActivityCreated);
				manager.ExecutePendingTransactions();
			}
			manager.Dispatch(fragmentState);
			if (fragmentState == FragmentManager.Resumed)
				manager.ExecutePendingTransactions();
			if (fragmentState == FragmentManager.Initializing)
				foreach (var fragment in manager.Added)
					fragment.IsAdded = false;
		}

		public override bool OnCreateOptionsMenu(IMenu menu)
		{
			var show = base.OnCreateOptionsMenu(menu);
			foreach (var fragment in SupportFragmentManager.Added.ToArray())
				if (fragment.HasOptionsMenu)
				{
					fragment.OnCreateOptionsMenu(menu, new MenuInflater());
					fragment.OnPrepareOptionsMenu(menu);
					show = true;
				}
			return show;
		}

		public override bool OnOptionsItemSelected(IMenuItem item)
		{
			if (base.OnOptionsItemSelected(item))
				return true;
			foreach (var fragment in SupportFragmentManager.Added.ToArray())
				if (fragment.HasOptionsMenu && fragment.OnOptionsItemSelected(item))
					return true;
			return false;
		}
	}
}
