/*
 * Declares push registration and unregistration, plus callbacks for a received token or a failure.
 */
using System;

namespace ZalreVia
{
	public interface IPushNotifications
	{
		void RegisterPush ();

		void UnregisterPush ();

		void RegisteredSuccessfully (string token);

		void FailedToRegister (Exception e);
	}
}
