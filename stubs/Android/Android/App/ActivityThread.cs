// Part of the Android stand-in (see README: stubs/Android): the app process — its Application, activity back stack,
// configuration, broadcasts, system services, shown dialogs and toasts — driven on the main looper.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Orientation = Android.Content.Res.Orientation;

namespace Android.App
{
	internal static class ActivityThread
	{
		internal static readonly List<Activity> Activities = new List<Activity>();
		internal static readonly List<Dialog> Dialogs = new List<Dialog>();
		internal static readonly List<Toast> Toasts = new List<Toast>();
		internal static readonly List<Intent> ExternalIntents = new List<Intent>();
		internal static readonly List<Exception> Errors = new List<Exception>();
		internal static readonly List<Tuple<BroadcastReceiver, IntentFilter, Context>> Receivers = new List<Tuple<BroadcastReceiver, IntentFilter, Context>>();
		static readonly Dictionary<string, Java.Lang.Object> services = new Dictionary<string, Java.Lang.Object>();
		static bool traversalScheduled;

		internal static Assembly AppAssembly { get; private set; }
		internal static AssetManager Assets { get; private set; }
		internal static ContentResolver ContentResolver { get; } = new ContentResolver();
		internal static PackageManager PackageManager { get; private set; }
		internal static string PackageName { get; private set; }
		internal static Resources Resources { get; private set; }
		internal static Configuration Configuration { get; private set; } = new Configuration { Orientation = Orientation.Portrait };
		internal static Orientation DeviceOrientation { get; set; } = Orientation.Portrait;
		internal static bool NetworkConnected { get; set; } = true;
		internal static Activity Top { get { return Activities.Count == 0 ? null : Activities[Activities.Count - 1]; } }
		internal static Handler Main { get { return Looper.MainLooper.MainHandler; } }

		internal static void Boot(Assembly app, string baseDirectory)
		{
			AppAssembly = app;
			ResourceTable.Load(app, baseDirectory);
			Android.Runtime.ResourceIdManager.UpdateIdValues();
			Resources = new Resources();
			Assets = new AssetManager(Path.Combine(baseDirectory, "Assets"));
			var manifest = XDocument.Load(Path.Combine(baseDirectory, "AndroidManifest.xml")).Root;
			XNamespace android = "http://schemas.android.com/apk/res/android";
			PackageName = (string)manifest.Attribute("package");
			PackageManager = new AppPackageManager(new PackageInfo { PackageName = PackageName, VersionName = (string)manifest.Attribute(android + "versionName") });
			Looper.UncaughtException = e => { Errors.Add(e); Console.Error.WriteLine("FATAL EXCEPTION: main\n" + e); };

			var types = app.GetTypes();
			var application = (Application)Activator.CreateInstance(types.First(t => t.IsDefined(typeof(ApplicationAttribute), false)));
			Application.Context = application;
			Application.SynchronizationContext = Looper.MainLooper.Context;
			application.OnCreate();

			var launcher = types.FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
			if (launcher == null)
				throw new InvalidOperationException("The app has no [Activity(MainLauncher = true)].");
			StartActivity(application, new Intent(application, launcher), -1);
		}

		internal static Java.Lang.Object GetSystemService(Context context, string name)
		{
			if (name == Context.LayoutInflaterService)
				return LayoutInflater.From(context);
			lock (services)
			{
				if (!services.TryGetValue(name, out var service))
				{
					switch (name)
					{
						case Context.AudioService: service = new Android.Media.AudioManager(); break;
						case Context.ConnectivityService: service = new Android.Net.ConnectivityManager(); break;
						case Context.InputMethodService: service = new Android.Views.InputMethods.InputMethodManager(); break;
						case Context.NotificationService: service = new NotificationManager(); break;
						case Context.TelephonyService: service = new Android.Telephony.TelephonyManager(); break;
						default: return null;
					}
					services[name] = service;
				}
				return service;
			}
		}

		internal static void SendBroadcast(Intent intent)
		{
			Main.Post(() => {
				foreach (var r in Receivers.ToArray())
					if (r.Item2.Actions.Contains(intent.Action) && Receivers.Contains(r))
						r.Item1.OnReceive(r.Item3, intent);
			});
		}

		internal static void StartActivity(Context from, Intent intent, int requestCode)
		{
			var caller = from as Activity;
			Main.Post(() => Launch(intent, caller, requestCode));
		}

