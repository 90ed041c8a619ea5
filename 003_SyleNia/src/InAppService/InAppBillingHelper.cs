using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Com.Android.Vending.Billing;

namespace InAppService
{
	/// <summary>
	/// Purchases and owned products through Google Play's billing service (API 3).
	/// </summary>
	public class InAppBillingHelper
	{
		private const string TAG = "InAppBillingHelper";
		internal const int API_VERSION = 3;
		internal const int RESULT_OK = 0;
		private const int RESULT_ITEM_ALREADY_OWNED = 7;
		private const int PURCHASE_REQUEST_CODE = 1001;

		private Activity activity;
		private IInAppBillingService service;

		public InAppBillingHelper(Activity activity, IInAppBillingService service)
		{
			this.activity = activity;
			this.service = service;
		}

		/// <summary>
		/// Opens Google Play's purchase screen, whose result reaches the activity's OnActivityResult; a product
		/// already owned is reported to onPurchased at once.
		/// </summary>
		public void LaunchPurchaseFlow(string sku, string itemType, string developerPayload, Action<string> onPurchased)
		{
			Bundle buyIntent = service.GetBuyIntent(API_VERSION, activity.PackageName, sku, itemType, developerPayload);
			int response = buyIntent.GetInt("RESPONSE_CODE");
			if (response == RESULT_OK)
			{
				var pendingIntent = buyIntent.GetParcelable("BUY_INTENT") as PendingIntent;
				activity.StartIntentSenderForResult(pendingIntent.IntentSender, PURCHASE_REQUEST_CODE, new Intent(), 0, 0, 0);
			}
			else if (response == RESULT_ITEM_ALREADY_OWNED)
			{
				int index = GetPurchasesAsList(itemType).IndexOf(sku);
				if (index >= 0 && onPurchased != null)
					onPurchased(GetPurchasesValuesAsList(itemType)[index]);
			}
			else
			{
				Log.Error(TAG, "Purchase not possible, response code " + response);
			}
		}

		/// <summary>
		/// The ids of the products owned.
		/// </summary>
		public IList<string> GetPurchasesAsList(string itemType)
		{
			return GetPurchases(itemType, "INAPP_PURCHASE_ITEM_LIST");
		}

		/// <summary>
		/// The purchase data (JSON) of the products owned.
		/// </summary>
		public IList<string> GetPurchasesValuesAsList(string itemType)
		{
			return GetPurchases(itemType, "INAPP_PURCHASE_DATA_LIST");
		}

		private IList<string> GetPurchases(string itemType, string list)
		{
			Bundle owned = service.GetPurchases(API_VERSION, activity.PackageName, itemType, null);
			if (owned.GetInt("RESPONSE_CODE") != RESULT_OK)
				return new List<string>();
			return owned.GetStringArrayList(list);
		}

		public void HandleActivityResult(int requestCode, Result resultCode, Intent data)
		{
			if (requestCode == PURCHASE_REQUEST_CODE)
				Log.Info(TAG, "Purchase flow ended: " + resultCode + ", response code " + (data == null ? "none" : data.GetIntExtra("RESPONSE_CODE", RESULT_OK).ToString()));
		}
	}
}
