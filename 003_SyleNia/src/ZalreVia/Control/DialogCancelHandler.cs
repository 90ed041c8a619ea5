/*
 * Wraps a .NET EventHandler in Android's cancel-listener interface so that a lambda can be passed
 * to AlertDialog.Builder.SetOnCancelListener.
 */
using System;
using Android.Content;
using Android.Runtime;
using Java.Lang;

namespace ZalreVia.Control
{
	class DialogCancelHandler : Java.Lang.Object, IDialogInterfaceOnCancelListener
	{
		public DialogCancelHandler(EventHandler handler)
		{
			this.handler = handler;
		}

		public void OnCancel(IDialogInterface dialog)
		{
			if (handler != null)
			{
				handler(dialog, EventArgs.Empty);
				// The handler is cleared after its first call, so it runs at most once for this
				// listener.
				handler = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			this.handler = null;
		}

		EventHandler handler;
	}
}
