// Stand-in for Mono.Android's Android.Views.Window, IWindowManager, Display and WindowManagerFlags (see README: stubs/Android).
using System;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }

		public View DecorView { get; internal set; }

		public void AddFlags(WindowManagerFlags flags) { Flags |= flags; }

		public void ClearFlags(WindowManagerFlags flags) { Flags &= ~flags; }

		public View FindViewById(int id) { return DecorView == null ? null : DecorView.FindViewById(id); }

		public virtual void SetContentView(View view) { }
	}

	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	public class Display : Java.Lang.Object
	{
		internal DisplayMetrics Metrics { get; set; }

		public int Height { get { return Metrics.HeightPixels; } }

		public int Width { get { return Metrics.WidthPixels; } }

		public void GetMetrics(DisplayMetrics outMetrics)
		{
			outMetrics.Density = Metrics.Density;
			outMetrics.DensityDpi = Metrics.DensityDpi;
			outMetrics.HeightPixels = Metrics.HeightPixels;
			outMetrics.ScaledDensity = Metrics.ScaledDensity;
			outMetrics.WidthPixels = Metrics.WidthPixels;
			outMetrics.Xdpi = Metrics.Xdpi;
			outMetrics.Ydpi = Metrics.Ydpi;
		}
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
