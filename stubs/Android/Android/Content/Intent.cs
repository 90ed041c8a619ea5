// Stand-in for Mono.Android's Android.Content.Intent, IntentFilter and ActivityFlags (see README: stubs/Android).
using System;
using System.Collections.Generic;

namespace Android.Content
{
	public class Intent : Java.Lang.Object
	{
		public const string ActionHeadsetPlug = "android.intent.action.HEADSET_PLUG";
		public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
		public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ExtraText = "android.intent.extra.TEXT";

		internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();

		public Intent() { }

		public Intent(string action) { Action = action; }

		public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		public Intent(Context packageContext, System.Type type) { Component = type; }

		public string Action { get; set; }

		public Android.Net.Uri Data { get; set; }

		public ActivityFlags Flags { get; set; }

		public string Type { get; private set; }

		internal System.Type Component { get; set; }

		public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

		public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }

		public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }

		public string GetStringExtra(string name) { return Extras.TryGetValue(name, out var v) && v != null ? v.ToString() : null; }

		public int GetIntExtra(string name, int defaultValue)
		{
			if (!Extras.TryGetValue(name, out var v))
				return defaultValue;
			return v is int i ? i : int.TryParse(v as string, out i) ? i : defaultValue;
		}

		public Intent SetPackage(string packageName) { return this; }

		public Intent SetType(string type) { Type = type; return this; }

		public static Intent CreateChooser(Intent target, string title)
		{
			var chooser = new Intent("android.intent.action.CHOOSER");
			chooser.Extras["android.intent.extra.INTENT"] = target;
			chooser.Extras["android.intent.extra.TITLE"] = title;
			return chooser;
		}
	}

	public class IntentFilter : Java.Lang.Object
	{
		internal readonly List<string> Actions = new List<string>();

		public IntentFilter(string action) { Actions.Add(action); }

		public void AddAction(string action) { Actions.Add(action); }
	}

	[Flags]
	public enum ActivityFlags
	{
		ClearTask = 32768,
		ClearWhenTaskReset = 524288,
		NewTask = 268435456,
	}
}
