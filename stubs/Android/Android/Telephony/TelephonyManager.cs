// Stand-in for Mono.Android's Android.Telephony.TelephonyManager, PhoneStateListener, CallState and PhoneStateListenerFlags (see README: stubs/Android).
// The device's phone: one call state; listeners hear it on the UI thread when they register and when the device changes it.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Telephony
{
	public class TelephonyManager : Java.Lang.Object
	{
		static readonly List<PhoneStateListener> listeners = new List<PhoneStateListener>();
		static CallState callState;

		public void Listen(PhoneStateListener listener, PhoneStateListenerFlags events)
		{
			lock (listeners)
			{
				listeners.Remove(listener);
				if ((events & PhoneStateListenerFlags.CallState) == 0)
					return;
				listeners.Add(listener);
				Deliver(listener, callState, "");
			}
		}

		// A call comes in (Ringing, with the caller's number), is taken (Offhook) or ends (Idle): called by the device.
		public static void SetCallState(CallState state, string incomingNumber)
		{
			lock (listeners)
			{
				callState = state;
				foreach (var listener in listeners)
					Deliver(listener, state, state == CallState.Ringing ? incomingNumber ?? "" : "");
			}
		}

		static void Deliver(PhoneStateListener listener, CallState state, string number)
		{
			new Handler(Looper.MainLooper).Post(() => {
				lock (listeners)
					if (!listeners.Contains(listener))
						return;
				listener.OnCallStateChanged(state, number);
			});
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
