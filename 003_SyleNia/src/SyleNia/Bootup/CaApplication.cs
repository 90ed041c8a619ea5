using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using ZalreVia.Control;

namespace SyleNia.Bootup
{
	[Application]
	public class CaApplication : Application
	{
		public CaApplication()
		{
		}

		public CaApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();
			AppLogic.Context = this;
		}

		/// <summary>
		/// Starts the app anew through the loading screen, when Android restored an activity into a fresh process.
		/// </summary>
		public static void RebootApp()
		{
			var intent = new Intent(Application.Context, typeof(LoadingScreen));
			intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTask);
			Application.Context.StartActivity(intent);
		}
	}
}
