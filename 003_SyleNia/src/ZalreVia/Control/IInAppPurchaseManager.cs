/*
 * Declares starting or restoring a subscription with success and failure callbacks, and verifying
 * a purchase string, against production by default.
 */
using System;

namespace ZalreVia.Control
{
	public interface IInAppPurchaseManager
	{
		void PerformSubscription (Action<string> successHandler, Action failureHandler);

		void PerformRestore (Action<string> successHandler, Action failureHandler);

		bool VerifySubscription (String purchase, bool prod = true);
	}
}
