// Stand-in for Mono.Android's Android.App.Dialog, AlertDialog (with its Builder) and ProgressDialog (see README: stubs/Android).
using System;
using Android.Content;
using Android.Views;

namespace Android.App
{
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		public Dialog(Context context) { Context = context; }

		public Context Context { get; }

		public bool IsShowing { get; private set; }

		public string Title { get; private set; }

		public View ContentView { get; private set; }

		internal IDialogInterfaceOnCancelListener CancelListener { get; set; }

		public event EventHandler CancelEvent;

		public event EventHandler DismissEvent;

		public void Cancel()
		{
			if (CancelListener != null)
				CancelListener.OnCancel(this);
			CancelEvent?.Invoke(this, EventArgs.Empty);
			Dismiss();
		}

		public void Dismiss()
		{
			if (!IsShowing)
				return;
			IsShowing = false;
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		public View FindViewById(int id) { return ContentView == null ? null : ContentView.FindViewById(id); }

		public T FindViewById<T>(int id) where T : View { return FindViewById(id) as T; }

		public void SetContentView(int layoutResID) { }

		public void SetContentView(View view) { ContentView = view; }

		public virtual void SetTitle(string title) { Title = title; }

		public void Show() { IsShowing = true; }
	}

	public class AlertDialog : Dialog
	{
		internal readonly string[] ButtonTexts = new string[3];
		internal readonly EventHandler<DialogClickEventArgs>[] ButtonHandlers = new EventHandler<DialogClickEventArgs>[3];

		protected AlertDialog(Context context) : base(context) { }

		public string Message { get; internal set; }

		public bool Cancelable { get; internal set; } = true;

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context) { dialog = new AlertDialog(context); }

			public AlertDialog Create() { return dialog; }

			public AlertDialog Show() { dialog.Show(); return dialog; }

			public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }

			public Builder SetMessage(string message) { dialog.Message = message; return this; }

			public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }

			public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { dialog.CancelListener = listener; return this; }

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetButton(0, text, handler); }

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetButton(1, text, handler); }

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { return SetButton(2, text, handler); }

			Builder SetButton(int index, string text, EventHandler<DialogClickEventArgs> handler)
			{
				dialog.ButtonTexts[index] = text;
				dialog.ButtonHandlers[index] = handler;
				return this;
			}
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context) { }

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable, EventHandler cancelListener)
		{
			var dialog = new ProgressDialog(context) { Message = message, Cancelable = cancelable };
			dialog.SetTitle(title);
			if (cancelListener != null)
				dialog.CancelEvent += cancelListener;
			dialog.Show();
			return dialog;
		}
	}
}
