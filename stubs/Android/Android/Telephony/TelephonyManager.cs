// Stand-in for Mono.Android's Android.Telephony.TelephonyManager, PhoneStateListener, CallState and PhoneStateListenerFlags (see README: stubs/Android).
using System;
using System.Collections.Generic;

namespace Android.Telephony
{
	public class TelephonyManager : Java.Lang.Object
	{
		internal readonly Dictionary<PhoneStateListener, PhoneStateListenerFlags> Listeners = new Dictionary<PhoneStateListener, PhoneStateListenerFlags>();

		public void Listen(PhoneStateListener listener, PhoneStateListenerFlags events)
		{
			if (events == PhoneStateListenerFlags.None)
				Listeners.Remove(listener);
			else
				Listeners[listener] = events;
		}
	}

	public class PhoneStateListener : Java.Lang.Object
	{
		public virtual void OnCallStateChanged(CallState state, string incomingNumber) { }
	}

	public enum CallState
	{
		Idle = 0,
		Ringing = 1,
		Offhook = 2,
	}

	[Flags]
	public enum PhoneStateListenerFlags
	{
		None = 0,
		CallState = 32,
	}
}
