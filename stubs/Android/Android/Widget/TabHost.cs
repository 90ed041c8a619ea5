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
		readonly List<TabSpec> tabs = new List<TabSpec>();
		TabWidget tabWidget;
		FrameLayout tabContent;
		int currentTab = -1;

		public TabHost(Context context, IAttributeSet attrs) : base(context, attrs) { }

		public int CurrentTab
		{
			get { return currentTab; }
			set
			{
				if (value < 0 || value >= tabs.Count || value == currentTab)
					return;
				if (currentTab != -1)
					tabs[currentTab].Content.Visibility = ViewStates.Gone;
				currentTab = value;
				tabs[value].Content.Visibility = ViewStates.Visible;
				TabChanged?.Invoke(this, new TabChangeEventArgs(tabs[value].Tag));
			}
		}

		public TabWidget TabWidget { get { return tabWidget; } }

		public event EventHandler<TabChangeEventArgs> TabChanged;

		// As on Android: the indicator goes into the TabWidget, a tap on it selects its tab, the first tab added becomes current.
		public void AddTab(TabSpec tabSpec)
		{
			if (tabSpec.Indicator == null)
				throw new ArgumentException("you must specify a way to create the tab indicator.");
			if (tabSpec.Content == null)
				throw new ArgumentException("you must specify a way to create the tab content");
			int index = tabs.Count;
			tabSpec.Indicator.Click += (sender, e) => {
				if (tabWidget.Enabled)
					CurrentTab = index;
			};
			tabWidget.AddView(tabSpec.Indicator);
			tabs.Add(tabSpec);
			if (currentTab == -1)
				CurrentTab = 0;
		}

		public TabSpec NewTabSpec(string tag) { return new TabSpec(this, tag); }

		public void Setup()
		{
			tabWidget = FindViewById(Android.Resource.Id.Tabs) as TabWidget;
			if (tabWidget == null)
				throw new InvalidOperationException("Your TabHost must have a TabWidget whose id attribute is 'android.R.id.tabs'");
			tabContent = FindViewById(Android.Resource.Id.TabContent) as FrameLayout;
			if (tabContent == null)
				throw new InvalidOperationException("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
		}

		public partial class TabChangeEventArgs : EventArgs
		{
			public TabChangeEventArgs(string tabId) { TabId = tabId; }

			public string TabId { get; }
		}

		public class TabSpec : Java.Lang.Object
		{
			readonly TabHost host;

			internal TabSpec(TabHost host, string tag) { this.host = host; Tag = tag; }

			public string Tag { get; }

			internal View Indicator { get; private set; }

			internal View Content { get; private set; }

			public TabSpec SetContent(int viewId)
			{
				Content = host.tabContent == null ? null : host.tabContent.FindViewById(viewId);
				if (Content == null)
					throw new ArgumentException("Could not create tab content because could not find view with id " + viewId);
				Content.Visibility = ViewStates.Gone;
				return this;
			}

			public TabSpec SetIndicator(View view) { Indicator = view; return this; }
		}
	}

	public class TabWidget : LinearLayout
	{
		public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs) { }
	}
}
