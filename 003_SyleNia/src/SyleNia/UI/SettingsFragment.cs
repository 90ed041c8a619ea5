/*
 * Builds the settings screen: price and subscription labels, an HTML feature list in a web view, a
 * push toggle and a list of info entries, with all text taken from the app's string configuration.
 * OnCreateView finds the views and takes three shared fragments from the tabs fragment. Resume
 * attaches the click handlers and rebuilds the list, Pause detaches them and stops the timers, and
 * OnDestroyView disposes and clears everything, so Resume relies on OnCreateView having run first.
 * A list tap goes through ListItemClickAction, which maps the position to a fragment swap or a web
 * content type using the same subscription state that built the list. While the web view loads, a
 * custom client drives two threading timers that repeatedly request redraws and later stop them.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using ZalreVia.Control;
using ZalreVia.UI;
using ZalreVia;
using Android.Webkit;
using Android.Runtime;
using Android.Graphics;
using System.Threading;

namespace SyleNia.UI
{
    /// <summary>
    /// Switches between the info pages through the fragment manager and keeps the list labels in
    /// infoSectionData, which the nested adapter reads live.
    /// </summary>
    public class SettingsFragment : ResumableFragment
    {
        /// <summary>
        /// Each view field is set in OnCreateView and nulled in OnDestroyView, so any use between
        /// those two calls can see null.
        /// </summary>
        private TextView priceTextView, infoServiceTextView, purchaseStatusTextView;
        private ImageButton ToggleImageButton;
        private ImageView toggleOff, toggleOn;
        private TextView togglePushTextView;
        private View view;
        private WebView featuresWebView;
        public ScrollView scrollview;
        /// <summary>
        /// These three fragments belong to the tabs fragment and are only borrowed here as targets
        /// for ListItemClickAction, so they are nulled but not disposed on teardown.
        /// </summary>
        private SettingsSubFragment settingsSubFragment;
        private ContactFeedbackFragment contactFeedbackFragment;
        private BandwidthCheckFragment bandwidthCheckFragment;
        private ListView SettingsContentListView;
        private TextView versionName;
        /// <summary>
        /// timer fires the repeated redraws of the web view, and stopTimer fires once to end them;
        /// both start idle until Change is called.
        /// </summary>
        private Timer timer, stopTimer;
        private CustomWebClient webClient;
        /// <summary>
        /// Set while the redraw timer is running, so a second ForceInvalidate call doesn't reset
        /// its schedule.
        /// </summary>
        private bool running;
        /// <summary>
        /// Labels shown in the list, in display order; the position of each label is the pos that
        /// ListItemClickAction receives.
        /// </summary>
        public List<string> infoSectionData = new List<string>();

        public SettingsFragment()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetHardMenu(true);
            OmnitureHelper.TrackState("settings");
        }

        public void SetHardMenu(bool hardMenu)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // When the activity is already closing, a bare empty view is returned and none of the
            // lookups below run, so every view field stays null.
            if (this.Activity.IsFinishing)
            {
                return new View(inflater.Context);
            }


            // The layout is inflated without attaching it to container, because the fragment
            // manager adds the returned view itself.
            this.view = inflater.Inflate(Resource.Layout.fragment_settings, container, false);
            this.scrollview = (ScrollView)view.FindViewById(Resource.Id.scrollview);

            //Price
            this.priceTextView = (TextView)view.FindViewById(Resource.Id.TextViewPrice);
            this.infoServiceTextView = (TextView)view.FindViewById(Resource.Id.textView1);
            this.priceTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelPrice");
            SetTextFontAndColor(priceTextView, Color.White, 16f, GlobalConstants.Font.SKY_TEXT_MEDIUM);
            this.infoServiceTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelInfoHeadline");
            SetTextFontAndColor(infoServiceTextView, Color.White, 18f, GlobalConstants.Font.SKY_TEXT_BOLD);

            //Status
            this.purchaseStatusTextView = (TextView)view.FindViewById(Resource.Id.TextViewStatusInfo);
            SetTextFontAndColor(purchaseStatusTextView, Color.White, 18f, GlobalConstants.Font.SKY_TEXT_BOLD);
            // The status label is chosen once here from IsSubscribed, so a later change of
            // subscription shows up only after the view is created again.
            this.purchaseStatusTextView.Text = AppLogic.Instance.IsSubscribed ? AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelSubscriptionStatusActive")
                                                                              : AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelSubscriptionStatusInactive");

            //features
            this.featuresWebView = (WebView)view.FindViewById(Resource.Id.FeaturesWebView);
            WebSettings webSettings = this.featuresWebView.Settings;
            // JavaScript is enabled before LoadData so any script in the configured feature HTML
            // can run.
            webSettings.JavaScriptEnabled = true;
            // An alpha of 0 makes the web view transparent, so the screen background shows through
            // behind the feature text.
            this.featuresWebView.SetBackgroundColor(Color.Argb(0, 0, 0, 0));
            string features = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelFeature");

            // The HTML is loaded straight from the config string, not from a URL, with the charset
            // given in the MIME type.
            featuresWebView.LoadData(features, "text/html; charset=UTF-8", null);

            //Toggle
            this.togglePushTextView = (TextView)view.FindViewById(Resource.Id.TextViewTogglePush);
            SetTextFontAndColor(togglePushTextView, Color.White, 16f, GlobalConstants.Font.SKY_TEXT_MEDIUM);
            this.togglePushTextView.Text = AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelPushLabel");

            this.ToggleImageButton = (ImageButton)view.FindViewById(Resource.Id.ToggleImageButton);

            this.toggleOn = (ImageView)view.FindViewById(Resource.Id.ToggleImageOn);
            this.toggleOff = (ImageView)view.FindViewById(Resource.Id.ToggleImageOff);
            // The on image is shown when push is disabled and the off image otherwise, and
            // PushToggleClick flips them with the same pairing.
            this.toggleOn.Visibility = AppLogic.Instance.PushDisabled ? ViewStates.Visible : ViewStates.Gone;
            this.toggleOff.Visibility = !AppLogic.Instance.PushDisabled ? ViewStates.Visible : ViewStates.Gone;

            SettingsContentListView = view.FindViewById(Resource.Id.SettingsContentListView) as ListView;
            // The adapter is given this fragment instead of a copy of the list, so it always reads
            // the current infoSectionData.
            SettingsContentListView.Adapter = new SettingsAdapter(this);
            // These casts assume the tabs container holds a TabsFragment; any other fragment there
            // makes the cast yield null and the field access throw.
            settingsSubFragment = (FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).settingsSubFragment;
            contactFeedbackFragment = (FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).contactFeedbackFragment;
            bandwidthCheckFragment = (FragmentManager.FindFragmentById(Resource.Id.tabs) as TabsFragment).bandwidthCheckFragment;

            this.versionName = (TextView)view.FindViewById(Resource.Id.versionName);
            SetTextFontAndColor(versionName, Color.White, 16f, GlobalConstants.Font.SKY_TEXT_MEDIUM);
            // The version label reads the installed package's VersionName through the package
            // manager, looked up by its package name.
            this.versionName.Text = this.Activity.PackageManager.GetPackageInfo("de.sky.ca", Android.Content.PM.PackageInfoFlags.Activities).VersionName;

            RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.WrapContent, RelativeLayout.LayoutParams.WrapContent);
            int left = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 5f, view.Context.Resources.DisplayMetrics);
            // Margins are converted from dip to pixels for the current screen; at a density of 2.0
            // the 5 dip sides become 10 px and the 500 dip top margin becomes 1000 px.
            int topMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 500f, view.Context.Resources.DisplayMetrics);
            int right = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 5f, view.Context.Resources.DisplayMetrics);
            int bottom = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 5f, view.Context.Resources.DisplayMetrics);
            layoutParams.SetMargins(left, topMargin , right, bottom);

            // These parameters replace the price label's own layout parameters, so it ends up 500
            // dip below the top of its relative parent.
            this.priceTextView.LayoutParameters = layoutParams;

            // A Timer built with only a callback has infinite due time and period, so neither
            // timer runs until ForceInvalidate or StopInvalidate calls Change.
            timer = new Timer(ForceInvalidateHelper);
            stopTimer = new Timer(StopInvalidate);
            webClient = new CustomWebClient(this);
            // The custom client calls back into this fragment while the feature HTML loads, so the
            // timers must exist before the client is attached.
            this.featuresWebView.SetWebViewClient(webClient);
            
            return view;
        }

        /// <summary>
        /// Tears down in order: the adapter is released before the views it fills, then the timers
        /// are disposed so their callbacks stop, and finally all references are dropped so the
        /// fragment no longer holds the destroyed view tree.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            if (SettingsContentListView != null)
            {
                // Clearing the adapter first stops the list from asking it for views while the
                // list itself is disposed below.
                UIUtils.ClearAndDispose(SettingsContentListView.Adapter);
                SettingsContentListView.Adapter = null;
            }

            UIUtils.ClearAndDispose(view, priceTextView, infoServiceTextView, purchaseStatusTextView,
                ToggleImageButton, toggleOff, toggleOn, togglePushTextView, featuresWebView, scrollview,
                SettingsContentListView, versionName);

            if(timer != null)
            {
                timer.Dispose();
            }

            if (stopTimer != null)
            {
                stopTimer.Dispose();
            }
            this.webClient = null;
            // Nulling the timers also makes the guards in ForceInvalidate and StopInvalidate skip
            // any late web client callbacks.
            this.timer = this.stopTimer = null;

            this.priceTextView = null;
            this.infoServiceTextView = null;
            this.purchaseStatusTextView = null;
            this.ToggleImageButton = null;
            this.toggleOff = null;
            this.toggleOn = null;
            this.togglePushTextView = null;
            this.featuresWebView = null;
            this.scrollview = null;
            this.view = null;
            this.versionName = null;
            this.settingsSubFragment = null;
            this.contactFeedbackFragment = null;
            this.bandwidthCheckFragment = null;
        }

        /// <summary>
        /// Font size is given in dip, not sp, so the text keeps the same size whatever text scale
        /// the user sets.
        /// </summary>
        public void SetTextFontAndColor(TextView textview, Color color, float fontsize, Typeface typeface)
        {
            textview.SetTypeface(typeface, Android.Graphics.TypefaceStyle.Normal);
            textview.SetTextSize(ComplexUnitType.Dip, fontsize);
            textview.SetTextColor(color);
        }

        private void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            ListItemClickAction(e.Position);
        }

        /// <summary>
        /// Maps a list position to an action. Position 6 is the logout entry, which exists only for
        /// a subscribed, logged on user. Other positions either swap a fragment into the settings
        /// root or set the content type of the web sub fragment. Because the subscribed list has
        /// the contact entry at 2, the indexes of the later entries shift by one: pos 3 is EULA
        /// when subscribed but privacy when not. It is async void, so exceptions from the logout
        /// call aren't seen by the caller.
        /// </summary>
        public async void ListItemClickAction(int pos)
        {
            // Logout returns before the scroll view is hidden or a transaction is opened, so the
            // settings screen stays as it is.
            if (pos == 6)
            {
                // The subscribe button is shown again only when logout reports success, and it is
                // found through the fragment manager by its container id.
                bool logoutSuccessful = await PellatraSessionHandler.Instance.LogoutAsync();
                if (logoutSuccessful)
                {
                    (FragmentManager.FindFragmentById(Resource.Id.subscribe_button) as SubscriptionButtonFragment).ShowSubscribeButton();
                }
                return;
            }

            // The settings scroll view is hidden so the page placed in the settings root isn't
            // drawn over it.
            this.scrollview.Visibility = ViewStates.Invisible;
            // The title is read from the adapter but isn't used further on.
            string title = (SettingsContentListView.Adapter as SettingsAdapter)[pos];
            var fragmentTransaction = this.FragmentManager.BeginTransaction();
            // First case: the settings root already holds the web sub fragment. Its content type
            // is changed in place and the page is reloaded, and the fragment is replaced only for
            // the connection test and contact entries.
            if (FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) is SettingsSubFragment)
            {
                // When the sub fragment is found but not added, nothing is queued, and the empty
                // transaction is still committed below.
                if ((FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as SettingsSubFragment).IsAdded)
                {
                    // Subscribed: 0 is the connection test, 1 FAQ, 2 contact, 3 EULA, 4 privacy, 5
                    // imprint.
                    if (AppLogic.Instance.IsSubscribed)
                    {
                        if (pos == 0)
                        {
                            fragmentTransaction.Replace(Resource.Id.settings_fragment_root, bandwidthCheckFragment, "bandwidth_check_fragment");
                        }
                        else if (pos == 1)
                        {
                            settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.FAQ;
                        }
                        else if (pos == 2)
                        {
                            fragmentTransaction.Replace(Resource.Id.settings_fragment_root, contactFeedbackFragment, "contact_feedback_fragment");
                        }
                        else if (pos == 3)
                        {
                            settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.EULA;
                        }
                        else if (pos == 4)
                        {
                            settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.PRIVACY;
                        }
                        else if (pos == 5)
                        {
                            settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.IMPRINT;
                        }
                    }
                    else if (pos == 0)
                    {
                        // Not subscribed there is no contact entry, so 2 is EULA, 3 privacy and 4
                        // imprint. After either branch, DisplayWebPage is called on the sub
                        // fragment found at the start, even where a replace has been queued
                        // instead.
                        fragmentTransaction.Replace(Resource.Id.settings_fragment_root, bandwidthCheckFragment, "bandwidth_check_fragment");
                    }
                    else if (pos == 1)
                    {
                        settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.FAQ;
                    }
                    else if (pos == 2)
                    {
                        settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.EULA;
                    }
                    else if (pos == 3)
                    {
                        settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.PRIVACY;
                    }
                    else if (pos == 4)
                    {
                        settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.IMPRINT;
                    }
                    (FragmentManager.FindFragmentById(Resource.Id.settings_fragment_root) as SettingsSubFragment).DisplayWebPage();
                }
            }
            else if (AppLogic.Instance.IsSubscribed)
            {
                // Second case, the root holds another fragment and the user is subscribed: the web
                // sub fragment is put in the root and its content type is set in the same step.
                if (pos == 0)
                {
                    fragmentTransaction.Replace(Resource.Id.settings_fragment_root, bandwidthCheckFragment, "bandwidth_check_fragment");
                }
                else if (pos == 1)
                {
                    fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                    settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.FAQ;
                }
                else if (pos == 2)
                {
                    fragmentTransaction.Replace(Resource.Id.settings_fragment_root, contactFeedbackFragment, "contact_feedback_fragment");
                }
                else if (pos == 3)
                {
                    fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                    settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.EULA;
                }
                else if (pos == 4)
                {
                    fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                    settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.PRIVACY;
                }
                else if (pos == 5)
                {
                    fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                    settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.IMPRINT;
                }
            }
            else if (pos == 0)
            {
                // Third case, not subscribed: same targets as above but without the contact entry,
                // so for example pos 2 shows the EULA instead of the contact form.
                fragmentTransaction.Replace(Resource.Id.settings_fragment_root, bandwidthCheckFragment, "bandwidth_check_fragment");
            }
            else if (pos == 1)
            {
                fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.FAQ;
            }
            else if (pos == 2)
            {
                fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.EULA;
            }
            else if (pos == 3)
            {
                fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.PRIVACY;
            }
            else if (pos == 4)
            {
                fragmentTransaction.Replace(Resource.Id.settings_fragment_root, settingsSubFragment, "settings_sub_fragment");
                settingsSubFragment.Content = SettingsSubFragment.CONTENT_TYPE.IMPRINT;
            }
            // Commit queues the transaction for the main thread, so the swap takes effect after
            // this method returns.
            fragmentTransaction.Commit();
        }

        /// <summary>
        /// Flips which image is visible and pairs it with push: showing the on image goes with
        /// unregistering, and showing the off image goes with clearing PushDisabled and registering
        /// again.
        /// </summary>
        private void PushToggleClick(object sender, EventArgs e)
        {
            
            // The current state is read from the on image's visibility, not from AppLogic, so the
            // images must stay in step with PushDisabled as set in OnCreateView.
            if (this.toggleOn.Visibility == ViewStates.Gone)
            {
                this.toggleOn.Visibility = ViewStates.Visible;
                this.toggleOff.Visibility = ViewStates.Gone;
                AppLogic.Instance.PushNotifications.UnregisterPush();
            } 
            else
            {
                this.toggleOn.Visibility = ViewStates.Gone;
                this.toggleOff.Visibility = ViewStates.Visible;
                AppLogic.Instance.PushDisabled = false;
                AppLogic.Instance.PushNotifications.RegisterPush();
            }
         }

        /// <summary>
        /// Rebuilds the list labels from the subscription and logon state, tells the adapter on the
        /// UI queue, and sizes the list to fit every row. Subscribed and logged on gives 7 entries;
        /// not subscribed gives 5.
        /// </summary>
        public void SetInfoServiceItems()
        {
            // A fresh list replaces the old one so that repeated Resume or Refresh calls don't
            // append the labels again.
            if (this.infoSectionData != null)
            {
                this.infoSectionData = null;
                this.infoSectionData = new List<string>();
            }
            // The order here sets the positions ListItemClickAction expects, so the two must
            // change together.
            if (AppLogic.Instance.IsSubscribed)
            {
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelConnectionTest"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelFAQ"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelContact"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelTeC"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelDataPrivacy"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelImpressum"));
                // Logout is added last, at index 6, and only when a session is active, so pos 6
                // means logout.
                if (PellatraSessionHandler.Instance.IsLoggedOn())
                {
                    // This label is a fixed string rather than a config string.
                    this.infoSectionData.Add("Logout");
                }
            }
            else
            {
                // No contact entry for users without a subscription, which shifts the later
                // entries down by one.
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelConnectionTest"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelFAQ"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelTeC"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelDataPrivacy"));
                this.infoSectionData.Add(AppLogic.Instance.GlobalConfig.GetStrings().GetString("labelImpressum"));
            }
            if (this.SettingsContentListView != null && this.View != null)
            {
                // The change notice is posted to the list's message queue instead of being sent at
                // once, so it runs on the UI thread after the current work.
                this.SettingsContentListView.Post(() =>
                {
                    // The view is checked again inside the posted action because it may have been
                    // destroyed before the action runs.
                    if (this.View != null)
                    {
                        (this.SettingsContentListView.Adapter as BaseAdapter).NotifyDataSetChanged();
                    }
                });
            }

            if (this.View != null)
            {
                // Each row counts as 32 dip, so 7 entries give 224 dip, which is 448 px at a
                // density of 2.0, and the list needs no scrolling of its own inside the scroll
                // view.
                int height = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, this.infoSectionData.Count * 32, this.View.Context.Resources.DisplayMetrics);
                // The height is set on the existing layout parameters, so it applies on the list's
                // next layout pass.
                SettingsContentListView.LayoutParameters.Height = height;
            }
        }

        /// <summary>
        /// Handlers are added here and removed in Pause, so each resume and pause pair leaves
        /// exactly one subscription of each.
        /// </summary>
        public override void Resume()
        {
            this.SettingsContentListView.ItemClick += list_ItemClick;
            this.ToggleImageButton.Click += PushToggleClick;
            SetInfoServiceItems();
        }

        /// <summary>
        /// Pause undoes Resume, stops any web load in progress and halts both timers, so no redraw
        /// keeps firing while the fragment is hidden.
        /// </summary>
        public override void Pause()
        {
            this.SettingsContentListView.ItemClick -= list_ItemClick;
            this.ToggleImageButton.Click -= PushToggleClick;
            this.featuresWebView.StopLoading();
            this.RemoveAllHandler();
        }

        /// <summary>
        /// A refresh only rebuilds the list entries; the labels above it stay as they were set in
        /// OnCreateView.
        /// </summary>
        public override void Refresh()
        {
            SetInfoServiceItems();
        }

        /// <summary>
        /// Starts the redraw timer at due time 0 and period 33 ms, which is about 30 redraws a
        /// second, unless it is already running or the fragment has been torn down.
        /// </summary>
        private void ForceInvalidate()
        {
            if (this.featuresWebView != null && this.timer != null && !running)
            {
                this.timer.Change(0, 33);
                this.running = true;
            }
        }

        /// <summary>
        /// Timer callback on a thread pool thread; PostInvalidate is used because it can request a
        /// redraw from outside the UI thread.
        /// </summary>
        private void ForceInvalidateHelper (object obj)
        {
            if (this.featuresWebView != null)
            this.featuresWebView.PostInvalidate();
        }

        /// <summary>
        /// Sets both timers to infinite due time and period so neither fires again, and clears
        /// running so a later load can start the redraws again.
        /// </summary>
        private void RemoveAllHandler()
        {
            if (this.timer != null)
            {
                this.running = false;
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
            }

            if (this.stopTimer != null)
            {
                this.stopTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        /// <summary>
        /// List adapter whose count and items come straight from the fragment's infoSectionData, so
        /// it shows the list as it is at the moment of each call.
        /// </summary>
        public class SettingsAdapter : BaseAdapter<string>
        {
            private SettingsFragment settingsFragment;

            public SettingsAdapter(SettingsFragment _settingsFragment)
            {
                settingsFragment = _settingsFragment;
            }
            /// <summary>
            /// The fragment reference is dropped on dispose so the adapter no longer keeps the
            /// fragment alive.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                this.settingsFragment = null;
            }
            public override int Count
            {
                get { return this.settingsFragment.infoSectionData.Count; }
            }

            /// <summary>
            /// The id is the label's hash code, so two equal labels would get the same id.
            /// </summary>
            public override long GetItemId(int position)
            {
                return settingsFragment.infoSectionData[position].GetHashCode();
            }

            public override string this[int position]
            {
                get { return settingsFragment.infoSectionData[position].ToString(); }
            }

            /// <summary>
            /// Reuses convertView when the list passes one back and keeps the row's text view in a
            /// holder stored in Tag, so the lookup and styling happen only once per row view.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View view = convertView;
                SettingsViewWrapper holder = null;
                if (view == null)
                {
                    // The inflater comes from the fragment's view context, so this needs the
                    // fragment view to still exist.
                    LayoutInflater inflater = (LayoutInflater)settingsFragment.View.Context.GetSystemService("layout_inflater");
                    view = inflater.Inflate(Resource.Layout.settings_list_item, parent, false);

                    holder = new SettingsViewWrapper(view);
                    view.Tag = holder;
                }
                else
                {
                    holder = (SettingsViewWrapper)view.Tag;
                }

                holder.InfoServiceNameTextView.Text = settingsFragment.infoSectionData[position];

                return view;
            }

            /// <summary>
            /// Holder that finds and styles the row's child views lazily on first access and keeps
            /// them for later reuse of the same row view.
            /// </summary>
            private class SettingsViewWrapper : Java.Lang.Object
            {
                private View outer;
                private TextView serviceNameTextView;
                private ImageView arrowImageView;

                public SettingsViewWrapper(View outer)
                {
                    this.outer = outer;
                }

                /// <summary>
                /// The child views are released and every reference is dropped so the holder keeps
                /// no part of the row tree.
                /// </summary>
                protected override void Dispose(bool disposing)
                {
                    base.Dispose(disposing);
                    UIUtils.ClearAndDispose(this.serviceNameTextView, this.arrowImageView);

                    this.serviceNameTextView = null;
                    this.arrowImageView = null;
                    this.outer = null;
                }

                public TextView InfoServiceNameTextView
                {
                    get
                    {
                        // The first access finds the text view and styles it; later calls return
                        // the same styled instance.
                        if (serviceNameTextView == null)
                        {
                            serviceNameTextView = (outer.FindViewById(Resource.Id.infoServiceNameTextView)) as TextView;
                            serviceNameTextView.SetTypeface(GlobalConstants.Font.SKY_TEXT_MEDIUM, Android.Graphics.TypefaceStyle.Normal);
                            serviceNameTextView.SetTextSize(ComplexUnitType.Dip, 16f);
                            serviceNameTextView.SetTextColor(Color.White);
                        }
                        return serviceNameTextView;
                    }
                }


                public ImageView ArrowImageView
                {
                    get
                    {
                        if (arrowImageView == null)
                        {
                            arrowImageView = (outer.FindViewById(Resource.Id.arrowImageView)) as ImageButton;
                        }
                        return arrowImageView;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the redraw loop only while the web view still exists.
        /// </summary>
        private void StartForceInvalidate()
        {
            if (this.featuresWebView != null)
            {
                ForceInvalidate();
            }
        }

        /// <summary>
        /// Starts the redraws and also resets the one-shot stop timer, so each call pushes the end
        /// timeout further out; with 20000 ms the redraws stop 20 seconds after the latest call.
        /// </summary>
        private void StartForceInvalidate(int timeout)
        {
            this.StartForceInvalidate();
            if (this.stopTimer != null)
            {
                // A period of 0 makes the stop timer fire once and not repeat.
                this.stopTimer.Change(timeout, 0);
            }
        }

        /// <summary>
        /// Only schedules the stop and leaves the redraws running until the stop timer fires.
        /// </summary>
        private void StopInvalidate(int timeout)
        {
            if (this.stopTimer != null && this.timer != null)
            {
                this.stopTimer.Change(timeout, 0);
            }
        }

        /// <summary>
        /// Callback of the stop timer: clears running and idles the redraw timer, so a later page
        /// start can begin a new loop.
        /// </summary>
        private void StopInvalidate(object obj)
        {
            if (this.stopTimer != null && this.timer != null)
            {
                this.running = false;
                this.timer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Web view client that ties the redraw loop to page loading: a page start begins it, each
        /// resource pushes the stop time forward, and the page finish schedules the final stop.
        /// </summary>
        private class CustomWebClient : WebViewClient
        {
            /// <summary>
            /// In milliseconds, so the redraws end 20 seconds after the last resource load or the
            /// page finish.
            /// </summary>
            private const int LOAD_INVALIDATE_TIMEOUT = 20000;

            private SettingsFragment fragment;
            public CustomWebClient(SettingsFragment fragment)
            {
                this.fragment = fragment;
            }

            /// <summary>
            /// The fragment reference is cleared so the client no longer keeps the fragment alive
            /// after dispose.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                fragment = null;
            }

            /// <summary>
            /// The redraws begin when the page starts loading, and nothing stops them until the
            /// stop timer fires or Pause runs.
            /// </summary>
            public override void OnPageStarted(WebView view, string url, Bitmap favicon)
            {
                base.OnPageStarted(view, url, favicon);
                if (this.fragment != null)
                {
                    this.fragment.StartForceInvalidate();
                }
            }

            /// <summary>
            /// Fires once per resource, and each call restarts the 20 second countdown, so a page
            /// that keeps loading resources keeps redrawing.
            /// </summary>
            public override void OnLoadResource(WebView view, string url)
            {
                base.OnLoadResource(view, url);
                if (this.fragment != null)
                {
                    this.fragment.StartForceInvalidate(LOAD_INVALIDATE_TIMEOUT);
                }
            }

            /// <summary>
            /// After the finish the loop keeps running for 20 more seconds before the stop timer
            /// halts it.
            /// </summary>
            public override void OnPageFinished(WebView view, string url)
            {
                base.OnPageFinished(view, url);
                if (this.fragment != null)
                {
                    this.fragment.StopInvalidate(LOAD_INVALIDATE_TIMEOUT);
                }
            }
        }
    }
}
