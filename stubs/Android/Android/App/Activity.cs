// Stand-in for Mono.Android's Android.App.Activity (see README: stubs/Android): created from an Intent and driven
// through its lifecycle by the process (ActivityThread) on the UI thread.
using System;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Android.Views;

namespace Android.App
{
	public partial class Activity : ContextWrapper
	{
		const int Destroyed = -1, Created = 1, Started = 2, Resumed = 3;

		ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;
		int state;

		public Activity()
		{
			Window = new Window(this);
		}

		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		public LayoutInflater LayoutInflater { get { return LayoutInflater.From(this); } }

		public ScreenOrientation RequestedOrientation
		{
			get { return requestedOrientation; }
			set
			{
				requestedOrientation = value;
				if (state == Resumed)
					ActivityThread.UpdateConfiguration();
			}
		}

		public Window Window { get; }

		public IWindowManager WindowManager { get; } = new Android.Views.WindowManager();

		internal Activity Caller { get; private set; }

		internal int RequestCode { get; private set; } = -1;

		internal void Attach(Intent intent, Activity caller, int requestCode)
		{
			Intent = intent;
			Caller = caller;
			RequestCode = requestCode;
		}

		public View FindViewById(int id) { return Window.FindViewById(id); }

		public T FindViewById<T>(int id) where T : View { return View.Cast<T>(FindViewById(id)); }

		public virtual void Finish()
		{
			IsFinishing = true;
			ActivityThread.Finish(this);
		}

		internal void MarkFinishing() { IsFinishing = true; }

		public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs)
		{
			return new TypedArray(attrs.Select(attr => {
				var name = ResourceTable.Name("Attribute", attr);
				return name == null || set == null ? null : ResourceTable.Text(((AttributeSet)set).Value(name));
			}).ToArray());
		}

		public void RunOnUiThread(Action action)
		{
			if (Looper.MainLooper.IsCurrentThread)
				action();
			else
				ActivityThread.Main.Post(action);
		}

		public void RunOnUiThread(Java.Lang.IRunnable action) { RunOnUiThread(action.Run); }

		public virtual void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }

		public virtual void StartActivityForResult(Intent intent, int requestCode) { ActivityThread.StartActivity(this, intent, requestCode); }

		public virtual void OnBackPressed() { Finish(); }

		public virtual void OnConfigurationChanged(Configuration newConfig) { }

		public virtual bool OnCreateOptionsMenu(IMenu menu) { return false; }

		public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected virtual void OnDestroy() { }

		protected virtual void OnNewIntent(Intent intent) { }

		protected virtual void OnPause() { }

		protected virtual void OnResume() { }

		protected virtual void OnStart() { }

		protected virtual void OnStop() { }

		internal void DispatchActivityResult(int requestCode, Result resultCode, Intent data) { OnActivityResult(requestCode, resultCode, data); }

		internal void DispatchNewIntent(Intent intent) { OnNewIntent(intent); }

		// Moves the activity's fragments to a fragment state (0 destroyed ... 4 resumed); FragmentActivity has fragments.
		internal virtual void MoveFragments(int fragmentState) { }

		internal void PerformCreate()
		{
			state = Created;
			MoveFragments(1);
			OnCreate(null);
			ActivityThread.ScheduleTraversal();
		}

		internal void PerformStart()
		{
			if (state != Created)
				return;
			state = Started;
			MoveFragments(3);
			OnStart();
		}

		internal void PerformResume()
		{
			if (state != Started)
				return;
			state = Resumed;
			OnResume();
			MoveFragments(4);
			ActivityThread.UpdateConfiguration();
			ActivityThread.ScheduleTraversal();
		}

		internal void PerformPause()
		{
			if (state != Resumed)
				return;
			state = Started;
			MoveFragments(3);
			OnPause();
		}

		internal void PerformStop()
		{
			if (state != Started)
				return;
			state = Created;
			MoveFragments(2);
			OnStop();
		}

		internal void PerformDestroy()
		{
			if (state != Created)
				return;
			state = Destroyed;
			MoveFragments(0);
			OnDestroy();
		}
	}

	public enum Result
	{
		Canceled = 0,
		Ok = -1,
	}
}
