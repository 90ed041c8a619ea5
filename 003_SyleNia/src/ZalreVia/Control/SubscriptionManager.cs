using System;

namespace ZalreVia.Control
{
	/// <summary>
	/// The subscription bought in the store; the store's purchase manager is set once an activity created it.
	/// </summary>
	public class SubscriptionManager
	{
		public IInAppPurchaseManager InAppPurchaseManager { get; set; }

		// A subscription the store verifies keeps its purchase as the receipt the token service is shown
		public bool IsSubscribed()
		{
			var subscribed = InAppPurchaseManager != null && InAppPurchaseManager.VerifySubscription(AppLogic.Instance.GlobalConfig.GetIOSProduct());
			if (subscribed && AppLogic.Instance.ReceiptId.Length == 0)
				InAppPurchaseManager.PerformRestore(receipt => AppLogic.Instance.ReceiptId = receipt, null);
			return subscribed;
		}

		public void Subscribe(Action<bool> done)
		{
			if (InAppPurchaseManager == null)
			{
				done(false);
				return;
			}
			InAppPurchaseManager.PerformSubscription(receipt => done(Store(receipt)), () => done(false));
		}

		public void Restore(Action<bool> done)
		{
			var restored = false;
			if (InAppPurchaseManager != null)
			{
				InAppPurchaseManager.PerformRestore(receipt => restored = Store(receipt), null);
			}
			done(restored);
		}

		bool Store(string receipt)
		{
			AppLogic.Instance.ReceiptId = receipt;
			AppLogic.Instance.IsSubscribed = true;
			return true;
		}
	}
}
