/*
 * Shows the areas of one ward as a list grouped into sections by functional risk category, and
 * lets the user audit, review or re-audit each area and then sign the ward off. Data goes to the
 * next screens as compressed JSON byte arrays in intent extras. Two static tasks coordinate the
 * work: LoadingRoomTSK fetches the areas and builds the adapters, and RestoringDataTSK refills the
 * view model after recreation. ReloadAdapter attaches the list only when neither task is running.
 * Results from the screens this one opens come back through the DataManager cache, which OnResume
 * reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using ZenlaTro.Android.ListViewAdapters;
using ZenlaTro.Android.ListViewAdapters.Base;
using ZenlaTro.Android.Models;
using ZenlaTro.Android.Views;
using ZenlaTro.Core;
using ZenlaTro.Core.Helpers;
using ZenlaTro.Core.Models;
using eCAM.Core.Models;
using static ZenlaTro.Core.Localisation;
namespace ZenlaTro.Android
{
    /// <summary>
    /// Orientation and screen size changes are handled by the activity itself, so rotating does not
    /// recreate it; the saved-state path only matters when Android recreates the activity for other
    /// reasons.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class AreasViewActivity : ActivityContoller<AreaViewModel>
    {
        /// <summary>
        /// Request code for the preview ward report started by ShowWardReportActivity;
        /// OnActivityResult matches on it.
        /// </summary>
        const int WARD_REPORT_REQUEST_CODE = 365658986;
        public const int MENU_SIGNOFF = 365658986;
        /// <summary>
        /// Adapter over the flat list of AreaItem rows. It is wrapped by SectionsAdapter, which
        /// adds header rows. A null value means the areas have not been loaded (yet).
        /// </summary>
        AreasAdapter tSource;
        public SectionedRecyclerViewAdapter SectionsAdapter;

        /// <summary>
        /// True only while the task is in the Running state; a task that is queued, finished or
        /// faulted counts as not running.
        /// </summary>
        private bool IsLoadingRoomTSKRunning => LoadingRoomTSK != null && LoadingRoomTSK.Status == TaskStatus.Running;
        private bool IsRestoringDataTSKRunning => RestoringDataTSK != null && RestoringDataTSK.Status == TaskStatus.Running;

        /// <summary>
        /// Saves enough of the view model to rebuild the screen. The two lists are saved as
        /// compressed JSON byte arrays, scalars as plain strings or ints, and dueDate as a JSON
        /// string rather than the ticks the intent carries. Values that are null, or a SlotId of
        /// zero or less, are left out of the bundle.
        /// </summary>
        protected override void OnSaveInstanceState(Bundle outState)
        {
            // Empty lists are skipped, so after a restore the view model keeps whatever SetupData
            // produced for them.
            if (ViewModel.mWardArea != null && ViewModel.mWardArea.Count > 0)
            {
                var inStr_that = JsonSerializerHelper.SerializeObject(ViewModel.mWardArea);
                var data_Compressed = ViewModel.CompressByteArray(inStr_that);
                if (!string.IsNullOrEmpty(inStr_that) && data_Compressed != new byte[0])
                {
                    outState.PutByteArray("mWardArea", data_Compressed);
                }
            }

            if (ViewModel.tableData != null && ViewModel.tableData.Count > 0)
            {
                var inStr_that = JsonSerializerHelper.SerializeObject(ViewModel.tableData);
                var data_Compressed = ViewModel.CompressByteArray(inStr_that);
                if (!string.IsNullOrEmpty(inStr_that) && data_Compressed != new byte[0])
                {
                    outState.PutByteArray("tableData", data_Compressed);
                }
            }

            if (ViewModel.AuditType != null)
            {
                outState.PutString("AuditType", ViewModel.AuditType);
            }

            outState.PutString("dueDate", JsonSerializerHelper.SerializeObject(ViewModel.dueDate));

            if (ViewModel.currentWard != null)
            {
                outState.PutString("currentWard", JsonSerializerHelper.SerializeObject(ViewModel.currentWard));
            }

            if (ViewModel.WardTypeID != null)
            {
                outState.PutString("WardTypeID", ViewModel.WardTypeID);
            }

            if (ViewModel.fkCompletedAuditId != null)
            {
                outState.PutString("fkCompletedAuditId", ViewModel.fkCompletedAuditId);
            }
            if (ViewModel.SlotId > 0)
            {
                outState.PutInt("SlotId", ViewModel.SlotId);
            }

            base.OnSaveInstanceState(outState);
        }

        /// <summary>
        /// SetupData must succeed before any view is built. If it fails, the screen pops to the
        /// root and nothing below runs.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.WardAreasView);

            var dueDateLong = Intent.GetLongExtra("dueDate", 0);
            var AuditType = Intent.GetStringExtra("AuditType");
            var fkCompletedAuditId = Intent.GetStringExtra("fkCompletedAuditId");

            // The due date arrives as ticks; a missing extra gives 0, which becomes
            // DateTime.MinValue.
            var dueDate = new DateTime(dueDateLong);
            ViewModel.dueDate = dueDate;

            // Empty or missing intent values leave the view model's existing values in place.
            if (!string.IsNullOrEmpty(AuditType))
            {
                ViewModel.AuditType = AuditType;
            }

            if (!string.IsNullOrEmpty(fkCompletedAuditId))
            {
                ViewModel.fkCompletedAuditId = fkCompletedAuditId;
            }

            var currentWardByteArry = Intent.GetByteArrayExtra("currentWard");
            var IsinitSuccessfull = ViewModel.SetupData(currentWardByteArry);
            if (!IsinitSuccessfull)
            {
                PopToRoot("Ops something went wrong, please contact support.");
                return;
            }

            // The layout manager is created before getInterfaceViews, which presumably attaches it
            // to the recycler view.
            _layoutManager = new LinearLayoutManager(this, LinearLayoutManager.Vertical, false);

            getInterfaceViews();

            ShowHUD(string.Format("Loading {0}s", LocalisationStrings["localisation_Area_key"]));

            // On recreation, saved values overwrite what the intent supplied. The two lists are
            // only read back when no room load is in progress, so a running load is not
            // overwritten with older data.
            if (savedInstanceState != null)
            {
                string mWardArea = null;
                string tableData = null;

                if (!IsLoadingRoomTSKRunning)
                {
                    var mWardArea_Compressed_Loaded = savedInstanceState.GetByteArray("mWardArea");
                    if (mWardArea_Compressed_Loaded != null)
                    {
                        mWardArea = ViewModel.DecompressByteArray(mWardArea_Compressed_Loaded);
                    }

                    var tableData_Compressed_Loaded = savedInstanceState.GetByteArray("tableData");
                    if (tableData_Compressed_Loaded != null)
                    {
                        tableData = ViewModel.DecompressByteArray(tableData_Compressed_Loaded);
                    }
                }

                var savedAuditType = savedInstanceState.GetString("AuditType");
                var currentWard = savedInstanceState.GetString("currentWard");
                var savedDueDate = savedInstanceState.GetString("dueDate");
                var WardTypeID = savedInstanceState.GetString("WardTypeID");
                var savedFkCompletedAuditId = savedInstanceState.GetString("fkCompletedAuditId");
                // GetInt returns 0 when SlotId was not saved; ReloadSavedInstanceData_Async
                // ignores values that are not positive.
                var SlotId = savedInstanceState.GetInt("SlotId");
                ReloadSavedInstanceData_Async(mWardArea, tableData, savedAuditType, currentWard, savedDueDate, SlotId, savedFkCompletedAuditId);
            }

            // Starts the background load unless an adapter source already exists; the restore task
            // started above runs alongside it.
            if (tSource == null)
            {
                LoadRooms();
            }
        }

        /// <summary>
        /// Deserializes the saved strings into the view model on a thread-pool thread, so large
        /// lists do not block OnCreate. Each value is applied only when it is present, so missing
        /// keys keep the values set from the intent. When this finishes, a follow-up task attaches
        /// the adapter through ReloadAdapter.
        /// </summary>
        private void ReloadSavedInstanceData_Async(string mWardArea, string tableData, string AuditType, string currentWard, string dueDate, int SlotId, string fkCompletedAuditId)
        {
            // RestoringDataTSK holds the task returned by ContinueWith, not the deserializing
            // task, so the running check below refers to that continuation.
            RestoringDataTSK = Task.Run(() =>
            {
                if (!IsLoadingRoomTSKRunning)
                {
                    ShowHUD($"Loading {LocalisationStrings["localisation_Area_key"]}s");
                }

                if (!string.IsNullOrEmpty(mWardArea))
                {
                    ViewModel.mWardArea = JsonSerializerHelper.DeserializeObject<List<WardArea>>(mWardArea);
                }

                if (!string.IsNullOrEmpty(tableData))
                {
                    ViewModel.tableData = JsonSerializerHelper.DeserializeObject<List<AreaItem>>(tableData);
                }

                if (!string.IsNullOrEmpty(AuditType))
                {
                    ViewModel.AuditType = AuditType;
                }

                if (!string.IsNullOrEmpty(currentWard))
                {
                    ViewModel.currentWard = JsonSerializerHelper.DeserializeObject<Ward>(currentWard);
                }

                if (!string.IsNullOrEmpty(dueDate))
                {
                    ViewModel.dueDate = JsonSerializerHelper.DeserializeObject<DateTime>(dueDate);
                }

                if (!string.IsNullOrEmpty(fkCompletedAuditId))
                {
                    ViewModel.fkCompletedAuditId = fkCompletedAuditId;
                }

                if (SlotId > 0)
                {
                    ViewModel.SlotId = SlotId;
                }

            }).ContinueWith(prevTask =>
            {
                // Polls every 500 ms until the stored restore task no longer reports Running. It
                // then reloads the adapter, but only if the recycler view has been created.
                Task.Run(() =>
                {
                    while (IsRestoringDataTSKRunning)
                        System.Threading.Thread.Sleep(500);

                    if (_recyclerView is not null)
                    {
                        ReloadAdapter();
                    }
                });
            });
        }

        /// <summary>
        /// Attaches the sectioned adapter to the recycler view once no load or restore task is
        /// running, then hides the loading HUD when layout has settled. Both load and restore call
        /// it, and it does nothing while either is still active, so only the last finisher attaches
        /// the list.
        /// </summary>
        private void ReloadAdapter()
        {
            if (IsLoadingRoomTSKRunning || IsRestoringDataTSKRunning)
                return;

            RunOnUiThread(() =>
            {
                // Attaches only once: if an adapter is already set, the existing one is left as it
                // is. Sections are recomputed from the current items so that header counts reflect
                // any restored statuses.
                if (_recyclerView.GetAdapter() == null && tSource is not null && SectionsAdapter is not null)
                {
                    SectionsAdapter.SetSections(GetSections(tSource.Items));
                    _recyclerView.SetAdapter(SectionsAdapter);
                    SectionsAdapter.NotifyDataSetChanged();
                }
            });

            // The HUD is hidden from a background poll, every 500 ms, so it stays up until the
            // recycler view has finished computing layout and both tasks are idle.
            Task.Run(() =>
            {
                while (_recyclerView.IsComputingLayout || IsLoadingRoomTSKRunning || IsRestoringDataTSKRunning)
                    System.Threading.Thread.Sleep(500);

                HideHUD();
            });
        }

        /// <summary>
        /// Called both on first show and on return from the area, report and sign-off screens.
        /// Those screens report back through DataManager.Instance.mCache, which this method reads.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            // Once a ward has been audited (signed off), this list is closed instead of being
            // refreshed.
            if (DataManager.Instance.mCache.newWardAudited)
            {
                OnBackPressed();
                return;
            }

            // With no adapter yet, the method either waits (a load is busy or running) or, if
            // nothing is loading, reports the failure and closes the screen once the user
            // confirms. It returns in both cases.
            if (tSource == null)
            {
                if (!ViewModel.isBusy
                    && !IsLoadingRoomTSKRunning)
                {
                    var errorMSG = $"Unexpected error occurred while populating the list of  {LocalisationStrings["localisation_Area_key"]}s";
                    Action CompletionAction = () =>
                    {
                        OnBackPressed();
                    };
                    ShowAlertOKWithAction(errorMSG, CompletionAction);
                }
                return;
            }

            // The result of a single-room audit is applied to the row in place, instead of
            // reloading all areas. The cache entry is cleared first so the same result is applied
            // only once.
            AreaAudited newRoom = DataManager.Instance.mCache.newRoomAudited;
            if (newRoom != null)
            {
                ShowHUD(string.Format("Loading {0}s", LocalisationStrings["localisation_Area_key"]));

                ViewModel.isBusy = true;
                DataManager.Instance.mCache.newRoomAudited = null;
                AreaItem updatedItem = null;
                try
                {
                    // SingleOrDefault throws when two rows share the WardAreaId. That case is
                    // logged, reported, and followed by a full reload of the rooms.
                    updatedItem = tSource.Items.SingleOrDefault(x => x.WardAreaId == newRoom.WardAreaID);
                }
                catch (Exception ex)
                {
                    DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    DataManager.Instance.ReportInsights(ex);
                    LoadRooms();
                    return;
                }

                int roomIndex = tSource.Items.IndexOf(updatedItem);

                // A skipped flag takes precedence over the incomplete flag. Only a completed audit
                // updates LastAuditDate, parsed from the string AuditDate using the current
                // culture.
                if (newRoom.bSkiped)
                {
                    updatedItem.Status = AreaItem.ItemStatus.Skipped;
                }
                else if (newRoom.IsIncomplete)
                {
                    updatedItem.Status = AreaItem.ItemStatus.Incomplete;
                }
                else
                {
                    updatedItem.Status = AreaItem.ItemStatus.Completed;
                    updatedItem.LastAuditDate = DateTime.Parse(newRoom.AuditDate);
                }

                // Section titles contain completion counts, so the sections are rebuilt from the
                // updated items before the list is notified.
                RunOnUiThread(() =>
                {
                    SectionsAdapter.SetSections(GetSections(tSource.Items));
                    SectionsAdapter.NotifyDataSetChanged();
                    ViewModel.isBusy = false;
                    HideHUD();
                });
            }
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // Adds a Sign Off action that is always shown in the action bar, identified by
            // MENU_SIGNOFF.
            menu.Add(0, MENU_SIGNOFF, 0, "Sign Off").SetShowAsAction(ShowAsAction.Always);
            return base.OnCreateOptionsMenu(menu);
        }

        /// <summary>
        /// Every item other than Sign Off, including the home/up button, is treated as back
        /// navigation. The method always reports the selection as handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == MENU_SIGNOFF)
            {
                SignOff();
            }
            else
            {
                OnBackPressed();
            }
            return true;
        }

        /// <summary>
        /// Clears the adapter source and both static task references before finishing. Because the
        /// task fields are static, clearing them keeps a later instance of this screen from seeing
        /// this instance's tasks as still running. The ward-signed-off flag in the cache is also
        /// reset here.
        /// </summary>
        public override void OnBackPressed()
        {
            tSource = null;
            RestoringDataTSK = null;
            LoadingRoomTSK = null;
            DataManager.Instance.mCache.newWardSignedOff = false;
            Finish();
        }

        /// <summary>
        /// Static, so the tasks are shared by every instance of this activity rather than belonging
        /// to one screen.
        /// </summary>
        private static Task RestoringDataTSK;
        private static Task LoadingRoomTSK;

        enum Status
        {
            NotAudited,
            Completed,
            Skipped,
            Incomplete,
            NULL = -1
        }

        /// <summary>
        /// Loads the areas on a background task, then builds AreasAdapter and
        /// SectionedRecyclerViewAdapter on the UI thread. It does not attach them; ReloadAdapter
        /// does that once the load task has ended. isBusy stays true during the load, which stops
        /// OnResume from reporting an empty list too early.
        /// </summary>
        private void LoadRooms()
        {
            ShowHUD(string.Format("Loading {0}s", LocalisationStrings["localisation_Area_key"]));

            ViewModel.isBusy = true;
            LoadingRoomTSK = Task.Run(() =>
            {
                var Areas = ViewModel.getAreas();
                RunOnUiThread(() =>
                {
                    // A null or empty result shows the missing-data alert, which closes the
                    // screen; no adapter is created.
                    if (Areas == null || !Areas.Any())
                    {
                        showErrorNoWards();
                        HideHUD();
                        ViewModel.isBusy = false;
                        return;
                    }

                    // The old adapter's click handler is removed before it is replaced, so the
                    // discarded adapter no longer calls back into this activity.
                    if (tSource != null)
                    {
                        tSource.ItemClick -= OnItemRowClick;
                    }

                    tSource = new AreasAdapter(Areas, true);
                    SectionsAdapter = new SectionedRecyclerViewAdapter(this, _recyclerView, tSource);
                    SectionsAdapter.SetSections(GetSections(Areas));
                    // A freshly loaded list already comes from getAreas, so any pending
                    // single-room result is dropped instead of being applied on top of it.
                    DataManager.Instance.mCache.newRoomAudited = null;
                    tSource.ItemClick += OnItemRowClick;
                    ViewModel.isBusy = false;
                    // The areas can exist while tableData is empty. This case shows its own alert,
                    // which also closes the screen when confirmed.
                    if (ViewModel.tableData == null || !ViewModel.tableData.Any())
                    {
                        showRoomErrorNoData();
                    }
                    
                });
                // Started from inside LoadingRoomTSK, this waits in 500 ms steps until that task's
                // body has returned, then calls ReloadAdapter to attach the list.
                Task.Run(() =>
                {
                    while (IsLoadingRoomTSKRunning)
                        System.Threading.Thread.Sleep(500);

                    ReloadAdapter();
                });
            });
        }

        /// <summary>
        /// Builds one header per distinct risk category id, in the order each id first appears. A
        /// header's position is the index of the first area in that category; for example, ids [5,
        /// 5, 7] give headers at 0 and 2. Its title comes from GetTitleForSection.
        /// </summary>
        private List<SectionListItem> GetSections(List<AreaItem> Areas)
        {
            FunctionalRiskCategory curSlot = ViewModel.GetRiskCategory(ViewModel.currentWard.EntrySlot.fkFunctionalRiskCategoryId);

            IEnumerable<int> sectionIds = Areas.Select(x => x.fkWardAreaFunctionalRiskCategoryId).Distinct();

            List<SectionListItem> sections = new List<SectionListItem>();
            foreach (var sectionId in sectionIds)
            {
                var item = Areas.FirstOrDefault(x => x.fkWardAreaFunctionalRiskCategoryId == sectionId);
                var pos = Areas.IndexOf(item);
                var functionalRiskCategory = ViewModel.GetRiskCategory(sectionId);
                string Title = GetTitleForSection(functionalRiskCategory, Areas.Where(x => x.fkWardAreaFunctionalRiskCategoryId == sectionId));

                sections.Add(new SectionListItem(pos, Title, 0, ""));
            }

            return sections;
        }

        /// <summary>
        /// Builds a header such as "Name - 10 Areas (3 of 4 minimum to be audited)". The minimum is
        /// the category's RoomPercentage of the non-skipped areas, limited by an optional
        /// configured room count. The method throws if the cache holds more than one
        /// MinimumAreasCountCollection, or if minimumRooms is not an integer.
        /// </summary>
        private string GetTitleForSection(FunctionalRiskCategory WardAreaRiskCategory, IEnumerable<AreaItem> Areas)
        {

            // Only the first parameter's minimumRooms is used. When there is no collection or no
            // parameter, maximumAreasCount stays null, and the comparisons with it below are
            // false.
            var minimumAreasCount = DataManager.Instance.mCache.mObjectCounts.SingleOrDefault(x => x?.GetType() == typeof(MinimumAreasCountCollection)) as MinimumAreasCountCollection;
            int? maximumAreasCount = null;
            if (minimumAreasCount is not null && minimumAreasCount.parameter is not null && minimumAreasCount.parameter.Any())
            {
                maximumAreasCount = int.Parse(minimumAreasCount.parameter.First().minimumRooms);
            }

            int totalSkippedAreas = Areas.Count(x => x.fkWardAreaFunctionalRiskCategoryId == WardAreaRiskCategory.pkFunctionalRiskCategoryId && x.Status == AreaItem.ItemStatus.Skipped);
            int total = Areas.Count(x => x.fkWardAreaFunctionalRiskCategoryId == WardAreaRiskCategory.pkFunctionalRiskCategoryId);
            int totalCompletedAreas = Areas.Count(x => x.fkWardAreaFunctionalRiskCategoryId == WardAreaRiskCategory.pkFunctionalRiskCategoryId && x.Status == AreaItem.ItemStatus.Completed);

            // If every area in the category is skipped, the title is just the category description
            // with no counts.
            int totalAreas = total - totalSkippedAreas;
            if (totalAreas == 0) return WardAreaRiskCategory.typeDescription;

            if (total <= maximumAreasCount)
                maximumAreasCount = total;

            // Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4. Example:
            // total 10, skipped 2, completed 3, RoomPercentage 50 gives totalAreas 8 and a
            // required count of 4.
            double actual_roundedRequirePercentage = Math.Round((double)totalAreas * (double)WardAreaRiskCategory.RoomPercentage / 100);
            int allAuditedAreas = totalAreas - totalCompletedAreas;

            // This branch is entered only when the required count is greater than totalAreas,
            // which means RoomPercentage is over 100. It lowers the required count to totalAreas.
            double diff = actual_roundedRequirePercentage - totalCompletedAreas;
            if (diff > allAuditedAreas)
            {
                double diff2 = diff - allAuditedAreas;
                actual_roundedRequirePercentage = Math.Max(0, actual_roundedRequirePercentage - diff2);
            }

            // When a configured count exists, total is never below it after the clamp above; in
            // that case the second branch is chosen. In the example, with minimumRooms 6: 4 >= 6 -
            // 2, so the title reads "3 of 4 minimum to be audited". With minimumRooms 8, the third
            // branch gives "3 of 6".
            if (total < maximumAreasCount)
            {
                return $"{WardAreaRiskCategory.typeDescription} - {total} Areas ({totalCompletedAreas} of {total} minimum to be audited)";
            }
            else if (!maximumAreasCount.HasValue || actual_roundedRequirePercentage >= maximumAreasCount.Value - totalSkippedAreas)
            {
                return $"{WardAreaRiskCategory.typeDescription} - {total} Areas ({totalCompletedAreas} of {actual_roundedRequirePercentage} minimum to be audited)";
            }
            else
            {
                return $"{WardAreaRiskCategory.typeDescription} - {total} Areas ({totalCompletedAreas} of {maximumAreasCount.Value - totalSkippedAreas} minimum to be audited)";
            }
            
        }

        /// <summary>
        /// Checks whether sign-off may go ahead. The view model's percentage rule comes first and
        /// shows its own message on failure. After that, partially audited rooms are counted, but
        /// only when saving for later is enabled.
        /// </summary>
        private bool CheckSignOffConditions()
        {
            string msg = string.Empty;
            var areas = tSource.Items;
            var result = ViewModel.checkConditionsPercentage(out msg, areas, ViewModel.currentWard.EntrySlot.fkFunctionalRiskCategoryId);
            if (!result)
            {
                ShowAlertOk(msg);
                return false;
            }

            // If saving for later is disabled, the count is forced to zero, so incomplete rows
            // never block or prompt here.
            var incompleteRooms = AppConfigurations.EnableSaveAuditForLater ? ViewModel.tableData.Where(x => x.Status == AreaItem.ItemStatus.Incomplete).Count() : 0;
            if (incompleteRooms > 0)
            {
                string rooms = incompleteRooms > 1 ? "rooms" : "room";
                string are = incompleteRooms > 1 ? "are" : "is";
                string were = incompleteRooms > 1 ? "were" : "was";
                // Singular and plural wording follow the count: 1 gives "There is 1 room that was
                // partially audited", while 2 gives "There are 2 rooms that were".
                string Alert = $"Are you sure you want to sign off the audit now?\n\nThere {are} {incompleteRooms} {rooms} that {were} partially audited and will not be included in this audit.";
                Action CompletionAction = () =>
                {
                    PrepareForSignOff();
                };
                ShowAlertYesNoWithCompletionAction(Alert, CompletionAction);

                // Returning false stops SignOff. When the user answers Yes, the confirmation goes
                // straight to PrepareForSignOff, so that path does not set ClickLock.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Validation runs before the click lock is checked. ClickLock is then taken so that
        /// repeated taps do not start several sign-off preparations.
        /// </summary>
        private void SignOff()
        {
            var IsValid = CheckSignOffConditions();
            if (!IsValid)
            {
                return;
            }

            if (ClickLock)
            {
                return;
            }
            ClickLock = true;
            PrepareForSignOff();
        }

        /// <summary>
        /// Works out in the background whether a report already exists for this ward, audit type
        /// and slot. If one exists, the read-only ward report opens; if not, the sign-off screen
        /// opens. All payloads start as empty arrays, so any that are not built are sent empty.
        /// </summary>
        async Task<bool> PrepareForSignOff()
        {
            ShowHUD("Loading Please wait....");

            int SlotId = 0;
            WardReport curReport = null;
            byte[] WardAreas_Compressed = new byte[0];
            byte[] curReport_Compressed = new byte[0];
            byte[] curWard_Compressed = new byte[0];

            Ward curWard = null;

            bool success = true;
            await Task.Factory.StartNew(() =>
            {
                try
                {
                    // The slot used for the report lookup is the ward's entry slot risk category,
                    // not ViewModel.SlotId, which is what the intents below carry.
                    SlotId = ViewModel.currentWard.EntrySlot.fkFunctionalRiskCategoryId;
                    curReport = DataManager.Instance.getWardReportByIDandAuditType(ViewModel.currentWard.pkWardId, ViewModel.AuditType, SlotId);
                    WardAreas_Compressed = ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ViewModel.mWardArea));

                    if (curReport != null)
                    {
                        curReport_Compressed = ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(curReport));
                    }
                    else
                    {
                        curWard_Compressed = ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ViewModel.currentWard));

                        // When there is no report, the ward type is taken from the stored ward if
                        // it has not been set yet. If that ward cannot be found, preparation is
                        // marked as failed.
                        curWard = DataManager.Instance.getWardByID(ViewModel.currentWard.pkWardId);

                        try
                        {
                            if (string.IsNullOrEmpty(ViewModel.WardTypeID))
                            {
                                if (curWard != null)
                                {
                                    ViewModel.WardTypeID = curWard.fkWardTypeId;
                                }
                                else
                                {
                                    ShowAlertOk("Ops.. something when wrong");
                                    success = false;
                                    return;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DataManager.Instance.ReportInsights(ex);
                        }
                    }
                }
                catch (Exception)
                {
                    success = false;
                }
            });

            if (!success)
            {
                ShowAlertOk("Ops, something went wrong...");
                HideHUD();
                return false;
            }

            // Screen navigation goes through the UI thread. Any exception raised there is only
            // written to the console, so the method still returns true.
            RunOnUiThread(() =>
            {
                try
                {
                    if (curReport == null)
                    {
                        OpenSignOffViewController(WardAreas_Compressed, curWard_Compressed, curWard);
                    }
                    else
                    {
                        openWardsReportViewController(curReport, WardAreas_Compressed, curReport_Compressed);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            });

            HideHUD();
            return true;
        }

        /// <summary>
        /// Opens SignOffActivity with the ward, due date ticks, audit type and compressed areas.
        /// When the preview flag is enabled and ShouldSignOff is false, the user is first asked to
        /// choose Complete or Preview; choosing Complete calls this method again with true.
        /// </summary>
        private void OpenSignOffViewController(byte[] WardAreas_Compressed, byte[] curWard_Compressed, Ward curWard, bool ShouldSignOff = false)
        {
            if (!ShouldSignOff && DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.EnableSignOffPreview))
            {
                SelectSignOffMode(WardAreas_Compressed, curWard_Compressed, curWard);
                return;
            }

            Intent myIntent = new Intent(_Context, typeof(SignOffActivity));

            myIntent.PutExtra("curDueDate", ViewModel.dueDate.Ticks);
            myIntent.PutExtra("curWardID", ViewModel.currentWard.pkWardId);
            myIntent.PutExtra("WardAreas", WardAreas_Compressed);
            myIntent.PutExtra("currentWard", curWard_Compressed);
            myIntent.PutExtra("AuditType", ViewModel.AuditType);
            myIntent.PutExtra("currentWardName", ViewModel.currentWard.wardName);
            myIntent.PutExtra("SlotId", ViewModel.SlotId);
            myIntent.PutExtra("mSectionID", ViewModel.currentWard.fkSectionId);
            // The questionnaire id comes from the first element of the first area, so mWardArea
            // must have at least one area with at least one element.
            myIntent.PutExtra("QuestionnaireId", ViewModel.mWardArea[0].AreaElements[0].Element.fkQuestionnaireId);
            myIntent.PutExtra("fkCompletedAuditId", ViewModel.fkCompletedAuditId);
            StartActivity(myIntent);
        }

        /// <summary>
        /// Opens the existing ward report in read-only mode, passing the compressed report and
        /// areas along with identifying extras.
        /// </summary>
        void openWardsReportViewController(WardReport curReport, byte[] WardAreas_Compressed, byte[] Report_Compressed)
        {


            curReport.SlotId = ViewModel.SlotId;
            Intent myIntent = new Intent(_Context, typeof(WardReportActivity));
            myIntent.PutExtra("ReadOnly", true);
            myIntent.PutExtra("curDueDate", ViewModel.dueDate.Ticks);
            myIntent.PutExtra("curWardID", ViewModel.currentWard.pkWardId);
            myIntent.PutExtra("WardAreas", WardAreas_Compressed);
            myIntent.PutExtra("mReport", Report_Compressed);
            myIntent.PutExtra("AuditType", ViewModel.AuditType);
            myIntent.PutExtra("currentWardName", ViewModel.currentWard.wardName);
            myIntent.PutExtra("SlotId", ViewModel.SlotId);
            StartActivity(myIntent);
        }

        /// <summary>
        /// Rows include section headers, so the tapped position is mapped to an index into
        /// tSource.Items before the row is looked up. What happens next depends on status:
        /// completed rows show the area report, skipped rows show the skip reason, pending rows
        /// start an audit, and incomplete rows resume the saved audit.
        /// </summary>
        private void OnItemRowClick(object sender, int position)
        {
            if (ClickLock)
            {
                return;
            }
            ClickLock = true;
            int actualPosition = SectionsAdapter.sectionedPositionToPosition(position);
            var item = tSource.Items.ElementAt(actualPosition);
            switch (item.Status)
            {
                case AreaItem.ItemStatus.Completed:
                    showReport(item, actualPosition);
                    break;
                case AreaItem.ItemStatus.Skipped:
                    showSkippedAlert(item, actualPosition);
                    break;
                case AreaItem.ItemStatus.Pending:
                    auditRoom(item, actualPosition);
                    break;
                case AreaItem.ItemStatus.Incomplete:
                    auditRoom(item, actualPosition, true);
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Hides the HUD and clears isBusy before showing the alert; the OK button closes the
        /// screen through OnBackPressed.
        /// </summary>
        public void showErrorNoWards()
        {
            HideHUD();
            ViewModel.isBusy = false;
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage($"{LocalisationStrings["localisation_Ward_key"]}/{LocalisationStrings["localisation_Area_key"]} data missing or not available for auditing.\n\nTry to 'Load Configuration Data' from the login screen and try again.\nIf the issue still exist , contact your IT administrator for help");
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                OnBackPressed();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
        /// <summary>
        /// Unlike showErrorNoWards, this alert does not touch the HUD or isBusy. It runs after
        /// LoadRooms has already cleared isBusy.
        /// </summary>
        private void showRoomErrorNoData()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage($"{LocalisationStrings["localisation_Ward_key"]} data missing or not available for auditing.\n\nTry to 'Load Configuration Data' from the login screen and try again.\nIf the issue still exist , contact your IT administrator for help");
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                OnBackPressed();
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
        /// <summary>
        /// Shows a non-cancelable picker with Complete (id 0) and Preview (id 1), so only the
        /// picker's buttons can close it. If the layout has no selector view, nothing is shown.
        /// </summary>
        void SelectSignOffMode(byte[] WardAreas_Compressed, byte[] curWard_Compressed, Ward curWard)
        {
            var View_SelectionBuilder = LayoutInflater.Inflate(Resource.Layout.view_ItemSelector, null);
            var LocView = View_SelectionBuilder.FindViewById<ItemSelectionView>(Resource.Id.ItemSelectorEditView);
            if (LocView == null)
            {
                return;
            }

            var items = new List<CheckBox_ListItem>
            {
                new CheckBox_ListItem{Title = "Complete", pkItemId = 0},
                new CheckBox_ListItem{Title = "Preview", pkItemId = 1}
            };
            LocView.SetAdapterItems(items);
            LocView.SetTitle($"Select Sign Off type");


            global::Android.Support.V7.App.AlertDialog.Builder alert = new global::Android.Support.V7.App.AlertDialog.Builder(this);
            alert.SetCancelable(false);
            alert.SetView(View_SelectionBuilder);
            // Assigned to the Dialog member so that both button handlers dismiss the same
            // instance.
            Dialog = alert.Create();
            LocView.ButtonCancel.Click += (object sender, EventArgs e) =>
            {
                Dialog.Dismiss();
            };
            LocView.ButtonChoose.Click += (object sender, EventArgs e) =>
            {
                var ItemObject = LocView.GetSelectedItem();
                // Complete goes on to the real sign-off screen; Preview opens the ward report in
                // preview mode. Any other id only closes the dialog.
                switch (Convert.ToInt32(ItemObject.pkItemId))
                {
                    case 0:
                        OpenSignOffViewController(WardAreas_Compressed, curWard_Compressed, curWard, true);
                        break;
                    case 1:
                        ShowWardReportActivity();
                        break;
                    default: break;
                }
                Dialog.Dismiss();
            };


            Dialog.Show();
        }

        /// <summary>
        /// When the preview report finishes with Ok, this screen is finished as well.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            if (requestCode == WARD_REPORT_REQUEST_CODE && resultCode == Result.Ok)
            {
                Finish();
            }
        }

        /// <summary>
        /// Opens the ward report as a read-only preview for a result. Unlike
        /// openWardsReportViewController, it sends no areas or report payload. Its slot comes from
        /// the ward's entry slot.
        /// </summary>
        void ShowWardReportActivity()
        {
            ShowHUD("Loading Ward report, please wait....");

            ThreadPool.QueueUserWorkItem((e) =>
            {
                var CurWard = ViewModel.currentWard;
                int SlotId = CurWard.EntrySlot.fkFunctionalRiskCategoryId;
                RunOnUiThread(() =>
                {
                    HideHUD();
                    Intent myIntent = new Intent(_Context, typeof(WardReportActivity));
                    myIntent.PutExtra("ReadOnly", true);
                    myIntent.PutExtra("curDueDate", ViewModel.dueDate.Ticks);
                    myIntent.PutExtra("curWardID", CurWard.pkWardId);
                    myIntent.PutExtra("AuditType", ViewModel.AuditType);
                    myIntent.PutExtra("currentWardName", CurWard.wardName);
                    myIntent.PutExtra("SlotId", SlotId);
                    myIntent.PutExtra("PreviewMode", true);
                    StartActivityForResult(myIntent, WARD_REPORT_REQUEST_CODE);
                });
            });
        }

        /// <summary>
        /// Opens the questionnaire for one area, passing the compressed WardArea, the row index and
        /// whether a saved but unsubmitted audit is being resumed. The area is looked up by id in
        /// mWardArea; SingleOrDefault throws if the id appears more than once.
        /// </summary>
        private async Task<bool> auditRoom(AreaItem model, int index, bool IsAuditSavedNoSubmited = false)
        {
            ShowHUD("Loading data, please wait...");
            byte[] CompressedAreaData = new byte[0];
            // StartNew with an async lambda returns a Task<Task>. Unwrap makes the await wait for
            // the inner work, including LoadAreaWithQuestionData, so CompressedAreaData is filled
            // before the intent is built.
            await Task.Factory.StartNew(async () =>
            {
                WardArea ward_item = ViewModel.mWardArea.Where(X => X.pkWardAreaId == model.WardAreaId).SingleOrDefault();

                // Question data is loaded only in Optimised mode. In other modes the area is passed as
                // held in mWardArea.
                if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
                    ward_item = await ViewModel.LoadAreaWithQuestionData(ward_item);

                CompressedAreaData = ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ward_item));
            }).Unwrap();

            RunOnUiThread(() =>
            {
                Intent myIntent = new Intent(_Context, typeof(RoomQuestionnaireActivity));
                myIntent.PutExtra("curWardArea", CompressedAreaData);
                // The due date goes under the key "dueDate" here, while the report screens use
                // "curDueDate".
                myIntent.PutExtra("dueDate", ViewModel.dueDate.Ticks);
                myIntent.PutExtra("curWardID", ViewModel.currentWard.pkWardId);
                myIntent.PutExtra("AuditType", ViewModel.AuditType);
                myIntent.PutExtra("SlotId", ViewModel.SlotId);
                myIntent.PutExtra("RowIndex", index);
                myIntent.PutExtra("IsAuditSavedNoSubmited", IsAuditSavedNoSubmited);
                StartActivity(myIntent);
                HideHUD();
            });

            return true;
        }

        /// <summary>
        /// Same loading path as auditRoom, but opens AreaReportActivity to show the completed area;
        /// there is no resume flag.
        /// </summary>
        private async Task<bool> showReport(AreaItem model, int index)
        {
            ShowHUD("Loading data, please wait...");
            byte[] CompressedAreaData = new byte[0];
            await Task.Factory.StartNew(async () =>
            {
                WardArea ward_item = ViewModel.mWardArea.Where(X => X.pkWardAreaId == model.WardAreaId).SingleOrDefault();

                if (AppConfigurations.SynchType == AppConfigurations.eCAMSyncronisation.Optimised)
                    ward_item = await ViewModel.LoadAreaWithQuestionData(ward_item);

                CompressedAreaData = ViewModel.CompressByteArray(JsonSerializerHelper.SerializeObject(ward_item));
            }).Unwrap();

            RunOnUiThread(() =>
            {
                Intent myIntent = new Intent(_Context, typeof(AreaReportActivity));
                myIntent.PutExtra("curWardArea", CompressedAreaData);
                myIntent.PutExtra("curDueDate", ViewModel.dueDate.Ticks);
                myIntent.PutExtra("curWardID", ViewModel.currentWard.pkWardId);
                myIntent.PutExtra("AuditType", ViewModel.AuditType);
                myIntent.PutExtra("SlotId", ViewModel.SlotId);
                myIntent.PutExtra("RowIndex", index);
                StartActivity(myIntent);

                HideHUD();
            });

            return true;
        }

        /// <summary>
        /// Shows the stored skip reason for the area. Audit starts a fresh audit, with the resume
        /// flag false; Cancel only closes the dialog.
        /// </summary>
        private void showSkippedAlert(AreaItem model, int index)
        {
            var skoppedAreaItem = ViewModel.mWardArea.Where(X => X.pkWardAreaId == model.WardAreaId).SingleOrDefault();
            string skippedReason = ViewModel.getSkippedReason(skoppedAreaItem.pkWardAreaId);
            AlertDialog.Builder alert = new AlertDialog.Builder(_Context);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage($"{LocalisationStrings["localisation_Area_key"]} skipped. Reason for skipping:\n\n{skippedReason}");
            alert.SetPositiveButton("Audit", (senderAlert, args) =>
            {
                auditRoom(model, index);
            });

            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                return;
            });

            Dialog dialog = alert.Create();
            dialog.Show();
        }
    }
}
