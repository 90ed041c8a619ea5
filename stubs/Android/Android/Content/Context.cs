// Stand-in for Mono.Android's Android.Content.Context (see README: stubs/Android).
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
	[Register("android/content/Context", DoNotGenerateAcw = true)]
	public abstract partial class Context : Java.Lang.Object
	{
		public const string AudioService = "audio";
		public const string ConnectivityService = "connectivity";
		public const string InputMethodService = "input_method";
		public const string LayoutInflaterService = "layout_inflater";
		public const string NotificationService = "notification";
		public const string TelephonyService = "phone";

		protected Context()
		{
		}

		protected Context(IntPtr javaReference, JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		// the app's data folder is the device's HOME (Documents lies in it); Android creates the cache folder on demand
		public virtual Java.IO.File CacheDir { get { return new Java.IO.File(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "cache")).FullName); } }

		public virtual Context ApplicationContext { get { return Android.App.Application.Context; } }

		public virtual AssetManager Assets { get { return Android.App.ActivityThread.Assets; } }

		public virtual ContentResolver ContentResolver { get { return Android.App.ActivityThread.ContentResolver; } }

		public virtual PackageManager PackageManager { get { return Android.App.ActivityThread.PackageManager; } }

		public virtual string PackageName { get { return Android.App.ActivityThread.PackageName; } }

		public virtual Resources Resources { get { return Android.App.ActivityThread.Resources; } }

		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) { return false; }

		public virtual Java.Lang.Object GetSystemService(string name) { return Android.App.ActivityThread.GetSystemService(this, name); }

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
		{
			Android.App.ActivityThread.Receivers.Add(Tuple.Create(receiver, filter, this));
			return null;
		}

		public virtual void StartActivity(Intent intent) { Android.App.ActivityThread.StartActivity(this, intent, -1); }

		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }

		public virtual void UnbindService(IServiceConnection conn) { }

		public virtual void UnregisterReceiver(BroadcastReceiver receiver) { Android.App.ActivityThread.Receivers.RemoveAll(r => r.Item1 == receiver); }
	}

	public partial class ContextWrapper : Context
	{
		public ContextWrapper() { }

		protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
	}

	public class ContentResolver : Java.Lang.Object
	{
	}
}
