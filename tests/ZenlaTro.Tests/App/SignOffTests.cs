/*
 * Drives ward audits through to sign-off and checks the report the app builds, both on screen and
 * in the HTML its web view renders, then reads the stored result straight from the app's database.
 * Each test starts from AuditAreaTests.OpenAreas or BrowseTests.PreparedPhone. CompleteAreas then
 * completes areas by row before Sign Off is chosen, and Sign fills one signature row. Every
 * asserted percentage and star count follows from the point counts in the class summary, so
 * changing those counts means working the figures out again.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using ZenlaTro.Core;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// Signing off Theatre Recovery (ward 1004, FR1: target 98%, stars above 80/85/90/95/98%) and
    /// reading its report. Its Bed Bays hold Floor 6 (Housekeeping), Walls and ceiling 2 (Estates),
    /// Patient bed 9 (Nursing), Hand hygiene 6 (Catering) and Mattress 4 (Beds) points; the FR3
    /// Staff Corridor holds Floor 2 and Wheelchairs 1. The overall score counts every area, the
    /// stars only the FR1 bays.
    /// </summary>
    public class SignOffTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn server;

        public SignOffTests(ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>Completes the areas at these rows with every question passed.</summary>
        internal static void CompleteAreas(AppSession app, params int[] rows)
        {
            // Each row is opened and completed, then the test waits for the areas list to come
            // back before the next row, because the row numbers refer to that list.
            foreach (int row in rows)
            {
                app.Do("item my_recycler_view " + row);
                AuditAreaTests.Complete(app);
                app.WaitFor("== AreasViewActivity");
            }
        }

        internal static void Sign(AppSession app, int row, string name)
        {
            app.Do($"type edSign{row} {name}");
            // The pad has to open empty, so the sign command that follows is what puts strokes on
            // it.
            Assert.Contains("SignaturePadView signaturePad strokes=0", app.Do($"click btnSign{row}"));
            app.Do("sign signaturePad");
            app.Do("dialog Sign");
        }

        static string Html(AppSession app)
        {
            // The host writes the web view's HTML to this temporary file, which is then read back
            // as text.
            string file = Path.GetTempFileName();
            app.Do("html wardReportWebView " + file);
            return File.ReadAllText(file);
        }

        [Fact]
        public void ASignedOffWardKeepsItsReportScoredFromTheAnswersAndOpensItReadOnly()
        {
            string home;
            using (var app = AuditAreaTests.OpenAreas(server))
            {
                // Recovery Bay 1 fails Floor and Walls (8 of its 27 points).
                AuditAreaTests.AnswerWithFails(app);
                AuditAreaTests.Complete(app);
                app.WaitFor("== AreasViewActivity");
                // The remaining areas are completed with every question passed, so only Bay 1's
                // two failures lower the score.
                CompleteAreas(app, 2, 4);
                app.Do("menu Sign Off");
                string screen = app.WaitFor("== SignOffActivity");
                BrowseTests.AssertItem(screen, "SignatureLabel1 \"Ward Manager\"\\s+EditText edSign1 \"\"\\s+Button btnSign1 \"Sign\"\\s+TextView SignatureLabel2 \"Cleaning Services Provider Rep\"");
                Sign(app, 1, "Wendy Ward");
                Sign(app, 2, "Colin Clean");
                app.Do("type generalcomments Tidy ward");
                // Finish saves the signed audit and opens its report; the app fills the report in
                // the background, so the next step waits for its text.
                app.Do("menu Finish");

                screen = app.WaitFor("Overall Score:");
                Assert.Contains("== WardReportActivity", screen);
                Assert.Contains("WardName_TextView \"Theatre Recovery\"", screen);
                Assert.Contains("FactionalRiskCategory_TextView \"Functional Risk Category: FR1 Very High Risk\"", screen);
                Assert.Contains("TargetScore_TextView \"Target Score: 98%\"", screen);
                // 49 of 57 points; the bays hold 46 of 54, 85.19% > 85: two stars.
                Assert.Contains("OverallScore_TextView \"Overall Score: 85.96%\"", screen);
                Assert.Contains("AuditorName_TextView \"Auditor Name: Alice Smith\"", screen);
                Assert.Contains($"AuditDate_TextView \"Auditor Date: {DateTime.Today:dd MMM yyyy}\"", screen);
                // The stars come only from the bays. Each bay holds 6+2+9+6+4 = 27 points, so two
                // bays hold 54. Taking away the 8 failed in Bay 1 leaves 46, and 46/54 = 85.19%,
                // which is above 85 but below 90.
                Assert.Contains("MaterialRatingBar StarRatingBar rating=2/5", screen);
                Assert.Contains("StarRating_NumStars \"2 Stars\"", screen);
                string report = Html(app);
                // Each service is coloured against the target: green at or above it, red below.
                Assert.Contains("<td class= \"tg-vn4cDOM\">57.14 %</td>", report);
                Assert.Contains(".tg .tg-vn4cDOM{background-color:#FF0000;", report);
                // 50.00 % is 2 of 4 Walls and ceiling points, only Bay 2's counting; Patient bed's
                // 100.00 % is 18 of 18 across both bays.
                Assert.Contains("<td class= \"tg-vn4cEST\">50.00 %</td>", report);
                Assert.Contains("<td class= \"tg-vn4cNUR\">100.00 %</td>", report);
                Assert.Contains(".tg .tg-vn4cNUR{background-color:#8DB600;", report);
                // Requires an embedded PNG of at least 100 base64 characters beside the Ward
                // Manager label, with the typed name on the table row below.
                BrowseTests.AssertItem(report, "<td class=\"tg-tkp3\">Ward Manager</td>\\s+<td class=\"tg-tkp3\" rowspan=\"2\"><img src=\"data:image/png;base64, [^\"]{100,}\"[^<]*</td>\\s+</tr>\\s+<tr>\\s+<td class=\"tg-tkp3\">Wendy Ward</td>");
                Assert.Contains("<td class=\"tg-tkp3\">Colin Clean</td>", report);

                // The ward is audited: it shows completed and opens its stored report read-only.
                screen = app.Do("back");
                Assert.Contains("== WardsViewActivity", screen);
                BrowseTests.AssertItem(screen, "ImageView iconStatus @drawable/tick\\s+TextView itemTitle \"Theatre Recovery ");
                app.Do("item my_recycler_view 0");
                screen = app.WaitFor("Overall Score:");
                // The menu line ends after up (home), so a stored report offers no other action
                // such as Discard.
                Assert.Contains("menu: up (home)\n", screen);
                Assert.Contains("Overall Score: 85.96%", screen);
                Assert.Contains("StarRating_NumStars \"2 Stars\"", screen);
                Assert.Contains("<td class=\"tg-tkp3\">Wendy Ward</td>", Html(app));
                home = app.Home;
            }
            // The app process has exited by now, and its database file in the session's home is
            // opened directly to check what was saved.
            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
            {
                var saved = Assert.Single(db.getAllAuditedWards());
                Assert.Equal(("1004", "Wendy Ward", "Colin Clean", "Tidy ward"), (saved.kWardId, saved.NameSignOffUser1, saved.NameSignOffUser2, saved.GeneralComments));
                // Read as pairs of earned and possible points, these match Floor 8 of 14, Walls 2
                // of 4, Patient bed 18 of 18, Hand hygiene 12 of 12, Wheelchairs 1 of 1 and
                // Mattress 8 of 8.
                Assert.Equal(new double[] { 8, 14, 2, 4, 18, 18, 12, 12, 1, 1, 8, 8 }, saved.Scores);
                // The first two stored image ids must name signature images in the database; every
                // later slot holds no id.
                Assert.All(saved.ImagesNames.Take(2), id => Assert.True(db.GetImageEvidence(Guid.Parse(id)).IsSignature));
                Assert.All(saved.ImagesNames.Skip(2), id => Assert.Equal("", id));
            }
        }

        [Fact]
        public void APreviewScoresTheAnswersAndDiscardThrowsTheAuditAway()
        {
            // No build lists the preview flag; this sets it as one would.
            using (var app = AuditAreaTests.OpenAreas(server, "ZenlaTro.Core.DBConstants.AppFlags EnableSignOffPreview"))
            {
                // Bay 1 leaves Patient bed out, Bay 2 fails it: the bays hold 36 of 45 points.
                app.Do("item my_recycler_view 1");
                // Leaving Patient bed out of Bay 1 removes its 9 points from the possible total,
                // while failing it in Bay 2 keeps them as lost. That gives 27 + 27 − 9 = 45
                // possible and 45 − 9 = 36 earned.
                app.Do("item my_recycler_view 2 ActiveButton");
                AuditAreaTests.Complete(app);
                app.WaitFor("== AreasViewActivity");
                app.Do("item my_recycler_view 2");
                app.Do("item my_recycler_view 2 NursingButton");
                app.Do("item NursingActionsList 0 ActiveToggle");
                AuditAreaTests.Complete(app);
                app.WaitFor("== AreasViewActivity");
                // The corridor adds 3 of 3, so the overall score is 39 of 48 = 81.25%, while the
                // bays alone give 36/45 = 80%.
                CompleteAreas(app, 4);
                app.Do("menu Sign Off");
                string screen = app.WaitFor("Select Sign Off type");
                BrowseTests.AssertItem(screen, "lbl_Title \"Select Sign Off type\"[\\s\\S]*\"Complete\"[\\s\\S]*\"Preview\"");
                // Row 1 of the type list is Preview, the entry after Complete.
                app.Do("item item_lst_recycler 1");
                app.Do("click btn_Select");

                screen = app.WaitFor("Overall Score:");
                Assert.Contains("menu: up (home) | Discard (mnuDiscard)", screen);
                Assert.Contains("Auditor Name: *Preview*", screen);
                Assert.Contains("Overall Score: 81.25%", screen);
                // Exactly 80% does not exceed the first threshold: one star.
                Assert.Contains("MaterialRatingBar StarRatingBar rating=1/5", screen);
                Assert.Contains("StarRating_NumStars \"1 Star\"", screen);
                string report = Html(app);
                // Patient bed is the only Nursing question in the bays, left out in one and failed
                // in the other, so Nursing scores 0 of 9 and is shown red.
                Assert.Contains("<td class= \"tg-vn4cNUR\">0.00 %</td>", report);
                Assert.Contains(".tg .tg-vn4cNUR{background-color:#FF0000;", report);
                Assert.Contains("<td class= \"tg-vn4cDOM\">100.00 %</td>", report);
                // A preview report has no signature section.
                Assert.DoesNotContain("Signatures", report);

                Assert.Contains("Are you sure you want to discard this audit?", app.Do("menu Discard"));
                screen = app.Do("dialog OK");
                // After discarding, the ward is pending again and none of its areas count as
                // audited, so the preview's answers were not kept.
                Assert.Contains("== WardsViewActivity", screen);
                BrowseTests.AssertItem(screen, "ImageView iconStatus @drawable/pending\\s+TextView itemTitle \"Theatre Recovery ");
                screen = app.Do("item my_recycler_view 0");
                Assert.Contains("FR1 Very High Risk - 2 Areas (0 of 2 minimum to be audited)", screen);
                Assert.DoesNotContain("icon_status_audited", screen);
            }
        }

        [Fact]
        public void AnIncompleteSignOffIsRefusedWithTheAppsMessage()
        {
            using (var app = AuditAreaTests.OpenAreas(server))
            {
                CompleteAreas(app, 1);
                // A single completed area is below the FR1 minimum, so Sign Off shows this dialog
                // instead of opening the sign-off screen.
                Assert.Contains("Minimum requiremnts not met for FR1 Very High Risk [Ok]", app.Do("menu Sign Off"));
                app.Do("dialog Ok");
                CompleteAreas(app, 2, 4);
                app.Do("menu Sign Off");
                app.WaitFor("== SignOffActivity");

                app.Do("type edSign1 Wendy Ward");
                // Finish checks the rows in order: row 1's name without a signature is refused
                // first, then row 2's missing name once row 1 is signed.
                Assert.Contains("Please enter a signature for 'Ward Manager' [OK]", app.Do("menu Finish"));
                app.Do("dialog OK");
                Sign(app, 1, "Wendy Ward");
                Assert.Contains("Please enter a name for 'Cleaning Services Provider Rep' [OK]", app.Do("menu Finish"));
                app.Do("dialog OK");
                Sign(app, 2, "Colin Clean");

                // The optional rows switch on and off; a switched-on row is checked like the others.
                Assert.Contains("EditText edSign4 \"\"\n", app.Do("click tglSign4"));
                app.Do("type edSign4 Peter Peer");
                Assert.Contains("Please enter a signature for 'Ward Helper' [OK]", app.Do("menu Finish"));
                app.Do("dialog OK");
                // Switching row 4 off again disables its field but keeps the typed name, and a
                // switched-off row is not checked, so Finish goes through.
                Assert.Contains("EditText edSign4 \"Peter Peer\" [disabled]", app.Do("click tglSign4"));
                app.Do("menu Finish");
                Assert.Contains("== WardReportActivity", app.WaitFor("Overall Score:"));
            }
        }

        [Fact]
        public void APartlyAuditedAreaIsLeftOutOnlyWhenTheUserAgrees()
        {
            // Ward 2 Respiratory (1002, FR2: half of its three bays); save for later is on only in
            // the https builds, this sets it as they do.
            using (var app = BrowseTests.PreparedPhone(server))
            {
                // The set command changes that static only in this app process; a new session
                // would start without it.
                app.Do("set ZenlaTro.Core.AppConfigurations.EnableSaveAuditForLater true");
                LoginTests.Login(app, "asmith", "Audit2024!");
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 0");
                Assert.Contains("itemTitle \"Bathroom - W2-T1\"", app.Do("item my_recycler_view 1"));
                foreach (int row in new[] { 1, 2, 5 })
                {
                    app.Do("item my_recycler_view " + row);
                    // Rows 1, 2 and 5 are completed, while row 3 is opened, given one answer and
                    // saved for later, which leaves one room partly audited.
                    AuditAreaTests.Complete(app, "Complete");
                    app.WaitFor("== AreasViewActivity");
                }
                app.Do("item my_recycler_view 3");
                app.Do("item my_recycler_view 0 DomesticButton");
                app.Do("menu Save");
                app.WaitFor("== AreasViewActivity");
                // Sign Off now asks first. No stays on the areas list, and Yes goes on to the
                // sign-off screen with the partly audited room left out.
                Assert.Contains("Are you sure you want to sign off the audit now?\n\nThere is 1 room that was partially audited and will not be included in this audit. [Yes] [No]", app.Do("menu Sign Off"));
                Assert.Contains("== AreasViewActivity", app.Do("dialog No"));
                app.Do("menu Sign Off");
                app.Do("dialog Yes");
                app.WaitFor("== SignOffActivity");
            }
        }
    }
}
