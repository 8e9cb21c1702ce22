using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZenlaTro.Core;
using ZenlaTro.Core.Models;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// SynchHelper's rules for the server's answer to each uploaded audit, through the login
    /// screen's "Synchronise Now": accepted, rejected (quarantined), busy (stops; the user retries).
    /// The phone holds a finished audit (its ward report and one skipped area) in its database, as
    /// UploadTests prepares one.
    /// </summary>
    public class UploadRulesTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn server;

        public UploadRulesTests(ServerStandIn server)
        {
            this.server = server;
        }

        static AppSession PhoneWithAudit(ServerStandIn server, string ward, string auditType)
        {
            return BrowseTests.PreparedPhone(server, home =>
            {
                using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                {
                    db.saveAuditedArea(new AreaAudited("[]", 1, ward, ward + "1", true, "", "Closed for cleaning", DateTime.Today, "Bay 1", auditType));
                    // The five signature image names of a signed-off report (none drawn here).
                    var report = new WardReport { kWardId = ward, auditType = auditType, SlotId = 1, pkUserId = "1", AuditorName = "Alice Smith",
                        AuditDate = DateTime.Today.ToString("dd/MM/yyyy"), AuditTime = "10:00", ImagesNames = new List<string> { "", "", "", "", "" } };
                    db.saveWardReport(ward, auditType, 1, JsonConvert.SerializeObject(report));
                    // An old complete download, so the one after "Synchronise Now" shows.
                    db.SaveItem<AppDataSynch, int>(new AppDataSynch { Id = 0, LastSuccessfulSynch = DateTime.Now.AddDays(-10), LastSuccessfulMiniSynch = DateTime.Now.AddDays(-10) }, new ItemSaveConfigs { ShouldLock = true }, true);
                }
            });
        }

        /// <summary>A complete download (here Reset Hospital) first asks to synchronise the audits.</summary>
        static void Synchronise(AppSession app)
        {
            app.Do("menu mnuResetHospital");
            SynchroniseNow(app);
        }

        static void SynchroniseNow(AppSession app)
        {
            app.WaitFor("Please Synchronise audits before loading configuration data");
            app.Do("dialog Synchronise Now");
        }

        bool ServerHolds(string fileName)
        {
            return JArray.Parse(server.Get("/_stand-in/audits")).Any(a => (string)((JObject)a).GetValue("fileName", StringComparison.OrdinalIgnoreCase) == fileName);
        }

        static int Quarantined(string home, string ward)
        {
            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
                return db.getFailedAudits().Count(x => x.Data.Contains("pkWardId=\"" + ward + "\""));
        }

        [Fact]
        public void AnAcceptedAuditIsStoredByTheServerAndLeavesThePhone()
        {
            AppSession app;
            using (app = PhoneWithAudit(server, "1001", "audit"))
            {
                Assert.Contains("Audits to synchronise: 1 Audit ,", app.Screen);
                Synchronise(app);
                Assert.Contains("Audits to synchronise: 0 Audits ,", app.WaitWhile("== Dialog"));
            }
            Assert.True(ServerHolds("audit1001"));
            Assert.Equal(0, Quarantined(app.Home, "1001"));
            Assert.Equal(DateTime.Today, SessionTests.LastDownloads(app.Home).LastSuccessfulSynch.Value.Date);
        }

        [Fact]
        public void ARejectedAuditGoesToQuarantine()
        {
            // Ward 2002 is non-scheduled: an "audit" of it is not due, so the server answers false (409).
            AppSession app;
            using (app = PhoneWithAudit(server, "2002", "audit"))
            {
                Synchronise(app);
                Assert.Contains("Audits to synchronise: 0 Audits ,", app.WaitWhile("== Dialog"));
            }
            Assert.False(ServerHolds("audit2002"));
            Assert.Equal(1, Quarantined(app.Home, "2002"));
        }

        [Fact]
        public void ABusyServerKeepsTheAuditUntilTheUserRetries()
        {
            server.Post("/_stand-in/busy?count=1");
            AppSession app;
            using (app = PhoneWithAudit(server, "1004", "audit"))
            {
                Synchronise(app);
                string screen = app.WaitFor("Error while synchronizing data");
                Assert.Contains("Audits to synchronise: 1 Audit ,", screen);
                Assert.False(ServerHolds("audit1004"));
                app.Do("dialog Retry");
                SynchroniseNow(app);
                Assert.Contains("Audits to synchronise: 0 Audits ,", app.WaitWhile("== Dialog"));
            }
            Assert.True(ServerHolds("audit1004"));
            Assert.Equal(0, Quarantined(app.Home, "1004"));
        }
    }
}
