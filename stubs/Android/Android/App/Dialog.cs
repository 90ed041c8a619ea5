// Stand-in for Mono.Android's Android.App.Dialog, AlertDialog (with its Builder) and ProgressDialog (see README: stubs/Android):
// a shown dialog is listed by the process; an AlertDialog shows its title, message and buttons as views.
using System;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		public Dialog(Context context)
		{
			Context = context;
			Window = new Window(context);
		}

		public Context Context { get; }

		public bool IsShowing { get; private set; }

		public string Title { get; private set; }

		public Window Window { get; }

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
			ActivityThread.Dialogs.Remove(this);
			DismissEvent?.Invoke(this, EventArgs.Empty);
		}

		public View FindViewById(int id) { return Window.FindViewById(id); }

		public T FindViewById<T>(int id) where T : View { return View.Cast<T>(FindViewById(id)); }

		public void SetContentView(int layoutResID) { Window.SetContentView(layoutResID); }

		public void SetContentView(View view) { Window.SetContentView(view); }

		public virtual void SetTitle(string title) { Title = title; }

		public void Show()
		{
			if (IsShowing)
				return;
			IsShowing = true;
			ActivityThread.Dialogs.Add(this);
			ActivityThread.ScheduleTraversal();
		}
	}

	public class AlertDialog : Dialog
	{
		readonly Button[] buttons = new Button[3];
		TextView messageView;
		LinearLayout buttonBar;

		protected AlertDialog(Context context) : base(context)
		{
			var panel = new LinearLayout(context) { Orientation = Orientation.Vertical };
			messageView = new TextView(context) { Visibility = ViewStates.Gone };
			buttonBar = new LinearLayout(context);
			panel.AddView(messageView);
			panel.AddView(buttonBar);
			SetContentView(panel);
		}

		public bool Cancelable { get; internal set; } = true;

		internal void SetMessage(string message)
		{
			messageView.Text = message;
			messageView.Visibility = message == null ? ViewStates.Gone : ViewStates.Visible;
		}

		internal void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			var button = buttons[-1 - which] = new Button(Context) { Text = text };
			button.Click += (sender, e) => {
				handler?.Invoke(this, new DialogClickEventArgs(which));
				Dismiss();
			};
			buttonBar.RemoveAllViews();
			foreach (var b in new[] { buttons[2], buttons[1], buttons[0] })
				if (b != null)
					buttonBar.AddView(b);
		}

		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder(Context context) { dialog = new AlertDialog(context); }

			public AlertDialog Create() { return dialog; }

			public AlertDialog Show() { dialog.Show(); return dialog; }

			public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }

			public Builder SetMessage(string message) { dialog.SetMessage(message); return this; }

			public Builder SetTitle(string title) { dialog.SetTitle(title); return this; }

			public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { dialog.CancelListener = listener; return this; }

			public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(-1, text, handler); return this; }

			public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(-2, text, handler); return this; }

			public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton(-3, text, handler); return this; }
		}
	}

	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog(Context context) : base(context) { }

		public static ProgressDialog Show(Context context, string title, string message, bool indeterminate, bool cancelable, EventHandler cancelListener)
		{
			var dialog = new ProgressDialog(context) { Cancelable = cancelable };
			dialog.SetTitle(title);
			dialog.SetMessage(message);
			if (cancelListener != null)
				dialog.CancelEvent += cancelListener;
			dialog.Show();
			return dialog;
		}
	}
}
