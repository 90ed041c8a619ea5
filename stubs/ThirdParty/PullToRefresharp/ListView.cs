// Stand-in for the PullToRefresharp library's pull-to-refresh ListView (see README: stubs/ThirdParty).
using System;
using global::Android.Content;
using global::Android.Util;

namespace PullToRefresharp.Android.Widget
{
	public class ListView : global::Android.Widget.ListView
	{
		public ListView(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public bool IsRefreshing { get; private set; }

		public event EventHandler RefreshActivated;

		public void OnRefreshCompleted() { IsRefreshing = false; }

		// The user's pull past the threshold (called by the device's "pull"): starts a refresh unless one runs.
		public void Pull()
		{
			if (IsRefreshing)
				return;
			IsRefreshing = true;
			RefreshActivated?.Invoke(this, EventArgs.Empty);
		}
	}
}
