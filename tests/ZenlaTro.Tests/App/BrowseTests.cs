/*
 * Drives the app through its browse screens, from zones to hospitals, sections, wards, areas and a
 * ward report, and checks the text of each screen dump. Each test gets a fresh copy of one phone
 * home. PreparedPhone configures and downloads that home only once, under a lock. A test may edit
 * its copy, for instance its database, before the app starts on it; it then logs in and steps
 * through screens with AppSession.Do and WaitFor. Expected date labels are recomputed from today,
 * so the assertions follow the calendar. PreparedPhone and AssertItem are internal so SessionTests
 * can reuse them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Xunit;
using ZenlaTro.Core;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// Browsing from the zones down to the areas of a ward, with the server stand-in's seed (its
    /// README says which wards are due, re-audited, non-scheduled and up for validation).
    /// </summary>
    public class BrowseTests : IClassFixture<ServerStandIn>
    {
        /// <summary>
        /// xUnit creates the fixture once for the class and hands the same instance to every test,
        /// so these tests edit only their own copied homes, never the fixture.
        /// </summary>
        readonly ServerStandIn server;
        /// <summary>
        /// Static, so this one lock guards the preparation for every caller of PreparedPhone,
        /// whichever test class and thread it runs on.
        /// </summary>
        static readonly object gate = new object();
        /// <summary>A phone HOME where the ConfigKey Ixrotro is set and the data are downloaded.</summary>
        static string prepared;

        public BrowseTests(ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>Starts the app on a copy of the prepared phone (changed first by <paramref name="change"/>) and logs in.</summary>
        AppSession LogIn(string user, string password, Action<string> change = null)
        {
            // Each call starts on its own copy, so the edits one test makes through change never
            // reach another test.
            var app = PreparedPhone(server, change);
            LoginTests.Login(app, user, password);
            return app;
        }

        /// <summary>Starts the app on the login screen of a copy of the prepared phone (changed first by <paramref name="change"/>).</summary>
        internal static AppSession PreparedPhone(ServerStandIn server, Action<string> change = null)
        {
            // The first caller configures a real session and keeps its home path; later callers
            // wait on the lock and then reuse that path. If Configure throws, prepared stays null
            // and the next caller tries again.
            lock (gate)
                if (prepared == null)
                    using (var first = new AppSession(server))
                    {
                        LoginTests.Configure(first, "Ixrotro");
                        // Only the path outlives the using block; the files under it are copied
                        // below for every session.
                        prepared = first.Home;
                    }
            // A new GUID per call gives each session its own directory, so tests running in
            // parallel never share files.
            string home = Path.Combine(Path.GetTempPath(), "zta-" + Guid.NewGuid().ToString("N"));
            foreach (var file in Directory.GetFiles(prepared, "*", SearchOption.AllDirectories))
            {
                // The substring keeps the path relative to prepared with its leading separator:
                // prepared plus "/ZenlaTro.db" becomes home plus "/ZenlaTro.db".
                string copy = home + file.Substring(prepared.Length);
                // Recreates each subdirectory before copying into it; GetFiles lists only files,
                // so a directory with no files is not copied.
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            // Runs after the copy but before the app starts on it, so the app reads any change to
            // the database from its first moment.
            change?.Invoke(home);
            return new AppSession(server, home);
        }

        internal static void AssertItem(string screen, string pattern)
        {
            // The pattern is a regular expression, so callers escape brackets, parentheses and
            // backslashes, and use \s+ to span the line breaks between views in the dump. The
            // failure message carries the whole screen for diagnosis.
            Assert.True(Regex.IsMatch(screen, pattern), $"'{pattern}' is not on the screen:\n{screen}");
        }

        static string Week()
        {
            // Steps back to this week's Monday: Sunday (0) gives (0+6)%7 = 6 days back, Wednesday
            // (3) gives 2 days back, Monday (1) gives 0.
            var monday = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));
            // Monday to Sunday, in the same day/month/year form as the due-this-week column.
            return $"{monday:dd/MM/yyyy} - {monday.AddDays(6):dd/MM/yyyy}";
        }

        [Fact]
        public void TheZonesShowTheirDueDateColumnsAndBackAsksToLogOut()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                // WaitFor returns the screen dump once the text appears; Do returns the dump after
                // its command.
                string screen = app.WaitFor("== ZoneActivity");
                Assert.Contains("headerUser \"Welcome, Alice Smith\"", screen);
                Assert.Contains($"headerDate \"{DateTime.Today.ToString("dd MMMM yyyy")}\"", screen);
                Assert.Contains("my_recycler_view (3 items)", screen);
                // In the dump, a line break inside a view's text shows as a backslash and n, which
                // the C# "\\n" matches literally.
                Assert.Contains("txtElement2 \"Outstanding\\nAudits Due this Week\\n" + Week() + "\"", screen);
                Assert.Contains("txtElement6 \"Outstanding\\nAudits Due This Year\\n01/01/" + DateTime.Today.Year, screen);
                // Re-audits: ward 1003 in the North Zone; the South Zone's 2001 is due this week.
                AssertItem(screen, "ColumnTitle \"North Zone\"\\s+TextView txtElement1 \"1\"");
                AssertItem(screen, "ColumnTitle \"South Zone\"\\s+TextView txtElement1 \"0\"\\s+TextView txtElement2 \"1\"");
                // The zones screen is the first screen after login, and its menu offers
                // Synchronise Audits.
                Assert.Contains("menu: up (home) | Synchronise Audits", screen);
                // Back on the first screen asks to log out instead of leaving at once.
                Assert.Contains("Are you sure you want to Log-out?", app.Do("back"));
            }
        }

        [Fact]
        public void AZoneOpensItsHospitalsWithTheirCounts()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                // Index 1 opens the North Zone here; other tests use index 2 for the South Zone.
                string screen = app.Do("item my_recycler_view 1");
                Assert.Contains("== HospitalActivity", screen);
                Assert.Contains("pathText \"North Zone\"", screen);
                Assert.Contains("my_recycler_view (2 items)", screen);
                AssertItem(screen, "ColumnTitle \"Northgate General Hospital\"\\s+TextView txtElement1 \"1\"");
                Assert.DoesNotContain("Southfield", screen);
                // Unlike the zones screen, the hospitals screen reached from a zone has no
                // Synchronise Audits in its menu.
                Assert.DoesNotContain("Synchronise Audits", screen);
                Assert.Contains("== ZoneActivity", app.Do("back"));
            }
        }

        [Fact]
        public void AHospitalWithTwoSectionsOpensItsSectionsAndASectionItsWards()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 1");
                // The same index, now on the hospitals list, opens Northgate General Hospital.
                string screen = app.Do("item my_recycler_view 1");
                Assert.Contains("== SectionsActivity", screen);
                Assert.Contains("pathText \"North Zone > Northgate General Hospital\"", screen);
                // On the sections list the rows count from 0, so Medicine is [0] and Surgery is
                // [1].
                AssertItem(screen, "\\[0\\]\\s+LinearLayout root\\s+TextView itemTitle \"Medicine\"");
                AssertItem(screen, "\\[1\\]\\s+LinearLayout root\\s+TextView itemTitle \"Surgery\"");
                // Index 1 is Surgery, whose wards follow.
                screen = app.Do("item my_recycler_view 1");
                Assert.Contains("== WardsViewActivity", screen);
                Assert.Contains("pathText \"North Zone > Northgate General Hospital > Surgery\"", screen);
                Assert.Contains("itemTitle \"Theatre Recovery \\nDue: ", screen);
                // Only the chosen section's wards are listed, not those of Medicine.
                Assert.DoesNotContain("Ward 1 Acute Medical", screen);
                Assert.Contains("== SectionsActivity", app.Do("back"));
                Assert.Contains("== HospitalActivity", app.Do("back"));
            }
        }

        [Fact]
        public void AHospitalWithOneSectionOpensItsWards()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                // Index 2 is the South Zone; its one hospital opens straight onto the wards, with
                // no sections screen between.
                app.Do("item my_recycler_view 2");
                string screen = app.Do("item my_recycler_view 1");
                Assert.Contains("== WardsViewActivity", screen);
                Assert.Contains("pathText \"South Zone > Southfield Community Hospital > Community\"", screen);
                // Below the zones, the menu offers Back To Synchronise in place of Synchronise
                // Audits.
                Assert.Contains("menu: up (home) | Back To Synchronise", screen);
                // Back skips the sections screen here too, since none was shown.
                Assert.Contains("== HospitalActivity", app.Do("back"));
            }
        }

        [Fact]
        public void EachWardFallsInTheTabOfItsAudit()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 2");
                string screen = app.Do("item my_recycler_view 1");
                // The Scheduled tab is checked when the screen opens. The Validation button shows
                // no id in the dump, so it is matched, and clicked below, by its text.
                foreach (var tab in new[] { "rbScheduled \"Scheduled\" [checked]", "rbReAudits \"Re-Audits\"", "rbNonScheduled \"Non-Scheduled\"", "RadioButton \"Validation\"" })
                    Assert.Contains(tab, screen);
                // Here "\\\\n" becomes the regex \\n, which matches the literal backslash and n
                // that the dump prints inside the text.
                AssertItem(screen, "wardsTitle \"Due This Week\"\\s+ImageView iconStatus @drawable/pending\\s+TextView itemTitle \"Rehabilitation Ward \\\\nDue: ");
                Assert.DoesNotContain("Outpatients Department", screen);
                // An empty tab shows one placeholder row, not an empty list.
                Assert.Contains("itemTitle \"[No reaudit-due]\"", app.Do("click rbReAudits"));
                screen = app.Do("click rbNonScheduled");
                AssertItem(screen, "wardsTitle \"Non Scheduled Audits\"\\s+ImageView iconStatus @drawable/pending\\s+TextView itemTitle \"Outpatients Department ");
                screen = app.Do("click Validation");
                AssertItem(screen, "wardsTitle \"Validation Audits\"\\s+ImageView iconStatus @drawable/pending\\s+TextView itemTitle \"Maternity Unit \\\\nFor Audit Submitted On: ");

                // Returns to the zones, then opens North Zone, Northgate General Hospital and
                // Surgery to reach a ward with a re-audit.
                app.Do("menu Back To Synchronise");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                screen = app.Do("click rbReAudits");
                // A re-audit row carries both its due date and the date the audit was submitted.
                AssertItem(screen, "wardsTitle \"Re-Audits Due\"\\s+ImageView iconStatus @drawable/pending\\s+TextView itemTitle \"Ward 3 Surgical Day Unit \\\\nDue: .*\\\\nFor audit Submitted On: ");
            }
        }

        [Fact]
        public void AWardNotYetAuditedOpensItsAreasByRiskCategory()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                // Index 0 is Theatre Recovery, the first ward listed under Surgery.
                string screen = app.Do("item my_recycler_view 0");
                Assert.Contains("== AreasViewActivity", screen);
                // The due date is this week's Sunday: 6 minus the days back to Monday. On a
                // Wednesday that is 6 - 2 = 4 days ahead.
                Assert.Contains($"pathText \"North Zone > Northgate General Hospital > Surgery > Theatre Recovery (Due Date: {DateTime.Today.AddDays(6 - ((int)DateTime.Today.DayOfWeek + 6) % 7):dd/MM/yyyy})\"", screen);
                // Rows [0] and [3] are risk-category headers, with the two FR1 areas as rows [1]
                // and [2] between them.
                AssertItem(screen, "\\[0\\]\\s+TextView textViewTitle \"FR1 Very High Risk - 2 Areas \\(0 of 2 minimum to be audited\\)\"");
                AssertItem(screen, "iconStatus @drawable/icon_status_pending\\s+TextView itemTitle \"Recovery Bay 1 - TR-B1\"\\s+ImageView iconArrow\\s+TextView LastCompleted_TextView \"Last Audit: N/A\"");
                AssertItem(screen, "iconStatus @drawable/icon_status_pending\\s+TextView itemTitle \"Recovery Bay 2 - TR-B2\"");
                AssertItem(screen, "\\[3\\]\\s+TextView textViewTitle \"FR3 Significant Risk - 1 Areas \\(0 of 1 minimum to be audited\\)\"");
                AssertItem(screen, "iconStatus @drawable/icon_status_pending\\s+TextView itemTitle \"Staff Corridor - TR-C1\"");
                Assert.Contains("== WardsViewActivity", app.Do("back"));
            }
        }

        [Fact]
        public void AValidationOpensTheAreasOfTheAuditToValidate()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 2");
                app.Do("item my_recycler_view 1");
                // A tap on an empty tab's placeholder row does nothing, and later taps still work.
                app.Do("click rbReAudits");
                // The placeholder row of the empty Re-Audits tab leaves the wards screen in place.
                Assert.Contains("== WardsViewActivity", app.Do("item my_recycler_view 0"));
                app.Do("click Validation");
                string screen = app.Do("item my_recycler_view 0");
                Assert.Contains("== AreasViewActivity", screen);
                // The seeded audit of ward 2003 was two days ago.
                AssertItem(screen, "TextView itemTitle \"Delivery Room 1 - MU-D1\"\\s+ImageView iconArrow\\s+TextView LastCompleted_TextView \"Last Audit: " + DateTime.Today.AddDays(-2).ToString("dd/MM/yyyy") + "\"");
            }
        }

        [Fact]
        public void ACompletedWardOpensItsReportReadOnly()
        {
            // A signed-off audit of Theatre Recovery (1004, risk category 1) waiting to be synchronised.
            using (var app = LogIn("asmith", "Audit2024!", home =>
            {
                // Written into the copy's database before the app starts, so the ward already
                // shows as completed on the first visit. The report is stored as its JSON.
                using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                    db.saveWardReport("1004", "audit", 1, JsonConvert.SerializeObject(new WardReport(
                        new List<string> { "", "", "", "", "" }, "Alice Smith", DateTime.Today.ToString("dd MMM yyyy"), "9:05:07", "Role", new double[] { -1, -1, -1, -1, -1, -1 },
                        new List<string> { "0", "0", "0", "0", "", "", "", "No", "No", "", "", "" }, "1004", null, null, "audit", null, null, "true", null, 1)));
            }))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                string screen = app.Do("item my_recycler_view 1");
                // A saved report turns the ward's status icon into a tick.
                AssertItem(screen, "ImageView iconStatus @drawable/tick\\s+TextView itemTitle \"Theatre Recovery ");
                // The report screen fills in after the tap, so the test waits for its score text
                // instead of using the dump that Do returns.
                app.Do("item my_recycler_view 0");
                string report = app.WaitFor("Overall Score:");
                Assert.Contains("== WardReportActivity", report);
                Assert.Contains("AuditorName_TextView \"Auditor Name: Alice Smith\"", report);
            }
        }

        [Fact]
        public void BackToSynchroniseReturnsToTheZones()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 0");
                // Screen gives the latest dump without issuing a new command.
                Assert.Contains("== WardsViewActivity", app.Screen);
                Assert.Contains("== ZoneActivity", app.Do("menu Back To Synchronise"));
            }
        }

        [Fact]
        public void WithOneZoneLoginOpensTheHospitalsWhichOfferToSynchronise()
        {
            using (var app = LogIn("bjones", "Validate2024!"))
            {
                // A user with a single zone lands on that zone's hospitals, skipping the zones
                // screen.
                string screen = app.WaitFor("== HospitalActivity");
                Assert.Contains("headerUser \"Welcome, Ben Jones\"", screen);
                Assert.Contains("pathText \"South Zone\"", screen);
                // Being the first screen, it offers Synchronise Audits, and for this user also
                // Prepare Non-Scheduled Audits.
                Assert.Contains("menu: up (home) | Synchronise Audits | Prepare Non-Scheduled Audits", screen);
                AssertItem(screen, "ColumnTitle \"Southfield Community Hospital\"\\s+TextView txtElement1 \"0\"\\s+TextView txtElement2 \"1\"");
                // Opens the hospital's wards; Back To Synchronise then returns to the hospitals,
                // this user's first screen.
                app.Do("item my_recycler_view 1");
                Assert.Contains("== HospitalActivity", app.Do("menu Back To Synchronise"));
                // Back on this first screen asks to log out, as it does on the zones screen.
                Assert.Contains("Are you sure you want to Log-out?", app.Do("back"));
            }
        }

        [Fact]
        public void AOneZoneUserWithNoFirstNameIsOfferedARedownloadOnTheLoginScreen()
        {
            using (var app = LogIn("bjones", "Validate2024!", home =>
            {
                using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                {
                    // Finds the user row by its indexed UserName, blanks the first name inside
                    // MembershipJSON and saves the row back, so the login meets a profile with no
                    // first name.
                    var user = db.GetItemWithIndexedProperty<User, long>(new[] { "UserName" }, new object[] { "bjones" });
                    var membership = JsonConvert.DeserializeObject<Membership>(user.MembershipJSON);
                    membership.Profile.FirstName = "";
                    user.MembershipJSON = JsonConvert.SerializeObject(membership);
                    db.SaveItem<User, long>(user, new ItemSaveConfigs { ShouldLock = true });
                }
            }))
            {
                const string Prompt = "Possible data corruption detected";
                // The prompt shows on the login screen as soon as the login goes through.
                Assert.Contains("== LoginActivity", app.WaitFor(Prompt));
                // Back dismisses the prompt without changing the data, so logging in again raises
                // it once more.
                app.Do("back");
                LoginTests.Login(app, "bjones", "Validate2024!");
                Assert.Contains("== LoginActivity", app.WaitFor(Prompt));
                // Ignore goes on with the profile as it is and opens the single zone's hospitals.
                Assert.Contains("== HospitalActivity", app.Do("dialog Ignore"));
            }
        }
    }
}
