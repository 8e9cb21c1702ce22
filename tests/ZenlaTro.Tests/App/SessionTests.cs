/*
 * Checks how a logged-in session ends, by logout, by inactivity or by a lost cache, and what the
 * login screen does with local data. Tests start from BrowseTests.PreparedPhone copies. LogIn sets
 * the session timeout in the running app before logging in, so short timeouts take effect. Some
 * tests seed the copied database first. After the session is disposed, they read the AppDataSynch
 * row back from the phone home to see which download ran.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Xunit;
using ZenlaTro.Core;
using ZenlaTro.Core.Models;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// Leaving a session: logging out, the inactivity logout, an expired session; and the login
    /// screen's jobs around the data: the summary of audits to synchronise, resetting the hospital,
    /// synchronising with nothing to upload.
    /// </summary>
    public class SessionTests : IClassFixture<ServerStandIn>
    {
        /// <summary>
        /// These two lines appear in the dump while the background service runs and holds its
        /// locks; logging out must remove both.
        /// </summary>
        const string Running = "== Notification: ZenlaTro running";
        const string Locks = "== Held: wifi lock menupick_wifi_lock, wake lock PartialWakeLockTag";
        readonly ServerStandIn server;

        public SessionTests(ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>The prepared phone, with the session timeout the test gives (the builds compile in 1800 s).</summary>
        AppSession LogIn(string user, string password, int timeoutSeconds = 1800)
        {
            var app = BrowseTests.PreparedPhone(server);
            // Set before the login so that the session timer started at login uses the given
            // value.
            app.Do("set ZenlaTro.Core.AppConfigurations.SessionTimeoutInSeconds " + timeoutSeconds);
            LoginTests.Login(app, user, password);
            return app;
        }

        [Fact]
        public void LoggingOutFromTheZonesStopsTheBackgroundService()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                string screen = app.WaitFor("== ZoneActivity");
                Assert.Contains(Running, screen);
                Assert.Contains(Locks, screen);
                Assert.Contains("Are you sure you want to Log-out?", app.Do("back"));
                // Cancel keeps the session and stays on the zones screen.
                Assert.Contains("== ZoneActivity", app.Do("dialog Cancel"));
                // Up in the menu asks the same question, and OK confirms the logout.
                app.Do("menu up");
                screen = app.Do("dialog OK");
                Assert.Contains("== LoginActivity", screen);
                Assert.DoesNotContain(Running, screen);
                // Matching the bare prefix checks that no lock at all is still held.
                Assert.DoesNotContain("== Held", screen);
            }
        }

        [Fact]
        public void InactivityLogsOutToTheLoginScreen()
        {
            // A 4-second timeout, so the logout comes during the wait below.
            using (var app = LogIn("asmith", "Audit2024!", 4))
            {
                app.WaitFor("== ZoneActivity");
                app.Do("item my_recycler_view 1");
                string screen = app.WaitFor("Logged out due to inactivity.", 30);
                Assert.Contains("== LoginActivity", screen);
                // The hospitals screen opened before the timeout is no longer in the dump.
                Assert.DoesNotContain("== HospitalActivity", screen);
                app.Do("dialog OK");
                // Show re-dumps the screen without acting; once OK is pressed, the service
                // notification has gone.
                Assert.DoesNotContain(Running, app.Do("show"));
            }
        }

        [Fact]
        public void ATouchRestartsTheScreensInactivityTimer()
        {
            using (var app = LogIn("asmith", "Audit2024!", 5))
            {
                app.WaitFor("== ZoneActivity");
                // The background service's own timer is not reset by touches: when it fires, the
                // login screen it opens over the zones closes itself again (it is not the task root).
                var until = DateTime.Now.AddSeconds(13);
                // Taps every 1.5 s for 13 s, well past the 5-second timeout, which would have
                // fired by now without the taps.
                while (DateTime.Now < until)
                {
                    app.Do("click headerDate");
                    Thread.Sleep(1500);
                }
                string screen = app.Do("show");
                Assert.Contains("== ZoneActivity", screen);
                Assert.DoesNotContain("Logged out due to inactivity.", screen);
                // Once the taps stop, the screen's timer runs out and logs the session out.
                Assert.Contains("== LoginActivity", app.WaitFor("Logged out due to inactivity.", 30));
            }
        }

        [Fact]
        public void ALostCacheEndsTheSessionAsExpired()
        {
            using (var app = LogIn("asmith", "Audit2024!"))
            {
                app.WaitFor("== ZoneActivity");
                // Clearing the cache in the running app makes the next navigation find no session.
                app.Do("set ZenlaTro.Core.DataManager.Instance.mCache null");
                app.Do("item my_recycler_view 1");
                Assert.Contains("== LoginActivity", app.WaitFor("Session expired, please login again."));
            }
        }

        internal static AppDataSynch LastDownloads(string home)
        {
            // Row 0 holds the times of the last complete download and the last mini download.
            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                return db.GetItem<AppDataSynch, int>(0);
        }

        [Theory]
        [InlineData("1001 audit,1004 audit,2003 validation", "2 Audits , 0 ReAudits , 0 Non-Scheduled, 1 Validation")]
        [InlineData("1001 reaudit,1004 nonScheduled", "0 Audits , 1 ReAudit , 1 Non-Scheduled, 0 Validations")]
        public void TheLoginScreenCountsTheAuditsToSynchroniseAndAsksToSendThemBeforeADownload(string audits, string counts)
        {
            using (var app = BrowseTests.PreparedPhone(server, home =>
            {
                using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                    foreach (var audit in audits.Split(',').Select(a => a.Split(' ')))
                        db.saveWardReport(audit[0], audit[1], 1, JsonConvert.SerializeObject(new WardReport { kWardId = audit[0], auditType = audit[1], SlotId = 1 }));
            }))
            {
                Assert.Contains("txtAuditsInfo \"Audits to synchronise: " + counts + "\"", app.Screen);
                // With audits still unsent, resetting the hospital is refused with this message.
                Assert.Contains("Please Synchronise audits before loading configuration data", app.Do("menu mnuResetHospital"));
                // Cancel only closes the dialog; no download starts.
                Assert.DoesNotContain("== Dialog", app.Do("dialog Cancel"));
            }
        }

        [Fact]
        public void ResetHospitalDownloadsEverythingAgain()
        {
            // Ten days old, which is past the 3-day limit that would block the login.
            var stale = DateTime.Now.AddDays(-10);
            AppSession app;
            using (app = BrowseTests.PreparedPhone(server, home =>
            {
                using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                    db.SaveItem<AppDataSynch, int>(new AppDataSynch { Id = 0, LastSuccessfulSynch = stale, LastSuccessfulMiniSynch = stale }, new ItemSaveConfigs { ShouldLock = true }, true);
            }))
            {
                // The menu returns once the download is done and its overlay has gone.
                Assert.DoesNotContain("== Dialog", app.Do("menu mnuResetHospital"));
                // Data older than 3 days would stop the login.
                LoginTests.Login(app, "asmith", "Audit2024!");
                app.WaitFor("== ZoneActivity");
            }
            // Read after the session is disposed; a complete download dated today shows that the
            // reset downloaded everything again.
            Assert.Equal(DateTime.Today, LastDownloads(app.Home).LastSuccessfulSynch.Value.Date);
        }

        /// <summary>Synchronise Audits from the menu of the first screen, with nothing to upload: a mini download (the complete one stays as it was).</summary>
        void SynchroniseWithNothingToUpload(string user, string password, string screen)
        {
            AppSession app;
            DateTime clicked;
            using (app = LogIn(user, password))
            {
                app.WaitFor(screen);
                // Taken just before the click, so the download times can be compared with it.
                clicked = DateTime.Now;
                app.Do("menu Synchronise Audits");
                // WaitWhile returns the dump once no dialog shows, so the screen is checked after
                // the sync has finished.
                string after = app.WaitWhile("== Dialog");
                Assert.True(after.Contains(screen), after);
            }
            var downloads = LastDownloads(app.Home);
            // The mini download moved past the click, while the complete download stayed before
            // it.
            Assert.True(downloads.LastSuccessfulMiniSynch > clicked, "no download after the click: " + downloads.LastSuccessfulMiniSynch);
            Assert.True(downloads.LastSuccessfulSynch < clicked, "a complete download: " + downloads.LastSuccessfulSynch);
        }

        [Fact]
        public void SynchroniseFromTheZonesWithNothingToUploadDownloadsTheDaysData()
        {
            // A zone-wide user starts on the zones screen.
            SynchroniseWithNothingToUpload("asmith", "Audit2024!", "== ZoneActivity");
        }

        [Fact]
        public void SynchroniseFromTheHospitalsOfAOneZoneUserWithNothingToUploadDownloadsTheDaysData()
        {
            // A one-zone user starts on the hospitals screen, whose menu also offers Synchronise
            // Audits.
            SynchroniseWithNothingToUpload("bjones", "Validate2024!", "== HospitalActivity");
        }
    }
}
