// Stand-in for Mono.Android's Android.Widget.TabHost (with TabSpec) and TabWidget (see README: stubs/Android).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public class TabHost : FrameLayout
	{
		internal readonly List<TabSpec> Tabs = new List<TabSpec>();

		public TabHost(Context context) : base(context) { }

		public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int CurrentTab { get; set; }

		public TabWidget TabWidget { get { return FindViewById(Android.Resource.Id.Tabs) as TabWidget; } }

		public event EventHandler<TabChangeEventArgs> TabChanged;

		public void AddTab(TabSpec tabSpec) { Tabs.Add(tabSpec); }

		public TabSpec NewTabSpec(string tag) { return new TabSpec(tag); }

		public void Setup() { }

		internal void RaiseTabChanged(string tabId) { TabChanged?.Invoke(this, new TabChangeEventArgs(tabId)); }

		public partial class TabChangeEventArgs : EventArgs
		{
			public TabChangeEventArgs(string tabId) { TabId = tabId; }

			public string TabId { get; }
		}

		public class TabSpec : Java.Lang.Object
		{
			internal TabSpec(string tag) { Tag = tag; }

			public string Tag { get; }

			internal View Indicator { get; private set; }

			internal int ContentId { get; private set; }

			public TabSpec SetContent(int viewId) { ContentId = viewId; return this; }

			public TabSpec SetIndicator(View view) { Indicator = view; return this; }
		}
	}

	public class TabWidget : LinearLayout
	{
		public TabWidget(Context context) : base(context) { }

		public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
}
