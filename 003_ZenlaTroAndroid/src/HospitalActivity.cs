/*
 * Shows a horizontal grid of hospitals, preceded by a header column of due-period labels, and lets
 * the user open a hospital, start a synchronisation or log out. OnCreate hands the mZones,
 * curDates and currentZone extras to the view model, builds rows with GetInfoElement and
 * GetHospitalItem, and binds them through a new GridAdapter. Tapping a hospital serialises and
 * compresses it, then opens SectionsActivity or WardsViewActivity depending on how many section
 * names its wards carry. HasOneZone decides whether the sync item appears and whether back logs
 * out or returns to the previous screen. Synchronisation runs on a background task and rebuilds
 * the grid on the UI thread when it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using AndroidHUD;
using ZenlaTro.Core.Helpers;
using Android.Support.V4.Content;
using Android;
using Android.Content;
using Android.Graphics;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Media;
using Android.Support.V4.Widget;
using Android.Locations;
using Android.Support.V7.Widget;
using ZenlaTro.Core;
using System.Threading.Tasks;

namespace ZenlaTro.Android
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class HospitalActivity : ActivityContoller<HospitalViewModel>
    {
        GridAdapter _adapter;
        /// <summary>
        /// Menu item ids matched in OnOptionsItemSelected; any other id, such as the home button,
        /// is treated as back.
        /// </summary>
        const int MENU_SYNCH = 256696584;
        const int MENU_PREPARE_NON_SCHEDULED = 256696585;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LocationViewActivity);

            byte[] mZones;
            // Each extra is a byte array, and a missing extra comes back as null and is passed to
            // SetupData as is.
            mZones = Intent.GetByteArrayExtra("mZones");
            byte[] curDates;
            curDates = Intent.GetByteArrayExtra("curDates");
            byte[] currentZone;
            currentZone = Intent.GetByteArrayExtra("currentZone");

            // False when the extra is absent, so a screen opened without it behaves as the
            // multi-zone case.
            bool HasOneZone = Intent.GetBooleanExtra("HasOneZone", false);

            ViewModel.HasOneZone = HasOneZone;

            var hierarchySetup = ViewModel.SetupData(mZones, curDates, currentZone);

            // If the view model cannot be set up, the screen returns to the root with a message
            // and builds nothing else.
            if (!hierarchySetup)
            {
                PopToRoot("Ops something went wrong, please contact support.");
                return;
            }

            // A failure here forces a logout without asking the user.
            if (!ViewModel.setHeaderPath()) // set up the header icon
            {
                fullLoggout(true);
                return;
            }

            // The layout manager must exist before getInterfaceViews, which attaches it to the
            // recycler view.
            _layoutManager = new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);

            getInterfaceViews();

            // When a sync is already running on entry, the HUD shows its current status; later
            // changes arrive through OnIsStatusChanged once OnResume subscribes.
            if (ViewModel.isSynchronising)
                ShowHUD(DataManager.Instance.mSynchHelper.Status);

            SetupAdapter();
        }

        protected override void OnResume()
        {
            base.OnResume();

            DataManager.Instance.mCache.newWardSignedOff = false;

            // A pending return-to-sync request closes this screen only when it was opened for one
            // of several zones; with a single zone, the flag is just cleared below.
            if (DataManager.Instance.mCache.BackToSynchronise && !ViewModel.HasOneZone)
            {
                DataManager.Instance.mCache.BackToSynchronise = false;

                Finish();
                return;
            }
                
            DataManager.Instance.mCache.BackToSynchronise = false;

            // Removing before adding keeps one subscription even though OnResume runs many times;
            // the handler is removed again only in OnDestroy.
            DataManager.Instance.mSynchHelper.IsStatusChanged -= OnIsStatusChanged;
            DataManager.Instance.mSynchHelper.IsStatusChanged += OnIsStatusChanged;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            DataManager.Instance.mSynchHelper.IsStatusChanged -= OnIsStatusChanged;
        }

        public override void getInterfaceViews()
        {
            base.getInterfaceViews();

            _recyclerView.SetLayoutManager(_layoutManager);

            setClickHandles();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The sync action is offered here only when HasOneZone is set.
            if (ViewModel.HasOneZone)
                menu.Add(0, MENU_SYNCH, 0, "Synchronise Audits").SetShowAsAction(ShowAsAction.Always);

            // Left out when the app flags include HIDE_NS_AUDITS.
            if (!DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.HIDE_NS_AUDITS))
                menu.Add(0, MENU_PREPARE_NON_SCHEDULED, 0, "Prepare Non-Scheduled Audits").SetShowAsAction(ShowAsAction.Never);
            
            return base.OnCreateOptionsMenu(menu);
        }

        public override void setClickHandles()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Any id other than the two menu items goes to OnBackPressed, and the method always
            // reports the item as handled.
            switch (item.ItemId)
            {
                case MENU_SYNCH:
                    SynchData();
                    break;
                case MENU_PREPARE_NON_SCHEDULED:
                    break;
                default:
                    OnBackPressed();
                    break;
            }

            return true;
        }

        public override void OnBackPressed()
        {
            // Back is ignored while a sync is in progress.
            if (ViewModel.isSynchronising)
                return;

            _adapter = null;
            // With a single zone, back asks to log out; otherwise the activity finishes and the
            // previous screen shows again.
            if (ViewModel.HasOneZone)
            {
                fullLoggout();
                return;
            }
            Finish();
        }

        private void fullLoggout(bool force = false)
        {
            // force skips the confirmation. Both paths send the stop intent, limited to this app's
            // package, and then return to login.
            if (force)
            {
                Intent _intent = new Intent("com.renralia.cstandards.Stop");
                _intent.SetPackage(Application.PackageName);
                StartService(_intent);

                BackToLogin();
                return;
            }

                AlertDialog.Builder alert = new AlertDialog.Builder(_Context);

                alert.SetTitle(AppConfigurations.ApplicationTitle);
                alert.SetMessage("Are you sure you want to Log-out?");

                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    Intent _intent = new Intent("com.renralia.cstandards.Stop");
                    _intent.SetPackage(Application.PackageName);
                    StartService(_intent);

                    BackToLogin();
                });

                // Cancel only dismisses the dialog.
                alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                {
                    ;
                });

                Dialog dialog = alert.Create();
                dialog.Show();
                return;
           
        }

        /// <summary>
        /// Divides by screen density and truncates; for example, 1080 px at density 2.625 gives
        /// 411.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / _Context.Resources.DisplayMetrics.Density);
            return dp;
        }

        private void SetupAdapter()
        {

            DisplayMetrics displayMetrics = _Context.Resources.DisplayMetrics;
            int dpWidth = ConvertPixelsToDp(displayMetrics.WidthPixels);

            List<object> lstHospital = new List<object>();

            // F2F and web-service (Optimised) syncing filter hospitals by the current zone; every
            // other sync type asks for all hospitals with an empty id.
            if ((AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.F2F) ||
                (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
                )
                lstHospital = ViewModel.getHospitals(ViewModel.currentZone.hierarchyId);
            else
                lstHospital = ViewModel.getHospitals(string.Empty);

            // Row 0 is always the header and hospital n goes to row n + 1, which OnItemClick
            // undoes with position - 1 into mHospitalHierarchy.
            List<GridItem> newElements = new List<GridItem>();
            //Add field Title Row
            newElements.Add(GetInfoElement());

            // The foreach casts each entry to List<string>, so an entry of another type throws
            // InvalidCastException.
            foreach (List<string> curHospital in lstHospital)
            {
                var hospitalElement = GetHospitalItem(curHospital);

                newElements.Add(hospitalElement);

            }

            // The adapter receives the width in pixels, and a new adapter is built on every call,
            // so refreshData replaces the whole grid.
            _adapter = new GridAdapter(newElements, this.Resources, displayMetrics.WidthPixels);
            _adapter.ItemClick += OnItemClick;
            _recyclerView.SetAdapter(_adapter);
        }

        /// <summary>
        /// Maps entries by position: entry 0 becomes the column title and entries 1 to 6 fill the
        /// six cells. Extra entries are ignored and missing ones leave cells null; for example, a
        /// three-entry list fills only the title, txtElement1 and txtElement2.
        /// </summary>
        private GridItem GetHospitalItem(List<string> curHospital)
        {
            int idx = 0;

            GridItem newItem = new GridItem();

            foreach (var item in curHospital)
            {

                switch (idx)
                {
                    case 0: //Hospital Name
                        {
                            newItem.ColumnName = item;
                            break;
                        }
                    case 1:
                        {
                            newItem.txtElement1 = item;
                            break;
                        }
                    case 2:
                        {
                            newItem.txtElement2 = item;
                            break;
                        }
                    case 3:
                        {
                            newItem.txtElement3 = item;
                            break;
                        }
                    case 4:
                        {
                            newItem.txtElement4 = item;
                            break;
                        }
                    case 5:
                        {
                            newItem.txtElement5 = item;
                            break;
                        }
                    case 6:
                        {
                            newItem.txtElement6 = item;
                            break;
                        }
                }

                idx++;

            }
            return newItem;
        }


        /// <summary>
        /// Builds the header column: a blank title, a fixed first label, then five period labels,
        /// each followed by the matching curDates entry. With fewer than five dates, the remaining
        /// labels stay null.
        /// </summary>
        private GridItem GetInfoElement()
        {
            List<string> curDates = ViewModel.curDates;
            GridItem dateElement = new GridItem();
            dateElement.ColumnName = string.Empty;
            dateElement.txtElement1 = "Outstanding\nRE-Audits Due";



            int idx = 0;
            foreach (var item in curDates)
            {
                if (idx == 0)
                {
                    dateElement.txtElement2 = "Outstanding\nAudits Due this Week\n" + curDates[idx];
                    idx++;
                    continue;
                }
                if (idx == 1)
                {
                    dateElement.txtElement3 = "Outstanding\nAudits Due this Month\n" + curDates[idx];
                    idx++;
                    continue;
                }
                if (idx == 2)
                {
                    dateElement.txtElement4 = "Outstanding\nAudits Due this Quarter\n" + curDates[idx];
                    idx++;
                    continue;
                }
                if (idx == 3)
                {
                    dateElement.txtElement5 = "Outstanding\nAudits Due 6 Months\n" + curDates[idx];
                    idx++;
                    continue;
                }
                if (idx == 4)
                {
                    // idx stays at 4 from here on, so any later entry only reassigns this same
                    // label with curDates[4].
                    dateElement.txtElement6 = "Outstanding\nAudits Due This Year\n" + curDates[idx];
                }
            }
            return dateElement;
        }

        void refreshData()
        {
            SetupAdapter();
        }

        void OnItemClick(object sender, int position)
        {
            if (position == 0) //Ignore first row, header
                return;

            // ClickLock is set before navigating so that a second tap cannot start another
            // activity.
            if (ClickLock)
                return;

            ClickLock = true;

            int index = position - 1;
            Hospital currentHospital = ViewModel.mHospitalHierarchy[index];

            // Non-empty section names, sorted and de-duplicated; for example, wards with sections
            // B, A, empty and B give [A, B].
            List<string> sections = currentHospital.Ward.Where(x => !string.IsNullOrEmpty(x.SectionName)).OrderBy(x => x.SectionName).Select(x => x.SectionName).Distinct().ToList();

            Intent intent = new Intent(_Context, typeof(SectionsActivity));

            // Two or more names open the section picker. With one name or none, the wards screen
            // opens directly; a single name is also passed as plain text, so [A] sends SectionName
            // A.
            bool hasSections = sections != null && sections.Any() && sections.Count > 1;

            if (hasSections)
            {
                // The hospital and the names travel as JSON compressed into byte arrays.
                intent.PutExtra("currentHospital", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(currentHospital)));
                intent.PutExtra("SectionNames", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(sections)));
            }
            else
            {
                intent = new Intent(_Context, typeof(WardsViewActivity));
                intent.PutExtra("currentHospital", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(currentHospital)));

                if (sections != null && sections.Count == 1)
                    intent.PutExtra("SectionName", sections.First());
            }
           
            StartActivity(intent);
        }


        private void SynchData()
        {
            // Returns at once while a sync started here is still running.
            if (ViewModel.IsBusy)
                return;

            if (!DataManager.Instance.mGenericMethods.hasInternetConnection())
            {
                handleErrorMessage("Internet connection is required to download initial data.", "Not Reachable");
                return;
            }

            ShowHUD("Prepairing for Synchronization");
            // IsBusy is set on the UI thread before the task starts, so a tap made during the task
            // stops at the check above.
            ViewModel.IsBusy = true;

            Task.Factory.StartNew(() =>
            {
                // startSynch returns the text Success when it succeeds and an error message
                // otherwise. The collections are reloaded only on success, still on the background
                // thread.
                string ret = ViewModel.startSynch();

                ShowHUD("Loading data...");
                if (ret.Equals("Success"))
                {
                    DataManager.Instance.getDataCaptureCollections();
                    DataManager.Instance.getNonScheduledCollections();
                    DataManager.Instance.getRandomAreasForTrustCollection();
                    DataManager.Instance.getLastRandomAreasForTrust();
                }

                // Views may be changed only on the UI thread, so the HUD, the grid rebuild and the
                // error dialog run here; IsBusy is cleared after either outcome.
                RunOnUiThread(() =>
                {
                    HideHUD();
                    if (ret.Equals("Success"))
                    {
                        refreshData();
                    }
                    else
                    {
                        handleErrorMessage(ret, "Error while downloading data");
                    }

                    ViewModel.IsBusy = false;
                });
            });
        }

        public void handleErrorMessage(string ErrorMessage, string Title)
        {
            // Instantiate builder variable
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);

            // Shows the application title with the Title argument as the message; Retry finishes
            // this activity and Cancel only dismisses the dialog.
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage(Title);

            alert.SetPositiveButton("Retry", (senderAlert, args) =>
            {
                Finish();
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                ;
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }

        /// <summary>
        /// Runs on each status change of the sync helper and shows the latest status in the HUD.
        /// </summary>
        private void OnIsStatusChanged(object sender, EventArgs e)
        {
            ShowHUD(DataManager.Instance.mSynchHelper.Status);
        }
    }
}
