/*
 * Shows the wards of one section in tabs for scheduled, re-audit, non-scheduled and, with
 * validation roles, validation audits, on a segmented control above one RecyclerView. OnCreate
 * restores the hospital and sets the cache's newWardAudited flag, so the next OnResume runs
 * SetupAdapter; later resumes rebuild only when that flag is set again. SetupAdapter builds four
 * static WardsListAdapter instances and shows the one for the checked segment, and the segment
 * callback swaps between them. A tap opens the ward report for a completed ward and the area
 * screen otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZenlaTro.Core;
using ZenlaTro.Core.Helpers;
using Info.Hoang8f.Android.Segmented;
using SQLite;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace ZenlaTro.Android
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class WardsViewActivity : ActivityContoller<WardViewModel>
    {
        /// <summary>
        /// Menu item ids. MENU_BACKTOSYNCH is the one added in OnCreateOptionsMenu and matched in
        /// OnOptionsItemSelected.
        /// </summary>
        public const int MENU_BACKTOSYNCH = 355658984;
        public const int MENU_SCHEDULED = 355658985;
        public const int MENU_VALIDATION = 355658986;
        public const int MENU_NONSCHEDULED = 355658987;

        private bool hasValidationRoles { get { return ViewModel.getValidationRoles(); } }

        /// <summary>
        /// The adapters are static, so they are shared by every instance of this activity and
        /// outlive it. OnBackPressed clears them and SetupAdapter replaces them.
        /// </summary>
        private static WardsListAdapter tSource;
        private static WardsListAdapter tSourceReaudit;
        private static WardsListAdapter tSourceNonScheduled;
        private static WardsListAdapter tSourceValidation;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.wardsView_main);

            var bytes = this.Intent.GetByteArrayExtra("currentHospital");
            var SectionNameStr = this.Intent.GetStringExtra("SectionName");
 
            // An empty or missing SectionName leaves the view model's existing value as it is.
            if (!String.IsNullOrEmpty(SectionNameStr))
                ViewModel.SectionName = SectionNameStr;

            bool iRestoreStateOk = ViewModel.SetupData(bytes);
            if (!iRestoreStateOk)
            {
                this.PopToRoot("Ops something went wrong, please contact support.");
                return;
            }

            _layoutManager = new LinearLayoutManager (this, LinearLayoutManager.Vertical, false);
			getInterfaceViews ();

            // OnResume builds adapters only while this flag is true, so setting it here makes the
            // first OnResume fill the lists.
            DataManager.Instance.mCache.newWardAudited = true;

        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // ShowAsAction.Always keeps the item on the action bar instead of in the overflow
            // menu.
            menu.Add(0, MENU_BACKTOSYNCH, 0, "Back To Synchronise").SetShowAsAction(ShowAsAction.Always);

            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            var id = item.ItemId;

            if (id == MENU_BACKTOSYNCH)
            {
                // This cache flag makes SectionsActivity finish in its OnResume, so going back
                // from here also skips past the sections list.
                DataManager.Instance.mCache.BackToSynchronise = true;
                OnBackPressed();
            }
            else
            {
                OnBackPressed();
            }

            return true;
        }

        public override void OnBackPressed()
        {
            // Clearing the static adapters drops their lists and their OnItemClick handler, which
            // is bound to this instance; the next instance builds fresh ones.
            WardsViewActivity.tSourceValidation = null;
            WardsViewActivity.tSourceNonScheduled = null;
            WardsViewActivity.tSourceReaudit = null;
            WardsViewActivity.tSource = null;
            this.Finish();
        }

        protected override void OnResume()
        {
            base.OnResume();
            DataManager.Instance.mCache.newWardSignedOff = false;

            // SetupAdapter runs on the UI thread between ShowHUD and HideHUD. The flag is then
            // cleared, so a later resume without a new request keeps the current lists.
            if (DataManager.Instance.mCache.newWardAudited)
            {
                ShowHUD("Loading Wards , please wait ...");

                SetupAdapter();

                DataManager.Instance.mCache.newWardAudited = false;

                HideHUD();
            }

        }
        private RadioButton rbScheduled;
        private RadioButton rbReAudits;
        private RadioButton rbNonScheduled;
        private RadioButton rbValidations;
        private RadioButton radioButtonValidations;

        private SegmentedGroup SegmentedGroupView;

        public override void getInterfaceViews()
        {
            base.getInterfaceViews();


            this.rbScheduled = FindViewById<RadioButton>(Resource.Id.rbScheduled);
            this.rbReAudits = FindViewById<RadioButton>(Resource.Id.rbReAudits);
            this.rbNonScheduled = FindViewById<RadioButton>(Resource.Id.rbNonScheduled);

            SegmentedGroupView = FindViewById<SegmentedGroup>(Resource.Id.SegmentedGroupWithViews);

            rbScheduled = FindViewById<RadioButton>(Resource.Id.rbScheduled);
            rbReAudits = FindViewById<RadioButton>(Resource.Id.rbReAudits);
            rbNonScheduled = FindViewById<RadioButton>(Resource.Id.rbNonScheduled);

            _recyclerView.SetLayoutManager(_layoutManager);

            setClickHandles();

            // The validation segment exists only when the view model reports validation roles. It
            // is built in code with rbNonScheduled's measured height and layout parameters, and
            // UpdateBackground restyles the group so the new button matches the segmented look.
            if (ViewModel.hasValidationRoles)
            {
                // Measuring first makes MeasuredHeight available for the new button before layout
                // has run.
                rbNonScheduled.Measure(SegmentedGroupView.Width, 35);
                var paramsss = rbNonScheduled.LayoutParameters;

                this.rbValidations = new RadioButton(this);

                rbValidations.Text = "Validation";
                rbValidations.SetTypeface(null, TypefaceStyle.Normal);
                rbValidations.Gravity = GravityFlags.Center;
                rbValidations.SetButtonDrawable(null);
                rbValidations.SetHeight(rbNonScheduled.MeasuredHeight);
                SegmentedGroupView.AddView(rbValidations, paramsss);
                SegmentedGroupView.UpdateBackground();

            }

            SegmentedGroupView.CheckedChange += SegmentedGroupView_CheckedChange;

        }
        // Callback for the checked radio button on the segmented group
        private void SegmentedGroupView_CheckedChange(object sender, RadioGroup.CheckedChangeEventArgs e)
        {
            // Switching tabs only swaps which prebuilt adapter the RecyclerView shows; no data is
            // reloaded.
            if (e.CheckedId == rbScheduled.Id)
            {
                _recyclerView.SetAdapter(tSource);
            }
            else if (e.CheckedId == rbReAudits.Id)
            {
                _recyclerView.SetAdapter(tSourceReaudit);
            }
            else if (e.CheckedId == rbNonScheduled.Id)
            {
                _recyclerView.SetAdapter(tSourceNonScheduled);
            }
            else if (e.CheckedId == rbValidations.Id)
            {
                _recyclerView.SetAdapter(tSourceValidation);
            }
        }


        public override void setClickHandles()
        {
            base.setClickHandles();
        }
        private void SetupAdapter()
        {
            ViewModel.getWards();

            List<WardsAuditDataType> newItemList = new List<WardsAuditDataType>();
            List<WardsAuditDataType> reAuditItemList = new List<WardsAuditDataType>();
            List<WardsAuditDataType> NonScheduledList = new List<WardsAuditDataType>();
            List<WardsAuditDataType> ValidationList = new List<WardsAuditDataType>();

            // Each group is stamped with its PdfSection value as SectionId, so rows keep their
            // group after the scheduled and not-due groups are merged into one list.
            ViewModel.ReAuditDue.ForEach(x => x.SectionId = (int)PdfSection.ReaduitScheduled);
            ViewModel.DueThisWeek.ForEach(x => x.SectionId = (int)PdfSection.CurrentlyScheduled);
            ViewModel.NotDueButAvailable.ForEach(x => x.SectionId = (int)PdfSection.NotScheduled);
            ViewModel.NonScheduled.ForEach(x => x.SectionId = (int)PdfSection.NonSchedulableAudits);
            ViewModel.Validation.ForEach(x => x.SectionId = (int)PdfSection.Validation);

            if (ViewModel.ReAuditDue.Any())
            {
                reAuditItemList.AddRange(ViewModel.ReAuditDue);
            }
            else
            {
                // An empty group gets one placeholder row flagged isInfoElement, so each tab shows
                // a message instead of a blank list.
                reAuditItemList.Add(new WardsAuditDataType(DateTime.Now, false, "[No reaudit-due]", null, "n/a") { isInfoElement = true, SectionId = (int)PdfSection.ReaduitScheduled });
            }

            if (ViewModel.DueThisWeek.Any())
            {
                newItemList.AddRange(ViewModel.DueThisWeek);
            }
            else
            {
                newItemList.Add(new WardsAuditDataType(DateTime.Now, false, "[No audit due this week]", null, "n/a") { isInfoElement = true, SectionId = (int)PdfSection.CurrentlyScheduled });
            }
            // Not-due wards are appended after this week's in the same list, each group with its
            // own placeholder when empty. For example, two wards due this week and none not due
            // give three Scheduled rows: the two wards, then the no-audit-this-year row.
            if (ViewModel.NotDueButAvailable.Any())
            {
                newItemList.AddRange(ViewModel.NotDueButAvailable);
            }
            else
            {
                newItemList.Add(new WardsAuditDataType(DateTime.Now, false, "[No audit due this year]", null, "n/a") { isInfoElement = true, SectionId = (int)PdfSection.NotScheduled });
            }
            if (ViewModel.NonScheduled.Any())
            {
                NonScheduledList.AddRange(ViewModel.NonScheduled);
            }
            else
            {
                NonScheduledList.Add(new WardsAuditDataType(DateTime.Now, false, "[No audit available]", null, "n/a") { isInfoElement = true, SectionId = (int)PdfSection.NonSchedulableAudits });
            }

            if (ViewModel.Validation.Any())
            {
                ValidationList.AddRange(ViewModel.Validation);
            }
            else
            {
                // Unlike the other placeholders, the last argument here is the Validation section
                // number as text instead of n/a.
                ValidationList.Add(new WardsAuditDataType(DateTime.Now, false, "[No audit available]", null, ((int)PdfSection.Validation).ToString()) { isInfoElement = true, SectionId = (int)PdfSection.Validation });
            }

            // The static fields may still hold adapters from an earlier run or an earlier
            // instance, so they are detached from OnItemClick first. Otherwise their events would
            // keep a reference to this handler.
            if (tSource != null) { tSource.ItemClick -= OnItemClick; }
            if (tSourceReaudit != null) { tSourceReaudit.ItemClick -= OnItemClick; }
            if (tSourceNonScheduled != null) { tSourceNonScheduled.ItemClick -= OnItemClick; }
            if (tSourceValidation != null) { tSourceValidation.ItemClick -= OnItemClick; }
            //-----------------------------------------
            tSource = new WardsListAdapter(newItemList, true);
            tSourceReaudit = new WardsListAdapter(reAuditItemList, true);
            tSourceNonScheduled = new WardsListAdapter(NonScheduledList, true);
            tSourceValidation = new WardsListAdapter(ValidationList, true);
            //-----------------------------------------
            if (tSource != null) { tSource.ItemClick += OnItemClick; }
            if (tSourceReaudit != null) { tSourceReaudit.ItemClick += OnItemClick; }
            if (tSourceNonScheduled != null) { tSourceNonScheduled.ItemClick += OnItemClick; }
            if (tSourceValidation != null) { tSourceValidation.ItemClick += OnItemClick; }
            //-----------------------------------------
            var checkedId = SegmentedGroupView.CheckedRadioButtonId;
            if (checkedId == rbReAudits.Id)
                _recyclerView.SetAdapter(tSourceReaudit);
            else if (checkedId == rbNonScheduled.Id)
                _recyclerView.SetAdapter(tSourceNonScheduled);
            else if (rbValidations != null && checkedId == rbValidations.Id)
                _recyclerView.SetAdapter(tSourceValidation);
            else
                _recyclerView.SetAdapter(tSource);
        }

        private ListItem GetSectionItem(string sectionName)
        {
            var sectionItem = new ListItem();
            sectionItem.Name = sectionName;
            return sectionItem;
        }

        void OnItemClick(object sender, int e)
        {
            // Prevent double click
            if (ClickLock)
                return;

            ClickLock = true;

            // The position is looked up in whichever adapter the RecyclerView shows now, so the
            // same index means a different ward on each tab.
            var curAdapter = this._recyclerView.GetAdapter() as WardsListAdapter;
            var curItem = curAdapter.GetItemFromIndex(e);

            // Placeholder rows release ClickLock and return.
            if (curItem.isInfoElement)
            {
                ClickLock = false;
                return;
            }

            // Completed wards open their report; all others open the area screen.
            if (curItem.WardCompleted)
                showWardReportViewController(curItem);
            else
                showAreaViewController(curItem);
        }

        private void fullLoggout()
        {
            global::Android.App.AlertDialog.Builder alert = new global::Android.App.AlertDialog.Builder(_Context);

            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage("Are you sure you want to Log-out?");
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                this.Finish();
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {

            });
            var dialog = alert.Create();

            dialog.Show();
        }

        private void showAreaViewController(WardsAuditDataType curItem)
        {
            Intent intent = new Intent(_Context, typeof(AreasViewActivity));

            // The ward is sent as compressed JSON, and the due date as its Ticks value, a long
            // from which the exact DateTime can be rebuilt.
            intent.PutExtra("currentWard", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(curItem.Ward)));
            intent.PutExtra("dueDate", curItem.DueDate.Ticks);
            intent.PutExtra("AuditType", curItem.AuditType);
            intent.PutExtra("fkCompletedAuditId", curItem.fkCompletedAuditId);
            this.StartActivity(intent);
        }

        public void showWardReportViewController(WardsAuditDataType curItem)
        {
            ShowHUD("Loading Ward report, please wait....");

            // The ward and report are read from DataManager on a thread-pool thread; only hiding
            // the HUD and starting the activity go back to the UI thread.
            System.Threading.ThreadPool.QueueUserWorkItem((it) =>
            {
                List<WardArea> curWardAreas  = new List<WardArea>();

                var curWard = DataManager.Instance.getWardByID(curItem.Ward.pkWardId, true);
                // The entry slot's fkFunctionalRiskCategoryId selects which report is loaded for
                // this audit type, and it is also passed on as SlotId.
                int SlotId = curItem.Ward.EntrySlot.fkFunctionalRiskCategoryId;
                var curReport = DataManager.Instance.getWardReportByIDandAuditType(curItem.Ward.pkWardId, curItem.AuditType, SlotId);

                RunOnUiThread(() =>
                              {
                                  HideHUD();

                                  Intent intent = new Intent(_Context, typeof(WardReportActivity));

                                  // The report and the area list travel as compressed JSON byte
                                  // arrays, the same form used for the ward and hospital extras.
                                  intent.PutExtra("ReadOnly", true);
                                  intent.PutExtra("curDueDate", curItem.DueDate.Ticks);
                                  intent.PutExtra("curWardID", curItem.Ward.pkWardId);
                                  intent.PutExtra("WardAreas", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(curWardAreas)));
                                  intent.PutExtra("mReport", ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(curReport)));
                                  intent.PutExtra("AuditType", curItem.AuditType);
                                  intent.PutExtra("currentWardName", curWard.wardName);
                                  intent.PutExtra("SlotId", SlotId);
                                  this.StartActivity(intent);
                              }
                             );
            });
        }
    }
}
