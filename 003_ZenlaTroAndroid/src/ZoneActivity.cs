/*
 * Shows a horizontal grid of zones behind the same header column of due-period labels, and opens
 * HospitalActivity for a chosen zone. OnCreate hands the mZones and curDates extras to the view
 * model, then builds rows from ViewModel.getZones and binds them through a new GridAdapter.
 * Tapping a zone forwards that zone, the dates and the full zone list to HospitalActivity as
 * compressed JSON, with HasOneZone false. Back, and any menu item other than sync, lead to the
 * logout confirmation. Sync works as on the hospital screen and rebuilds the grid when it
 * succeeds.
 */
using System;
using System.Collections.Generic;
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
    public class ZoneActivity : ActivityContoller<ZoneViewModel>
    {
        GridAdapter _adapter;
        /// <summary>
        /// Id of the only item this screen adds; OnOptionsItemSelected treats every other id as a
        /// logout request.
        /// </summary>
        const int MENU_SYNCH = 256696584;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.HospitalViewActivity);

            byte[] mZones;
            // Missing extras come back as null and are passed to SetupData unchanged.
            mZones = Intent.GetByteArrayExtra("mZones");
            byte[] curDates;
            curDates = Intent.GetByteArrayExtra("curDates");

            var hierarchySetup = ViewModel.SetupData(mZones, curDates);

            // On failure, the screen returns to root with a message and builds no grid.
            if (!hierarchySetup)
            {
                PopToRoot("Ops something went wrong, please contact support.");
                return;
            }

            if (!ViewModel.setHeaderPath()) // set up the header icon
            {
                // A forced logout goes straight back to login without the confirmation dialog.
                fullLoggout(true);
                return;
            }

            // Created before getInterfaceViews, which attaches it to the recycler view.
            _layoutManager = new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false);

            getInterfaceViews();

            // A sync already under way shows its status at once; updates follow once OnResume
            // subscribes.
            if (ViewModel.isSynchronising)
                ShowHUD(DataManager.Instance.mSynchHelper.Status);

            SetupAdapter();
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Subscribed in OnResume and removed in OnPause, so only one handler is attached
            // while the screen is visible.
            DataManager.Instance.mSynchHelper.IsStatusChanged += OnIsStatusChanged;
        }

        protected override void OnPause()
        {
            DataManager.Instance.mSynchHelper.IsStatusChanged -= OnIsStatusChanged;
            base.OnPause();
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect, so this second removal after
        /// OnPause changes nothing.
        /// </summary>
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
            // The sync action is always shown on this screen.
            menu.Add(0, MENU_SYNCH, 0, "Synchronise Audits").SetShowAsAction(ShowAsAction.Always);
            
            return base.OnCreateOptionsMenu(menu);
        }

        public override void setClickHandles()
        {
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            // Anything but sync, including the action bar home button, opens the logout
            // confirmation, and the method always reports the item as handled.
            if (itemId == MENU_SYNCH)
            {
                SynchData();
            }
            else
            {
                fullLoggout();
            }
            return true;
        }

        public override void OnBackPressed()
        {
            // Ignored while a sync runs; otherwise back never just closes this screen and always
            // asks to log out.
            if (ViewModel.isSynchronising)
                return;

            _adapter = null;
            fullLoggout();
        }

        private void fullLoggout(bool force = false)
        {
            // force skips the dialog. Both paths send the stop intent to this app's own package
            // and then return to login.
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
        }

        /// <summary>
        /// Divides by density and truncates; for example, 1080 px at density 2.625 gives 411.
        /// </summary>
        private int ConvertPixelsToDp(float pixelValue)
        {
            var dp = (int)((pixelValue) / _Context.Resources.DisplayMetrics.Density);
            return dp;
        }

        private void SetupAdapter()
        {
            DisplayMetrics displayMetrics = _Context.Resources.DisplayMetrics;
            // This dp value is what the adapter receives as ScreenWidth. For example, 411 with a
            // header and two zones gives data columns of (411 - 270) / 2 = 70.
            int dpWidth = ConvertPixelsToDp(displayMetrics.WidthPixels);

            // Each entry must be a List<string>, since the foreach below casts it; row n + 1 shows
            // zone n, matching the index used in OnItemClick.
            List<object> lstHospital = ViewModel.getZones();

            List<GridItem> newElements = new List<GridItem>();
            newElements.Add(GetInfoElement());

            foreach (List<string> curHospital in lstHospital)
            {
                var hospitalElement = GetHospitalItem(curHospital);

                newElements.Add(hospitalElement);

            }

            _adapter = new GridAdapter(newElements, this.Resources, dpWidth);
            _adapter.ItemClick += OnItemClick;
            _recyclerView.SetAdapter(_adapter);
        }


        /// <summary>
        /// Entry 0 becomes the column title and entries 1 to 6 fill the six cells; extra entries
        /// are ignored and missing ones leave cells null.
        /// </summary>
        private GridItem GetHospitalItem(List<string> curHospital)
        {
            int idx = 0;

            GridItem newItem = new GridItem();

            foreach (var item in curHospital)
            {

                switch (idx)
                {
                    case 0:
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
        /// Header column: a blank title, a fixed first label, then five period labels each followed
        /// by the matching curDates entry. Dates beyond the fifth are not shown, and missing dates
        /// leave their labels null.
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
                    // idx stays at 4 from here on, so later entries only reassign this label with
                    // curDates[4].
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

            // Set before navigating so that repeated taps do not open several hospital screens.
            if (ClickLock)
                return;

            ClickLock = true;

            // Row 0 is the header, so row i maps to zone i - 1.
            int index = position - 1;

            Intent intent = new Intent(this, typeof(HospitalActivity));
            try
            {
                // These are the extras HospitalActivity.OnCreate reads. HasOneZone false makes its
                // back button finish and return here rather than log out, and lets its
                // BackToSynchronise check close it.
                intent.PutExtra("currentZone", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ViewModel.mZones[index])));
                intent.PutExtra("curDates", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ViewModel.curDates)));
                intent.PutExtra("mZones", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ViewModel.mZones)));
                intent.PutExtra("HasOneZone", false);
            }
            catch (Exception exc)
            {
                // A serialisation error is written to the error log together with its stack trace.
                DataManager.Instance.saveErrorLog(exc.Message + "\n" + exc.StackTrace);
            }

            StartActivity(intent);
        }

        private void SynchData()
        {
            // Ignored while a previous sync from this screen is running.
            if (ViewModel.IsBusy)
                return;

            if (!DataManager.Instance.mGenericMethods.hasInternetConnection())
            {
                handleErrorMessage("Internet connection is required to download initial data.", "Not Reachable");
                return;
            }

            ShowHUD("Prepairing for Synchronization");
            // Set before the task starts so that later taps return at the check above.
            ViewModel.IsBusy = true;

            Task.Factory.StartNew(() =>
            {
                // Only the text Success counts as success, and the collections are then reloaded
                // on the background thread before the UI refresh.
                string ret = ViewModel.startSynch();

                ShowHUD("Loading data...");
                if (ret.Equals("Success"))
                {
                    DataManager.Instance.getDataCaptureCollections();
                    DataManager.Instance.getNonScheduledCollections();
                    DataManager.Instance.getRandomAreasForTrustCollection();
                    DataManager.Instance.getLastRandomAreasForTrust();
                }

                // UI changes run on the UI thread, and IsBusy is cleared whether or not the sync
                // succeeded.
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

            // Shows the application title with Title as the message; Retry finishes this activity
            // and Cancel only dismisses the dialog.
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
        /// Updates the HUD text each time the sync helper's status changes.
        /// </summary>
        private void OnIsStatusChanged(object sender, EventArgs e)
        {
            ShowHUD(DataManager.Instance.mSynchHelper.Status);
        }
    }
}
