// Stand-in for Mono.Android's Android.Content.IDialogInterface, its cancel listener and DialogClickEventArgs (see README: stubs/Android).
using System;
using Android.Runtime;

namespace Android.Content
{
	public interface IDialogInterface : IJavaObject
	{
		void Cancel();
		void Dismiss();
	}

	public interface IDialogInterfaceOnCancelListener : IJavaObject
	{
		void OnCancel(IDialogInterface dialog);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs(int which) { Which = which; }

		public int Which { get; }
	}
}
