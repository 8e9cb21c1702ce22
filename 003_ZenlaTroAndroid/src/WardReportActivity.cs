/*
 * Shows a ward audit report in a WebView with a scoring header above it. OnCreate copies the
 * intent extras into the view model, binds the views and starts LoadWebViewData. That method does
 * the data work on a background task: it looks up the ward, runs SetupData on the compressed
 * report bytes, loads the areas and builds the HTML tables. It then fills the WebView and the
 * score, rating and auditor labels on the UI thread. The static HTML cache is emptied in OnCreate
 * and nulled on back. In preview mode a Discard menu item can delete the audit after the user
 * confirms.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using ZenlaTro.Core;
using eCAM.Core.Models;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Java.Util;
using Android.Graphics.Drawables;
using System.IO;
using Me.QuaviZo.MaterialRatingBarLib;
using static Android.Widget.TextView;
using Android.Graphics;

namespace ZenlaTro.Android
{
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.KeyboardHidden)]
    public class WardReportActivity : ActivityContoller<WardReportViewModel>
    {
        /// <summary>
        /// Static, so it is shared by every instance of this activity; getInterfaceViews reassigns
        /// it on each OnCreate.
        /// </summary>
        static WebView webView { get; set; }
        /// <summary>
        /// Replaced in OnCreate by the "mReport" extra, which is null when that extra is absent,
        /// and then handed to ViewModel.SetupData.
        /// </summary>
        private byte[] mReportCompressed = new byte[] { };

        /// <summary>
        /// Static page cache. OnCreate empties it so each launch rebuilds the page, and
        /// LoadWebViewData only builds it while it is empty. The value "{ERROR}" triggers an error
        /// dialog.
        /// </summary>
        private static string HTML { get; set; }
        LinearLayout ScoringContainer { get; set; }
        MaterialRatingBar StarRatingBar { get; set; }
        TextView StarRating_NumStars { get; set; }
        TextView WardName_TextView { get; set; }
        TextView FactionalRiskCategory_TextView { get; set; }
        TextView TargetScore_TextView { get; set; }
        TextView OverallScore_TextView { get; set; }
        TextView AuditorName_TextView { get; set; }
        TextView AuditDate_TextView { get; set; }
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.WardReportLayout);
            // Defaults to read-only when the caller does not pass the flag.
            ViewModel.ReadOnly = Intent.GetBooleanExtra("ReadOnly", true);

            // A missing "curDueDate" gives 0 ticks, which becomes DateTime.MinValue rather than
            // failing.
            var dueDateTicks = Intent.GetLongExtra("curDueDate", 0);
            DateTime date1 = new DateTime(dueDateTicks);
            ViewModel.curDueDate = date1;

            ViewModel.curWardID = Intent.GetStringExtra("curWardID");
            ViewModel.AuditType = Intent.GetStringExtra("AuditType");
            ViewModel.currentWardName = Intent.GetStringExtra("currentWardName");
            // Together with curWardID and AuditType, this picks the stored report when SetupData
            // leaves mReport null.
            ViewModel.SlotId = Intent.GetIntExtra("SlotId", 0);
            ViewModel.PreviewMode = Intent.GetBooleanExtra("PreviewMode", false);
            mReportCompressed = Intent.GetByteArrayExtra("mReport");
            HTML = string.Empty;

            // The views must be bound before LoadWebViewData runs, because it hides
            // ScoringContainer straight away.
            getInterfaceViews();
            ShowHUD("Loading Please wait");
            // Prevents a second load from starting while one is in progress; IsBusy is set at the
            // start of LoadWebViewData and cleared when it finishes or faults.
            if (ViewModel.IsBusy)
                return;
            // This continuation runs only when the load task faults, and it clears the busy flag
            // and leaves the screen. The success path handles its own UI updates inside
            // LoadWebViewData.
            LoadWebViewData().ContinueWith(t => RunOnUiThread(() =>
            {
                ViewModel.IsBusy = false;
                PopToRoot("Ops something went wrong, please contact support.");
                HideHUD();
            }), TaskContinuationOptions.OnlyOnFaulted);
        }

        public override void UpdateHeader()
        {

        }

        public async Task LoadWebViewData()
        {
            ViewModel.IsBusy = true;
            ViewModel.IsAndroid = true;
            // Used as the base URL for the WebView, so image names in the generated HTML resolve
            // relative to this pictures folder.
            Java.IO.File imagesDir = new Java.IO.File(global::Android.OS.Environment.GetExternalStoragePublicDirectory(global::Android.OS.Environment.DirectoryPictures), "CleaningScedule");

            // Kept hidden until the scores and rating have been filled in.
            ScoringContainer.Visibility = global::Android.Views.ViewStates.Invisible;

            bool SetupSuccess = false;
            Ward CurWard = null;

            // CurWard and SetupSuccess are captured locals that are set here and read afterwards
            // in the UI block.
            await Task.Run(() =>
            {
                CurWard = DataManager.Instance.getWardByID(ViewModel.curWardID);
                SetupSuccess = ViewModel.SetupData(mReportCompressed);

                // Stays 0 when the ward or its risk category is missing, and is passed to
                // getWardReportTables.
                decimal TargetScore = 0;
                if (CurWard != null)
                {
                    var RiskCat = ViewModel.GetRiskCategory(CurWard.fkFunctionalRiskCategoryId);
                    if (RiskCat != null)
                        TargetScore = Convert.ToDecimal(RiskCat.TargetScore);
                }

                // Outside preview mode a failed setup skips the rest of the work, and the UI block
                // then pops back to the root with a message.
                if (!SetupSuccess && !ViewModel.PreviewMode)
                {
                    HideHUD();
                    return;
                }


                // When no report came from the intent bytes outside preview, the saved report is
                // fetched by ward, audit type and slot.
                ViewModel.LoadWardAreas();
                if (ViewModel.mReport == null && !ViewModel.PreviewMode)
                    ViewModel.mReport = DataManager.Instance.getWardReportByIDandAuditType(ViewModel.curWardID, ViewModel.AuditType, ViewModel.SlotId);

                // This runs after the mReport fallback because getImagePaths reads
                // mReport.ImagesNames.
                if (string.IsNullOrEmpty(HTML))
                    HTML = ViewModel.getWardReportTables(getImagePaths(), TargetScore);
            }
            );

            this.RunOnUiThread(() =>
            {
                if (!SetupSuccess && !ViewModel.PreviewMode)
                {
                    PopToRoot("Ops something went wrong, please contact support.");
                    HideHUD();
                    return;
                }

                // Looked up again because the TargetScore computed inside the task is local to
                // that lambda; a missing ward or category gives a target score of 0.
                var TargetCat = CurWard != null ? ViewModel.GetRiskCategory(CurWard.fkFunctionalRiskCategoryId) : null;
                decimal TargetScore = TargetCat != null ? Convert.ToDecimal(TargetCat.TargetScore) : 0;
                // For example, a target score of 85 gives "85%".
                string TargetScoreString = String.Format("{0}%", TargetScore);

                var StarRatingThreshold = DataManager.Instance.mDBManager.GetItems<StarRatingThreshold, long>();
                var OverallScore = ViewModel.GetWardOverallScore(TargetScore);
                var StarRatingResult = ViewModel.GetWardStarRating(TargetCat, StarRatingThreshold);

                // The dialog does not stop the method, so the page and labels below are still
                // filled.
                if (HTML.Equals("{ERROR}"))
                {
                    var builder = new AlertDialog.Builder(this);
                    builder.SetTitle(AppConfigurations.ApplicationTitle);
                    builder.SetMessage("Error while opening room!");
                    builder.SetPositiveButton("OK", delegate (Object senderAlert, DialogClickEventArgs args)
                    {
                        return;
                    });
                    var dialog = builder.Create();
                    dialog.Show();
                }

                webView.LoadDataWithBaseURL(imagesDir.AbsolutePath, HTML, "text/html", "UTF-8", "");
                WardName_TextView.Text = String.Format(CurWard != null ? CurWard.wardName : "");
                AuditDate_TextView.SetText(GetAttributed_ColoredBoldTitleWithDetails("Auditor Date:", ViewModel.mReport.AuditDate, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Black, true), BufferType.Spannable);
                AuditorName_TextView.SetText(GetAttributed_ColoredBoldTitleWithDetails("Auditor Name:", ViewModel.mReport.AuditorName, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Black, true), BufferType.Spannable);
                TargetScore_TextView.SetText(GetAttributed_ColoredBoldTitleWithDetails("Target Score:", TargetScoreString, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Black, true), BufferType.Spannable);
                FactionalRiskCategory_TextView.SetText(GetAttributed_ColoredBoldTitleWithDetails("Functional Risk Category:", TargetCat != null ? TargetCat.typeDescription : "N/A", global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Black, true), BufferType.Spannable);
                // The pass result picks the colours: a pass uses black with a green of (141, 182,
                // 0), and a fail uses red with black.
                if (OverallScore.Pass)
                    OverallScore_TextView.SetText(GetAttributed_ColoredBoldTitleWithDetails("Overall Score:", OverallScore.ScoreString, global::Android.Graphics.Color.Black, global::Android.Graphics.Color.Rgb(141, 182, 0), true, true), BufferType.Spannable);
                else
                    OverallScore_TextView.SetText(GetAttributed_ColoredBoldTitleWithDetails("Overall Score:", OverallScore.ScoreString, global::Android.Graphics.Color.Red, global::Android.Graphics.Color.Black, true, true), BufferType.Spannable);


                // Passing false to SetProgress sets the value without animation.
                if (StarRatingBar != null)
                    StarRatingBar.SetProgress(StarRatingResult.StarRatingValue, false);
                StarRating_NumStars.Text = StarRatingResult.StarRatingDescription;

                ScoringContainer.Visibility = global::Android.Views.ViewStates.Visible;

                ViewModel.IsBusy = false;
                HideHUD();
            }
            );

        }

        public override void getInterfaceViews()
        {
            base.getInterfaceViews();

            // FindViewById returns null for any id that the layout does not contain.
            webView = FindViewById<WebView>(Resource.Id.wardReportWebView);
            ScoringContainer = FindViewById<LinearLayout>(Resource.Id.ScoringContainer);
            StarRatingBar = FindViewById<MaterialRatingBar>(Resource.Id.StarRatingBar);
            StarRating_NumStars = FindViewById<TextView>(Resource.Id.StarRating_NumStars);
            WardName_TextView = FindViewById<TextView>(Resource.Id.WardName_TextView);
            FactionalRiskCategory_TextView = FindViewById<TextView>(Resource.Id.FactionalRiskCategory_TextView);
            TargetScore_TextView = FindViewById<TextView>(Resource.Id.TargetScore_TextView);
            OverallScore_TextView = FindViewById<TextView>(Resource.Id.OverallScore_TextView);
            AuditorName_TextView = FindViewById<TextView>(Resource.Id.AuditorName_TextView);
            AuditDate_TextView = FindViewById<TextView>(Resource.Id.AuditDate_TextView);
            // Sets the bar up as a display of five whole stars that the user cannot change.
            StarRatingBar.Rating = 0.0f;
            StarRatingBar.StepSize = 1.0f;
            StarRatingBar.NumStars = 5;
            StarRatingBar.Enabled = false;
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            // The Discard action is offered only in preview mode.
            if (ViewModel.PreviewMode)
                this.MenuInflater.Inflate(Resource.Menu.WardReportActions, menu);
            return base.OnCreateOptionsMenu(menu);
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // An item with no title is treated the same as pressing back.
            if (item.TitleFormatted == null)
            {
                OnBackPressed();
                return true;
            }

            var ItemTitle = item.TitleFormatted.ToString();

            // Items are matched by their title text, and any title other than "Discard" goes back.
            switch (ItemTitle)
            {
                case "Discard":
                    DiscardAuidit();
                    break;
                default:
                    OnBackPressed();
                    break;
            }

            return true;
        }

        private void DiscardAuidit()
        {
            // Discarding is refused while a load is still running.
            if (ViewModel.IsBusy)
                return;

            string Title = "Are you sure you want to discard this audit?\n\nThis action will delete all user data for this audit including room rectifications.";
            // This is handed to ShowAlertOKWithAction together with the warning text. Result.Ok
            // with an empty intent tells the caller that the audit was discarded.
            Action DiscardAudit = () =>
            {
                ViewModel.DiscardAudit();
                SetResult(Result.Ok, new Intent());
                Finish();
            };
            ShowAlertOKWithAction(Title, DiscardAudit);
        }

        public override void OnBackPressed()
        {
            // Clears the static cache so a later launch does not reuse this page.
            HTML = null;
            Finish();
        }

        private List<string> getImagePaths()
        {
            var result = new List<string>();

            // Preview mode has no saved report images, so an empty list is returned.
            if (ViewModel.PreviewMode)
                return result;

            // Depends on mReport being set, which LoadWebViewData does before it calls this
            // method.
            return ViewModel.mReport.ImagesNames;
        }
    }
}
