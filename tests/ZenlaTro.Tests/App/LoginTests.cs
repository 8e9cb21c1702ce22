/*
 * Exercises the app's configuration and login screens end to end. Each test starts one or more
 * AppSession processes against a ServerStandIn that xUnit creates once and shares across the
 * class. Configure and Login are the shared steps, and other test classes reuse Login. Configure
 * has to come first so that the app has downloaded data to log in against. Restart tests keep a
 * session's Home folder and give it to a new session, so the second process reads what the first
 * one stored.
 */
using Xunit;

namespace ZenlaTro.Tests.App
{
    public class LoginTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn server;

        public LoginTests(ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>Sets the ConfigKey from the login menu and waits for the download it starts.</summary>
        internal static void Configure(AppSession app, string key)
        {
            app.Do("menu mnuConfigServices");
            app.Do("type edtSiteId " + key);
            app.Do("click btnSave");
            // Returns only once no dialog is on screen, so the caller sees the screen after the
            // download rather than the progress dialog.
            app.WaitWhile("== Dialog");
        }

        internal static void Login(AppSession app, string user, string password)
        {
            app.Do("type edUsername " + user);
            app.Do("type edPassword " + password);
            // The first login opens the system's battery settings once, as on a phone.
            if (app.Do("click bLogin").Contains("Another app's screen is open"))
            {
                app.Do("back");
                app.Do("click bLogin");
            }
        }

        [Fact]
        public void AValidConfigKeyDownloadsTheDataAndASeededUserLogsIn()
        {
            using (var app = new AppSession(server))
            {
                Configure(app, "Ixrotro");
                Assert.Contains("txtServer \"Connected To: Pinecrest\"", app.Screen);
                Login(app, "asmith", "Audit2024!");
                Assert.Contains("headerUser \"Welcome, Alice Smith\"", app.WaitFor("== ZoneActivity"));
            }
        }

        [Fact]
        public void AnUnknownConfigKeyIsRefusedAndNotSaved()
        {
            // This session only provides a fresh home folder; the next two sessions both start in
            // that same folder.
            var home = new AppSession(server).Home;
            using (var app = new AppSession(server, home))
            {
                app.Do("menu mnuConfigServices");
                app.Do("type edtSiteId Nowhere");
                Assert.Contains("Invalid ConfigKey", app.Do("click btnSave"));
            }
            // A new process on the same home reads only what was stored, so a server name other
            // than the configured one shows the refused key was never saved.
            using (var app = new AppSession(server, home))
                Assert.Contains("txtServer \"Connected To: Appstore\"", app.Screen);
        }

        [Fact]
        public void AWrongPasswordIsRefused()
        {
            using (var app = new AppSession(server))
            {
                Configure(app, "Ixrotro");
                Login(app, "asmith", "not-the-password");
                app.WaitFor("Username/Password incorrect");
                Assert.Contains("== LoginActivity", app.Screen);
            }
        }

        [Fact]
        public void AfterARestartLoginWorksOfflineFromTheStoredData()
        {
            string home;
            using (var app = new AppSession(server))
            {
                Configure(app, "Ixrotro");
                home = app.Home;
            }
            using (var app = new AppSession(null, home))
            {
                Assert.Contains("Connected To: Pinecrest", app.Screen);
                app.Do("network off");
                Login(app, "asmith", "Audit2024!");
                Assert.Contains("headerUser \"Welcome, Alice Smith\"", app.WaitFor("== ZoneActivity"));
            }
        }
    }
}
