/*
 * Hosts the main player screen. On create it checks that the shared app logic exists, places a
 * PlayerFragment, registers a headset-plug receiver and push notifications, and hides the
 * subscription login button. OnResume and OnPause pair up a call-state listener and a
 * layout-change handler on the main frame. OnResume also renews an existing login or sets up
 * in-app billing, hiding the subscribe button once a subscription is confirmed or restored;
 * billing results come back through OnActivityResult. Finish and back presses go through the tabs
 * fragment before the activity closes.
 */
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Json;
using System.Collections.Generic;
using System.IO;
using Xamarin.Auth;
using System;
using ZalreVia;
using ZalreVia.Control;
using Android.Content.Res;
using SyleNia.UI;
using System.Xml.Serialization;
using Android.Support.V4.App;
using Android.Telephony;
using Android.Content.PM;
using Android.Media;
using SyleNia.Bootup;
using Android.Util;
using SyleNia.Control;
using System.Diagnostics;
using Fragment = Android.Support.V4.App.Fragment;
using FragmentManager = Android.Support.V4.App.FragmentManager;
using FragmentTransaction = Android.Support.V4.App.FragmentTransaction;

namespace SyleNia
{
	[Activity (Label = "Live News", 
		MainLauncher = false
		,Theme = "@android:style/Theme.Holo.NoActionBar"
		,LaunchMode=LaunchMode.SingleInstance
		,FinishOnTaskLaunch = true
		,StateNotNeeded = true
		,ClearTaskOnLaunch = true
		,ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize
		,HardwareAccelerated=true
		,WindowSoftInputMode = SoftInput.AdjustResize
		)]
	public class MainActivity : FragmentActivity
	{
		/// <summary>
		/// Static, so every instance uses the same objects; the receiver is registered in OnCreate,
		/// and the listener is switched on in OnResume and off in OnPause.
		/// </summary>
		private static readonly HeadsetStateReceiver receiver = new HeadsetStateReceiver();
		private static readonly MyPhoneStateListener phoneListener = new MyPhoneStateListener();

		/// <summary>
		/// OnCreate does not set this; OnConfigurationChanged fills it from the "player_fragment"
		/// tag on first use.
		/// </summary>
		private PlayerFragment playerFragment;
		private FrameLayout mainFrame;

		/// <summary>
		/// Set by the first back press when nothing is left to pop, and cleared again by
		/// CloseDelayed 3 seconds later.
		/// </summary>
		private bool readyToQuit = false;
		/// <summary>
		/// Set when SpecialRefresh hides the tab bar below API 18, and used to ignore a re-show
		/// request within 100 ms of that refresh.
		/// </summary>
		DateTime lastLayoutRefresh = DateTime.Now;

		public MainActivity ()
		{
		}

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// Everything below depends on AppLogic.Instance, so without it the app is rebooted and
			// this instance finishes before setting anything up.
			if (!AppLogic.IsInstantiated)
			{
				CaApplication.RebootApp();
				Finish();

				return;
			}

			OmnitureHelper.Initialize (this.ApplicationContext);

			IntentFilter filter = new IntentFilter(Intent.ActionHeadsetPlug);
			this.ApplicationContext.RegisterReceiver(receiver, filter);

			SetContentView (Resource.Layout.MainPlayerFragmentLand);

			// ConfigurationChanges in the attribute sends orientation and screen-size changes to
			// OnConfigurationChanged instead of recreating the activity.
			RequestedOrientation = ScreenOrientation.Portrait;

			FragmentManager fragMan = this.SupportFragmentManager;
			FragmentTransaction fragTransaction = fragMan.BeginTransaction();

			// The tag lets OnConfigurationChanged find this fragment again later.
			fragTransaction.Replace(Resource.Id.mainPlayerFrameLand, new PlayerFragment(),"player_fragment");
				
			fragTransaction.Commit();

			AppLogic.Instance.AccountStore = AccountStore.Create (this);

			AppLogic.Instance.PushNotifications.RegisterPush();

			mainFrame = FindViewById<FrameLayout>(Resource.Id.mainFrame);

