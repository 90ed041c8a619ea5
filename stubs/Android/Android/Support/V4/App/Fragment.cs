// Stand-in for Android Support v4's Android.Support.V4.App.Fragment (see README: stubs/Android).
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
	public class Fragment : Java.Lang.Object
	{
		public Fragment() { }

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public FragmentActivity Activity { get; internal set; }

		public Bundle Arguments { get; set; }

		public FragmentManager FragmentManager { get; internal set; }

		public bool HasOptionsMenu { get; set; }

		public int Id { get; internal set; }

		public bool IsAdded { get; internal set; }

		public bool IsVisible { get { return IsAdded && View != null && View.Visibility == ViewStates.Visible; } }

		public Resources Resources { get { return Activity == null ? null : Activity.Resources; } }

		public string Tag { get; internal set; }

		public Android.Views.View View { get; internal set; }

		internal int State { get; set; }

		internal bool FromLayout { get; set; }

		internal LayoutInflater Inflater { get; set; }

		public void StartActivity(Intent intent) { Activity.StartActivity(intent); }

		public virtual void OnActivityCreated(Bundle savedInstanceState) { }

		public virtual void OnAttach(Android.App.Activity activity) { }

		public virtual void OnCreate(Bundle savedInstanceState) { }

		public virtual void OnCreateOptionsMenu(IMenu menu, MenuInflater inflater) { }

		public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) { return null; }

		public virtual void OnDestroy() { }

		public virtual void OnDestroyView() { }

		public virtual void OnDetach() { }

		public virtual void OnHiddenChanged(bool hidden) { }

		public virtual void OnInflate(Android.App.Activity activity, IAttributeSet attrs, Bundle savedInstanceState) { }

		public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

		public virtual void OnPause() { }

		public virtual void OnPrepareOptionsMenu(IMenu menu) { }

		public virtual void OnResume() { }

		public virtual void OnStart() { }

		public virtual void OnStop() { }
	}
}
