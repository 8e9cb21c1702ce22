using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Renci.SshNet;
using Xunit;
using ZenlaTro.Core;
using ZenlaTro.Core.Models.Registration;

namespace ZenlaTro.Tests.App
{
    /// <summary>
    /// The login menu's "Upload Logs": the phone's database goes by SFTP to the server that the
    /// settings SFTP_HOST, SFTP_PORT, SFTP_USER and SFTP_PASSWORD name (.ci/run starts Debian's
    /// sshd on 127.0.0.1 and exports them).
    /// </summary>
    public class UploadTests
    {
        const string WardKept = "101", WardProblematic = "102", AuditType = "Audit";
        const int Slot = 1;

        static string Setting(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            Assert.False(string.IsNullOrEmpty(value), $"{name} is not set: the upload tests need an SFTP server, which .ci/run starts (sshd on 127.0.0.1) and names in SFTP_HOST, SFTP_PORT, SFTP_USER and SFTP_PASSWORD.");
            return value;
        }

        static SftpClient Sftp()
        {
            var client = new SftpClient(Setting("SFTP_HOST"), int.Parse(Setting("SFTP_PORT")), Setting("SFTP_USER"), Setting("SFTP_PASSWORD"));
            client.Connect();
            return client;
        }

        /// <summary>A phone that has started once, holding two audits: a skipped area (sound) and an area with no answers (problematic).</summary>
        static string PhoneWithTwoAudits()
        {
            string home;
            using (var app = new AppSession())
                home = app.Home;
            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
            {
                db.saveAuditedArea(new AreaAudited("[]", Slot, WardKept, "1011", true, "", "Closed for cleaning", DateTime.Today, "Bay 1", AuditType));
                db.saveWardReport(WardKept, AuditType, Slot, JsonConvert.SerializeObject(new WardReport { kWardId = WardKept, auditType = AuditType, SlotId = Slot }));
                db.saveAuditedArea(new AreaAudited("[]", Slot, WardProblematic, "1021", false, "", "", DateTime.Today, "Bay 2", AuditType));
                db.saveWardReport(WardProblematic, AuditType, Slot, JsonConvert.SerializeObject(new WardReport { kWardId = WardProblematic, auditType = AuditType, SlotId = Slot }));
            }
            return home;
        }

        static bool HasAudit(DatabaseManager db, string ward)
        {
            return db.getWardReportByIDandDate(ward, AuditType, Slot) != null && db.getAuditedAreaForWardID(ward, AuditType, Slot).Count == 1;
        }

        [Fact]
        public void Upload_sends_the_database_into_the_ZenlaTro_folder_then_removes_problematic_audits()
        {
            string home = PhoneWithTwoAudits();
            // A sound validation of the problematic ward, in the same slot, is an audit of its own.
            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
            {
                db.saveAuditedArea(new AreaAudited("[]", Slot, WardProblematic, "1021", true, "", "Closed for cleaning", DateTime.Today, "Bay 2", "validation"));
                db.saveWardReport(WardProblematic, "validation", Slot, JsonConvert.SerializeObject(new WardReport { kWardId = WardProblematic, auditType = "validation", SlotId = Slot }));
            }
            List<string> before;
            using (var sftp = Sftp())
                before = sftp.Exists("ZenlaTro") ? sftp.ListDirectory("ZenlaTro").Select(x => x.Name).ToList() : new List<string>();
            var started = DateTime.Now.AddSeconds(-1);

            using (var app = new AppSession(null, home))
            {
                app.Do("menu mnuUpload");
                app.WaitFor("Upload complete");
            }

            string uploadedCopy = Path.Combine(home, "uploaded.db");
            using (var sftp = Sftp())
            {
                var added = sftp.ListDirectory("ZenlaTro").Select(x => x.Name).Where(x => x.StartsWith("ZenlaTro_")).Except(before).ToList();
                var name = Assert.Single(added);
                var match = Regex.Match(name, @"^ZenlaTro_Appstore_(\d\d_\d\d_\d\dT\d\d_\d\d_\d\d)\.db$");
                Assert.True(match.Success, name);
                var time = DateTime.ParseExact(match.Groups[1].Value, "yy_MM_ddTHH_mm_ss", CultureInfo.InvariantCulture);
                Assert.InRange(time, started, DateTime.Now);
                using (var file = File.Create(uploadedCopy))
                    sftp.DownloadFile("ZenlaTro/" + name, file);
            }

            // The upload holds the audits; afterwards the phone keeps only the sound ones.
            using (var db = new DatabaseManager(uploadedCopy))
            {
                Assert.True(HasAudit(db, WardKept));
                Assert.True(HasAudit(db, WardProblematic));
            }
            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
            {
                Assert.True(HasAudit(db, WardKept));
                Assert.Null(db.getWardReportByIDandDate(WardProblematic, AuditType, Slot));
                Assert.Empty(db.getAuditedAreaForWardID(WardProblematic, AuditType, Slot));
                Assert.NotNull(db.getWardReportByIDandDate(WardProblematic, "validation", Slot));
            }
        }

