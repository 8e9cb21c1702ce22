/*
 * Base class for the app's Android screens, generic over a view model that it creates in OnCreate.
 * Handlers are registered on create, restart and resume and removed on pause, stop and destroy.
 * The handlers show or hide a progress overlay when the data manager loads its cache, and return
 * to the login screen when the cache-null broadcast arrives. Every activity except LoginActivity
 * keeps an inactivity timer. OnResume starts or resets it, and each user interaction replaces it.
 * When it fires, it logs, closes the task's activities and opens login. The class also holds
 * shared helpers for the header, dialogs, styled text and permission checks.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;
using Android.Content;
using AndroidHUD;
using ZenlaTro.Core;
using Android.Support.V7.Widget;
using Android.Graphics;
using Android.Text.Style;
using Android.Text;
using Android.Support.V4.App;
using Android.Content.PM;
using Android.Views;
using ZenlaTro.Core.Models;
using Amoenus.PclTimer;
using AlertDialog = Android.Support.V7.App.AlertDialog;
using Toolbar = Android.Widget.Toolbar;

namespace ZenlaTro.Android
{
    /// <summary>
    /// TViewModel needs a public parameterless constructor because OnCreate builds it with new
    /// TViewModel().
    /// </summary>
    public abstract class ActivityContoller<TViewModel> : Activity where TViewModel : BaseViewModel, new()
    {
        public Toolbar toolbar;
        public Context _Context;
        public LinearLayout Header;
        public TextView HeaderDate;
        public TextView HeaderPath;
        public TextView HeaderUser;
        public RecyclerView _recyclerView;
        public RecyclerView.LayoutManager _layoutManager;
        /// <summary>
        /// This flag is static in a generic class, so there is one flag for each TViewModel type,
        /// not one shared by all activities. OnResume sets it to true, and nothing in this class
        /// sets it back.
        /// </summary>
        public static bool HasActivityLoaded;
        public AlertDialog Dialog;
        public PCLTimer _pageTimer;
        /// <summary>
        /// It is reset to false in OnCreate, OnRestart and OnResume, and nothing here sets it to
        /// true.
        /// </summary>
        public bool ClickLock;
        protected TViewModel ViewModel { get; private set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            DisableAutoFill();
            // The field initializer has already built the receiver. Giving it this activity lets
            // its OnReceive finish the task and start login.
            CacheNullCatcher.ThisActivity = this;
            ViewModel = new TViewModel();
            _Context = this;
            RegisterEvents();
            Window.AddFlags(WindowManagerFlags.KeepScreenOn);
            ClickLock = false;
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Handlers are removed while the activity is not in the foreground, so HUD events only
            // reach the visible screen. OnResume adds them back.
            UnregisterEvents();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnregisterEvents();
            // The timer is disposed and set to null so that OnResume builds a new one, rather than
            // calling ResetTimer on a disposed instance.
            if (_pageTimer != null)
            {
                _pageTimer?.Dispose();
                _pageTimer = null;
            }
        }

        protected override void OnStop()
        {
            base.OnStop();
            UnregisterEvents();
            if (_pageTimer != null)
            {
                _pageTimer.Dispose();
                _pageTimer = null;
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Clearing the bundle after the base call drops the saved view state, so a recreated
            // activity starts fresh. The open dialog is also dismissed so it is not left attached
            // to a dying window.
            outState.Clear();

            if (Dialog != null)
            {
                Dialog.Dismiss();
            }
        }

        protected override void OnRestart()
        {
            base.OnRestart();
            ClickLock = false;
            // OnResume follows and calls RegisterEvents again. Because RegisterEvents unsubscribes
            // first, this does not double the handlers.
            RegisterEvents();
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
        }

        private void DisableAutoFill()
        {
            try
            {
#pragma warning disable CA1416 // This call site is reachable on all platforms. 'Window.DecorView' is unsupported on: 'android' 21.0 and later
                // The check runs only on API level 26 and above. It excludes the whole window and
                // its child views from autofill, and any exception is swallowed.
                if ((int)Build.VERSION.SdkInt >= (int)BuildVersionCodes.O) { Window.DecorView.ImportantForAutofill = ImportantForAutofill.NoExcludeDescendants; }
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'Window.DecorView' is unsupported on: 'android' 21.0 and later
            }
            catch (Exception) { }
        }

        private CacheNullActionMessageCatcher CacheNullCatcher = new CacheNullActionMessageCatcher();

        #region UI and network event handling

        /// <summary>
        /// Register all event handlers
        /// </summary>
        public virtual void RegisterEvents()
        {
            // Several lifecycle hooks call this method. Removing the handlers first keeps each
            // event with at most one subscription, since removing a handler that is absent does
            // nothing.
            UnregisterEvents();
            DataManager.Instance.mSynchHelper.IsLoadingCache += MSynchHelper_IsLoadingCache;
            DataManager.Instance.mSynchHelper.IsLoadingCacheFinished += MSynchHelper_IsLoadingCacheFinished;

            // The receiver matches broadcasts whose action is exactly "CacheNullAction".
            RegisterReceiver(CacheNullCatcher, new IntentFilter("CacheNullAction"));
        }

        /// <summary>
        /// Unregister all event handlers
        /// </summary>
        public virtual void UnregisterEvents()
        {
            DataManager.Instance.mSynchHelper.IsLoadingCache -= MSynchHelper_IsLoadingCache;
            DataManager.Instance.mSynchHelper.IsLoadingCacheFinished -= MSynchHelper_IsLoadingCacheFinished;
            // UnregisterReceiver throws if the receiver is not registered, for example on the
            // first call from RegisterEvents, so the exception is ignored.
            try { UnregisterReceiver(CacheNullCatcher); } catch (Exception) { }
        }

        void MSynchHelper_IsLoadingCacheFinished(object sender, EventArgs e) { HideHUD(); }

        /// <summary>
        /// The event's Value is used as the overlay caption.
        /// </summary>
        void MSynchHelper_IsLoadingCache(object sender, ZenlaTro.Core.Models.EventArgs<string> e) { ShowHUD(e.Value); }

        #endregion
        protected override void OnResume()
        {
            base.OnResume();
            ClickLock = false;
            ActivityContoller<TViewModel>.HasActivityLoaded = true;
            RegisterEvents();
            // The view model sets its drill-down path before UpdateHeader rebuilds the header
            // text.
            ViewModel.setDrillDownPath();
            UpdateHeader();
            // The login screen never gets an inactivity timer. OnUserInteraction makes the same
            // check.
            if (this.GetType() == typeof(LoginActivity)) return;
            if (_pageTimer == null)
            {
                // The callback logs the event and closes every activity in the task. It then
                // starts login in a new, cleared task, with "InactivityTriger" set to true so
                // login can tell why it opened.
                _pageTimer = new PCLTimer(() =>
                {
                    DataManager.Instance.saveErrorLog("Inactivity Called");
                    FinishAffinity();
                    Finish();
                    Intent intent = new Intent(this, typeof(LoginActivity));
                    intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                    intent.PutExtra("InactivityTriger", true);
                    StartActivity(intent);
                }, AppConfigurations.SessionTimeoutInSeconds);
            }
            else
            {
                // A timer that is still alive, for example after a pause without a stop, is
                // restarted rather than replaced.
                _pageTimer.ResetTimer();
            }
        }

        public override void OnUserInteraction()
        {
            base.OnUserInteraction();
            if (this.GetType() == typeof(LoginActivity)) return;
            if (_pageTimer != null)
            {
                _pageTimer.Dispose();
            }
            // Each touch or key press disposes the old timer and starts a fresh countdown of
            // SessionTimeoutInSeconds, so only an idle period of that length triggers the logout.
            _pageTimer = new PCLTimer(() =>
            {
                DataManager.Instance.saveErrorLog("Inactivity Called");
                FinishAffinity();
                Finish();
                Intent intent = new Intent(this, typeof(LoginActivity));
                intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                intent.PutExtra("InactivityTriger", true);
                StartActivity(intent);
            }, AppConfigurations.SessionTimeoutInSeconds);
        }

        /// <summary>
        /// Unlike the inactivity path, this passes no extras, so login sees a plain return.
        /// </summary>
        public void BackToLogin()
        {
            FinishAffinity();
            Intent intent = new Intent(this, typeof(LoginActivity));
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            StartActivity(intent);
        }

        public virtual void getInterfaceViews()
        {
            Header = FindViewById<LinearLayout>(Resource.Id.HeaderLL);
            HeaderDate = FindViewById<TextView>(Resource.Id.headerDate);
            HeaderPath = FindViewById<TextView>(Resource.Id.pathText);
            HeaderUser = FindViewById<TextView>(Resource.Id.headerUser);
            _recyclerView = FindViewById<RecyclerView>(Resource.Id.my_recycler_view);
            // The recycler gets whatever _layoutManager holds at this moment, so a subclass must
            // assign it before calling this method.
            if (_recyclerView != null) { _recyclerView.SetLayoutManager(_layoutManager); }
            toolbar = FindViewById<Toolbar>(Resource.Id.toolbar);
            SetActionBar(toolbar);
            ActionBar.Title = AppConfigurations.ApplicationTitle;

            // Every screen except login shows the up arrow in the action bar.
            if (((Context)_Context).GetType() != typeof(LoginActivity))
            {
                ActionBar.SetDisplayHomeAsUpEnabled(true);
                ActionBar.SetDisplayShowHomeEnabled(true);
            }
        }

        /// <summary>
        /// This resets the trust name from trustId and passes Message to login as "DisplayMessage".
        /// Unlike BackToLogin, it adds no task flags.
        /// </summary>
        public void PopToRoot(string Message)
        {
            FinishAffinity();
            AppConfigurations.setTrustName(AppConfigurations.trustId);
            Intent intent = new Intent(this, typeof(LoginActivity));
            intent.PutExtra("DisplayMessage", Message);
            StartActivity(intent);
        }

        /// <summary>
        /// Below API level 23 this returns true without checking, because permissions there are
        /// granted at install. Otherwise code indexes the array below, so valid values are 0 to 6.
        /// For example, 1 checks Camera, and any other value throws IndexOutOfRangeException.
        /// </summary>
        public bool IsPermitionGranded(int code)
        {
            if ((int)Build.VERSION.SdkInt < 23)
            {
                return true;
            }

            string[] arPermissions = { global::Android.Manifest.Permission.WriteExternalStorage,
                            global::Android.Manifest.Permission.Camera,
                            global::Android.Manifest.Permission.Internet,
                            global::Android.Manifest.Permission.AccessNetworkState,
                            global::Android.Manifest.Permission.AccessWifiState,
                            global::Android.Manifest.Permission.ReadExternalStorage,
                            global::Android.Manifest.Permission.ReadPhoneState};
            string p = arPermissions[code];


#pragma warning disable CA1416 // This call site is reachable on all platforms. 'ApplicationContext' is unsupported on: 'ios'
            if (ApplicationContext.CheckSelfPermission(p) == Permission.Granted)
#pragma warning restore CA1416 // This call site is reachable on all platforms. 'ApplicationContext' is unsupported on: 'ios'
            {
                return true;
            }
            return false;
        }

        public virtual void setClickHandles()
        {

        }

        /// <summary>
        /// This holds the caption currently shown by the overlay. It is empty after HideHUD.
        /// </summary>
        public string HUD_TEXT = "";
        public void ShowHUD(string Caption)
        {
            // The work is posted to the UI thread, so background sync events can call it. Failures
            // are only written to the console.
            RunOnUiThread(() =>
            {
                try
                {
                    HUD_TEXT = Caption;
                    AndHUD.Shared.Show(_Context, Caption, -1, MaskType.Clear, null);
                }
                catch (Exception ex) { System.Console.WriteLine(ex); }
            });
        }

        public void HideHUD()
        {
            RunOnUiThread(() =>
            {
                try
                {
                    HUD_TEXT = string.Empty;
                    if (AndHUD.Shared.CurrentDialog != null) { AndHUD.Shared.CurrentDialog.Dismiss(); }
                }
                catch (Exception ex) { System.Console.WriteLine(ex); }
            });
        }

        /// <summary>
        /// This code already runs on the UI thread, so the nested RunOnUiThread in HideHUD runs at
        /// once. The old overlay is therefore dismissed before the new caption is shown.
        /// </summary>
        public void ChangeHUDText(string Caption)
        {
            RunOnUiThread(() =>
            {
                HUD_TEXT = Caption;
                if (AndHUD.Shared.CurrentDialog != null)
                {
                    HideHUD();
                }
                AndHUD.Shared.Show(_Context, Caption, -1, MaskType.Clear, null);
            });
        }

        public SpannableString GetAttributed_ColoredBoldTitleWithDetails(string Title, string Details
                                                                  , Color? TitleColor, Color? DetailsColor
                                                                  , bool BoldTitle, bool BoldDetails = false)
        {
            SpannableString attributedText;
            // The text is Title, a space, then Details. For Title "Ward" and Details "A1" it is
            // "Ward A1". The title spans cover 0 to 4, and the detail spans cover 4 to 7,
            // including the space.
            var fulltext = string.Format("{0} {1}", Title, Details);

            //begin with fulltext
            attributedText = new SpannableString(fulltext);
            //color the title and the description with different colors
            if (TitleColor.HasValue) { attributedText.SetSpan(new ForegroundColorSpan(TitleColor.Value), 0, Title.Length, SpanTypes.ExclusiveExclusive); }
            if (DetailsColor.HasValue) { attributedText.SetSpan(new ForegroundColorSpan(DetailsColor.Value), Title.Length, fulltext.Length, SpanTypes.ExclusiveExclusive); }
            //finally we can make the title bold ... or the description
            if (BoldTitle) { attributedText.SetSpan(new StyleSpan(global::Android.Graphics.TypefaceStyle.Bold), 0, Title.Length, SpanTypes.ExclusiveExclusive); }
            if (BoldDetails) { attributedText.SetSpan(new StyleSpan(global::Android.Graphics.TypefaceStyle.Bold), Title.Length, fulltext.Length, SpanTypes.ExclusiveExclusive); }
            return attributedText;
        }

        /// <summary>
        /// Nothing happens unless the layout has the header view, so screens without it are
        /// skipped.
        /// </summary>
        public virtual void UpdateHeader()
        {
            if (Header != null)
            {
                HeaderUser.Text = DataManager.Instance.mCache.headerParams[0];
                // The date is the day, the full month name and the year, formatted in the current
                // culture.
                HeaderDate.Text = DateTime.Now.Date.ToString("dd MMMM yyyy");
                string Zone = string.Empty;
                string Hospital = string.Empty;
                string Section = string.Empty;
                string Ward = string.Empty;
                string Area = string.Empty;
                string Room = string.Empty;
                var drillDown = DataManager.Instance.mCache.CurrentDrillDown;
                // Only Zone is added without a separator, and each later level is prefixed with "
                // > ". Zone "North" plus Ward "7" gives "North > 7". If Zone is missing but
                // Hospital is present, the text starts with " > ".
                if (drillDown.ContainsKey("Zone")) Zone = drillDown["Zone"];
                if (drillDown.ContainsKey("Hospital")) Hospital += " > " + drillDown["Hospital"];
                if (drillDown.ContainsKey("Section")) Section += " > " + drillDown["Section"];
                if (drillDown.ContainsKey("Ward")) Ward += " > " + drillDown["Ward"];
                if (drillDown.ContainsKey("Area")) Area += " > " + drillDown["Area"];
                if (drillDown.ContainsKey("Room")) Room += " > " + drillDown["Room"];
                HeaderPath.Text = string.Format("{0}{1}{2}{3}{4}{5}", Zone, Hospital, Section, Ward, Area, Room);
            }
        }

        public void ShowAlertOk(string Message)
        {
            RunOnUiThread(() =>
            {
                var builder = new AlertDialog.Builder(_Context);
                builder.SetTitle(AppConfigurations.ApplicationTitle);
                builder.SetMessage(Message);
                // The dialog cannot be dismissed by back or an outside tap, only with Ok, which
                // just closes it.
                builder.SetCancelable(false);
                builder.SetPositiveButton("Ok", (senderAlert, args) =>
                {
                });
                var alert = builder.Create();
                alert.Show();
            });
        }
        public void ShowAlertYesNoWithCompletionAction(string Message, Action AcceptAction, bool IsCancelable = false)
        {
            RunOnUiThread(() =>
            {
                try
                {
                    var builder = new AlertDialog.Builder(this);
                    builder.SetCancelable(IsCancelable);
                    builder.SetTitle(AppConfigurations.ApplicationTitle);
                    builder.SetMessage(Message);
                    builder.SetPositiveButton("Yes", (senderAlert, args) =>
                    {
                        AcceptAction();
                    });
                    builder.SetNegativeButton("No", (senderAlert, args) =>
                    {
                        // Choosing No calls RegisterEvents again, so handlers come back if the
                        // caller removed them before asking. Any exception while building the
                        // dialog is swallowed.
                        RegisterEvents();
                    });
                    var alert = builder.Create();
                    alert.Show();
                }
                catch (Exception) { }
            });
        }
        public void ShowAlertOKWithAction(string Message, Action AcceptAction, bool ShowCancel = true)
        {
            RunOnUiThread(() =>
            {
                var builder = new AlertDialog.Builder(_Context);
                builder.SetCancelable(false);
                builder.SetTitle(AppConfigurations.ApplicationTitle);
                builder.SetMessage(Message);
                builder.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    AcceptAction();//ok
                });
                // Cancel only closes the dialog. The dialog is not cancelable, so the user must
                // press one of the buttons.
                if (ShowCancel) { builder.SetNegativeButton("Cancel", (senderAlert, args) => { }); }//nothing to do, just close the dialog
                var alert = builder.Create();
                alert.Show();
            });
        }
        internal void ShowErrorDialogAndFinishActivity(string Message)
        {
            RunOnUiThread(() =>
            {
                // OK finishes this activity, and no Cancel button is offered, so the error always
                // ends the screen.
                Action Close = Finish;
                ShowAlertOKWithAction(Message, Close, false);
            });
        }

        /// <summary>
        /// ThisActivity is set in OnCreate. On a broadcast, this closes the task's activities and
        /// starts login with "SessionExpired" set to true.
        /// </summary>
        [BroadcastReceiver]
        public class CacheNullActionMessageCatcher : BroadcastReceiver
        {
            public Activity ThisActivity;
            public override void OnReceive(Context context, Intent intent)
            {
                if (ThisActivity != null)
                {
                    ThisActivity.FinishAffinity();
                    Intent newIntent = new Intent(ThisActivity, typeof(LoginActivity));
                    newIntent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
                    newIntent.PutExtra("SessionExpired", true);
                    ThisActivity.StartActivity(newIntent);
                }
            }
        }
    }
}