		static void Launch(Intent intent, Activity caller, int requestCode)
		{
			var type = intent.Component;
			if (type == null)
			{
				ExternalIntents.Add(intent);
				return;
			}
			var mode = type.GetCustomAttribute<ActivityAttribute>()?.LaunchMode ?? LaunchMode.Multiple;
			var previous = Top;
			var existing = Activities.LastOrDefault(a => a.GetType() == type && !a.IsFinishing);
			if (existing != null && (mode == LaunchMode.SingleInstance || mode == LaunchMode.SingleTop && existing == previous))
			{
				previous.PerformPause();
				Activities.Remove(existing);
				Activities.Add(existing);
				existing.DispatchNewIntent(intent);
				existing.PerformStart();
				existing.PerformResume();
				if (previous != existing)
					Stopped(previous);
				return;
			}
			if (previous != null)
				previous.PerformPause();
			var activity = (Activity)Activator.CreateInstance(type);
			activity.Attach(intent, caller, requestCode);
			Activities.Add(activity);
			activity.PerformCreate();
			if (!activity.IsFinishing)
			{
				activity.PerformStart();
				activity.PerformResume();
			}
			if (previous != null)
				Stopped(previous);
		}

		static void Stopped(Activity activity)
		{
			activity.PerformStop();
			if (!activity.IsFinishing && activity.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
			{
				activity.MarkFinishing();
				Destroy(activity);
			}
		}

		internal static void Finish(Activity activity)
		{
			Main.Post(() => {
				if (!Activities.Contains(activity))
					return;
				var wasTop = activity == Top;
				activity.PerformPause();
				Activities.Remove(activity);
				if (activity.Caller != null && activity.RequestCode >= 0 && Activities.Contains(activity.Caller))
					activity.Caller.DispatchActivityResult(activity.RequestCode, Result.Canceled, null);
				if (wasTop && Top != null)
				{
					Top.PerformStart();
					Top.PerformResume();
				}
				Destroy(activity);
			});
		}

		static void Destroy(Activity activity)
		{
			Activities.Remove(activity);
			activity.PerformStop();
			activity.PerformDestroy();
			Dialogs.RemoveAll(d => d.Context == activity);
		}

		internal static void UpdateConfiguration()
		{
			var top = Top;
			if (top == null)
				return;
			var orientation = top.RequestedOrientation == ScreenOrientation.Portrait ? Orientation.Portrait
				: top.RequestedOrientation == ScreenOrientation.Landscape ? Orientation.Landscape : DeviceOrientation;
			if (orientation == Configuration.Orientation)
				return;
			Configuration = new Configuration { Orientation = orientation };
			var metrics = Resources.DisplayMetrics;
			var (small, large) = (Math.Min(metrics.WidthPixels, metrics.HeightPixels), Math.Max(metrics.WidthPixels, metrics.HeightPixels));
			metrics.WidthPixels = orientation == Orientation.Landscape ? large : small;
			metrics.HeightPixels = orientation == Orientation.Landscape ? small : large;
			var declared = top.GetType().GetCustomAttribute<ActivityAttribute>()?.ConfigurationChanges ?? 0;
			if ((declared & ConfigChanges.Orientation) != 0)
			{
				top.OnConfigurationChanged(Configuration);
				ScheduleTraversal();
				return;
			}
			var intent = top.Intent;
			top.PerformPause();
			Destroy(top);
			var activity = (Activity)Activator.CreateInstance(top.GetType());
			activity.Attach(intent, top.Caller, top.RequestCode);
			Activities.Add(activity);
			activity.PerformCreate();
			activity.PerformStart();
			activity.PerformResume();
		}

		internal static void ScheduleTraversal()
		{
			var looper = Looper.MainLooper;
			if (looper == null)
				return;
			lock (Activities)
			{
				if (traversalScheduled)
					return;
				traversalScheduled = true;
			}
			looper.MainHandler.PostDelayed(PerformTraversal, 16);
		}

		static void PerformTraversal()
		{
			lock (Activities)
				traversalScheduled = false;
			var metrics = Resources.DisplayMetrics;
			var roots = new List<View>();
			if (Top != null)
				roots.Add(Top.Window.DecorView);
			roots.AddRange(Dialogs.Where(d => d.Context == Top).Select(d => d.Window.DecorView));
			foreach (var root in roots)
			{
				root.Measure(metrics.WidthPixels, metrics.HeightPixels);
				root.Layout(0, 0, root.MeasuredWidth, root.MeasuredHeight);
			}
			foreach (var root in roots)
				root.DispatchGlobalLayout();
		}

		sealed class AppPackageManager : PackageManager
		{
			readonly PackageInfo info;

			public AppPackageManager(PackageInfo info) { this.info = info; }

			public override Intent GetLaunchIntentForPackage(string packageName)
			{
				if (packageName != info.PackageName)
					return null;
				var launcher = AppAssembly.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
				return new Intent(Application.Context, launcher);
			}

			public override PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
			{
				if (packageName != info.PackageName)
					throw new NameNotFoundException(packageName);
				return info;
			}

			public override IList<ResolveInfo> QueryIntentServices(Intent intent, PackageInfoFlags flags) { return Service.Query(intent); }
		}
	}
}
