using System;

namespace ZalreVia
{
	public interface IPushNotifications
	{
		void RegisterPush ();

		void UnregisterPush ();

		void RegisteredSuccessFull (string token);

		void FailedToRegister (Exception e);
	}
}
