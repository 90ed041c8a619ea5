// The host's part (see README: stubs/Device): runs in the app's load context and acts as the user on the Android stand-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Support.V4.View;
using Android.Telephony;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidHost;

namespace Device
{
	static class Phone
	{
		static int crashes;

		static Func<string, string> Start(string baseDirectory, bool online)
		{
			if (!online)
				SwitchNetworkBeforeBoot(false);
			Host.Boot(Assembly.Load("SyleNia"), baseDirectory);
			Settle();
			return Run;
		}

		static string Run(string line)
		{
			var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return "";
			var output = new StringBuilder();
			try
			{
				if (words[0] == "wait" && int.TryParse(words.ElementAtOrDefault(1), out var ms))
					Thread.Sleep(ms);
				else
				{
					output.Append(Host.Run(() => Execute(words[0], words.ElementAtOrDefault(1)?.Trim() ?? "")));
					if (words[0] != "quit")
						Settle();
				}
			}
			catch (TargetInvocationException e) when (e.InnerException is Failure)
			{
				output.AppendLine("error: " + e.InnerException.Message);
			}
			catch (TargetInvocationException e)
			{
				output.AppendLine("crash: " + Describe(e));
			}
			foreach (var e in Host.Errors.Skip(crashes).ToList())
			{
				output.AppendLine("crash: " + Describe(e));
				crashes++;
			}
			if (words[0] == "quit")
				Host.Shutdown();
			return output.ToString();
		}

