// Stand-in for the Google Play Store app's in-app billing service (AIDL com.android.vending.billing.IInAppBillingService,
// API 3) and its purchase screen (see README: stubs/ThirdParty): it answers unpaid: a purchase flow ends cancelled, and the
// owned purchases are those Google Play's server (the backend) reports.
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.OS;

namespace Com.Android.Vending.Billing
{
	public interface IInAppBillingService
	{
		int IsBillingSupported(int apiVersion, string packageName, string type);

		Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload);

		Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken);
	}

	public abstract class IInAppBillingServiceStub : Java.Lang.Object, IBinder, IInAppBillingService
	{
		public static IInAppBillingService AsInterface(IBinder obj) { return obj as IInAppBillingService; }

		public abstract int IsBillingSupported(int apiVersion, string packageName, string type);

		public abstract Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload);

		public abstract Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken);
	}

	[Service, IntentFilter(new[] { "com.android.vending.billing.InAppBillingService.BIND" })]
	sealed class InAppBillingService : Service
	{
		public override IBinder OnBind(Intent intent) { return new Binder(); }

		sealed class Binder : IInAppBillingServiceStub
		{
			const int Ok = 0, ServiceUnavailable = 2, BillingUnavailable = 3, ItemAlreadyOwned = 7;
			const string PurchasesUrl = "https://play.googleapis.example/androidpublisher/v3/purchases";

			public override int IsBillingSupported(int apiVersion, string packageName, string type)
			{
				return apiVersion >= 3 && (type == "inapp" || type == "subs") ? Ok : BillingUnavailable;
			}

			public override Bundle GetBuyIntent(int apiVersion, string packageName, string sku, string type, string developerPayload)
			{
				var owned = Owned();
				var answer = Answer(owned == null ? ServiceUnavailable : owned.Any(p => p.GetProperty("productId").GetString() == sku) ? ItemAlreadyOwned : Ok);
				if (answer.GetInt("RESPONSE_CODE") == Ok)
					answer.PutParcelable("BUY_INTENT", PendingIntent.GetActivity(Application.Context, 0, new Intent(Application.Context, typeof(PurchaseActivity)), 0));
				return answer;
			}

			public override Bundle GetPurchases(int apiVersion, string packageName, string type, string continuationToken)
			{
				var owned = Owned();
				var answer = Answer(owned == null ? ServiceUnavailable : Ok);
				if (owned != null)
				{
					answer.PutStringArrayList("INAPP_PURCHASE_ITEM_LIST", owned.Select(p => p.GetProperty("productId").GetString()).ToList());
					answer.PutStringArrayList("INAPP_PURCHASE_DATA_LIST", owned.Select(p => p.GetProperty("purchaseData").GetString()).ToList());
				}
				return answer;
			}

			static Bundle Answer(int responseCode)
			{
				var answer = new Bundle();
				answer.PutInt("RESPONSE_CODE", responseCode);
				return answer;
			}

			// The purchases of this device's account, or null when Google Play cannot be reached.
			static List<JsonElement> Owned()
			{
				try
				{
					using (var client = new HttpClient())
					using (var purchases = JsonDocument.Parse(client.GetStringAsync(PurchasesUrl).GetAwaiter().GetResult()))
						return purchases.RootElement.GetProperty("purchases").EnumerateArray().Select(p => p.Clone()).ToList();
				}
				catch (HttpRequestException)
				{
					return null;
				}
			}
		}
	}

	// The purchase screen: the user cancels it.
	sealed class PurchaseActivity : Activity
	{
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			Finish();
		}
	}
}
