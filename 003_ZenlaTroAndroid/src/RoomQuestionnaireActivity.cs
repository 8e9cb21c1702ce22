/*
 * Runs one area audit questionnaire. It reads the ward, area, slot and due date from the launching
 * intent into the view model and shows the questions in a RecyclerView through one static adapter.
 * The audit ends in one of three ways: a complete save, a save for later, or a skip with a reason.
 * Every save path first copies each cell's parameters into DataManager's cache, then writes on a
 * worker thread and finishes the activity on the UI thread once that write has ended, whatever its
 * outcome. The audit start time is kept in a field, stored as ticks when state is saved, and
 * written onto the first cached cell before a save. Per-question popups handle advisory comments
 * and photo evidence, both stored through the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Provider;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Views.InputMethods;
using ZenlaTro.Android.Helpers;
using ZenlaTro.Android.Models;
using ZenlaTro.Android.ListViewAdapters;
using ZenlaTro.Android.Views;
using ZenlaTro.Core;
using ZenlaTro.Core.Models;
using ZenlaTro.Core.Models.Evidence;
using Java.IO;
using AlertDialog = Android.App.AlertDialog;
using SupportAlertDialog = Android.Support.V7.App.AlertDialog;
using Android.Widget;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Handling orientation and screen size changes here means rotating the device keeps this
    /// instance instead of recreating it, so the fields and the adapter stay as they are. AdjustPan
    /// pans the window rather than resizing it when the keyboard opens.
    /// </summary>
    [Activity(ConfigurationChanges = global::Android.Content.PM.ConfigChanges.Orientation | global::Android.Content.PM.ConfigChanges.ScreenSize, WindowSoftInputMode = SoftInput.AdjustPan)]
    public class RoomQuestionnaireActivity : ActivityContoller<RoomQuestionnaireViewModel>
    {
        /// <summary>
        /// Static, so it is shared by every instance of this activity and can outlive one.
        /// SetupAdapter reuses it when it is already set, and OnDestroy and FinishActivity reset it
        /// to null so a later audit builds a fresh one. Most methods below read the question list
        /// from it.
        /// </summary>
        static QuestionnaireAdapter _adapter;

        /// <summary>
        /// Keyboard service, fetched in OnCreate and again before each comments popup, where it is
        /// handed to the comments adapter.
        /// </summary>
        InputMethodManager inputMethodManager;

        /// <summary>
        /// Menu item ids matched in OnOptionsItemSelected, so the three values only need to differ
        /// from each other.
        /// </summary>
        const int MENU_SAVE = 256696584;
        const int MENU_SKIP = 256696585;
        const int MENU_SAVEINCOMPLETE = 256696583;

        /// <summary>
        /// default(DateTime) marks the start time as not yet set. SetupAdapter,
        /// OnRestoreInstanceState and a resumed incomplete audit can each replace it.
        /// </summary>
        DateTime auditStartTime;
        /// <summary>
        /// Set on the worker thread in SaveAudit just before the complete save, and written with
        /// the start time onto the first cached cell.
        /// </summary>
        DateTime auditEndTime;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.RoomQuestionamireActivity);

            inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);

            //get the vars needed
            var longdate = Intent.GetLongExtra("dueDate", 0);

            // The extra carries DateTime ticks. When it is missing, 0 ticks gives
            // DateTime.MinValue.
            var date = new DateTime(longdate);
            ViewModel.dueDate = date;

            // The remaining extras go straight to the view model. Missing int extras fall back to
            // 0, missing strings to null, and the saved-for-later flag to false.
            ViewModel.AuditType = Intent.GetStringExtra("AuditType");
            ViewModel.curWardID = Intent.GetStringExtra("curWardID");
            ViewModel.SlotId = Intent.GetIntExtra("SlotId", 0);
            // True when this area was saved for later before. SetupAdapter then reloads the saved
            // cell state instead of starting blank.
            ViewModel.IsAuditSavedNoSubmited = Intent.GetBooleanExtra("IsAuditSavedNoSubmited", false);
            int RowIndex = Intent.GetIntExtra("RowIndex", 0);
            ViewModel.curAreaIndex = RowIndex;

            byte[] curWardArea = Intent.GetByteArrayExtra("curWardArea");

            // SetupData builds the current area from the serialized bytes. On failure the screen
            // is abandoned before any view or adapter is created, so nothing below may run.
            bool success = ViewModel.SetupData(curWardArea);
            if (!success)
            {
                PopToRoot("Ops something went wrong, please contact support.");
                return;
            }

            // Created before getInterfaceViews, which assigns it to the RecyclerView.
            _layoutManager = new LinearLayoutManager(this, LinearLayoutManager.Vertical, false);

            getInterfaceViews();
            // Must follow getInterfaceViews because it binds the adapter to the RecyclerView
            // prepared there.
            SetupAdapter();
            // Photo evidence is stored under Pictures/ZenlaTro, so the folder must exist
            // before any capture.
            CreateDirectoryForPictures();
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Dropping the static adapter stops a later instance from reusing this audit's
            // questions and cell state.
            _adapter = null;
        }
        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
            // Only a start time that has been set is stored, so the restore side can treat 0 ticks
            // as absent.
            if (auditStartTime != default(DateTime))
            {
                outState.PutLong("auditStartTime", auditStartTime.Ticks);
            }
        }

        protected override void OnRestoreInstanceState(Bundle savedInstanceState)
        {
            if (savedInstanceState == null)
            {
                return;
            }
            // Android calls this after OnCreate, so a saved start time found here overrides
            // whatever SetupAdapter put in the field on the new instance.
            long ticks = savedInstanceState.GetLong("auditStartTime", 0);
            if (ticks > 0)
            {
                auditStartTime = new DateTime(ticks);
            }
            base.OnRestoreInstanceState(savedInstanceState);
        }
        /// <summary>
        /// Completes the base view lookup, then gives the RecyclerView its vertical layout manager
        /// and wires the click handlers.
        /// </summary>
        public override void getInterfaceViews()
        {
            base.getInterfaceViews();
            _recyclerView.SetLayoutManager(_layoutManager);
            setClickHandles();
        }
        /// <summary>
        /// With save-for-later enabled, the "Save" label leads to the incomplete save and
        /// "Complete" to the full save. Otherwise "Save" is the full save. Skip is shown in both
        /// cases.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            menu.Add(0, MENU_SKIP, 0, string.Format("Skip {0}", Core.Localisation.LocalisationStrings["localisation_Area_key"]))
                .SetShowAsAction(ShowAsAction.Always);

            if (AppConfigurations.EnableSaveAuditForLater)
            {
                menu.Add(0, MENU_SAVEINCOMPLETE, 0, "Save")
                    .SetShowAsAction(ShowAsAction.Always);

                menu.Add(0, MENU_SAVE, 0, "Complete")
                    .SetShowAsAction(ShowAsAction.Always);
            }
            else
            {
                menu.Add(0, MENU_SAVE, 0, "Save")
                    .SetShowAsAction(ShowAsAction.Always);
            }
            return base.OnCreateOptionsMenu(menu);
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Save and Skip both go through a confirmation first, while the incomplete save starts
            // at once. Any other item, such as the home button, is handled as back, and true is
            // returned for every item.
            switch (item.ItemId)
            {
                case MENU_SAVE:
                    ShowSaveSkipAlert(true);
                    break;
                case MENU_SAVEINCOMPLETE:
                    SaveIncompleteAudit();
                    break;
                case MENU_SKIP:
                    ShowSaveSkipAlert(false);
                    break;
                default:
                    OnBackPressed();
                    break;
            }
            return true;
        }
        /// <summary>
        /// Returns true when leaving must wait for the user. That happens when a cell has a failure
        /// category expanded, or when a question's enabled state differs from its stored Active
        /// value. In that case a discard dialog is shown and its Yes button finishes the activity,
        /// so the caller must stop. Each check only ever sets the flag, so a later check never
        /// clears an earlier hit.
        /// </summary>
        public bool ShouldCancelExit()
        {
            bool somethingExpanded = false;

            // With no adapter or no item list, nothing is checked and the method returns false
            // without a dialog.
            if (_adapter != null && _adapter.Items != null)
            {
                //check for expanded cells
                if (_adapter.Items.Any(x => x._QuestionParams.bEstatesExpanted))
                    somethingExpanded = true;

                if (_adapter.Items.Any(x => x._QuestionParams.bDomesticExpanted))
                    somethingExpanded = true;

                if (_adapter.Items.Any(x => x._QuestionParams.bNursingExpanted))
                    somethingExpanded = true;

                if (_adapter.Items.Any(x => x._QuestionParams.bEnvironmentalExpanted))
                    somethingExpanded = true;

                if (_adapter.Items.Any(x => x._QuestionParams.bPortersExpanted))
                    somethingExpanded = true;

                if (_adapter.Items.Any(x => x._QuestionParams.bBedsExpanted))
                    somethingExpanded = true;


                //if there are chnages, ask if we are sure

                List<QuestionTextValues> lstValues = new List<QuestionTextValues>();

                try
                {
                    // Any exception from here on is logged and reported, including SingleOrDefault
                    // meeting two items with one pkElementId. Flags already raised by the
                    // expansion checks above still count.
                    lstValues = ViewModel.GetQuestionnaireValues();

                    foreach (var item in lstValues)
                    {
                        var newItem = _adapter.Items.
                                            Where(x => x.pkElementId == item.pkElementId)
                                            .SingleOrDefault();

                        // Active is compared as a number with the cell's enabled flag. For
                        // example, Active 1 with bEnabledCell false gives 1 != 0, so it counts as
                        // an unsaved change. Stored values with no matching cell are ignored.
                        if (newItem != null && item.Active != Convert.ToInt32(newItem._QuestionParams.bEnabledCell))
                        {
                            somethingExpanded = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    DataManager.Instance.ReportInsights(ex);
                }
            }

            if (somethingExpanded)
            {
                //show Alert view

                AlertDialog.Builder alert = new AlertDialog.Builder(this);
                alert.SetTitle(AppConfigurations.ApplicationTitle);
                alert.SetMessage("There are unsaved changes that will be lost.\n\nDo you want to discard changes?");
                alert.SetPositiveButton("Yes", (senderAlert, args) =>
                {
                    // Calls FinishActivity directly; going through OnBackPressed would find the
                    // same changes and show this dialog again.
                    FinishActivity();
                    return;
                });
                alert.SetNegativeButton("No", (senderAlert, args) =>
                {
                    return;
                });

                Dialog alertDialog = alert.Create();
                alertDialog.Show();
            }
            return somethingExpanded;
        }
        public override void OnBackPressed()
        {
            try
            {
                // When a dialog was shown, it alone decides whether to leave, so the activity
                // stays and the advisory comments are not cleared.
                if (ShouldCancelExit())
                    return;

                // Advisory comments for the area are dropped on leaving only under this app flag,
                // and only when there was nothing to confirm.
                if (DBConstants.AppFlags.Contains(DBConstants.eCAMAppFlags.BeginAuditClearAdvisoryCommentsForArea))
                {
                    ViewModel.ClearAdvisoryCommentsForArea();
                }

            }
            catch (Exception ex)
            {
                DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                DataManager.Instance.ReportInsights(ex);
            }


            // Reached even after a logged exception, because every exception in the block above is
            // caught.
            base.OnBackPressed();
            FinishActivity();
        }
        /// <summary>
        /// Resets the shared adapter before finishing. Each save path ends here once its background
        /// write has ended.
        /// </summary>
        void FinishActivity()
        {
            _adapter = null;

            //change Activity from here...
            Finish();
        }
        /// <summary>
        /// Builds the adapter once per audit and rebinds the same one to a recreated RecyclerView.
        /// The start time is stamped only when nothing set it before; a resumed audit then takes
        /// the one it was saved with.
        /// </summary>
        void SetupAdapter()
        {
            if (_adapter == null)
            {
                if (auditStartTime == default(DateTime))
                {
                    auditStartTime = DateTime.Now;
                }

                // Fills ViewModel.lstQuestions, which is read on the next line and handed to the
                // adapter as its questions.
                ViewModel.LoadQuestionnaireValuesToList();

                List<QuestionTextValues> lstQuestions = ViewModel.lstQuestions;

                List<RoomQuestionnaireParams> lstPrevious = null;

                if (ViewModel.IsAuditSavedNoSubmited)
                {
                    // The previous cell state comes back from the incomplete save. Its first cell
                    // holds the start time, because SaveIncompleteAudit writes it there.
                    lstPrevious = ViewModel.LoadCellDataFromIncompleteAudit();
                    if (lstPrevious.Any() && lstPrevious.First().auditStartTime != default(DateTime))
                        auditStartTime = lstPrevious.First().auditStartTime;
                }

                // lstPrevious stays null for an audit that was not saved for later.
                _adapter = new QuestionnaireAdapter(lstQuestions, this, ViewModel.IsAuditSavedNoSubmited, lstPrevious);
            }

            _recyclerView.SetAdapter(_adapter);
        }
        /// <summary>
        /// Replaces the cached cell list with each adapter item's current parameters, in adapter
        /// order. Every save path runs this first, because the mandatory checks walk the cache, not
        /// the adapter, and the audit times are written onto its first cell. Callers catch any
        /// failure, log it and stop before saving.
        /// </summary>
        void SetCellDataToCache()
        {
            List<RoomQuestionnaireParams> lstRoomParams = new List<RoomQuestionnaireParams>();


            foreach (var item in _adapter.Items)
            {
                lstRoomParams.Add(item._QuestionParams);
            }

            DataManager.Instance.mCache.mCellsData = lstRoomParams;
        }
        /// <summary>
        /// Saves the current answers for later without running the mandatory checks. Once the
        /// background save has ended, successful or not, the activity finishes. Only a failure to
        /// fill the cache stops it earlier and keeps the screen open.
        /// </summary>
        void SaveIncompleteAudit()
        {
            string strAmbulance;

            //save the values :..
            try
            {
                SetCellDataToCache();
            }
            catch (Exception ex)
            {
                DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                showAlert("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                DataManager.Instance.ReportInsights(ex);
                return;
            }

            //fire and forget..
            DataManager.Instance.mCache.newRoomAudited = new AreaAudited
            {
                IsIncomplete = true,
                WardID = ViewModel.curWardID,
                WardAreaID = ViewModel.curWardArea.pkWardAreaId,
                AuditDate = DateTime.Now.Date.ToString()
            };



            strAmbulance = string.Empty;

            // The HUD shown here is hidden in the finally block below, on the UI thread.
            ShowHUD("Saving Questionnaire");

            #region //Save Audit Incomplete
            // The save runs off the UI thread. The work that follows it, hiding the HUD and
            // finishing, is posted back through RunOnUiThread.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The start time is written onto the first cached cell before the save, so a
                    // resumed audit can carry on with the original start time. This needs the
                    // cache to hold at least one cell.
                    DataManager.Instance.mCache.mCellsData.First().auditStartTime = auditStartTime;

                    bool success = ViewModel.SaveAuditIncomplete(null);
                    if (!success)
                    {
                        ShowAlertOk("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                    }
                }
                catch (Exception ex)
                {
                    DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    DataManager.Instance.ReportInsights(ex);

                    ShowAlertOk("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                }
                finally
                {
                    // Hiding the HUD is wrapped on its own, so an error there is logged and the
                    // activity still finishes.
                    RunOnUiThread(() =>
                    {

                        try
                        {
                            HideHUD();
                        }
                        catch (Exception ex)
                        {
                            DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                            DataManager.Instance.ReportInsights(ex);
                        }
                        finally
                        {
                            FinishActivity();
                        }
                    });
                }
            });
            #endregion

        }
        /// <summary>
        /// Completes the audit in three steps: it caches the cells, runs the mandatory checks on
        /// that cache, and only if they pass writes the audit in the background with the skip flag
        /// false and an empty skip reason.
        /// </summary>
        void SaveAudit()
        {
            try
            {
                SetCellDataToCache();
            }
            catch (Exception ex)
            {
                DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                showAlert("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                DataManager.Instance.ReportInsights(ex);
                return;
            }

            // Must follow SetCellDataToCache, since every check walks DataManager's cached cells.
            // A failed check has already shown its own alert, so this stops with the screen still
            // open.
            if (!checkMandadoryInput())
            {
                return;
            }

            string strAmbulance = string.Empty;

            ShowHUD("Saving Questionnaire");

            #region SaveCurentQuestionarie

            ThreadPool.QueueUserWorkItem(new WaitCallback((n) =>
            {
                // The end time is taken on the worker thread, right before the write, not when the
                // user confirmed.
                auditEndTime = DateTime.Now;
                // Both times ride on the first cached cell, the same place SaveIncompleteAudit
                // puts the start time.
                DataManager.Instance.mCache.mCellsData.First().auditStartTime = auditStartTime;
                DataManager.Instance.mCache.mCellsData.First().auditEndTime = auditEndTime;

                try
                {
                    int SlotId = ViewModel.SlotId;

                    // false marks this as a completed audit rather than a skip. The empty string
                    // is the skip reason, which SkipAudit fills in with the typed text.
                    bool success = DataManager.Instance.SaveCurentQuestionarie(ViewModel.curWardID,
                                                                               ViewModel.curWardArea.fkWardAreaFunctionalRiskCategoryId,
                                                                               SlotId, ViewModel.curWardArea.pkWardAreaId,
                                                                               false, strAmbulance,
                                                                               "", ViewModel.dueDate, ViewModel.curWardArea.areaName, ViewModel.AuditType);

                    if (!success)
                    {
                        showAlert("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                    }
                }
                catch (Exception ex)
                {
                    DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                    showAlert("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");

                    DataManager.Instance.ReportInsights(ex);
                }
                finally
                {
                    //fire and forget..
                    DataManager.Instance.mCache.newRoomAudited = new AreaAudited
                    {
                        bSkiped = false,
                        WardID = ViewModel.curWardID,
                        WardAreaID = ViewModel.curWardArea.pkWardAreaId,
                        AuditDate = DateTime.Now.Date.ToString()
                    };

                    // The activity finishes after any outcome of the write, once the audited-area
                    // record above has been set.
                    RunOnUiThread(() =>
                    {
                        try
                        {
                            HideHUD();
                        }
                        catch (Exception ex)
                        {
                            DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                            DataManager.Instance.ReportInsights(ex);
                        }
                        finally
                        {
                            FinishActivity();
                        }
                    });
                }
            }));
            #endregion
        }
        /// <summary>
        /// Asks for a skip reason in a dialog, then saves the area as skipped with that reason.
        /// Unlike SaveAudit, it runs no mandatory checks.
        /// </summary>
        void SkipAudit()
        {
            EditText CommentsBox;
            RoomQuestionnaireActivity activity = _Context as RoomQuestionnaireActivity;
            // The parent group only supplies layout parameters for the inflated view, which is not
            // attached to it because attachToRoot is false.
            ViewGroup viewGroup = activity.FindViewById<ViewGroup>(Resource.Id.mGeneric_Check);

            View view = LayoutInflater.From(_Context).Inflate(Resource.Layout.AlertView_RoomSkip, viewGroup, false);
            CommentsBox = view.FindViewById<EditText>(Resource.Id.txt_Comments);

            var alert = new SupportAlertDialog.Builder(this);
            alert.SetTitle(AppConfigurations.ApplicationTitle);
            alert.SetMessage(string.Format("Please enter give a reason why the {0} is not to be audited",
                                                Core.Localisation.LocalisationStrings["localisation_Area_key"]));
            alert.SetView(view); //add the skip room text..

            // A button set this way closes the dialog on any tap, so an empty reason only shows a
            // prompt and the user must start the skip again from the menu.
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                string strSkipped = CommentsBox.Text;

                //do the saving..
                if (!string.IsNullOrEmpty(strSkipped))
                {
                    try
                    {
                        SetCellDataToCache();
                    }
                    catch (Exception ex)
                    {
                        DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                        showAlert("Ops! Could not skip " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                        DataManager.Instance.ReportInsights(ex);
                        return;
                    }
                    //call is on the cache object..ie it was already set

                    string strAmbulance = string.Empty;

                    ShowHUD("Saving Questionnaire");

                    // Same background pattern as SaveAudit, but with the skip flag true and the
                    // typed reason. No start or end time is written onto the cached cells on this
                    // path.
                    ThreadPool.QueueUserWorkItem(new WaitCallback((n) =>
                    {

                        try
                        {
                            //save the values :..

                            int SlotId = ViewModel.SlotId;

                            bool success = DataManager.Instance.SaveCurentQuestionarie(ViewModel.curWardID,
                                                                                       ViewModel.curWardArea.fkWardAreaFunctionalRiskCategoryId,
                                                                                       SlotId, ViewModel.curWardArea.pkWardAreaId,
                                                                                       true, strAmbulance,
                                                                                       strSkipped,
                                                                                       ViewModel.dueDate,
                                                                                       ViewModel.curWardArea.areaName, ViewModel.AuditType);
                            if (!success)
                            {
                                showAlert("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                            }
                        }
                        catch (Exception ex)
                        {
                            DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                            showAlert("Ops! Could not save " + Core.Localisation.LocalisationStrings["localisation_Area_key"] + "! Full error description was saved at the Application Logs");
                            DataManager.Instance.ReportInsights(ex);
                        }
                        finally
                        {
                            //fire and forget..
                            DataManager.Instance.mCache.newRoomAudited = new AreaAudited
                            {
                                bSkiped = true,
                                WardID = ViewModel.curWardID,
                                WardAreaID = ViewModel.curWardArea.pkWardAreaId,
                                AuditDate = DateTime.Now.Date.ToString()
                            };

                            RunOnUiThread(() =>
                            {
                                try
                                {
                                    HideHUD();
                                }
                                catch (Exception ex)
                                {
                                    DataManager.Instance.saveErrorLog(ex.Message + "\n\n" + ex.StackTrace);
                                    DataManager.Instance.ReportInsights(ex);
                                }
                                finally
                                {
                                    FinishActivity();
                                }
                            });
                        }
                    }));
                }
                else
                {
                    showAlert("Please give a reson why the room is not to be audited.");
                }
            });
            //no..
            //do nothing
            alert.SetNegativeButton("Cancel", (senderAlert, args) =>
            {
                return;
            });

            Dialog alertDialog = alert.Create();
            alertDialog.Show();

        }
        /// <summary>
        /// Returns true only when the area may be completed. For area type id "8" the method always
        /// returns false after its prompt. The category checks run in order Domestic, Estates,
        /// Nursing, Environmental, Porters, Beds, and short-circuiting stops at the first failure,
        /// so one attempt shows at most one alert.
        /// </summary>
        public bool checkMandadoryInput()
        {
            if (ViewModel.curWardArea.fkAreaTypeId == "8")
            {
                showAlert("Please fill 'Ambulance Reg. No' field before saving ");
                return false;
            }

            if (!checkDomesticValues() ||
                            !checkEstatesValues() ||
                                !checkNursingValues() ||
                                    !checkEnvironmentalValues() ||
                                        !checkPortersValues() ||
                                            !checkBedsValues())
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// For each cached cell with its Beds failure expanded, at least one reason checkbox must
        /// be ticked. For example, a cell titled "Floor" with bBedsExpanted true and every checkbox
        /// false raises the alert naming "Floor" and returns false. Cells that are not expanded are
        /// never checked.
        /// </summary>
        public bool checkBedsValues()
        {
            foreach (var item in DataManager.Instance.mCache.mCellsData)
            {
                if (item.bBedsExpanted)
                {
                    //if none of the possible items are checked
                    if (!item.mBedsData.btnCheckBoxes.Any(x => x == true))
                    {
                        showAlert("Please give a reason for '" + item.strTitle + "' " + Core.Localisation.LocalisationStrings["localisation_Beds_key"] + " failure");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule as checkBedsValues, applied to each expanded cell's Porters checkboxes. The
        /// first cell with none ticked ends the scan.
        /// </summary>
        public bool checkPortersValues()
        {
            foreach (var item in DataManager.Instance.mCache.mCellsData)
            {
                if (item.bPortersExpanted)
                {
                    //if none of the possible items are checked
                    if (!item.mPortersData.btnCheckBoxes.Any(x => x == true))
                    {
                        showAlert("Please give a reason for '" + item.strTitle + "' " + Core.Localisation.LocalisationStrings["localisation_Porters_key"] + " failure");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule for the Environmental failure data. An empty cache passes.
        /// </summary>
        public bool checkEnvironmentalValues()
        {
            foreach (var item in DataManager.Instance.mCache.mCellsData)
            {
                if (item.bEnvironmentalExpanted)
                {
                    //if none of the possible items are checked
                    if (!item.mEnvironmentalData.btnCheckBoxes.Any(x => x == true))
                    {
                        showAlert("Please give a reason for '" + item.strTitle + "' " + Core.Localisation.LocalisationStrings["localisation_Environmental_key"] + " failure");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule for the Nursing failure data, alerting with that cell's title.
        /// </summary>
        public bool checkNursingValues()
        {
            foreach (var item in DataManager.Instance.mCache.mCellsData)
            {
                if (item.bNursingExpanted)
                {
                    //if none of the possible items are checked
                    if (!item.mNursingData.btnCheckBoxes.Any(x => x == true))
                    {
                        showAlert("Please give a reason for '" + item.strTitle + "' " + Core.Localisation.LocalisationStrings["localisation_Nursing_key"] + " failure");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule for the Domestic failure data. This is the first category checkMandadoryInput
        /// tests.
        /// </summary>
        public bool checkDomesticValues()
        {
            foreach (var item in DataManager.Instance.mCache.mCellsData)
            {
                if (item.bDomesticExpanted)
                {
                    //if none of the possible items are checked
                    if (!item.mDomesticData.btnCheckBoxes.Any(x => x == true))
                    {
                        showAlert("Please give a reason for '" + item.strTitle + "' " + Core.Localisation.LocalisationStrings["localisation_Domestic_key"] + " failure");
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same rule for the Estates failure data, tested second by checkMandadoryInput.
        /// </summary>
        public bool checkEstatesValues()
        {
            foreach (var item in DataManager.Instance.mCache.mCellsData)
            {
                if (item.bEstatesExpanted)
                {
                    //if none of the possible items are checked
                    if (!item.mEstatesData.btnCheckBoxes.Any(x => x == true))
                    {
                        showAlert("Please give a reason for '" + item.strTitle + "' " + Core.Localisation.LocalisationStrings["localisation_Estates_key"] + " failure");
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Static holder shared by every instance. Within this class only _dir is assigned, by
        /// CreateDirectoryForPictures.
        /// </summary>
        public static class App
        {
            public static File _file;
            public static File _dir;
            public static Bitmap bitmap;
            public static Guid imageId;
        }
        /// <summary>
        /// Builds the public Pictures directory path with a ZenlaTro subfolder. Mkdirs also creates
        /// any missing parents, and its boolean result is ignored.
        /// </summary>
        void CreateDirectoryForPictures()
        {
            App._dir = new File(
                global::Android.OS.Environment.GetExternalStoragePublicDirectory(
                    global::Android.OS.Environment.DirectoryPictures), "ZenlaTro");
            if (!App._dir.Exists())
            {
                App._dir.Mkdirs();
            }
        }

        /// <summary>
        /// True when at least one activity answers the image capture intent with the default
        /// category. A null list counts as none.
        /// </summary>
        bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            var availableActivities = PackageManager.QueryIntentActivities(intent, global::Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }
        /// <summary>
        /// Looks up the file path column for a content URI by querying that one column and reading
        /// it from the first row.
        /// </summary>
        public String GetRealPathFromURI(global::Android.Net.Uri contentUri)
        {
            String[] proj = { MediaStore.Images.Media.InterfaceConsts.Data };
            ICursor cursor = this.ManagedQuery(contentUri, proj, null, null, null);
            int column_index = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
            cursor.MoveToFirst();
            return cursor.GetString(column_index);
        }
        /// <summary>
        /// Only forwards to the base class; no request code is handled here.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
        }

        /// <summary>
        /// One helper per activity, reused by every capture started from the evidence popups.
        /// </summary>
        MediaCaptureHelper mMediaCaptureHelper = new MediaCaptureHelper();

        /// <summary>
        /// Captures one photo for the question and category the evidence adapter was built for. The
        /// photo is stored, its id is linked to that question's cell, and it is added to the open
        /// evidence list so it shows without reopening the popup.
        /// </summary>
        internal async Task DisplayMediaPicker(EvidenceImageAdapter TheEvidenceAdapter, QuestionnaireItemHolder ViewHolder)
        {
            int QuestionIndex = TheEvidenceAdapter.QuestionIndex;
            int CategoryId = TheEvidenceAdapter.CategoryId;

            //Evidence Capture

            if (!IsPermitionGranded(1) || !IsPermitionGranded(0) || !IsPermitionGranded(6) || !IsPermitionGranded(5))
            {
                // If any of the four permissions checked above is missing, this dialog is shown
                // and the method returns without calling the capture helper.
                var alert = new AlertDialog.Builder(_Context);
                alert.SetTitle(AppConfigurations.ApplicationTitle);
                alert.SetMessage("Permissions need to use this feature.");
                alert.SetPositiveButton("Grand Access", (senderAlert, args) =>
                {
                    return;
                });
                alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                {
                    return;
                });
                Dialog alertDialog = alert.Create();
                alertDialog.Show();
                return;
            }

            // Awaits the capture dialog. A null result, or one without image data, leaves the
            // stored evidence and the adapters unchanged.
            MediaParams result = await mMediaCaptureHelper.DisplayCaptureDialog(this, CategoryId, QuestionIndex);
            if (result != null && !string.IsNullOrEmpty(result.ImageData_Base64))
            {
                // The question is found by the index echoed back in the result. Its pkElementId
                // must be a numeric string because int.Parse throws otherwise, and the ward and
                // area ids below have the same requirement.
                int questionId = int.Parse(_adapter.Items.ElementAt(result.QuestionIndex).pkElementId);

                ImageEvidence theImage = new ImageEvidence
                {
                    Id = Guid.NewGuid(),
                    Data = result.ImageData_Base64,
                    ImageName = result.ImageName,
                    CapturedDate = DateTime.Now,
                    WardId = int.Parse(ViewModel.curWardID),
                    AreaId = int.Parse(ViewModel.curWardArea.pkWardAreaId),
                    QuestionType = result.CategoryId,
                    QuestionId = questionId
                };


                // The image is stored first, then linked by id to the cell, so
                // ShowCaptureEvidencePopup later finds it through GetCellImages and
                // GetImageEvidence.
                ViewModel.SaveEvidenceImage(theImage);
                _adapter.AttachImageToCell(result.QuestionIndex, result.CategoryId, theImage.Id);

                //Add To the adapter too..
                CheckBox_ListItem AdapterItem = new CheckBox_ListItem
                {
                    Title = theImage.CheckItemName,
                    pkItemId = theImage.Id,
                    Container = theImage
                };
                // Appending to the open popup's adapter and notifying it makes the new photo
                // appear at once.
                TheEvidenceAdapter.Items.Add(AdapterItem);
                TheEvidenceAdapter.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Shows one advisory comment slot for each category whose flag on the question converts to
        /// false, in a fixed order: Domestic 1, Estates 2, Nursing 3, Environmental 4, Porters 5,
        /// Beds 6. A stored comment of that type is reused with its localised name; otherwise an
        /// empty slot gets a new id. For example, with IsDomestic true and the other five false,
        /// slots for types 2 to 6 are shown.
        /// </summary>
        public void ShowCompimentaryCommentsPopup(int QuestionIndex, QuestionnaireItemHolder ViewHolder)
        {
            View layout = LayoutInflater.Inflate(Resource.Layout.ItemSelectionView, null);
            var ItemSelectionView = layout.FindViewById<ItemSelectionView>(Resource.Id.view);
            if (ItemSelectionView == null)
                return;

            QuestionTextValues Question = _adapter.Items.ElementAt(QuestionIndex);

            string pkElementId = Question.pkElementId;

            // Each SingleOrDefault below throws if two stored comments for this question share one
            // TypeId.
            var Comments = ViewModel.GetComplimentaryComments(int.Parse(pkElementId));


            List<ComplimentaryComments> list = new List<ComplimentaryComments>();




            if (!Convert.ToBoolean(Question.IsDomestic))
            {
                var TypeName = Core.Localisation.LocalisationStrings["localisation_Domestic_key"];

                int TypeId = 1;
                var stuff = Comments.SingleOrDefault(x => x.TypeId == TypeId);
                if (stuff != null)
                {
                    stuff.TypeName = TypeName;
                    list.Add(stuff);
                }
                else
                {
                    list.Add(new ComplimentaryComments() { TypeName = TypeName, TypeId = TypeId, Id = Guid.NewGuid() });
                }
            }

            if (!Convert.ToBoolean(Question.IsEstates))
            {
                var TypeName = Core.Localisation.LocalisationStrings["localisation_Estates_key"];

                int TypeId = 2;
                var stuff = Comments.SingleOrDefault(x => x.TypeId == TypeId);
                if (stuff != null)
                {
                    stuff.TypeName = TypeName;
                    list.Add(stuff);
                }
                else
                {
                    list.Add(new ComplimentaryComments() { TypeName = TypeName, TypeId = TypeId, Id = Guid.NewGuid() });
                }

            }

            if (!Convert.ToBoolean(Question.IsNursing))
            {
                var TypeName = Core.Localisation.LocalisationStrings["localisation_Nursing_key"];

                int TypeId = 3;
                var stuff = Comments.SingleOrDefault(x => x.TypeId == TypeId);
                if (stuff != null)
                {
                    stuff.TypeName = TypeName;
                    list.Add(stuff);
                }
                else
                {
                    list.Add(new ComplimentaryComments() { TypeName = TypeName, TypeId = TypeId, Id = Guid.NewGuid() });
                }
            }

            if (!Convert.ToBoolean(Question.IsEnvironmental))
            {
                var TypeName = Core.Localisation.LocalisationStrings["localisation_Environmental_key"];

                int TypeId = 4;
                var stuff = Comments.SingleOrDefault(x => x.TypeId == TypeId);
                if (stuff != null)
                {
                    stuff.TypeName = TypeName;
                    list.Add(stuff);
                }
                else
                {
                    list.Add(new ComplimentaryComments() { TypeName = TypeName, TypeId = TypeId, Id = Guid.NewGuid() });
                }
            }

            if (!Convert.ToBoolean(Question.IsPorters))
            {
                var TypeName = Core.Localisation.LocalisationStrings["localisation_Porters_key"];

                int TypeId = 5;
                var stuff = Comments.SingleOrDefault(x => x.TypeId == TypeId);
                if (stuff != null)
                {
                    stuff.TypeName = TypeName;
                    list.Add(stuff);
                }
                else
                {
                    list.Add(new ComplimentaryComments() { TypeName = TypeName, TypeId = TypeId, Id = Guid.NewGuid() });
                }
            }

            if (!Convert.ToBoolean(Question.IsBeds))
            {
                var TypeName = Core.Localisation.LocalisationStrings["localisation_Beds_key"];

                int TypeId = 6;
                var stuff = Comments.SingleOrDefault(x => x.TypeId == TypeId);
                if (stuff != null)
                {
                    stuff.TypeName = TypeName;
                    list.Add(stuff);
                }
                else
                {
                    list.Add(new ComplimentaryComments() { TypeName = TypeName, TypeId = TypeId, Id = Guid.NewGuid() });
                }
            }

            var listBoxList = ItemSelectionView.GetCheckboxItems<ComplimentaryComments, Guid>(list, default(Guid));



            inputMethodManager = (InputMethodManager)GetSystemService(Context.InputMethodService);

            var mAdapter = new ComplimentaryCommentsAdapter(listBoxList, this, inputMethodManager);


            // Edits reach storage through this handler as the adapter raises them, not through the
            // Close button.
            mAdapter.OnComplimentaryCommentsSave += ComplimentaryAdapter_OnComplimentaryCommentsSave;
            mAdapter.pkElementId = pkElementId;

            ItemSelectionView.SetCustomAdapter(mAdapter);
            ItemSelectionView.SetAdapterItems(listBoxList);
            ItemSelectionView.SetTitle("Advisory Comments");

            var dialog = new SupportAlertDialog.Builder(this);
            // Not cancelable, so the popup can only be left through the Close button and the
            // refresh it runs.
            dialog.SetCancelable(false);
            dialog.SetView(layout);
            // Assigned to the Dialog member, which the Close handler below dismisses.
            Dialog = dialog.Create();

            ItemSelectionView.ButtonChoose.Click += (sender, e) =>
            {
                // Comments are read again from storage, so the flag matches what the save handler
                // actually kept or deleted. The question's cell is then redrawn.
                var updatedComments = ViewModel.GetComplimentaryComments(int.Parse(pkElementId));

                Question.HasAdvisoryComments = updatedComments.Any() ? true : false;

                _adapter.NotifyItemChanged(QuestionIndex);

                Dialog.Dismiss();
            };

            ItemSelectionView.ButtonChoose.Text = "Close";
            ItemSelectionView.ButtonCancel.Visibility = ViewStates.Gone;

            Dialog.Show();
            // Cleared after Show because an AlertDialog whose view had no text input at creation
            // gets these flags, which keep the keyboard from opening for the comment boxes.
            // StateVisible then asks for it to open.
            Dialog.Window.ClearFlags(WindowManagerFlags.AltFocusableIm | WindowManagerFlags.NotFocusable);
            Dialog.Window.SetSoftInputMode(SoftInput.AdjustResize | SoftInput.StateVisible);
        }

        /// <summary>
        /// Null, empty or whitespace-only text deletes the comment with that id, so clearing a box
        /// removes its record; for example, "  " trims to "" and is deleted. Any other text is
        /// saved under the same id with this ward, area and slot, so each save for one slot carries
        /// one id.
        /// </summary>
        private void ComplimentaryAdapter_OnComplimentaryCommentsSave(ComplimentaryCommentsAdapter.ComplimentaryCommentsSave_EventArgs e)
        {
            if (string.IsNullOrEmpty(e.Comments?.Trim()))
            {
                ViewModel.DeleteComplimentaryComments(e.Id);
            }
            else
            {
                ComplimentaryComments itemToSave = new ComplimentaryComments();
                itemToSave.Id = e.Id;
                itemToSave.Comments = e.Comments;
                itemToSave.TypeId = e.TypeId;
                itemToSave.WardId = int.Parse(ViewModel.curWardID);
                itemToSave.AreaId = int.Parse(ViewModel.curWardArea.pkWardAreaId);
                itemToSave.pkElementId = e.pkElementId;
                itemToSave.SlotId = ViewModel.SlotId;
                ViewModel.SaveComplimentaryComments(itemToSave);
            }
        }

        /// <summary>
        /// Passes straight through to the view model for the given question's comments.
        /// </summary>
        internal void ClearAdvisoryCommentsForQestion(string pkElementId)
        {
            ViewModel.ClearAdvisoryCommentsForQestion(pkElementId);
        }

        /// <summary>
        /// Lists the photos already linked to this question and category, after a blank leading
        /// entry, and lets new ones be captured into the same list.
        /// </summary>
        public void ShowCaptureEvidencePopup(int QuestionIndex, int CategoryId, QuestionnaireItemHolder ViewHolder)
        {
            View layout = LayoutInflater.Inflate(Resource.Layout.ItemSelectionView, null);
            var ItemSelectionView = layout.FindViewById<ItemSelectionView>(Resource.Id.view);
            if (ItemSelectionView == null)
                return;

            List<Guid> ExistingImagesList = _adapter.GetCellImages(QuestionIndex, CategoryId);

            // Only stored images whose id is linked to the cell are kept. Linked ids with no
            // stored image are dropped.
            IEnumerable<ImageEvidence> images = ViewModel.GetImageEvidence().Where(x => ExistingImagesList.Any(y => y == x.Id));
            List<CheckBox_ListItem> listBoxList;

            var WorkingList = new List<ImageEvidence>();

            WorkingList.Add(new ImageEvidence()); //for pickItemID..
            WorkingList.AddRange(images);

            listBoxList = ItemSelectionView.GetCheckboxItems<ImageEvidence, Guid>(WorkingList, default(Guid));


            var mAdapter = new EvidenceImageAdapter(this);

            mAdapter.CategoryId = CategoryId;
            mAdapter.QuestionIndex = QuestionIndex;

            // The capture writes back into this same adapter, which is how new photos appear in
            // the open popup.
            mAdapter.CaptureClick += (e, n) =>
            {
                DisplayMediaPicker(mAdapter, null);
            };

            ItemSelectionView.SetCustomAdapter(mAdapter);
            ItemSelectionView.SetAdapterItems(listBoxList);
            ItemSelectionView.SetTitle("Evidence");

            var dialog = new SupportAlertDialog.Builder(this);
            dialog.SetCancelable(false);
            dialog.SetView(layout);
            Dialog = dialog.Create();

            ItemSelectionView.ButtonChoose.Click += (sender, e) =>
            {
                Dialog.Dismiss();
            };

            ItemSelectionView.ButtonChoose.Text = "Close";
            ItemSelectionView.ButtonCancel.Visibility = ViewStates.Gone;

            Dialog.Show();
        }

        /// <summary>
        /// Deletes the stored evidence record with this id through the view model.
        /// </summary>
        public void DiscardImage(Guid Id)
        {
            ViewModel.DeleteEvidenceWithId(Id);
        }

        /// <summary>
        /// Builds the dialog inside RunOnUiThread, so the worker threads in the save paths can call
        /// it directly.
        /// </summary>
        void showAlert(string msg)
        {
            RunOnUiThread(() =>
            {
                var alert = new SupportAlertDialog.Builder(_Context);
                alert.SetTitle(AppConfigurations.ApplicationTitle);
                alert.SetMessage(msg);
                alert.SetPositiveButton("OK", (senderAlert, args) =>
                {
                    return;
                });

                Dialog alertDialog = alert.Create();
                alertDialog.Show();
            });
        }

        /// <summary>
        /// One confirmation serves both Save and Skip. On Yes, Skip opens a second dialog for the
        /// reason, while Save goes straight to the checks and the write. Cancel leaves everything
        /// as it was.
        /// </summary>
        void ShowSaveSkipAlert(bool IsSave)
        {
            RunOnUiThread(() =>
            {
                var alert = new SupportAlertDialog.Builder(_Context);
                alert.SetTitle(AppConfigurations.ApplicationTitle);
                alert.SetMessage("This action will complete the Audit and you will not be able to perform any future edits.\n\nContinue?");
                alert.SetPositiveButton("Yes", (senderAlert, args) =>
                {
                    if (IsSave)
                    {
                        SaveAudit();
                    }
                    else
                    {
                        SkipAudit();
                    }

                });
                alert.SetNegativeButton("Cancel", (senderAlert, args) =>
                {
                    return;
                });

                Dialog alertDialog = alert.Create();
                alertDialog.Show();
            });
        }



        public int PickImageId = 909090;
    }
}
