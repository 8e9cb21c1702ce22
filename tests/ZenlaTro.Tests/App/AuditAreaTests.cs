using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Xunit;
using ZenlaTro.Core;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// Auditing an area of Theatre Recovery (ward 1004, always due this week): its Bed Bay
    /// questions are Floor (Housekeeping), Walls and ceiling (Estates), Patient bed (Nursing), Hand
    /// hygiene and Mattress.
    /// </summary>
    public class AuditAreaTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn server;

        public AuditAreaTests(ServerStandIn server)
        {
            this.server = server;
        }

        AppSession OpenAreas(params string[] settings) => OpenAreas(server, settings);

        /// <summary>Logs in on a prepared phone (after setting what a build would set) and opens Theatre Recovery's areas.</summary>
        internal static AppSession OpenAreas(ServerStandIn server, params string[] settings)
        {
            var app = BrowseTests.PreparedPhone(server);
            foreach (var setting in settings)
                app.Do("set " + setting);
            LoginTests.Login(app, "asmith", "Audit2024!");
            app.WaitFor("== ZoneActivity");
            app.Do("item my_recycler_view 1");
            app.Do("item my_recycler_view 1");
            app.Do("item my_recycler_view 1");
            Assert.Contains("== AreasViewActivity", app.Do("item my_recycler_view 0"));
            return app;
        }

        /// <summary>Fails Floor with its first action and a comment, and Walls with its action and an action comment.</summary>
        internal static void AnswerWithFails(AppSession app)
        {
            Assert.Contains("== RoomQuestionnaireActivity", app.Do("item my_recycler_view 1"));
            app.Do("item my_recycler_view 0 DomesticButton");
            app.Do("item DomesticActionsList 0 ActiveToggle");
            app.Do("type CommentsBoxDomestic Sticky floor by the bed");
            app.Do("item my_recycler_view 1 EstatesButton");
            app.Do("item EstatesActionsList 0 ActiveToggle");
            Assert.Contains("Add a comment for action \"Report damage to Estates\" ?", app.Do("item EstatesActionsList 0 CommentButton"));
            app.Do("type contentEditText Crack above the window");
            app.Do("dialog OK");
        }

        internal static string Complete(AppSession app, string menu = "Save")
        {
            Assert.Contains("This action will complete the Audit", app.Do("menu " + menu));
            return app.Do("dialog Yes");
        }

        [Fact]
        public void AnAreaIsAnsweredAndCompleted()
        {
            using (var app = OpenAreas())
            {
                AnswerWithFails(app);
                string screen = app.Do("show");
                Assert.Contains("DomesticButton \"Fail\"", screen);
                Assert.Contains("EstatesButton \"Fail\"", screen);
                Assert.Contains("NursingButton \"Pass\"", screen);
                Complete(app);
                screen = app.WaitFor("== AreasViewActivity");
                Assert.Contains("FR1 Very High Risk - 2 Areas (1 of 2 minimum to be audited)", screen);
                BrowseTests.AssertItem(screen, "iconStatus @drawable/icon_status_audited\\s+TextView itemTitle \"Recovery Bay 1 - TR-B1\"\\s+ImageView iconArrow\\s+TextView LastCompleted_TextView \"Last Audit: " + DateTime.Today.ToString("dd/MM/yyyy") + "\"");
                BrowseTests.AssertItem(screen, "iconStatus @drawable/icon_status_pending\\s+TextView itemTitle \"Recovery Bay 2 - TR-B2\"");
            }
        }

        [Fact]
        public void AFailWithoutAnActionIsRefusedUntilOneIsTicked()
        {
            using (var app = OpenAreas())
            {
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 0 DomesticButton");
                Assert.Contains("Please give a reason for 'Floor' Housekeeping failure", Complete(app));
                app.Do("dialog OK");
                Assert.Contains("== RoomQuestionnaireActivity", app.Screen);
                app.Do("item DomesticActionsList 1 ActiveToggle");
                Complete(app);
                BrowseTests.AssertItem(app.WaitFor("== AreasViewActivity"), "iconStatus @drawable/icon_status_audited\\s+TextView itemTitle \"Recovery Bay 1 - TR-B1\"");
            }
        }

        [Fact]
        public void TheAreaReportHoldsTheAnswers()
        {
            using (var app = OpenAreas())
            {
                AnswerWithFails(app);
                Complete(app);
                app.WaitFor("== AreasViewActivity");
                Assert.Contains("== AreaReportActivity", app.Do("item my_recycler_view 1"));
                string html = Path.GetTempFileName();
                app.Do("html webView " + html);
                string report = File.ReadAllText(html);
                Assert.Contains("<th class=\"tg-031e\">Recovery Bay 1 TR-B1</th>", report);
                Assert.Contains("Floor</br></br><b>Housekeeping Rectifications</b></br>Re-clean the floor</br>Sticky floor by the bed</td><td class=\"tg-031e\">\t\tFail", report);
                Assert.Contains("Walls and ceiling</br></br><b>Estates Rectifications</b></br>Report damage to Estates - Crack above the window</td><td class=\"tg-031e\"></br></br></br></td><td class=\"tg-031e\">\t\tFail", report);
                Assert.Contains("Patient bed</td><td class=\"tg-031e\"></td><td class=\"tg-031e\"></td><td class=\"tg-031e\">\t\tPass", report);
                Assert.DoesNotContain("Deep clean the floor", report);
            }
        }

        [Fact]
        public void APhotoIsCapturedListedShownAndDeleted()
        {
            string picture = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            using (var bitmap = new Bitmap(64, 48))
            {
                using (var g = Graphics.FromImage(bitmap))
                    g.Clear(Color.Firebrick);
                bitmap.Save(picture, ImageFormat.Jpeg);
            }
            using (var app = OpenAreas())
            {
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 0 DomesticButton");
                Assert.Contains("item_lst_recycler (1 items)", app.Do("item my_recycler_view 0 TakeImageButtonDomestic"));
                app.Do("camera " + picture);
                string screen = app.Do("item item_lst_recycler 0");
                Assert.Contains("item_lst_recycler (2 items)", screen);
                BrowseTests.AssertItem(screen, "ImageView imgv_thumbnail bitmap=64x48\\s+ImageView imgv_delete\\s+TextView textv_ViewLargeImage \"View large image\"\\s+TextView textv_CapturedDate \"Date Captured:\\\\n" + DateTime.Today.ToString("dd MMMM yyyy"));
                screen = app.Do("item item_lst_recycler 1 textv_ViewLargeImage");
                Assert.Contains("== ImageViewActivity", screen);
                Assert.Contains("ImageView ImageViewLayout bitmap=64x48", screen);
                Assert.Contains("== RoomQuestionnaireActivity", app.Do("click done_button"));

                Assert.Contains("item_lst_recycler (2 items)", app.Do("item my_recycler_view 0 TakeImageButtonDomestic"));
                Assert.Contains("item_lst_recycler (1 items)", app.Do("item item_lst_recycler 1 imgv_delete"));
                app.Do("click btn_Select");
                Assert.Contains("item_lst_recycler (1 items)", app.Do("item my_recycler_view 0 TakeImageButtonDomestic"));
            }
        }

        [Fact]
        public void AnAdvisoryCommentIsAddedShownAndCleared()
        {
            // No build lists the flag that shows the advisory comments button; this sets it as one would.
            using (var app = OpenAreas("ZenlaTro.Core.DBConstants.AppFlags EACH_BED_QUESTIONNAIRE"))
            {
                Assert.Contains("ComplimentaryComments @drawable/rounded_grey_button_state", app.Do("item my_recycler_view 1"));
                string screen = app.Do("item my_recycler_view 0 ComplimentaryComments");
                BrowseTests.AssertItem(screen, "lbl_Title \"Advisory Comments\"\\s+RecyclerView item_lst_recycler \\(1 items\\)\\s+\\[0\\]\\s+TextView textv_Title \"Housekeeping\"");
                // Save on the untouched, empty comment keeps nothing.
                Assert.DoesNotContain("error:", app.Do("click btn_Save"));
                Assert.DoesNotContain("rounded_orange_button_state", app.Do("click btn_Select"));
                app.Do("item my_recycler_view 0 ComplimentaryComments");
                app.Do("type edt_Comments Well kept floor");
                app.Do("click btn_Save");
                // Floor is the only question with a comment.
                Assert.Contains("ComplimentaryComments @drawable/rounded_orange_button_state", app.Do("click btn_Select"));
                Assert.Contains("edt_Comments \"Well kept floor\"", app.Do("item my_recycler_view 0 ComplimentaryComments"));
                app.Do("click btn_Clear");
                app.Do("click btn_Save");
                Assert.DoesNotContain("rounded_orange_button_state", app.Do("click btn_Select"));
            }
        }

        [Fact]
        public void AnAreaIsSkippedWithAReasonAndAnEmptyReasonIsRefused()
        {
            using (var app = OpenAreas())
            {
                app.Do("item my_recycler_view 4");
                Assert.Contains("Please enter give a reason why the Area is not to be audited", Complete(app, "Skip Area"));
                Assert.Contains("Please give a reson why the room is not to be audited.", app.Do("dialog OK"));
                app.Do("dialog OK");
                Assert.Contains("== RoomQuestionnaireActivity", app.Screen);
                Complete(app, "Skip Area");
                app.Do("type txt_Comments Room closed for repairs");
                app.Do("dialog OK");
                string screen = app.WaitFor("== AreasViewActivity");
                BrowseTests.AssertItem(screen, "iconStatus @drawable/icon_status_skipped\\s+TextView itemTitle \"Staff Corridor - TR-C1\"");
                Assert.Contains("Area skipped. Reason for skipping:\n\nRoom closed for repairs [Audit] [Cancel]", app.Do("item my_recycler_view 4"));
            }
        }

        [Fact]
        public void AnAreaSavedForLaterResumesWithItsAnswers()
        {
            // Save for later is on only in the https builds; this sets it as they do.
            AppSession app;
            DateTime opened, resumed;
            using (app = OpenAreas("ZenlaTro.Core.AppConfigurations.EnableSaveAuditForLater true"))
            {
                opened = DateTime.Now;
                Assert.Contains("menu: up (home) | Skip Area | Save | Complete", app.Do("item my_recycler_view 1"));
                app.Do("item my_recycler_view 0 DomesticButton");
                app.Do("item DomesticActionsList 1 ActiveToggle");
                app.Do("type CommentsBoxDomestic Dust under the bed");
                app.Do("item my_recycler_view 2 ActiveButton");
                app.Do("menu Save");
                string screen = app.WaitFor("== AreasViewActivity");
                BrowseTests.AssertItem(screen, "iconStatus @drawable/icon_status_incomplete\\s+TextView itemTitle \"Recovery Bay 1 - TR-B1\"");
                resumed = DateTime.Now;
                screen = app.Do("item my_recycler_view 1");
                Assert.Contains("DomesticButton \"Fail\"", screen);
                Assert.Contains("CommentsBoxDomestic \"Dust under the bed\"", screen);
                BrowseTests.AssertItem(screen, "QuestionTextView \"Patient bed\"[^\\[]*NursingButton \"Pass\" \\[disabled\\]");
                Complete(app, "Complete");
                app.WaitFor("== AreasViewActivity");
                Assert.Contains("== AreaReportActivity", app.Do("item my_recycler_view 1"));
                string html = Path.GetTempFileName();
                app.Do("html webView " + html);
                string report = File.ReadAllText(html);
                Assert.Contains("Floor</br></br><b>Housekeeping Rectifications</b></br>Deep clean the floor</br>Dust under the bed", report);
                Assert.DoesNotContain("Patient bed", report);
            }
            // The completed area keeps the time it was first opened, not the time it was resumed.
            using (var db = new DatabaseManager(Path.Combine(app.Home, "ZenlaTro.db")))
            {
                var cells = JsonConvert.DeserializeObject<List<RoomQuestionnaireParams>>(db.ExecuteScalar<string>("SELECT QuestionareDataJSON FROM AuditedQuestionnaires"));
                Assert.InRange(cells.First().auditStartTime, opened, resumed);
            }
        }

        [Fact]
        public void BackAsksBeforeDiscardingAnswers()
        {
            using (var app = OpenAreas())
            {
                app.Do("item my_recycler_view 2");
                Assert.Contains("== AreasViewActivity", app.Do("back"));
                app.Do("item my_recycler_view 2");
                app.Do("item my_recycler_view 0 DomesticButton");
                Assert.Contains("There are unsaved changes that will be lost.\n\nDo you want to discard changes? [Yes] [No]", app.Do("back"));
                Assert.Contains("DomesticButton \"Fail\"", app.Do("dialog No"));
                app.Do("back");
                string screen = app.Do("dialog Yes");
                Assert.Contains("== AreasViewActivity", screen);
                BrowseTests.AssertItem(screen, "iconStatus @drawable/icon_status_pending\\s+TextView itemTitle \"Recovery Bay 2 - TR-B2\"");
            }
        }
    }
}
