/*
 * Connects to the Play Store in-app billing service and uses it to buy, restore and check one
 * configured product. StartSetup looks for a service that answers the billing bind intent and
 * binds to it. The result comes back through a callback, by default SetupFinished, which builds
 * _billingHelper from the bound service and then fires BootUpFinised. PerformSubscription,
 * PerformRestore and VerifySubscription check _billingHelper first and give up while it is null.
 * Product ids containing "android.test." are queried as ItemType.InApp and all others as
 * ItemType.Subscription. Stop unbinds and drops the connection, the helper, the activity and all
 * handlers.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using ZalreVia.Control;
using Android.OS;
using System.Collections.Generic;
using Android.Net;
using System.Threading;
using System;
using InAppService;
using System.Linq;
using Android.Util;

namespace SyleNia.Control
{
    public class AndroidInAppPurchaseManager : IInAppPurchaseManager
    {
        private const string TAG = "AndroidInAppPurchaseManager";

		private Activity _activity;
		/// <summary>
		/// Created by the first StartSetup and reused afterwards; its Service is what the billing
		/// helper is built from.
		/// </summary>
		private InAppBillingServiceConnection _serviceConnection;

		/// <summary>
		/// Non-null only after a successful setup; IsInitialized and every purchase method test
		/// this field.
		/// </summary>
		public InAppBillingHelper _billingHelper;

		public AndroidInAppPurchaseManager(Activity activity)
        {
			this._activity = activity;
        }

        public Action<string> SuccessHandler { get; internal set; }

        public Action FailureHandler { get; internal set; }

        /// <summary>
        /// Invoked at the end of SetupFinished whether the connection succeeded or not.
        /// </summary>
        public Action BootUpFinised { get; set; }

        /// <summary>
        /// Set by Stop; nothing in this class clears it again.
        /// </summary>
        public bool IsStopped { get; private set; }

		public void StartSetup()
        {
            this.StartSetup(SetupFinished);
		}

        /// <summary>
        /// The callback is captured only when the connection is first created, so a later call with
        /// a different callback reuses the existing connection and its first callback.
        /// </summary>
        public void StartSetup(Action<bool> setupFinished)
        {
            // Create service connection to In-App Billing service
            if (_serviceConnection == null)
                _serviceConnection = new InAppBillingServiceConnection(_activity, setupFinished);

			// Check if there are any services to make in-app purchases with.
            using (Intent serviceIntent = new Intent("com.android.vending.billing.InAppBillingService.BIND"))
            {
                // Restricting the intent to the Play Store package means only that package's
                // billing service can match the query.
                serviceIntent.SetPackage("com.android.vending");
                IList<ResolveInfo> list = _activity.PackageManager.QueryIntentServices(serviceIntent, 0);
                // A null result counts as zero and takes the failure branch.
                int listCount = (list != null) ? list.Count : 0;

                // If zero, no In-App Billing service was found. No point in launching it.
                if (listCount != 0)
                {
                    // BindService returns before the service is connected, so setupFinished is not
                    // called on this path.
                    _activity.BindService(serviceIntent, _serviceConnection, Bind.AutoCreate);
                }
                else if(setupFinished != null)
                {
                    // With no matching service, failure is reported synchronously, before
                    // StartSetup returns.
                    setupFinished(false);
                }
            }
        }

        public bool IsInitialized { get { return _billingHelper != null; } }

        /// <summary>
        /// The connection is unbound before it is disposed. If no connection exists, only IsStopped
        /// changes and the handlers stay in place.
        /// </summary>
        public void Stop()
        {
            this.IsStopped = true;
            if (_serviceConnection != null)
            {
                _activity.UnbindService(_serviceConnection);
                _serviceConnection.Dispose();
                _serviceConnection = null;
                _billingHelper = null;
                _activity = null;
                this.SuccessHandler = null;
                this.FailureHandler = null;
                this.BootUpFinised = null;
            }
        }

        void SetupFinished(bool isServiceCreated)
        {
            if (isServiceCreated)
            {
                _billingHelper = new InAppBillingHelper(_activity, _serviceConnection.Service);
            }
            else
            {
                // A failed setup also marks the app-wide subscription state as not subscribed.
                AppLogic.Instance.IsSubscribed = false;
                Log.Error(TAG, "Connection to Play Store could not be established.");
            }

            if (this.BootUpFinised != null)
                this.BootUpFinised();

        }

        /// <summary>
        /// Without a helper, it queues a dialog offering to close or open the store listing, then
        /// returns without calling either handler.
        /// </summary>
        public void PerformSubscription(Action<string> successHandler, Action failureHandler)
        {
            if (_billingHelper == null)
            {
                // Post runs the dialog asynchronously on the application's main synchronization
                // context.
                Application.SynchronizationContext.Post((_) =>
                {     
                    AlertDialog.Builder dialog = new AlertDialog.Builder(AppLogic.Instance.CurrentActivity);
                    dialog.SetMessage("Bitte melden Sie sich im Google Play Store an, um diesen Inhalt zu kaufen.");
                    dialog.SetPositiveButton(AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonClose"),
                        delegate(object obj, DialogClickEventArgs events)
                        {
                        }
                    );
                    dialog.SetNeutralButton("Store Öffnen",
                        delegate(object obj, DialogClickEventArgs events)
                        {
                            AppLogic.Instance.CurrentActivity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=com.example.streamingapp")));
                        }
                    );
                    dialog.SetCancelable(true);
                    dialog.Create().Show();
                }, null);

                return;
            }
            else
            {
                this.SuccessHandler = successHandler;
                this.FailureHandler = failureHandler;

                string prodId = AppLogic.Instance.GlobalConfig.GetIOSProduct();
                // A fresh Guid string goes with each purchase, and successHandler is passed
                // straight to the helper.
                _billingHelper.LaunchPurchaseFlow(prodId, prodId.Contains("android.test.") ? ItemType.InApp : ItemType.Subscription, Guid.NewGuid().ToString(), successHandler);   
            }
        }

        /// <summary>
        /// Reports success only when the configured product is among the owned ids and exactly one
        /// purchase value contains that id. No path calls failureHandler.
        /// </summary>
        public void PerformRestore(Action<string> successHandler, Action failureHandler)
        {
            if (_billingHelper == null)
            {
                return;
            }

            string prodId = AppLogic.Instance.GlobalConfig.GetIOSProduct();
            IList<string> purcheses = _billingHelper.GetPurchasesAsList(prodId.Contains("android.test.") ? ItemType.InApp : ItemType.Subscription);
            int indexOfItem = purcheses.IndexOf(prodId);
            if (indexOfItem >= 0)
            {
                string purchaseProduct = purcheses[indexOfItem];
                IList<string> restoreList = _billingHelper.GetPurchasesValuesAsList(purchaseProduct.Contains("android.test.") ? ItemType.InApp : ItemType.Subscription);
                // SingleOrDefault throws InvalidOperationException if more than one value contains
                // the id, and nothing here catches it.
                string restoreString = restoreList.SingleOrDefault(item => item.Contains(purchaseProduct));
                if (restoreString != null && restoreString.Length > 0)
                {
                    if (successHandler != null)
                    {
                        successHandler(restoreString);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when any purchase value contains prodId as a substring; any exception is
        /// written to stderr and reported as false.
        /// </summary>
        public bool VerifySubscription(string prodId, bool prod = true)
        {
            if (_billingHelper == null)
            {
                return false;
            }

            try
            {
                IList<string> purchases = _billingHelper.GetPurchasesValuesAsList(prodId.Contains("android.test.") ? ItemType.InApp : ItemType.Subscription);
                if (purchases.Count == 0)
                    return false;
                return purchases.Count(item => item.Contains(prodId)) > 0;
            }
            catch(Exception ex)
            {
                Console.Error.WriteLine(ex.StackTrace);
                return false;
            }
        }
    }
}
