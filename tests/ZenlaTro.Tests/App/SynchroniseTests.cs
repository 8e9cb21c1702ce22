using Newtonsoft.Json.Linq;
using Xunit;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// Synchronising a signed-off audit of Theatre Recovery (ward 1004, target 98%) from the zones:
    /// the server stand-in stores it, the phone holds no unsent audit and the download that follows
    /// reflects the server's rules.
    /// </summary>
    public class SynchroniseTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn server;

        public SynchroniseTests(ServerStandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void ASignedOffWardIsUploadedAndTheDownloadShowsItDoneWithItsReAudit()
        {
            using (var app = AuditAreaTests.OpenAreas(server))
            {
                // Recovery Bay 1 fails Floor and Walls: 85.96%, below the target.
                AuditAreaTests.AnswerWithFails(app);
                AuditAreaTests.Complete(app);
                app.WaitFor("== AreasViewActivity");
                SignOffTests.CompleteAreas(app, 2, 4);
                app.Do("menu Sign Off");
                app.WaitFor("== SignOffActivity");
                SignOffTests.Sign(app, 1, "Wendy Ward");
                SignOffTests.Sign(app, 2, "Colin Clean");
                app.Do("menu Finish");
                app.WaitFor("Overall Score:");
                app.Do("back");
                app.Do("menu Back To Synchronise");
                app.Do("back");
                Assert.Contains("Audits to synchronise: 1 Audit ,", app.Do("dialog OK"));

                LoginTests.Login(app, "asmith", "Audit2024!");
                app.WaitFor("== ZoneActivity");
                app.Do("menu Synchronise Audits");
                Assert.Contains("== ZoneActivity", app.WaitWhile("== Dialog"));
                Assert.Contains(JArray.Parse(server.Get("/_stand-in/audits")), a => (string)a["wardId"] == "1004" && (string)a["auditType"] == "audit");

                // The accepted audit is done for this period; its score gives a re-audit.
                app.Do("item my_recycler_view 1");
                app.Do("item my_recycler_view 1");
                string screen = app.Do("item my_recycler_view 1");
                Assert.Contains("== WardsViewActivity", screen);
                Assert.DoesNotContain("Theatre Recovery", screen);
                BrowseTests.AssertItem(app.Do("click rbReAudits"), "ImageView iconStatus @drawable/pending\\s+TextView itemTitle \"Theatre Recovery \\\\nDue: [^\"]+For audit Submitted On: ");
                app.Do("menu Back To Synchronise");
                app.Do("back");
                Assert.Contains("Audits to synchronise: 0 Audits , 0 ReAudits , 0 Non-Scheduled, 0 Validations", app.Do("dialog OK"));
            }
        }
    }
}
