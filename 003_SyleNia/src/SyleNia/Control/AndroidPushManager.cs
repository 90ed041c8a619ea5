using System;
using System.Threading;
using Android.Content;
using Android.Gms.Gcm;
using Android.Gms.Gcm.Iid;
using ZalreVia.Control;

namespace SyleNia.Control
{
	public class AndroidPushManager : APushNotifications
	{
		private const string SENDER_ID = "694813372050";

		private Context context;

		public AndroidPushManager(Context context, string url, string appName, bool sandbox) : base(url, appName, sandbox)
		{
			this.context = context;
		}

		public override void RegisterPush()
		{
			if (!AppLogic.Instance.PushDisabled)
			{
				OffUiThread(() => RegisteredSuccessfully(InstanceID.GetInstance(context).GetToken(SENDER_ID, GoogleCloudMessaging.InstanceIdScope)));
			}
		}

		public override void UnregisterPush()
		{
			AppLogic.Instance.PushDisabled = true;
			OffUiThread(() => InstanceID.GetInstance(context).DeleteToken(SENDER_ID, GoogleCloudMessaging.InstanceIdScope));
		}

		// Google's registration calls block, so they must not run on the UI thread
		void OffUiThread(Action call)
		{
			ThreadPool.QueueUserWorkItem(_ =>
			{
				try
				{
					call();
				}
				catch (Exception e)
				{
					FailedToRegister(e);
				}
			});
		}
	}
}
