// Stand-in for Mono.Android's Android.Views.ViewTreeObserver (see README: stubs/Android).
using System;

namespace Android.Views
{
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		public event EventHandler GlobalLayout;

		internal void DispatchOnGlobalLayout() { GlobalLayout?.Invoke(this, EventArgs.Empty); }
	}
}