		static string Execute(string command, string rest)
		{
			switch (command)
			{
				case "screen":
					return Screen();
				case "tap":
					Tap(Args(rest, 1, "tap ID|TEXT")[0]);
					break;
				case "type":
					var type = Args(rest, 2, "type ID TEXT");
					var field = Find(type[0]) as EditText ?? throw new Failure(type[0] + " is not a text field");
					field.RequestFocus();
					field.Text = type[1];
					break;
				case "pick":
					var pick = Args(rest, 2, "pick ID N");
					ItemClick(Find(pick[0]) as AdapterView ?? throw new Failure(pick[0] + " is not a list"), int.TryParse(pick[1], out var n) ? n : -1);
					break;
				case "pull":
					var pull = Args(rest, 1, "pull ID")[0];
					(Find(pull) as PullToRefresharp.Android.Widget.ListView ?? throw new Failure(pull + " has no pull to refresh")).Pull();
					break;
				case "swipe":
					var swipe = Args(rest, 2, "swipe ID left|right");
					Swipe(Find(swipe[0]), swipe[1] == "left" ? true : swipe[1] == "right" ? false : throw new Failure("usage: swipe ID left|right"));
					break;
				case "back":
					Host.Back();
					break;
				case "menu":
					var menu = Host.Menu() ?? throw new Failure("no options menu");
					return string.Concat(Items(menu).Select(item => item + "\n"));
				case "rotate":
					Host.Rotate();
					break;
				case "broadcast":
					var words = Args(rest, 1, "broadcast ACTION [k=v...]")[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
					var intent = new Intent(words[0]);
					foreach (var pair in words.Skip(1).Select(w => w.Split('=', 2)))
						intent.PutExtra(pair[0], pair.ElementAtOrDefault(1) ?? "");
					Host.SendBroadcast(intent);
					break;
				case "call":
					TelephonyManager.SetCallState(rest == "ringing" ? CallState.Ringing : rest == "idle" ? CallState.Idle : throw new Failure("usage: call ringing|idle"), "");
					break;
				case "network":
					Host.NetworkConnected = rest == "on" ? true : rest == "off" ? false : throw new Failure("usage: network on|off");
					break;
				case "quit":
					break;
				case "wait":
					throw new Failure("usage: wait MS");
				default:
					throw new Failure("unknown command " + command);
			}
			return "";
		}

		static string[] Args(string rest, int count, string usage)
		{
			var args = rest.Split(' ', count, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			return args.Length == count ? args : throw new Failure("usage: " + usage);
		}

		static string Describe(Exception e)
		{
			while (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			return e.GetType().FullName + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim();
		}

		// Runs the UI queue until nothing new was posted to it for 50 ms (at most a second).
		static void Settle()
		{
			var clock = Stopwatch.StartNew();
			long quiet = 0, last = -1;
			while (clock.ElapsedMilliseconds - quiet < 50 && clock.ElapsedMilliseconds < 1000)
			{
				Host.Run(() => { });
				var posted = PostedMessages();
				if (posted != last + 1)
					quiet = clock.ElapsedMilliseconds;
				last = posted;
				Thread.Sleep(5);
			}
		}

		static string Screen()
		{
			var opened = Host.ExternalIntents.LastOrDefault() is Intent intent ? "intent " + Describe(intent) : null;
			var activity = Host.CurrentActivity ?? throw new Failure(opened == null ? "no activity" : "no activity; " + opened);
			var text = new StringBuilder(activity.GetType().FullName).AppendLine((activity.Window.Flags & WindowManagerFlags.Fullscreen) != 0 ? " [fullscreen]" : "");
			Tree(text, activity.Window);
			foreach (var dialog in Host.Dialogs)
			{
				text.Append("dialog").AppendLine(Quote(dialog.Title));
				Tree(text, dialog.Window);
			}
			if (Host.OpenMenu is IMenu menu)
				foreach (var item in Items(menu))
					text.Append("menu").AppendLine(Quote(item.ToString()));
			if (Host.LastToast is Toast toast)
				text.Append("toast").AppendLine(Quote(toast.Text));
			if (opened != null)
				text.AppendLine(opened);
			return text.ToString();
		}

		static void Tree(StringBuilder text, Window window)
		{
			var content = (ViewGroup)window.FindViewById(Android.Resource.Id.Content);
			for (var i = 0; i < content.ChildCount; i++)
				Tree(text, content.GetChildAt(i), 1);
		}

		static void Tree(StringBuilder text, View view, int depth)
		{
			if (view.Visibility != ViewStates.Visible)
				return;
			text.Append(' ', depth * 2).Append(view.GetType().Name);
			if (Host.IdName(view.Id) is string id)
				text.Append(" @id/").Append(id);
			text.Append(Content(view));
			if (view is CompoundButton { Checked: true })
				text.Append(" [checked]");
			if (!view.Enabled)
				text.Append(" [disabled]");
			if (view is TabHost host)
				text.Append(" [tab ").Append(host.CurrentTab).Append(']');
			if (view is ViewPager pager)
				text.Append(" [page ").Append(pager.CurrentItem).Append(']');
			if (view is SeekBar seek)
				text.Append(" [").Append(seek.Progress).Append('/').Append(seek.Max).Append(']');
			if (view is VideoView { IsPlaying: true })
				text.Append(" [playing]");
			text.AppendLine();
			if (view is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					Tree(text, group.GetChildAt(i), depth + 1);
		}

		static string Content(View view)
		{
			switch (view)
			{
				case TextView field when field.Text.Length == 0 && field.Hint != null:
					return " hint" + Quote(field.Hint);
				case TextView label:
					return Quote(label.Text);
				case WebView web:
					return (web.Data != null ? Quote(Excerpt(web.Data)) : web.Url == null ? "" : " " + web.Url) + (web.Scripts.Count == 0 ? "" : " [script " + web.Scripts.Count + ": " + Excerpt(web.Scripts.Last()) + "]");
				case VideoView video when video.VideoPath != null:
					return " " + video.VideoPath;
				case ImageView image when image.Drawable != null:
					return " (" + (Host.DrawableName(image.Drawable) ?? "image") + ")";
			}
			var painted = Host.Painted(view);
			if (painted > 0)
				return " [painted " + Math.Round(painted * 100) + "%]";
			return Host.DrawableName(view.Background) is string background ? " (" + background + ")" : Quote(Host.DrawnText(view));
		}

		// The last intent for another app: its action, type, data and extras (a chooser's target intent in braces).
		static string Describe(Intent intent)
		{
			return intent.Action + (intent.Type == null ? "" : " " + intent.Type) + (intent.Data == null ? "" : " " + intent.Data)
				+ string.Concat(Host.Extras(intent).Select(e => " " + e.Key.Replace("android.intent.extra.", "") + "=" + (e.Value is Intent target ? "{" + Describe(target) + "}" : Quote(e.Value?.ToString()).Trim())));
		}

		static string Quote(string text)
		{
			return string.IsNullOrEmpty(text) ? "" : " \"" + text.Replace("\n", "\\n") + "\"";
		}

		static string Excerpt(string html)
		{
			var text = Regex.Replace(html, @"(?is)<(head|style|script)\b.*?</\1>|<[^>]*>", " ");
			text = Regex.Replace(WebUtility.HtmlDecode(text), @"\s+", " ").Trim();
			return text.Length > 80 ? text.Substring(0, 80) + "…" : text;
		}

		// The views the user can reach: those of the top dialog if one is open, else those of the activity.
		static IEnumerable<View> Reachable()
		{
			var window = Host.Dialogs.LastOrDefault()?.Window ?? (Host.CurrentActivity ?? throw new Failure("no activity")).Window;
			return Visible(window.DecorView);
		}

		static IEnumerable<View> Visible(View view)
		{
			if (view.Visibility != ViewStates.Visible)
				yield break;
			yield return view;
			if (view is ViewGroup group)
				for (var i = 0; i < group.ChildCount; i++)
					foreach (var child in Visible(group.GetChildAt(i)))
						yield return child;
		}

		// An @id name, else a text: exact first, then a case-insensitive part of it.
		static View Find(string target)
		{
			var name = target.StartsWith("@id/") ? target.Substring(4) : target;
			var views = Reachable().ToList();
			return views.FirstOrDefault(v => Host.IdName(v.Id) == name || (v as TextView)?.Text == target)
				?? views.FirstOrDefault(v => (v as TextView)?.Text.Contains(target, StringComparison.OrdinalIgnoreCase) == true)
				?? throw new Failure("nothing shown as " + target);
		}

		static IEnumerable<IMenuItem> Items(IMenu menu)
		{
			return Enumerable.Range(0, menu.Size()).Select(menu.GetItem);
		}

		// A tap goes to the view and up to its parents until one takes it; a list row not taking it is the list's item click.
		static void Tap(string target)
		{
			if (Host.OpenMenu is IMenu menu)
			{
				var items = Items(menu).ToList();
				var item = items.FirstOrDefault(i => i.ToString() == target) ?? items.FirstOrDefault(i => i.ToString().Contains(target, StringComparison.OrdinalIgnoreCase));
				if (item != null)
				{
					Host.SelectMenuItem(item);
					return;
				}
			}
			for (var view = Find(target); view != null; view = view.Parent as View)
			{
				if (Stroke(view, 0))
					return;
				if (view.Parent is AdapterView list)
				{
					ItemClick(list, list.GetPositionForView(view));
					return;
				}
			}
		}

		static void ItemClick(AdapterView list, int position)
		{
			var adapter = (list as ListView)?.Adapter;
			if (adapter == null || position < 0 || position >= adapter.Count)
				throw new Failure("the list has no row " + position);
			list.PerformItemClick(list.GetChildAt(position), position, adapter.GetItemId(position));
		}

		static void Swipe(View view, bool left)
		{
			for (; view != null; view = view.Parent as View)
			{
				if (view is ViewPager pager)
				{
					pager.Swipe(left);
					return;
				}
				if (Stroke(view, left ? -300 : 300))
					return;
			}
		}

		// A finger down on the view's middle, moved by dx pixels within 100 ms, and up; false if the view does not take it.
		static bool Stroke(View view, float dx)
		{
			float x = view.Width / 2f - dx / 2, y = view.Height / 2f;
			var t = Environment.TickCount64;
			if (!view.DispatchTouchEvent(MotionEvent.Obtain(t, t, MotionEventActions.Down, x, y, MetaKeyStates.None)))
				return false;
			if (dx != 0)
				view.DispatchTouchEvent(MotionEvent.Obtain(t, t + 50, MotionEventActions.Move, x + dx / 2, y, MetaKeyStates.None));
			view.DispatchTouchEvent(MotionEvent.Obtain(t, t + 100, MotionEventActions.Up, x + dx, y, MetaKeyStates.None));
			return true;
		}

		#region what AndroidHost.Host does not offer: the network switched off before boot, the UI queue's posted messages
		static void SwitchNetworkBeforeBoot(bool connected)
		{
			typeof(Host).Assembly.GetType("Android.App.ActivityThread").GetProperty("NetworkConnected", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, connected);
		}

		static long PostedMessages()
		{
			return (long)typeof(Looper).GetField("sequence", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Looper.MainLooper);
		}
		#endregion

		sealed class Failure : Exception
		{
			public Failure(string message) : base(message) { }
		}
	}
}
