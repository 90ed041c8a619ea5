// Stand-in for Android Support v4's Android.Support.V4.App.FragmentManager and FragmentTransaction (see README: stubs/Android):
// one manager per activity; a commit runs on the next turn of the UI loop (or when the activity starts), as on Android.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
	public class FragmentManager : Java.Lang.Object
	{
		internal const int Initializing = 0, Created = 1, ActivityCreated = 2, Started = 3, Resumed = 4;

		internal readonly List<Fragment> Added = new List<Fragment>();
		readonly List<FragmentTransaction> pending = new List<FragmentTransaction>();
		bool executing;

		internal FragmentManager(FragmentActivity activity) { Activity = activity; }

		internal FragmentActivity Activity { get; }

		internal int State { get; private set; }

		public FragmentTransaction BeginTransaction() { return new FragmentTransaction(this); }

		public Fragment FindFragmentById(int id) { return Added.LastOrDefault(f => f.Id == id); }

		public Fragment FindFragmentByTag(string tag) { return tag == null ? null : Added.LastOrDefault(f => f.Tag == tag); }

		public bool ExecutePendingTransactions()
		{
			if (executing || pending.Count == 0)
				return false;
			executing = true;
			try
			{
				while (pending.Count > 0)
				{
					var transaction = pending[0];
					pending.RemoveAt(0);
					transaction.Run();
				}
			}
			finally
			{
				executing = false;
			}
			return true;
		}

		internal void Enqueue(FragmentTransaction transaction)
		{
			pending.Add(transaction);
			if (pending.Count == 1)
				Android.App.ActivityThread.Main.Post(() => ExecutePendingTransactions());
		}

		internal void Dispatch(int state)
		{
			State = state;
			foreach (var fragment in Added.ToArray())
				MoveToState(fragment, state);
		}

		internal void Add(Fragment fragment, int containerId, string tag)
		{
			if (fragment.IsAdded)
				throw new InvalidOperationException("Fragment already added: " + fragment);
			fragment.Id = containerId;
			if (tag != null)
				fragment.Tag = tag;
			Attach(fragment);
			MoveToState(fragment, State);
		}

		void Attach(Fragment fragment)
		{
			fragment.Activity = Activity;
			fragment.FragmentManager = this;
			fragment.IsAdded = true;
			Added.Add(fragment);
		}

		internal void Remove(Fragment fragment)
		{
			if (!Added.Remove(fragment))
				return;
			fragment.IsAdded = false;
			MoveToState(fragment, Initializing);
			fragment.Tag = null;
		}

		// A <fragment> element of a layout: the fragment is created, attached and given its view at once.
		internal Android.Views.View Inflate(LayoutInflater inflater, string className, int id, IAttributeSet attrs)
		{
			var old = Added.FirstOrDefault(f => f.FromLayout && f.Id == id && id != 0);
			if (old != null)
				Remove(old);
			var type = Android.App.ActivityThread.AppAssembly.GetType(className);
			if (type == null)
				throw new InvalidOperationException("Unable to instantiate fragment " + className + ": class not found");
			var fragment = (Fragment)Activator.CreateInstance(type);
			fragment.FromLayout = true;
			fragment.Id = id;
			fragment.Inflater = inflater;
			fragment.OnInflate(Activity, attrs, null);
			Attach(fragment);
			MoveToState(fragment, Math.Max(State, Created));
			if (fragment.View == null)
				throw new InvalidOperationException("Fragment " + className + " did not create a view.");
			if (fragment.View.Id == 0)
				fragment.View.Id = id;
			return fragment.View;
		}

		void MoveToState(Fragment f, int target)
		{
			if (f.State < Created && target >= Created)
			{
				f.State = Created;
				f.OnAttach(Activity);
				f.OnCreate(null);
				var container = f.FromLayout ? null : Activity.FindViewById(f.Id) as ViewGroup;
				if (!f.FromLayout && container == null)
					throw new InvalidOperationException("No view found for id 0x" + f.Id.ToString("x") + " for fragment " + f);
				f.View = f.OnCreateView(f.Inflater ?? LayoutInflater.From(Activity), container, null);
				if (f.View != null && container != null)
					container.AddView(f.View);
			}
			if (f.State < ActivityCreated && target >= ActivityCreated)
			{
				f.State = ActivityCreated;
				f.OnActivityCreated(null);
			}
			if (f.State < Started && target >= Started)
			{
				f.State = Started;
				f.OnStart();
			}
			if (f.State < Resumed && target >= Resumed)
			{
				f.State = Resumed;
				f.OnResume();
			}
			if (f.State >= Resumed && target < Resumed)
			{
				f.State = Started;
				f.OnPause();
			}
			if (f.State >= Started && target < Started)
			{
				f.State = ActivityCreated;
				f.OnStop();
			}
			if (f.State >= Created && target < Created)
			{
				var view = f.View;
				f.State = Initializing;
				f.OnDestroyView();
				if (view != null && view.Parent is ViewGroup parent)
					parent.RemoveView(view);
				f.View = null;
				f.OnDestroy();
				f.OnDetach();
			}
		}
	}

	public class FragmentTransaction : Java.Lang.Object
	{
		public const int TransitFragmentFade = 4099;

		readonly List<Action> ops = new List<Action>();
		readonly FragmentManager manager;
		bool committed;

		internal FragmentTransaction(FragmentManager manager) { this.manager = manager; }

		public FragmentTransaction Add(int containerViewId, Fragment fragment) { return Add(containerViewId, fragment, null); }

		public FragmentTransaction Add(int containerViewId, Fragment fragment, string tag) { return Op(() => manager.Add(fragment, containerViewId, tag)); }

		public FragmentTransaction Remove(Fragment fragment) { return Op(() => manager.Remove(fragment)); }

		public FragmentTransaction Replace(int containerViewId, Fragment fragment) { return Replace(containerViewId, fragment, null); }

		public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
		{
			return Op(() => {
				foreach (var other in manager.Added.Where(f => f.Id == containerViewId && f != fragment).ToArray())
					manager.Remove(other);
				if (!fragment.IsAdded)
					manager.Add(fragment, containerViewId, tag);
			});
		}

		public FragmentTransaction DisallowAddToBackStack() { return this; }

		public FragmentTransaction SetCustomAnimations(int enter, int exit) { return this; }

		public FragmentTransaction SetTransition(int transit) { return this; }

		public int Commit()
		{
			if (committed)
				throw new InvalidOperationException("commit already called");
			committed = true;
			manager.Enqueue(this);
			return -1;
		}

		public int CommitAllowingStateLoss() { return Commit(); }

		internal void Run()
		{
			foreach (var op in ops)
				op();
		}

		FragmentTransaction Op(Action op)
		{
			ops.Add(op);
			return this;
		}
	}
}