        [Fact]
        public void Upload_with_no_server_listening_shows_the_error_and_keeps_the_audits()
        {
            string home = PhoneWithTwoAudits();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int closedPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var noServer = new Dictionary<string, string>
            {
                ["SFTP_HOST"] = "127.0.0.1", ["SFTP_PORT"] = closedPort.ToString(), ["SFTP_USER"] = "zenlatro", ["SFTP_PASSWORD"] = "zenlatro"
            };

            using (var app = new AppSession(null, home, noServer))
            {
                app.Do("menu mnuUpload");
                var screen = app.WaitFor("Connection refused");
                Assert.DoesNotContain("Upload complete", screen);
            }

            using (var db = new DatabaseManager(Path.Combine(home, "ZenlaTro.db")))
            {
                Assert.True(HasAudit(db, WardKept));
                Assert.True(HasAudit(db, WardProblematic));
            }
        }
    }

    /// <summary>
    /// DataManager.RegisterUser, which no screen calls, run in this process as the README shows it:
    /// the app's own GenericMethods and web service clients registered as MainApplication does,
    /// SynapseURL pointing at the server stand-in's InfectionControl endpoint.
    /// </summary>
    [Collection(AppConfigurationsCollection.Name)]
    public class RegistrationTests : AppConfigurationsState, IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn server;

        public RegistrationTests(ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>
        /// The app's GenericMethods with the phone's storage in a folder of its own: Mono reads HOME
        /// once per process, so the tests' process can't be given a HOME of its own.
        /// </summary>
        sealed class GenericMethodsInFolder : global::ZenlaTro.Android.GenericMethods, IGenericMethods
        {
            readonly string folder;

            public GenericMethodsInFolder(string folder) : base(false)
            {
                this.folder = folder;
            }

            string IGenericMethods.GetLocalDBPath() => Path.Combine(folder, "ZenlaTro.db");
        }

        [Fact]
        public async Task A_new_username_is_registered_and_the_same_username_again_is_refused()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ztr-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string baseUrl = $"http://127.0.0.1:{server.Port}/ZenlaTro";
            ServiceContainer.Register<IGenericMethods>(() => new GenericMethodsInFolder(folder));
            ServiceContainer.Register<IHierarchy>(() => new global::ZenlaTro.Android.HierarchyReference.Hierarchy(baseUrl + "/Hierarchy.asmx", AppConfigurations.trustId));
            ServiceContainer.Register<ISynch>(() => new global::ZenlaTro.Android.SynchReference.Synch(baseUrl + "/Synch.asmx", AppConfigurations.trustId));
            AppConfigurations.SynapseURL = $"http://127.0.0.1:{server.Port}/InfectionControl.svc";
            DataManager.Instance.InitializeSynapse(ServiceContainer.Resolve<IGenericMethods>());

            var data = new UserRegistrationData { FirstName = "Dana", Lastname = "Reed", Email = "dana.reed@example.org", Username = "dreed", Password = "Demo2024!" };
            // Called off xunit's synchronization context: the client posts its completion to the
            // caller's context, and xunit's threads may all be busy with other tests.
            UserRegistrationResponce first = await Task.Run(() => DataManager.Instance.RegisterUser(data));
            Assert.True(first.Registered, first.Message);
            Assert.Equal("User 'dreed' registered for the eCam demo.", first.Message);

            UserRegistrationResponce second = await Task.Run(() => DataManager.Instance.RegisterUser(data));
            Assert.False(second.Registered);
            Assert.Equal("The username 'dreed' is already registered.", second.Message);
        }
    }
}