			// This fragment comes from the inflated layout, so it can be looked up by id right
			// after SetContentView.
			var subscriptionButtonFragment =  SupportFragmentManager.FindFragmentById(Resource.Id.subscribe_button) as SubscriptionButtonFragment;
			subscriptionButtonFragment.loginButton.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// Hides the tab bar when the frame shrinks, for example because AdjustResize makes room
		/// for the soft keyboard. With a 1920 px screen the threshold is 1280, so a 1000 px frame
		/// hides the tabs. The tabs show again only when the frame is at least 1280 px tall, the
		/// widget is gone, and more than 100 ms have passed since the last refresh.
		/// </summary>
		private void HandleLayoutChange(object sender, View.LayoutChangeEventArgs e)
		{
			
			var tabsFragment = SupportFragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
			if (tabsFragment != null)
			{
				var height = e.Bottom - e.Top;
				int screenHeight = this.WindowManager.DefaultDisplay.Height;
				if (height < screenHeight * 2f / 3f)
				{
					if (tabsFragment.mTabHost.TabWidget.Visibility == ViewStates.Visible)
					{
						tabsFragment.mTabHost.TabWidget.Visibility = ViewStates.Gone;
						// From API 18 on, a layout request is enough; older versions go through
						// the fullscreen toggle in SpecialRefresh.
						if ((int)Android.OS.Build.VERSION.SdkInt >= 18)
						{
							tabsFragment.View.RequestLayout();
						}
						else
						{
							SpecialRefresh();
							lastLayoutRefresh = DateTime.Now;
						}
					}
				}
				else if (DateTime.Now.Subtract(lastLayoutRefresh).TotalMilliseconds > 100 && tabsFragment.mTabHost.TabWidget.Visibility == ViewStates.Gone)
				{
					tabsFragment.mTabHost.TabWidget.Visibility = ViewStates.Visible;
					if ((int)Android.OS.Build.VERSION.SdkInt >= 18)
					{
						tabsFragment.View.RequestLayout();
					}
					else
					{
						SpecialRefresh();
					}
				}
			}
		}



		/// <summary>
		/// Makes the window fullscreen and sets the status bar fragment to the status bar height.
		/// After 10 ms it switches back to non-fullscreen with height 0, which gives older API
		/// levels a relayout in place of RequestLayout.
		/// </summary>
		public void SpecialRefresh()
		{
			Android.Support.V4.App.Fragment statusBarFragment = SupportFragmentManager.FindFragmentById(Resource.Id.statusbar_fragment);
			Window.AddFlags(Android.Views.WindowManagerFlags.Fullscreen);
			Window.ClearFlags(Android.Views.WindowManagerFlags.ForceNotFullscreen);
			statusBarFragment.View.LayoutParameters.Height = GetStatusBarHeight();

			// The continuation runs off the UI thread, so the window and view changes are posted
			// back with RunOnUiThread.
			Task.Delay(10).ContinueWith((_) =>
				{
					RunOnUiThread(() => {
						Window.AddFlags(Android.Views.WindowManagerFlags.ForceNotFullscreen);
						Window.ClearFlags(Android.Views.WindowManagerFlags.Fullscreen);
						statusBarFragment.View.LayoutParameters.Height = 0;
					});

				});
		}

		/// <summary>
		/// Reads the system "status_bar_height" dimension and returns 0 if that resource id is not
		/// found.
		/// </summary>
		public int GetStatusBarHeight()
		{
			int result = 0;
			int resourceId = Resources.GetIdentifier("status_bar_height", "dimen", "android");
			if (resourceId > 0)
			{
				result = Resources.GetDimensionPixelSize(resourceId);
			}
			return result;
		}



		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Releases the drawables and views of the main frame before the references are
			// dropped.
			UIUtils.UnbindDrawables(mainFrame);
			UIUtils.ClearAndDispose(mainFrame, playerFragment);

			mainFrame = null;
			playerFragment = null;

			// Stops the billing manager only if one was created.
			if (AppLogic.Instance.SubscriptionManager != null && AppLogic.Instance.SubscriptionManager.InAppPurchaseManager != null)
				(AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).Stop();
		}

