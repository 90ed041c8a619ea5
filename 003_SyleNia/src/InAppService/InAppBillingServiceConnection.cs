using System;
using Android.App;
using Android.Content;
using Android.OS;
using Com.Android.Vending.Billing;

namespace InAppService
{
	/// <summary>
	/// The connection to Google Play's billing service; reports whether it supports subscriptions.
	/// </summary>
	public class InAppBillingServiceConnection : Java.Lang.Object, IServiceConnection
	{
		private Activity activity;
		private Action<bool> setupFinished;

		public InAppBillingServiceConnection(Activity activity, Action<bool> setupFinished)
		{
			this.activity = activity;
			this.setupFinished = setupFinished;
		}

		public IInAppBillingService Service { get; private set; }

		public void OnServiceConnected(ComponentName name, IBinder service)
		{
			Service = IInAppBillingServiceStub.AsInterface(service);
			var supported = Service.IsBillingSupported(InAppBillingHelper.API_VERSION, activity.PackageName, ItemType.Subscription) == InAppBillingHelper.RESULT_OK;
			if (setupFinished != null)
				setupFinished(supported);
		}

		public void OnServiceDisconnected(ComponentName name)
		{
			Service = null;
		}
	}
}
