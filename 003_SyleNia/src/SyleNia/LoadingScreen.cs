/*
 * Boots the app's shared logic and then routes to the first real screen. OnStart builds a runnable
 * that opens the EULA activity on first boot or the main activity otherwise, and then finishes
 * this one. That runnable becomes AppLogic's finished-loading callback, marshalled onto the UI
 * thread. A pool thread then either restarts AppLogic when it is not running, or runs the runnable
 * at once when it is. OnResume and OnDestroy keep AppLogic's current activity and pending messages
 * in step with this screen's lifetime.
 */
using Android.App;
using Android.OS;
using ZalreVia.Control;
using Android.Content;
using System.Threading;
using SyleNia.UI;
using Android.Content.PM;
using Android.Views;

namespace SyleNia
{
    /// <summary>
    /// NoHistory keeps this screen off the back stack, so Back from the next screen does not return
    /// here. The listed configuration changes are handled in place instead of recreating the
    /// activity.
    /// </summary>
    [Activity (Label = "Live News", MainLauncher = true, 
        Theme = "@android:style/Theme.Holo.NoActionBar",
        NoHistory=true,
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation)]
    public class LoadingScreen : Activity
    {
        View view;
        private int count = 1;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView (Resource.Layout.LoadingScreen);
            view = FindViewById (Resource.Id.loadingScreenMain);

            RequestedOrientation = ScreenOrientation.Portrait;
        }

        protected override void OnResume()
        {
            base.OnResume();
            AppLogic.Instance.CurrentActivity = this;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy ();

            AppLogic.Instance.CancelCommMsg ();

            UIUtils.UnbindDrawables (view);
            UIUtils.ClearAndDispose (view);
            view = null;

        }

        protected override void OnStart()
        {
            base.OnStart();

            Java.Lang.Runnable callback = null;

            callback = new Java.Lang.Runnable (() => {
                if(AppLogic.Instance.FirstTimeBootUp)
                {
                    var nextScreen = new Intent(this, typeof(EulaActivity));
                    StartActivity(nextScreen);

                }
                else
                {
                    var nextScreen = new Intent(this, typeof(MainActivity));
                    StartActivity(nextScreen);
                }

                Finish();

            });

            AppLogic.Instance.FinishedLoadingCallback = () => {
                RunOnUiThread(callback);
            };

            ThreadPool.QueueUserWorkItem(_=> {
                if (!AppLogic.Instance.IsRunning){
                    AppLogic.Instance.Stop();
                    AppLogic.Instance.Start();
                }else{
                    callback.Run();
                }
            });
        }
    }
}