		/// <summary>
		/// Because this is async void, a logged-on session reaches the call-state listener and
		/// layout handler registration only after ReLoginAsync completes.
		/// </summary>
		protected override async void OnResume()
		{
			base.OnResume();

			OmnitureHelper.CollectLifeCycleData();
			AppLogic.Instance.CurrentActivity = this;

			if (PellatraSessionHandler.Instance.IsLoggedOn())
			{
				bool reloginSucceeded = await PellatraSessionHandler.Instance.ReLoginAsync();

				if (reloginSucceeded)
				{
					var f2 =  SupportFragmentManager.FindFragmentById(Resource.Id.subscribe_button) as SubscriptionButtonFragment;
					f2.HideSubscribeButton();
				}
			}
			else
			{
				// Billing setup runs only when nobody is logged on and no initialized manager
				// exists. A new manager is created only if none exists or the current one was
				// stopped; an existing uninitialized one is reused and set up again.
				if (AppLogic.Instance.SubscriptionManager.InAppPurchaseManager == null || !(AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).IsInitialized)
				{
					if (AppLogic.Instance.SubscriptionManager.InAppPurchaseManager == null || (AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).IsStopped)
					{
						var mgr = new AndroidInAppPurchaseManager(this);
						AppLogic.Instance.SubscriptionManager.InAppPurchaseManager = mgr;
					}
					(AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).BootUpFinised = () => {

						if (AppLogic.Instance.SubscriptionManager.IsSubscribed())
						{	
							var f =  SupportFragmentManager.FindFragmentById(Resource.Id.subscribe_button) as SubscriptionButtonFragment;
							f.HideSubscribeButton();

						}
						else
						{
							if (AppLogic.Instance.ReceiptId.Length == 0)
							{
								AppLogic.Instance.SubscriptionManager.Restore((success) => { 
									if (success)
									{
										var f =  SupportFragmentManager.FindFragmentById(Resource.Id.subscribe_button) as SubscriptionButtonFragment;
										f.HideSubscribeButton();
									}
								});
							}
						}

					};
					(AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).StartSetup();
				}
				
			}

			// The listener is registered for call-state changes here and removed with None in
			// OnPause; the using block only disposes the managed wrapper.
			using (var phone = (TelephonyManager)GetSystemService(Context.TelephonyService))
			{
				
				phone.Listen(phoneListener, PhoneStateListenerFlags.CallState);
			}

			// Attached on every resume and removed in OnPause, so the handler is never attached
			// twice.
			mainFrame.LayoutChange += HandleLayoutChange;
		}

		protected override void OnStop ()
		{
			base.OnStop ();

			// On stop, only a manager that never finished initializing is stopped; an initialized
			// one stays alive.
			if (AppLogic.Instance.SubscriptionManager != null && AppLogic.Instance.SubscriptionManager.InAppPurchaseManager != null && !(AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).IsInitialized)
				(AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager).Stop();
		}

