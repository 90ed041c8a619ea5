// Stand-in for Mono.Android's Android.Views.Window, IWindowManager, Display and WindowManagerFlags (see README: stubs/Android).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class Window : Java.Lang.Object
	{
		readonly FrameLayout content;

		internal Window(Context context)
		{
			Context = context;
			DecorView = new FrameLayout(context) { LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent) };
			content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
			((ViewGroup)DecorView).AddView(content);
		}

		public Context Context { get; }

		public WindowManagerFlags Flags { get; private set; }

		public View DecorView { get; }

		public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }

		public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }

		public View FindViewById(int id) { return DecorView.FindViewById(id); }

		public void SetContentView(int layoutResID)
		{
			content.RemoveAllViews();
			LayoutInflater.From(Context).Inflate(layoutResID, content, true);
		}

		public void SetContentView(View view)
		{
			content.RemoveAllViews();
			content.AddView(view);
		}
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	public class Display : Java.Lang.Object
	{
		internal Display() { }

		DisplayMetrics Metrics { get { return Android.App.ActivityThread.Resources.DisplayMetrics; } }

		public int Height { get { return Metrics.HeightPixels; } }

		public int Width { get { return Metrics.WidthPixels; } }

		public void GetMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.Density = Metrics.Density;
			outMetrics.HeightPixels = Metrics.HeightPixels;
			outMetrics.ScaledDensity = Metrics.ScaledDensity;
			outMetrics.WidthPixels = Metrics.WidthPixels;
		}
	}

	sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		public Display DefaultDisplay { get; } = new Display();
	}

	[Flags]
	public enum WindowManagerFlags
	{
		Fullscreen = 1024,
		ForceNotFullscreen = 2048,
	}

	[Flags]
	public enum SoftInput
	{
		AdjustResize = 16,
	}
}
