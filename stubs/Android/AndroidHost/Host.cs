// Part of the Android stand-in (see README: stubs/Android): the host's side of the device — boots the app on its UI
// thread and lets the device act as the user (back, menu, rotate, broadcasts, network) and read what is shown.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Widget;
using Orientation = Android.Content.Res.Orientation;

namespace AndroidHost
{
	public static class Host
	{
		static IMenu openMenu;

		// Starts the UI thread, creates the app's Application (its [Application] class) and
		// starts the MainLauncher activity. baseDirectory holds AndroidManifest.xml, Resources/ and Assets/.
		public static void Boot(Assembly app, string baseDirectory)
		{
			if (Looper.MainLooper != null)
				throw new InvalidOperationException("Already booted.");
			Looper.StartMain();
			Run(() => ActivityThread.Boot(app, baseDirectory));
		}

		// Runs an action on the UI thread and waits for it; an exception it throws is rethrown here.
		public static void Run(Action action) { Run<object>(() => { action(); return null; }); }

		public static T Run<T>(Func<T> func)
		{
			var looper = Looper.MainLooper;
			if (looper.IsCurrentThread)
				return func();
			if (!looper.Thread.IsAlive)
				throw new InvalidOperationException("The UI thread has stopped.");
			T result = default(T);
			Exception error = null;
			using (var done = new ManualResetEventSlim())
			{
				looper.MainHandler.Post(() => {
					try { result = func(); }
					catch (Exception e) { error = e; }
					finally { done.Set(); }
				});
				done.Wait();
			}
			if (error != null)
				throw new TargetInvocationException(error);
			return result;
		}

		// The activity on top of the back stack (the one the user sees), or null when the app has no activity left.
		public static Activity CurrentActivity { get { return Run(() => ActivityThread.Top); } }

		// The dialogs shown over the current activity, the last on top.
		public static IReadOnlyList<Dialog> Dialogs { get { return Run(() => ActivityThread.Dialogs.Where(d => d.Context == ActivityThread.Top || d.Context is Application).ToList()); } }

		public static Toast LastToast { get { return Run(() => ActivityThread.Toasts.LastOrDefault()); } }

		// Intents for other apps (browser, market, share chooser) the app has started.
		public static IReadOnlyList<Intent> ExternalIntents { get { return Run(() => ActivityThread.ExternalIntents.ToList()); } }

		// The extras of an intent (a chooser carries its target intent among them).
		public static IReadOnlyDictionary<string, object> Extras(Intent intent) { return intent.Extras; }

		// Exceptions that reached the UI loop ("the app crashed").
		public static IReadOnlyList<Exception> Errors { get { return Run(() => ActivityThread.Errors.ToList()); } }

		// The options menu opened by Menu(), or null.
		public static IMenu OpenMenu { get { return Run(() => openMenu); } }

		// The name in the app's Resource.Drawable of a drawable from resources, or null.
		public static string DrawableName(Drawable drawable) { return (drawable as BitmapDrawable)?.Name; }

		// The share of its width that a view drawing itself paints when drawn now (0 when it paints nothing).
		public static float Painted(View view)
		{
			return Run(() => {
				var canvas = new Android.Graphics.Canvas(view.Width, view.Height);
				view.Draw(canvas);
				return view.Width > 0 ? canvas.PaintedRight / view.Width : 0;
			});
		}

		// The texts a view draws on its canvas (a custom view's OnDraw), space-separated.
		public static string DrawnText(View view) { return Run(view.DrawnText); }

		// The name in the app's Resource.Id of a view id, or null.
		public static string IdName(int id) { return ResourceTable.Name("Id", id); }

		// The back key: closes the open menu, cancels the top dialog if it is cancelable, else goes to the activity.
		public static void Back()
		{
			Run(() => {
				if (openMenu != null)
				{
					openMenu = null;
					return;
				}
				var dialog = Dialogs.LastOrDefault();
				if (dialog != null)
				{
					if (!(dialog is AlertDialog alert) || alert.Cancelable)
						dialog.Cancel();
					return;
				}
				ActivityThread.Top?.OnBackPressed();
			});
		}

		// The menu key: asks the current activity (and its fragments) for its options menu.
		public static IMenu Menu()
		{
			return Run(() => {
				var menu = new OptionsMenu();
				openMenu = ActivityThread.Top != null && ActivityThread.Top.OnCreateOptionsMenu(menu) ? menu : null;
				return openMenu;
			});
		}

		public static void SelectMenuItem(IMenuItem item)
		{
			Run(() => {
				openMenu = null;
				ActivityThread.Top?.OnOptionsItemSelected(item);
			});
		}

		// Turns the device; the activity sees it if it does not request a fixed orientation.
		public static void Rotate()
		{
			Run(() => {
				ActivityThread.DeviceOrientation = ActivityThread.DeviceOrientation == Orientation.Portrait ? Orientation.Landscape : Orientation.Portrait;
				ActivityThread.UpdateConfiguration();
			});
		}

		public static void SendBroadcast(Intent intent) { Run(() => ActivityThread.SendBroadcast(intent)); }

		// Switches the device's network (WiFi) on or off and announces it with a CONNECTIVITY_CHANGE broadcast.
		public static bool NetworkConnected
		{
			get { return ActivityThread.NetworkConnected; }
			set
			{
				Run(() => {
					ActivityThread.NetworkConnected = value;
					ActivityThread.SendBroadcast(new Intent(Android.Net.ConnectivityManager.ConnectivityAction));
				});
			}
		}

		// Stops the UI thread; the activities are not destroyed (the process is killed).
		public static void Shutdown()
		{
			Looper.MainLooper?.Quit();
		}

		sealed class OptionsMenu : Java.Lang.Object, IMenu
		{
			readonly List<IMenuItem> items = new List<IMenuItem>();

			public IMenuItem Add(string title)
			{
				var item = new MenuItem(title);
				items.Add(item);
				return item;
			}

			public IMenuItem GetItem(int index) { return items[index]; }

			public int Size() { return items.Count; }
		}

		sealed class MenuItem : Java.Lang.Object, IMenuItem
		{
			readonly string title;

			public MenuItem(string title) { this.title = title; }

			public override string ToString() { return title; }
		}
	}
}
