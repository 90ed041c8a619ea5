// Stand-in for Mono.Android's Android.App.Activity (see README: stubs/Android).
using System;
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
		public Activity() { }

		public Intent Intent { get; set; }

		public bool IsFinishing { get; private set; }

		public LayoutInflater LayoutInflater { get; }

		public ScreenOrientation RequestedOrientation { get; set; }

		public Window Window { get; } = new Window();

		public IWindowManager WindowManager { get; }

		public View FindViewById(int id) { return Window.FindViewById(id); }

		public T FindViewById<T>(int id) where T : View { return FindViewById(id) as T; }

		public virtual void Finish() { IsFinishing = true; }

		public TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs) { return null; }

		public void RunOnUiThread(Action action) { }

		public void RunOnUiThread(Java.Lang.IRunnable action) { }

		public virtual void SetContentView(int layoutResID) { }

		public virtual void SetContentView(View view) { Window.SetContentView(view); }

		public virtual void StartActivityForResult(Intent intent, int requestCode) { }

		public virtual void OnBackPressed() { }

		public virtual void OnConfigurationChanged(Configuration newConfig) { }

		protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

		protected virtual void OnCreate(Bundle savedInstanceState) { }

		protected virtual void OnDestroy() { }

		protected virtual void OnNewIntent(Intent intent) { }

		protected virtual void OnPause() { }

		protected virtual void OnResume() { }

		protected virtual void OnStart() { }

		protected virtual void OnStop() { }
	}

	public enum Result
	{
		Canceled = 0,
		FirstUser = 1,
		Ok = -1,
	}
}
