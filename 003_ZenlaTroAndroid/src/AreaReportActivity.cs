/*
 * Shows the report for one area as HTML in a web view. OnCreate copies the due date, audit type,
 * slot, row index and area bytes from the intent into the view model, lets SetupData accept or
 * reject the area, binds the web view, then asks the view model for the markup. A rejected area
 * calls PopToRoot with a message and stops there. The web view and markup are static, so every
 * instance shares them and each OnCreate replaces them.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using ZenlaTro.Core;
using Java.IO;
using Environment = Android.OS.Environment;
using Android.Content;
using Android.Widget;
using Android.Webkit;

namespace ZenlaTro.Android
{
    /// <summary>
    /// Rotation and screen-size changes don't recreate the activity, so the report is not rebuilt
    /// when the device turns.
    /// </summary>
    [Activity(ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class AreaReportActivity : ActivityContoller<AreaReportViewModel>
    {
        static WebView webView { get; set; }
        static string HTML { get; set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.AreaReport);
            long dueDateLong = Intent.GetLongExtra("curDueDate", 0);
            // The extra holds ticks; a missing extra gives 0, which becomes DateTime.MinValue.
            DateTime curDueDate = new DateTime(dueDateLong);
            ViewModel.dueDate = curDueDate;
            ViewModel.AuditType = Intent.GetStringExtra("AuditType");
            ViewModel.SlotId = Intent.GetIntExtra("SlotId", 0);

            int RowIndex = Intent.GetIntExtra("RowIndex", 0);
            ViewModel.curAreaIndex = RowIndex;
            var curWardArea = Intent.GetByteArrayExtra("curWardArea");

            if (!ViewModel.SetupData(curWardArea))
            {
                PopToRoot("Ops something went wrong, please contact support.");
                return;
            }
            HTML = String.Empty;
            
            getInterfaceViews();
            if (string.IsNullOrEmpty(HTML))
            {
                ViewModel.IsAndroid = true;
                
                try
                {
                    HTML = ViewModel.getTitlesString();
                }
                catch (Exception)
                {
                    // Any exception is replaced by a short inline error page, so the web view
                    // still gets markup to show.
                    HTML = "<br/><br/> Error while generating Report <br/><br/> ";
                }

                // The alert is added on top; the "{ERROR}" text itself is still loaded into the
                // web view below.
                if (HTML.Equals("{ERROR}"))
                {
                    AlertDialog.Builder builder = new AlertDialog.Builder(this);
                    builder.SetTitle(AppConfigurations.ApplicationTitle);
                    builder.SetMessage(String.Format("Error while opening {0}!", Localisation.LocalisationStrings["localisation_Area_key"]));
                    builder.SetPositiveButton("OK", (senderAlert, args) =>
                    {
                        return;
                    });
                    Dialog dialogAlert = builder.Create();
                    dialogAlert.Show();
                }
                
            }
            // With the public Pictures/ZenlaTro folder as the base URL, a relative name in the
            // markup such as img.jpg is looked up in that folder.
            File PicturesDirectory = new File(Environment.GetExternalStoragePublicDirectory(Environment.DirectoryPictures), "ZenlaTro");
            webView.LoadDataWithBaseURL("file://" + PicturesDirectory.AbsolutePath + "/", HTML, "text/html", "UTF-8", "");
        }

        public override void getInterfaceViews()
        {
            base.getInterfaceViews();
            webView = FindViewById<WebView>(Resource.Id.webView);
        }

        /// <summary>
        /// Any menu item, including the up arrow, closes the report; returning true marks the
        /// selection handled.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int itemId = item.ItemId;
            Finish();
            return true;
        }

    }
}