		/// <summary>
		/// For request code 1001, an Ok result with INAPP_PURCHASE_DATA calls SuccessHandler with
		/// that string. An Ok result without data, or any other result, calls FailureHandler. Every
		/// result, whatever its code, is then passed on to the billing helper.
		/// </summary>
		protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
		{
			AndroidInAppPurchaseManager mgr = AppLogic.Instance.SubscriptionManager.InAppPurchaseManager as AndroidInAppPurchaseManager;
			
			if (requestCode == 1001)
			{
				if (resultCode == Result.Ok)
				{
					string perchasedItem = data.GetStringExtra("INAPP_PURCHASE_DATA");
					if (perchasedItem == null)
					{
						if (mgr.FailureHandler != null)
							mgr.FailureHandler();
					}
					else
					{
						if (mgr.SuccessHandler != null)
							mgr.SuccessHandler(perchasedItem);
					}
				}
				else
				{
					if (mgr.FailureHandler != null)
						mgr.FailureHandler();
				}
			}
			
			// Pass on the activity result to the helper for handling
			mgr._billingHelper.HandleActivityResult(requestCode, resultCode, data);
		}

		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);

			if (playerFragment == null)
			{
				playerFragment = SupportFragmentManager.FindFragmentByTag("player_fragment") as PlayerFragment;
			}

			if (playerFragment != null)
			{
				playerFragment.HandleRotation(newConfig);
			}
		}

		/// <summary>
		/// Saves app data on every pause, after the call-state listener has been switched off.
		/// </summary>
		protected override void OnPause()
		{
			base.OnPause();

			OmnitureHelper.PauseCollectingLifeCycleData();

			using (var phone = (TelephonyManager)GetSystemService(Context.TelephonyService))
			{
				if (phone != null)
				{
					phone.Listen(phoneListener, PhoneStateListenerFlags.None);
				}
			}

			AppLogic.Instance.SaveData ();

			if (mainFrame != null)
				mainFrame.LayoutChange -= HandleLayoutChange;
		}

		/// <summary>
		/// With a tabs fragment present, the current overlay is captured and then removed. The real
		/// finish waits until that overlay has left; without tabs the activity finishes at once.
		/// </summary>
		public override void Finish()
		{
			var tabsFragment = SupportFragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
			if (tabsFragment != null)
			{
				RunOnUiThread(() => {
					WaitForFinish(tabsFragment.CurrentOverlay);
				});

				tabsFragment.RemoveTabOverlay();
			}
			else
				base.Finish();
		}

		/// <summary>
		/// Checks again every 50 ms and calls base.Finish once the overlay is null, detached or has
		/// no view.
		/// </summary>
		void WaitForFinish(Fragment f)
		{
			if (f == null || !f.IsAdded || f.View == null)
			{
				base.Finish();
				return;
			}

			f.View.PostDelayed(() => {
				WaitForFinish(f);
			}, 50);
		}

		void CloseDelayed()
		{
			readyToQuit = false;
		}

		/// <summary>
		/// When the tabs are visible, the first back-stack entry runs and is removed only if it
		/// returns true. Otherwise a first press shows a toast and opens a 3-second window, and
		/// only a second press in that window reaches base.OnBackPressed.
		/// </summary>
		public override void OnBackPressed()
		{
			var tabsFragment = SupportFragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment;
			if (tabsFragment.IsVisible && tabsFragment.BackStack.Count > 0)
			{
				var func = tabsFragment.BackStack[0];
				if (func())
					tabsFragment.BackStack.Remove(func);
			}
			else
			{
				if (!readyToQuit)
				{
					readyToQuit = true;
					
					// Any pending reset is removed before a new one is posted for 3000 ms.
					tabsFragment.View.Handler.RemoveCallbacks(CloseDelayed);
					tabsFragment.View.Handler.PostDelayed(CloseDelayed, 3000);
					
					using (var toast = Toast.MakeText(this, "Zum Schließen der App nochmals die \"Zurück\" Taste drücken ...", ToastLength.Short))
					{
						toast.Show();
					}
					return;
				}

				base.OnBackPressed();
			}
		} 

		/// <summary>
		/// A "state" extra of 1 means plugged in, and a missing extra counts as unplugged. On
		/// unplug, playing audio is paused; if audio is not playing, playing video is paused.
		/// </summary>
		class HeadsetStateReceiver : BroadcastReceiver
		{
			public override void OnReceive(Context context, Intent intent)
			{
				var headsetPlugged = intent.GetIntExtra("state", 0) == 1;

				if (!headsetPlugged)
				{
					if (AppLogic.Instance.AudioVideoPlayerController.AudioPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING)
						AppLogic.Instance.AudioVideoPlayerController.PauseAudioStream();
					else if (AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState == AudioVideoPlayerController.PLAYING_STATE.PLAYING)
						AppLogic.Instance.AudioVideoPlayerController.PauseVideoStream();
				}
			}
		}

		/// <summary>
		/// Only Ringing has an effect: video is stopped unless it is already stopped. Audio is left
		/// alone, and Idle and Offhook are ignored.
		/// </summary>
		public class MyPhoneStateListener : PhoneStateListener
		{
			public override void OnCallStateChanged (CallState state, string incomingNumber)
			{
				switch (state)
				{
				case CallState.Idle:
					break;
				case CallState.Offhook:
					break;
				case CallState.Ringing: 
					if (AppLogic.Instance.AudioVideoPlayerController.VideoPlaybackState != AudioVideoPlayerController.PLAYING_STATE.STOPPED)
					{
						AppLogic.Instance.AudioVideoPlayerController.StopVideoStream();
					}
					break;
				default:
					
					break;
				}
			}
		}
	}
}
