/*
 * A fragment holding a subscribe button and a login button, both hidden when created. The login
 * button opens a dialog. Its OK button reads the two text fields and awaits LoginAsync; on success
 * the credentials go to AppLogic, the fragment is hidden and the dialog is dismissed. Dismissing
 * the dialog disposes it and clears the shared field. A successful purchase also calls
 * HideSubscribeButton, which sets AppLogic.IsSubscribed, and Resume checks that flag to keep the
 * fragment hidden.
 */
using System;
using Android.Widget;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Graphics;
using Android.Content;
using ZalreVia;
using ZalreVia.Control;
using Android.Util;

namespace SyleNia.UI
{
	public class SubscriptionButtonFragment : ResumableFragment
	{
		private Button subscribeButton;
		public Button loginButton;
		private View view;
		/// <summary>
		/// Holds the open login dialog; Login checks it for null because dismissal clears it.
		/// </summary>
		private Dialog dialog;

		public SubscriptionButtonFragment ()
		{
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			this.view = inflater.Inflate(Resource.Layout.SubscriptionButton, container, false);
			this.subscribeButton = this.view.FindViewById<Button> (Resource.Id.subscribebutton);
			this.loginButton = this.view.FindViewById<Button> (Resource.Id.loginButton);
			// Click handlers are attached only when the subscribe button exists and global config
			// is loaded; otherwise neither button responds.
			if (subscribeButton != null && AppLogic.Instance.GlobalConfig != null)
			{
				subscribeButton.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("buttonSubscription");
				Typeface tf = Typeface.CreateFromAsset(Activity.Assets,"fonts/orbit_bo.ttf");
				subscribeButton.SetTypeface(tf, Android.Graphics.TypefaceStyle.Normal);

				this.loginButton.Text = "Login";
				this.loginButton.Click += this.HandleLoginClicked;
				this.subscribeButton.Click += HandleClick;
			}
			else
			{
				NonBlockingConsole.WriteLine ("SubscriptionButtonFragment strage null state !!!!!");
			}
			// Both the button and the root view start Gone; nothing in this fragment makes them
			// visible again.
			subscribeButton.Visibility = ViewStates.Gone;
			//Hide by default
			view.Visibility = ViewStates.Gone;
			return view;
		}

		void HandleLoginClicked (object sender, EventArgs e)
		{
			this.dialog = new Dialog (this.Activity);
			this.dialog.SetContentView (Resource.Layout.LoginDialog);
			this.dialog.SetTitle ("Kundenlogin:");
			(this.dialog.FindViewById<Button> (Resource.Id.loginOkButton)).Click += this.HandleLoginOkClicked;
			(this.dialog.FindViewById<Button> (Resource.Id.loginCancelButton)).Click += (s,ev) => this.dialog.Dismiss ();
			// Disposes and clears the field whenever the dialog closes, by Cancel or after a
			// successful login, so the next login click builds a fresh dialog.
			this.dialog.DismissEvent += (s,e2) => 
			{
				this.dialog.Dispose();
				this.dialog = null;
			};
			this.dialog.Show ();
		}

		/// <summary>
		/// A false result changes nothing, which leaves the dialog open so the user can try again.
		/// </summary>
		async void Login(string login, string password)
		{
			var success = await PellatraSessionHandler.Instance.LoginAsync(login, password);
			if (success)
			{
				AppLogic.Instance.CustomerName = login;
				AppLogic.Instance.Password = password;
				this.HideSubscribeButton();
				if (dialog != null)
					dialog.Dismiss();
			}
		}

		void HandleLoginOkClicked (object sender, EventArgs e)
		{
			var view = sender as View;
			// The fields are found through the OK button's parent, so the dialog layout must keep
			// the button and both EditTexts inside the same RelativeLayout.
			var parent = view.Parent as RelativeLayout;
			var login = (parent.FindViewById<EditText> (Resource.Id.login)).Text;
			var password = (parent.FindViewById<EditText> (Resource.Id.password)).Text;
			this.Login (login, password);
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			UIUtils.ClearAndDispose (this.view, this.subscribeButton, this.loginButton);
			this.view = null;
			this.subscribeButton = this.loginButton = null;
		}

		public override void Resume ()
		{
			// Looks up whatever fragment occupies the subscribe_button container instead of using
			// this fragment's own view.
			var fragment = this.FragmentManager.FindFragmentById(Resource.Id.subscribe_button);
			if (AppLogic.Instance.IsSubscribed && fragment.View.Visibility != ViewStates.Gone)
			{
				fragment.View.Visibility = ViewStates.Gone;
			}
		}

		public override void Pause ()
		{
			//NOOP we don't have pause/resume state
		}

		public override void Refresh ()
		{
			//NOOP we don't have a refresh
		}

		void HandleClick(Object sender, EventArgs e)
		{
			// Subscribe reports through the callback; only success hides the button and marks the
			// user subscribed.
			AppLogic.Instance.SubscriptionManager.Subscribe((success) =>
			{
				if (success)
				{
					HideSubscribeButton();
				}
				else
				{
					Android.Util.Log.Warn("SubscriptionButtonFragment", "Purchase failed.");
				}
			});
		}

		public void HideSubscribeButton()
		{
			var frag = this.FragmentManager.FindFragmentById(Resource.Id.subscribe_button);
			frag.View.Visibility = ViewStates.Gone;
			// Resume reads this flag later to keep the fragment hidden.
			AppLogic.Instance.IsSubscribed = true;
		}

		public void ShowSubscribeButton()
		{
			var frag = this.FragmentManager.FindFragmentById(Resource.Id.subscribe_button);
			frag.View.Visibility = ViewStates.Gone;
			AppLogic.Instance.IsSubscribed = false;
		}


	}
}
