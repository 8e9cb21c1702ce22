/*
 * Runs the launch and login screen: it restores the last username, asks for runtime permissions
 * and decides whether local data are ready before a login is accepted. A login tap first passes
 * SetDozeOptimization, which may open the battery settings and stop there. PerformLogin then
 * checks data readiness and credentials on a background task, and PushNextActivity saves the
 * username and starts the zone or hospital screen with the zones serialized into intent extras.
 * Data downloads go through initData, which can divert to SynchData when audits are pending and
 * records its outcome in the static Success flag that later logins read. ViewModel.IsBusy is the
 * re-entry guard shared by login, sync and download, and ClickLock guards against repeated login
 * taps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Preferences;
using Android.Support.Design.Widget;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using ZenlaTro.Android.Views;
using ZenlaTro.Core;
using ZenlaTro.Core.Helpers;
using ZenlaTro.Core.Models;
using static ZenlaTro.Core.AppConfigurations;
using System.IO;
using SFTP_LIB;
using AlertDialog = Android.App.AlertDialog;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Listing screen size and orientation in ConfigurationChanges means a rotation does not
    /// recreate the activity, so views and handlers survive it. SingleTop means a relaunch while
    /// this screen is on top goes to the existing instance instead of stacking a new one.
    /// </summary>
    [Activity(MainLauncher = true, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, WindowSoftInputMode = SoftInput.AdjustPan, LaunchMode = LaunchMode.SingleTop)]
    public class LoginActivity : ActivityContoller<LoginViewModel>
    {
        Button loginButton;
        EditText edPassword, edUsername;
        TextView txtAuditsInfo;
        TextView txtVersion;
        TextView txtServer;
        TextView txtSelectedHospital;
        /// <summary>
        /// Static, so it is shared by every instance and outlives recreation of the activity within
        /// the process. initData and handleErrorOffline write it when their work finishes, and
        /// PerformLogin reads it as "local data are ready". It starts false, so outside Optimised
        /// mode the first login attempt offers a synchronisation.
        /// </summary>
        static bool Success;

        /// <summary>
        /// Forwards to the sync helper, so the selection lives in DataManager and not in this
        /// activity; the reset menu item sets it to null there.
        /// </summary>
        Hospital SelectedHospital
        {
            get
            {
                return DataManager.Instance.mSynchHelper.SelectedHospital;
            }
            set
            {
                DataManager.Instance.mSynchHelper.SelectedHospital = value;
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            // When this instance is not the root of its task it is finished. Finish does not leave
            // the method, so the statements below still run for this pass.
            if (!IsTaskRoot)
            {
                Finish();
            }
            txtAuditsInfo.Text = ViewModel.getAuditSynchStatus();
            // RegisterEvents removes the handler before adding it, so calling it on every resume
            // and again from OnCreate leaves a single subscription.
            RegisterEvents();

            // SetPackage limits the service intent to this app's own package. PushNextActivity
            // sends the matching start intent just before it leaves this screen.
            Intent serviceStop = new Intent("com.renralia.cstandards.Stop");
            serviceStop.SetPackage(Application.PackageName);
            StartService(serviceStop);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnregisterEvents();
        }
        #region EVENTS MANAGEMENT
        public override void RegisterEvents()
        {
            // Removing a handler that is not attached is a no-op for C# events, so this is safe on
            // the first call and prevents double subscription later.
            UnregisterEvents();
            DataManager.Instance.mSynchHelper.IsStatusChanged += OnIsStatusChanged;
        }

        public override void UnregisterEvents()
        {
            DataManager.Instance.mSynchHelper.IsStatusChanged -= OnIsStatusChanged;
        }

        private void OnIsStatusChanged(object sender, EventArgs e)
        {
            // Shows the helper's current status text in the HUD each time the sync helper reports
            // a status change.
            ShowHUD(DataManager.Instance.mSynchHelper.Status);
        }

        #endregion

        /// <summary>
        /// Result true lets LoginButton_Click go on to PerformLogin; false means the
        /// battery-optimisation settings screen was just opened, and that tap does nothing more.
        /// Example on API 23+ without the exemption: the first tap opens the settings, stores the
        /// flag and returns false; the second tap finds the flag set and returns true. An exception
        /// also returns true, so login is never blocked here. Every return is an already-completed
        /// task.
        /// </summary>
        public Task<bool> SetDozeOptimization()
        {
            try
            {
                // Check battery optimization already done
                if ((int)Build.VERSION.SdkInt >= 23)
                {
                    Intent intent = new Intent();
                    String packageName = PackageName;
                    PowerManager powerManager = (PowerManager)GetSystemService(Context.PowerService);
                    // Reads the default shared preferences, which are separate from the "eCam" and
                    // "UserPreferences" files used elsewhere in this class; a missing key counts
                    // as false.
                    bool IsBatterOptimOpened = GetBooleanFromSharedPreferences("IsIgnoringBatteryOptimizations");
                    // The settings screen is shown unless the OS reports the exemption or the
                    // preference records that it was already requested, so it is shown at most
                    // once.
                    if (!powerManager.IsIgnoringBatteryOptimizations(packageName) && !IsBatterOptimOpened)
                    {
                        intent.SetAction(global::Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations);
                        intent.SetData(global::Android.Net.Uri.Parse("package:" + packageName));
                        StartActivity(intent);
                        // The flag is stored after StartActivity whatever the user then chooses in
                        // the settings screen, so a refused exemption is not asked for again.
                        SetBooleanToSharedPreferences("IsIgnoringBatteryOptimizations", true);
                        return Task.FromResult(false);
                    }
                }
            }
            catch (Exception)
            {
                return Task.FromResult(true);
            }

            return Task.FromResult(true);
        }

        /// <summary>
        /// Apply updates the in-memory preferences at once and writes them to disk in the
        /// background.
        /// </summary>
        private void SetBooleanToSharedPreferences(string Key, bool TheValue)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            ISharedPreferencesEditor editor = prefs.Edit();
            editor.PutBoolean(Key, TheValue);
            editor.Apply();
        }

        /// <summary>
        /// Returns false when the key has never been written.
        /// </summary>
        private bool GetBooleanFromSharedPreferences(string Key)
        {
            var prefs = PreferenceManager.GetDefaultSharedPreferences(this);
            bool isEmailVerified = prefs.GetBoolean(Key, false);
            return isEmailVerified;
        }

        /// <summary>
        /// The order matters: the views must be looked up after SetContentView and before any
        /// txtVersion, edUsername or txtServer access below.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Runs before the layout is set, so any database update check happens before the
            // screen is shown.
            ViewModel.checkDBforUpdates();
            Title = AppConfigurations.ApplicationTitle;

            SetContentView(Resource.Layout.layout_login);
            getInterfaceViews();

            // Not awaited, so OnCreate carries on while the permission check runs on a pool
            // thread; that check posts its snackbar to the UI thread itself.
            Task.Run(async () =>
            {
                if ((int)Build.VERSION.SdkInt >= 23) // greater than android 6.0 request permissions
                {
                    await RequestPermissionAsync();
                }
            });

            // Other data setup
            PackageInfo version = _Context.PackageManager.GetPackageInfo(_Context.PackageName, 0);
            txtVersion.Text = $"Version {version.VersionName} ";

            // Reload the settings from the last time the user logged in
            ISharedPreferences sharedPreferences = Application.Context.GetSharedPreferences("eCam", FileCreationMode.Private);
            // Key "lastLogin" in the "eCam" file is written by PushNextActivity after a successful
            // login; on first run the field is left empty.
            string lastUser = sharedPreferences.GetString("lastLogin", string.Empty);
            edUsername.Text = lastUser;
            ViewModel.setHeaderPath("");

            RegisterEvents();
            // Status events fire only on changes, so when the activity is created while a sync is
            // already running the current status is shown here directly.
            if (ViewModel.isSynchronising)
            {
                ShowHUD(DataManager.Instance.mSynchHelper.Status);
            }


            // fullLoggout sets this flag to true before finishing; creating the screen again
            // clears it.
            DataManager.Instance.mCache.forceRedownlaod = false;

            txtServer.Text = ViewModel.GetConnectedToInfo();

            // Whoever starts this screen can pass a reason through extras. InactivityTriger only
            // shows a notice, while SessionExpired and DisplayMessage also run an incremental
            // initData(false) once OK is pressed.
            bool triger = Intent.GetBooleanExtra("InactivityTriger", false);
            if (triger)
            {
                ShowAlertOk("Logged out due to inactivity.");
            }
            bool SessionExpired = Intent.GetBooleanExtra("SessionExpired", false);
            if (SessionExpired)
            {
                Action ResendAction = () =>
                {
                    initData(false);
                };
                ShowAlertOKWithAction("Session expired, please login again.", ResendAction);
            }

            string DisplayMessage = Intent.GetStringExtra("DisplayMessage");
            if (!string.IsNullOrEmpty(DisplayMessage))
            {
                Action ResendAction = () =>
                {
                    initData(false);
                };
                ShowAlertOKWithAction(DisplayMessage, ResendAction);
            }
        }

        /// <summary>
        /// With handled configuration changes this runs only when Android restores a killed
        /// activity. A stale dialog is dismissed, and the HUD text saved under "HUD_TEXT" is shown
        /// again only when no sync is running, because OnCreate has already shown the live status
        /// in that case.
        /// </summary>
        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            base.OnRestoreInstanceState(savedInstanceState);
            if (savedInstanceState == null)
                return;

            if (Dialog != null)
                Dialog.Dismiss();

            HUD_TEXT = savedInstanceState.GetString("HUD_TEXT");
            if (!string.IsNullOrEmpty(HUD_TEXT))
            {
                if (!ViewModel.isSynchronising)
                    ShowHUD(HUD_TEXT);
            }
        }

        void SetupDebugQuickLogin()
        {
        }



        // Set options menu for LoginActivity
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Items from this menu are handled in OnOptionsItemSelected.
            MenuInflater.Inflate(Resource.Menu.logInMenu, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        //Getting view from XML
        public override void getInterfaceViews()
        {
            // The base lookup runs first, then this screen's own views, which exist only after
            // SetContentView(layout_login).
            base.getInterfaceViews();
            loginButton = FindViewById<Button>(Resource.Id.bLogin);
            edPassword = FindViewById<EditText>(Resource.Id.edPassword);
            edUsername = FindViewById<EditText>(Resource.Id.edUsername);
            txtAuditsInfo = FindViewById<TextView>(Resource.Id.txtAuditsInfo);
            txtVersion = FindViewById<TextView>(Resource.Id.txtVersion);
            txtServer = FindViewById<TextView>(Resource.Id.txtServer);
            txtSelectedHospital = FindViewById<TextView>(Resource.Id.txtSelectedHospital);
            // Stays hidden until SaveSelectedHospitalConfig fills in and shows a hospital name.
            txtSelectedHospital.Visibility = ViewStates.Gone;
            setClickHandles();
        }

        //Handling clicks and gestures for actions
        public override void setClickHandles()
        {
            // Both fields share one key handler: Enter in the username field moves to the
            // password, and Enter in the password field logs in.
            edPassword.KeyPress += TextFieldShouldReturn; //getting the return event
            edPassword.FocusChange += EdPassword_FocusChange;

            edUsername.KeyPress += TextFieldShouldReturn; //getting the return event
            loginButton.Click += LoginButton_Click;

        }









        /// <summary>
        /// Returns false only when ClickLock is already set; otherwise it returns true once the
        /// background work is done, whatever the login outcome. Every failure path clears ClickLock
        /// so the user can retry. On success it stays set while the next screen starts, and
        /// PushNextActivity clears it if it stops at the corruption prompt.
        /// </summary>
        private async Task<bool> PerformLogin()
        {
            if(ClickLock == true)
            {
                return false;
            }


            ClickLock = true;

            DataManager.Instance.saveErrorLog("Inside PerformLogin (LoginActivity)");
            // Username text is case INsensitive
            String Username = edUsername.Text.Trim().ToLower();
            String Password = edPassword.Text;

            ShowHUD("Authenticating, please wait...");

            // Task.Run unwraps the async lambda, so the await completes only when login finishes
            // and exceptions from the lambda reach this method.
            await Task.Run(async () =>
            {
                // Another download, sync or login holds IsBusy, so this attempt stops and releases
                // ClickLock.
                if (ViewModel.IsBusy)
                {
                    ShowAlertOk("Please wait until all data are received");
                    DataManager.Instance.saveErrorLog("Finished performLogin with escaped busy = true (LoginVC)");
                    HideHUD();
                    ClickLock = false;
                    return;
                }

                // Holding IsBusy makes initData and SynchData return at their guards while the
                // login runs. It is cleared on the outdated-data path and again after the lambda
                // at the end of the method.
                ViewModel.IsBusy = true;

                // This local hides the static field. It starts from the last result recorded by
                // initData or handleErrorOffline, and is replaced by a cache and data check in
                // Optimised mode.
                bool Success = LoginActivity.Success;
                if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
                {
                    // The && short-circuits, so AreDataValid is awaited only when the cache check
                    // passes.
                    Success = DataManager.Instance.mSynchHelper.isCacheOK() &&
                              await ViewModel.AreDataValid();
                }
                if (!Success)
                {
                    // Choosing to sync runs initData(true), which can first insist on
                    // synchronising pending audits.
                    ShowAlertOKWithAction("Initial data are outdated or missing. Synchronise data now?", () =>
                    {
                        initData(true);
                    }, true);
                    DataManager.Instance.saveErrorLog("Finished performLogin with escaped Success = false (LoginVC)");
                    ViewModel.IsBusy = false;
                    HideHUD();
                    ClickLock = false;
                    return;
                }

                bool loginOK = false;
                {
                    // The credential check runs synchronously on this pool thread.
                    loginOK = ViewModel.Login(Username, Password);
                    if (loginOK)
                    {
                        if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
                        {
                            // In Optimised mode, when the day's data are not OK and a connection
                            // exists, an incremental download runs and the collections are
                            // reloaded only when it answers "Success". If the download fails the
                            // user still moves on without a reload. Offline, or with data already
                            // OK, the collections are loaded from local storage.
                            bool isDataOk = await ViewModel.IsDataForTheDayOk();
                            if (DataManager.Instance.mGenericMethods.hasInternetConnection() && !isDataOk)
                            {
                                ShowHUD("Retrieving latest data...");
                                string Response = DataManager.Instance.mSynchHelper.StartDownloadData(false);
                                if (Response == "Success")
                                {
                                    ShowHUD("Loading data...");
                                    DataManager.Instance.getDataCaptureCollections();
                                    DataManager.Instance.getNonScheduledCollections();
                                    DataManager.Instance.getRandomAreasForTrustCollection();
                                    DataManager.Instance.getLastRandomAreasForTrust();
                                }
                            }
                            else
                            {
                                DataManager.Instance.getDataCaptureCollections();
                                ShowHUD("Loading data...");
                                DataManager.Instance.getNonScheduledCollections();
                                DataManager.Instance.getRandomAreasForTrustCollection();
                                DataManager.Instance.getLastRandomAreasForTrust();
                            }
                        }

                        // PushNextActivity touches views, preferences and activity starts, so it
                        // is posted to the UI thread; the HUD is hidden first.
                        RunOnUiThread(() =>
                        {
                            HideHUD();

                            PushNextActivity();
                        });
                    }
                    else
                    {
                        HideHUD();
                        ShowAlertOk("Username/Password incorrect");
                        // Clearing the lock lets the user correct the credentials and try again.
                        ClickLock = false;
                    }
                }
            });
            // Runs once the login lambda has finished.
            HideHUD();
            // Runs on every outcome. On success it can run before the posted PushNextActivity
            // does, because RunOnUiThread from a worker thread only queues the work.
            ViewModel.IsBusy = false;
            return true;
        }

        /// <summary>
        /// ignoreCorruption is true only when the user picks Ignore in fullLoggout, which skips the
        /// header-path check so the same prompt does not appear again.
        /// </summary>
        private void PushNextActivity(bool ignoreCorruption = false)
        {
            //Save username to preference
            ISharedPreferences sharedPreferences = Application.Context.GetSharedPreferences("eCam", FileCreationMode.Private);
            // Commit writes synchronously, so the username is stored before FinishAffinity closes
            // this screen.
            ISharedPreferencesEditor editor = sharedPreferences.Edit();
            editor.PutString("lastLogin", edUsername.Text);
            editor.Commit();

            //Clear cached data related to the user
            edPassword.Text = "";

            DataManager.Instance.saveErrorLog("Finished performLogin (LoginVC)");

            //GoTo Zone screen first choice
            bool hasZones = false;
            // Only the SampleData and Optimised modes check the zone count; any other mode
            // assumes zones exist.
            if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.SampleData || AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
                hasZones = ViewModel.getZones().Count > 0;
            else
                hasZones = true;

            // The zone list screen is the default target. When the view model reports exactly one
            // zone and zones exist, the hospital screen is opened for that zone instead.
            bool hasOne = false;
            Intent intent = new Intent(_Context, typeof(ZoneActivity));
            if (ViewModel.hasOneZone() && hasZones)
            {
                hasOne = true;
                intent = new Intent(_Context, typeof(HospitalActivity));
                // A false result is treated as possible data corruption unless the user has
                // already chosen to ignore it.
                bool b = ViewModel.setHeaderPathForZone();
                if (!b && !ignoreCorruption)
                {
                    // setHeaderPathForZone failing is treated as possible corruption, and the user
                    // is offered a logout and redownload on this screen, which takes logins again;
                    // Ignore carries on to the next screen.
                    fullLoggout();
                    ClickLock = false;
                    return;
                }
            }
            // The zones and their dates are serialized to JSON, compressed by the view model and
            // passed as byte-array extras under "mZones" and "curDates". "currentZone" holds only
            // the first zone, in the one-zone case.
            List<Zone> zonesList = ViewModel.getZones();
            List<string> currentDates = ViewModel.getZonesDates();
            try
            {
                if (zonesList != null && zonesList.Any() && hasOne)
                {
                    intent.PutExtra("currentZone", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(zonesList.First())));
                }
                intent.PutExtra("curDates", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(currentDates)));
                intent.PutExtra("mZones", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(zonesList)));

                intent.PutExtra("HasOneZone", hasOne);
            }
            catch (Exception e)
            {
                // A serialization failure is only logged; the next screen still starts with
                // whichever extras were set before the exception.
                DataManager.Instance.saveErrorLog(e.Message + "\n" + e.StackTrace);
            }

            // FinishAffinity closes this activity and any below it in the same task, so Back from
            // the next screen does not return to the login screen.
            FinishAffinity();

            Intent serviceStart = new Intent("com.renralia.cstandards.Start");
            serviceStart.SetPackage(Application.PackageName);
            StartService(serviceStart);

            // NewTask with ClearTop starts the next screen as the front of a task, clearing any
            // activities above an existing instance of it.
            intent.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop);
            StartActivity(intent);
        }

        /// <summary>
        /// Returns at once when another operation holds IsBusy. The sync itself runs on a pool
        /// thread, and its result is handled on the UI thread. "Success" refreshes the audit status
        /// and chains into initData(true), which checks pending audit counts again; any other
        /// string is shown in a retry dialog.
        /// </summary>
        private void SynchData()
        {
            DataManager.Instance.saveErrorLog("Inside SynchData (LoginVC)");
            // Check the connection
            if (ViewModel.IsBusy)
                return;

            if (!DataManager.Instance.mGenericMethods.hasInternetConnection())
            {
                // Show message for no connection
                handleErrorMessage("Internet connection is required to download initial data.", "Not Reachable");
                DataManager.Instance.saveErrorLog("Finished SynchData - No internet connection (LoginVC)");
                return;
            }

            ShowHUD("Prepairing for Synchronization");
            // IsBusy is set on the calling thread before the work is queued, so a second call
            // already returns at the guard above.
            ViewModel.IsBusy = true;


            ThreadPool.QueueUserWorkItem((e) =>
            {
                string ret = ViewModel.startSynch();

                RunOnUiThread(() =>
                {
                    HideHUD();
                    ViewModel.IsBusy = false;

                    if (ret.Equals("Success"))
                    {
                        txtAuditsInfo.Text = ViewModel.getAuditSynchStatus();
                        initData(true);
                    }
                    else
                    {
                        handleErrorMessage(ret, "Error while synchronizing data");
                    }

                    DataManager.Instance.saveErrorLog("Finished SynchData (LoginVC)");
                });
            });
        }

        /// <summary>
        /// forceCompleteDownload is passed to StartDownloadData. When it is true, pending audits
        /// must be synchronised first. The download runs on a pool thread, and its result string is
        /// mapped on the UI thread: "Success" sets Success, "AppStore" opens the ConfigKey prompt,
        /// "NoInternet" offers offline use when wards exist locally, and anything else is shown as
        /// an error with Retry.
        /// </summary>
        private void initData(bool forceCompleteDownload)
        {
            DataManager.Instance.saveErrorLog("Inside initData with forceComplete = " + forceCompleteDownload.ToString() + " (LoginVC)");
            if (forceCompleteDownload)
            {
                List<int> unSynchedAudits = ViewModel.getNotSynchAuditsCount();
                // The first positive count opens the prompt and returns, so no download starts.
                // Example: counts [0, 3] skip the 0 and stop on the 3; with all zeros the loop
                // falls through to the download.
                foreach (int theCount in unSynchedAudits)
                {
                    if (theCount > 0)
                    {
                        AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
                        alert.SetTitle(AppConfigurations.ApplicationTitle);
                        alert.SetMessage("Please Synchronise audits before loading configuration data");

                        alert.SetPositiveButton("Synchronise Now", (senderAlert, args) =>
                        {
                            DataManager.Instance.saveErrorLog("Inside initData , Sychronisation started (LoginVC)");
                            SynchData();
                            DataManager.Instance.saveErrorLog("Inside initData , Sychronisation complete (LoginVC)");
                        });

                        alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                        {
                        });

                        Dialog dialog = alert.Create();
                        dialog.Show();

                        DataManager.Instance.saveErrorLog("Finished LoginVC initData , Sychronisation complete (LoginVC)");
                        return;
                    }
                }
            }

            if (ViewModel.IsBusy)
                return;

            ThreadPool.QueueUserWorkItem((e) =>
            {
                ShowHUD("Receiving Data");
                ViewModel.IsBusy = true;
                string ret = "";
                if (DataManager.Instance.mGenericMethods.hasInternetConnection())
                {
                    ret = DataManager.Instance.mSynchHelper.StartDownloadData(forceCompleteDownload);
                }
                else
                {
                    // The same code is used when there is no connection, so the offline branch
                    // below handles this case.
                    ret = "NoInternet";
                }



                RunOnUiThread(() =>
                {
                    HideHUD();

                    if (ret.Equals("Success"))
                    {
                        Success = true;
                    }
                    else if (ret.Equals("AppStore"))
                    {
                        Success = false;
                        ShowErrorAddWebservices();
                    }
                    else if (ret.Equals("NoInternet"))
                    {
                        Success = false;
                        // A nonzero ward count is the test that there is enough local data to
                        // offer working offline.
                        if (DataManager.Instance.getWardsRowCount() > 0)
                        {
                            handleErrorOffline(AppConfigurations.ApplicationTitle, "No Internet connection detected, continue offline?");
                        }
                        else
                        {
                            handleErrorMessage("Not Reachable", "Internet connection is required to download initial data.");
                        }
                    }
                    else
                    {
                        Success = false;
                        handleErrorMessage("Error while downloading data", ret);
                    }

                    ViewModel.IsBusy = false;
                });
            });
        }

        /// <summary>
        /// Shown when the download answers "AppStore"; pressing OK opens the ConfigKey dialog.
        /// </summary>
        private void ShowErrorAddWebservices()
        {
            string AlertMessage = "Unconfigured client.\n\nEnter a 'ConfigKey' before trying to login.";
            ShowAlertOKWithAction(AlertMessage, ShowWebservicesConfigurationDialog, true);
        }

        /// <summary>
        /// The dialog cannot be dismissed by tapping outside it, so only Cancel or a valid Save
        /// closes it. The saved ConfigKey is filled in beforehand. An empty field makes Save do
        /// nothing. A key that maps to _Undefined shows an alert and leaves the dialog open. A
        /// valid key is saved, Synapse is initialised with the registered IGenericMethods and the
        /// new build's URLs are applied.
        /// </summary>
        private void ShowWebservicesConfigurationDialog()
        {
            View ConfigDialogView = LayoutInflater.Inflate(Resource.Layout.dialog_webservice_config, null);

            Button cancelButton = ConfigDialogView.FindViewById<Button>(Resource.Id.btnCancel);
            Button saveButton = ConfigDialogView.FindViewById<Button>(Resource.Id.btnSave);
            TextInputEditText SiteIdEditText = ConfigDialogView.FindViewById<TextInputEditText>(Resource.Id.edtSiteId);

            global::Android.Support.V7.App.AlertDialog.Builder dialogBuilder = new global::Android.Support.V7.App.AlertDialog.Builder(_Context);
            dialogBuilder.SetCancelable(false);
            dialogBuilder.SetView(ConfigDialogView);
            var dialog = dialogBuilder.Create();

            string SavedSiteID = MainApplication.GetStringFromPreference("ConfigKey");
            if (!string.IsNullOrEmpty(SavedSiteID))
            {
                SiteIdEditText.Text = SavedSiteID;
            }

            cancelButton.Click += (sender, e) =>
            {
                dialog.Dismiss();
            };


            saveButton.Click += (sender, e) =>
            {
                string UserSelectedKey = SiteIdEditText.Text;
                if (!string.IsNullOrEmpty(UserSelectedKey))
                {
                    eCAMBuild theBuild = GeteCAMBuildFromConfigKey(UserSelectedKey);
                    if (theBuild == eCAMBuild._Undefined)
                    {
                        ShowAlertOk("Invalid ConfigKey");
                        return;
                    }
                    MainApplication.SaveStringToPreference("ConfigKey", SiteIdEditText.Text);
                    IGenericMethods mGenericMethods = (IGenericMethods)ServiceContainer.Resolve(typeof(IGenericMethods));
                    DataManager.Instance.InitializeSynapse(mGenericMethods);
                    ApplySiteConfigChanges(theBuild);
                    dialog.Dismiss();
                }
            };
            dialog.Show();
        }

        /// <summary>
        /// Both endpoints come from the build: true selects the hierarchy URL and false the sync
        /// URL. They are handed to DataManager before initData(true) queues a full download, so the
        /// download uses the new server. The server label is refreshed straight away, without
        /// waiting for that download.
        /// </summary>
        private void ApplySiteConfigChanges(eCAMBuild TheBuild)
        {
            AppConfigurations.HierarchyURL = WebservicesConfigs.GetURLString(TheBuild, true);
            AppConfigurations.SynchURL = WebservicesConfigs.GetURLString(TheBuild, false);
            AppConfigurations.CurrentBuild = TheBuild;
            DataManager.Instance.setNewURLS(AppConfigurations.HierarchyURL, AppConfigurations.SynchURL);
            initData(true);
            txtServer.Text = ViewModel.GetConnectedToInfo();
        }

        /// <summary>
        /// OK sets the cache's force-redownload flag and finishes this screen; OnCreate clears that
        /// flag when the screen is created again. Ignore retries PushNextActivity with the
        /// corruption check skipped.
        /// </summary>
        void fullLoggout()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage("Possible data corruption detected , redownload data is recomended. Press 'OK' to logout and Load Configuration Data or 'Ignore' to continue");

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                DataManager.Instance.mCache.forceRedownlaod = true;
                Activity act = (Activity)_Context;
                act.Finish();
            });

            alert.SetNegativeButton("Ignore", (senderAlert, args) =>
            {
                PushNextActivity(true);
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Show an error message
        /// </summary>
        /// <param name="Title">The Title of the dialog</param>
        /// <param name="ErrorMessage">Message to display</param>
        public void handleErrorOffline(string Title, string ErrorMessage)
        {
            // The Title argument is not used: the dialog always carries the application title,
            // with ErrorMessage as its body. OK loads the local data on a background task and sets
            // Success from the result; Cancel tries an incremental download again.
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage(ErrorMessage);

            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                ShowHUD("Loading Data");

                Task.Factory.StartNew(() =>
                {
                    ViewModel.IsBusy = true;
                    bool ret = DataManager.Instance.mSynchHelper.LoadData(false);

                    RunOnUiThread(() =>
                    {
                        HideHUD();

                        ViewModel.IsBusy = false;
                        if (ret)
                        {
                            Success = true;
                        }
                        else
                        {
                            Success = false;
                            handleErrorMessage(AppConfigurations.ApplicationTitle + " Error", "Error while Loading data");
                        }

                    });
                });
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                // The hop through the thread pool and back means initData runs after this button
                // callback has returned, not inside it.
                ThreadPool.QueueUserWorkItem((e) =>
                {
                    RunOnUiThread(() =>
                    {
                        initData(false);
                    });
                });
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Show an error message
        /// </summary>
        /// <param name="Title">The Title of the dialog</param>
        /// <param name="ErrorMessage">Message to display</param>
        public void handleErrorMessage(string Title, string ErrorMessage)
        {
            // As in handleErrorOffline, only ErrorMessage is shown, under the application title.
            // Retry runs a full initData(true) after the button callback returns; Cancel only
            // closes the dialog.
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage(ErrorMessage);

            alert.SetPositiveButton("Retry", (senderAlert, args) =>
            {
                ThreadPool.QueueUserWorkItem((e) =>
                {
                    RunOnUiThread(() =>
                    {
                        initData(true);
                    });
                });
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // After any item, including ones not listed here, the base implementation still gets
            // the item, and its result is returned.
            switch (item.ItemId)
            {
                // Clearing the hospital and forcing a full download means the next download starts
                // from scratch without a hospital selected.
                case Resource.Id.mnuResetHospital:
                    SelectedHospital = null;
                    initData(true);
                    break;
                case Resource.Id.mnuExit:
                    ((Activity)_Context).Finish();
                    break;
                case Resource.Id.mnuConfigServices:
                    ShowWebservicesConfigurationDialog();
                    break;
                case Resource.Id.mnuUpload:
                    UploadLogs();
                    break;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Uploads the local database file through SFTP_LIB to the "ZenlaTro" folder, under a name
        /// built from the build name and the local time (two-digit year, month, day, then hours,
        /// minutes and seconds). After a successful upload the problematic audits are removed from
        /// the local database. A failure of that removal is reported but still ends in "Upload
        /// complete".
        /// </summary>
        void UploadLogs()
        {
            if (!DataManager.Instance.mGenericMethods.hasInternetConnection())
            {
                ShowAlertOk("Internet connection is required to upload data.");
                return;
            }

            ShowHUD("Uploading data, please wait...");
            // With an async lambda, StartNew returns a task that completes at the first await.
            // Errors after that point are caught only by the inner try/catch.
            Task.Factory.StartNew(async () =>
            {
                try
                {
                    string localpath = DataManager.Instance.mGenericMethods.GetLocalDBPath();
                    var destpath = $"ZenlaTro_{AppConfigurations.GetBuildName()}_{DateTime.Now.ToString("yy_MM_ddTHH_mm_ss")}.db";
                    SFTP_LIB.SFTP theUploader = new SFTP_LIB.SFTP();
                    var result = await theUploader.UploadFile_Async(localpath, "ZenlaTro", destpath);

                        if (!result.Success)
                    {
                        HideHUD();
                        if (result.Error!=null)
                        {
                            string ErrorMessage = $"{result.Error.Message}\n\n{result.Error.StackTrace}";
                            DataManager.Instance.saveErrorLog(ErrorMessage);
                            DataManager.Instance.ReportInsights(result.Error);
                            ShowAlertOk(ErrorMessage);
                        }
                        else
                        {
                            ShowAlertOk($"Ops, something went wrong during upload.");
                        }

                    }
                    else
                    {
                        // This step runs only when the upload succeeded.
                        ChangeHUDText("Removing problematic audits from the database...");
                        try
                        {
                            bool result1 = DataManager.Instance.RemoveProblematicAudits();
                        }
                        catch(Exception e)
                        {
                            DataManager.Instance.ReportInsights(e);
                        }
                        RunOnUiThread(() =>
                        {
                            ShowAlertOk($"Upload complete");
                            HideHUD();
                        });
                    }
                }
                catch (Exception e)
                {
                    HideHUD();
                    string ErrorMessage = $"{e.Message}\n\n{e.StackTrace}";
                    DataManager.Instance.saveErrorLog(ErrorMessage);
                    ShowAlertOk(ErrorMessage);
                }
            });
        }

        /// <summary>
        /// Clears IsBusy first and returns when a sync is running. Choose matches the selected
        /// item's pkItemId, as a string, against the hospital Ids and stores the match. It then
        /// saves the selection and reruns initData with the same forceCompleteDownload flag, so the
        /// interrupted download continues for that hospital.
        /// </summary>
        private void ShowUserHospitalSelectionPopup(List<Hospital> HospitalList, bool forceCompleteDownload)
        {
            ViewModel.IsBusy = false;
            if (ViewModel.isSynchronising)
                return;

            RunOnUiThread(() =>
            {
                HideHUD();
                // Inflate the Selection list
                View dialogView = LayoutInflater.Inflate(Resource.Layout.gridlist_itemselection, null);
                ItemSelectionView LocView = dialogView.FindViewById<ItemSelectionView>(Resource.Id.locationselectionview);
                if (LocView == null)
                {
                    // Without the selection view nothing is shown; the HUD has already been
                    // hidden.
                    return;
                }
                var mys_hospital_checkboxItems = LocView.GetCheckboxItems(HospitalList, string.Empty);
                LocView.SetAdapterItems(mys_hospital_checkboxItems);
                LocView.SetTitle("Select Hospital");

                global::Android.Support.V7.App.AlertDialog.Builder dialogBuilder = new global::Android.Support.V7.App.AlertDialog.Builder(this);
                dialogBuilder.SetCancelable(false);
                dialogBuilder.SetView(dialogView);
                // The dialog is kept in the shared Dialog field, so OnRestoreInstanceState can
                // dismiss it.
                Dialog = dialogBuilder.Create();

                LocView.ButtonCancel.Click += delegate
                {
                    Dialog.Dismiss();
                };

                LocView.ButtonChoose.Click += delegate
                {
                    // Set the selected hospital
                    SelectedHospital = HospitalList.SingleOrDefault(x => x.Id == LocView.GetSelectedItem().pkItemId.ToString());
                    SaveSelectedHospitalConfig();
                    Dialog.Dismiss();
                    initData(forceCompleteDownload);
                };
                Dialog.Show();
            });
        }

        #region events
        /// <summary>
        /// async void because it is an event handler. The doze check decides whether this tap goes
        /// on to PerformLogin.
        /// </summary>
        async void LoginButton_Click(object sender, EventArgs e)
        {
            HideHUD();
            if (await SetDozeOptimization())
            {
                //  doing your tasks
                await PerformLogin();
            }

        }

        void EdPassword_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                // The password is cleared each time the field gains focus, so returning to it
                // means typing it again.
                edPassword.Text = string.Empty;
            }
        }

        private void TextFieldShouldReturn(object sender, View.KeyEventArgs e)
        {
            // Do nothing if it wasn't the Enter button that was pressed
            e.Handled = false;
            if (e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
            {
                // Handle pressing the done button
                if ((EditText)sender == edUsername)
                {
                    edPassword.RequestFocus();
                    e.Handled = true;
                    return;
                }
                else
                {
                    edPassword.ClearFocus();
                    // Not awaited; a second trigger from the login button is stopped by ClickLock
                    // inside PerformLogin.
                    PerformLogin();
                    e.Handled = true;
                    return;
                }
            }
        }
        #endregion

        #region permissions   

        /// <summary>
        /// The same array is used for both the status check and the request, always with request
        /// code 1.
        /// </summary>
        string[] Permissions = new string[]
     {
            Manifest.Permission.WriteExternalStorage,
            Manifest.Permission.Camera,
            Manifest.Permission.Internet,
            Manifest.Permission.AccessNetworkState,
            Manifest.Permission.AccessWifiState,
            Manifest.Permission.ReadExternalStorage,
            Manifest.Permission.ReadPhoneState
     };

        /// <summary>
        /// ReqPermissions ends true only when every permission is already granted. If any
        /// permission needs a rationale, an indefinite snackbar is posted whose OK requests them
        /// all, and the method returns without checking the rest. Otherwise a single request covers
        /// the whole array when any permission is missing. There is no await, so the method runs to
        /// completion synchronously on the caller's thread.
        /// </summary>
        async Task RequestPermissionAsync()
        {
            // check if all permissions are granted, if so return 
            bool ReqPermissions = true;

            foreach (string permission in Permissions)
            {
                if (CheckSelfPermission(permission) != Permission.Granted)
                    ReqPermissions = false;

                if (ShouldShowRequestPermissionRationale(permission))
                {   // Provide an additional rationale to the user if the permission was not granted
                    // and the user would benefit from additional context for the use of the permission.
                    // For example if the user has previously denied the permission.
                    LoginActivity thisActivity = _Context as LoginActivity;

                    ViewGroup rootView = thisActivity.FindViewById<ViewGroup>(global::Android.Resource.Id.Content);
                    View snackView = LayoutInflater.From(_Context).Inflate(Android.Resource.Layout.Warning, rootView, false);

                    RunOnUiThread(() =>
                    {
                        global::Android.Support.Design.Widget.Snackbar
                                .Make(rootView, "Permissions required to use all features within the App.", Snackbar.LengthIndefinite)
                                .SetAction("OK",
                                           v =>
                                           {
                                               RequestPermissions(Permissions, 1);
                                           })
                                .Show(); // Don’t forget to show!
                    });

                    return;
                }

            }

            if (ReqPermissions)
                return;

            //  Request a permission
            RequestPermissions(Permissions, 1);
        }
        #endregion permissions

        #region Selected Hospital Config
        /// <summary>
        /// The hospital is stored as JSON under "SelectedHospital" in "UserPreferences", separate
        /// from the "eCam" file that holds the last login. Its name is shown in the label, and
        /// Commit writes the change synchronously.
        /// </summary>
        void SaveSelectedHospitalConfig()
        {
            ISharedPreferences Preferences = ApplicationContext.GetSharedPreferences("UserPreferences", FileCreationMode.Private);
            ISharedPreferencesEditor editor = Preferences.Edit();
            string hospitalString = JsonSerializerHelper.SerializeObject(SelectedHospital);
            editor.PutString("SelectedHospital", hospitalString);
            txtSelectedHospital.Text = SelectedHospital.HospitalName;
            txtSelectedHospital.Visibility = ViewStates.Visible;
            editor.Commit();
        }

        #endregion selected hospital config
    }
}
