// Stand-in for Android Support v4's Android.Support.V4.App.FragmentManager and FragmentTransaction (see README: stubs/Android).
using System;
using System.Collections.Generic;

namespace Android.Support.V4.App
{
	public class FragmentManager : Java.Lang.Object
	{
		internal readonly List<Fragment> Added = new List<Fragment>();

		internal FragmentManager(FragmentActivity activity) { Activity = activity; }

		internal FragmentActivity Activity { get; }

		public FragmentTransaction BeginTransaction() { return new FragmentTransaction(this); }

		public Fragment FindFragmentById(int id)
		{
			for (int i = Added.Count - 1; i >= 0; i--)
				if (Added[i].Id == id)
					return Added[i];
			return null;
		}

		public Fragment FindFragmentByTag(string tag)
		{
			for (int i = Added.Count - 1; i >= 0; i--)
				if (tag != null && Added[i].Tag == tag)
					return Added[i];
			return null;
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitFragmentFade = 4099;

		internal readonly List<Op> Ops = new List<Op>();

		internal FragmentTransaction(FragmentManager manager) { Manager = manager; }

		internal FragmentManager Manager { get; }

		public FragmentTransaction Add(int containerViewId, Fragment fragment) { return Add(containerViewId, fragment, null); }

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { return Record(OpKind.Add, containerViewId, fragment, tag); }

		public FragmentTransaction Hide(Fragment fragment) { return Record(OpKind.Hide, 0, fragment, null); }

		public FragmentTransaction Remove(Fragment fragment) { return Record(OpKind.Remove, 0, fragment, null); }

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) { return Replace(containerViewId, fragment, null); }

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag) { return Record(OpKind.Replace, containerViewId, fragment, tag); }

		public FragmentTransaction Show(Fragment fragment) { return Record(OpKind.Show, 0, fragment, null); }

		public FragmentTransaction DisallowAddToBackStack() { return this; }

		public FragmentTransaction SetCustomAnimations(int enter, int exit) { return this; }

		public FragmentTransaction SetTransition(int transit) { return this; }

		public int Commit() { return 0; }

		public int CommitAllowingStateLoss() { return Commit(); }

		FragmentTransaction Record(OpKind kind, int containerViewId, Fragment fragment, string tag)
		{
			Ops.Add(new Op { Kind = kind, ContainerId = containerViewId, Fragment = fragment, Tag = tag });
			return this;
		}

		internal enum OpKind { Add, Replace, Remove, Show, Hide }

		internal sealed class Op
		{
			public OpKind Kind;
			public int ContainerId;
			public Fragment Fragment;
			public string Tag;
		}
	}
}
