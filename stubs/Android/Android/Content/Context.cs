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

		public virtual Context ApplicationContext { get { return Android.App.Application.Context; } }

		public virtual AssetManager Assets { get { return null; } }

		public virtual ContentResolver ContentResolver { get { return null; } }

		public virtual PackageManager PackageManager { get { return null; } }

		public virtual string PackageName { get { return null; } }

		public virtual Resources Resources { get { return null; } }

		public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) { return false; }

		public virtual Java.Lang.Object GetSystemService(string name) { return null; }

		public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { return null; }

		public virtual void SendBroadcast(Intent intent) { }

		public virtual void StartActivity(Intent intent) { }

		public void StartActivity(Type type) { StartActivity(new Intent(this, type)); }

		public virtual void UnbindService(IServiceConnection conn) { }

		public virtual void UnregisterReceiver(BroadcastReceiver receiver) { }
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
