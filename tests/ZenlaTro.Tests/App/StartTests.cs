/*
 * Drives the app through an AppSession and asserts on the text of its current screen: one test
 * checks the login screen's widgets right after start, and the other walks a first login through
 * the battery-settings detour and two dialogs to the configuration form.
 */
using Xunit;

namespace ZenlaTro.Tests.App
{
    public class StartTests
    {
        [Fact]
        public void TheAppStartsOnTheLoginScreen()
        {
            using (var app = new AppSession())
            {
                Assert.Contains("== LoginActivity", app.Screen);
                Assert.Contains("EditText edUsername", app.Screen);
                Assert.Contains("EditText edPassword", app.Screen);
                Assert.Contains("Button bLogin \"Login\"", app.Screen);
                Assert.Contains("TextView txtVersion \"Version 1.0 \"", app.Screen);
                Assert.Contains("TextView txtServer \"Connected To: Appstore\"", app.Screen);
                Assert.DoesNotContain("!!", app.Screen);
            }
        }

        [Fact]
        public void LoginWithNoDataAndNoConfigKeyAsksForTheConfigKey()
        {
            using (var app = new AppSession())
            {
                app.Do("type edUsername asmith");
                app.Do("type edPassword Audit2024!");
                // The first login opens the system's battery settings once, as on a phone.
                Assert.Contains("Another app's screen is open", app.Do("click bLogin"));
                // Going back leaves the settings screen, so the second click reaches the real
                // login.
                app.Do("back");
                app.Do("click bLogin");
                app.WaitFor("Initial data are outdated or missing. Synchronise data now?");
                app.Do("dialog positive");
                app.WaitFor("Unconfigured client.");
                app.Do("dialog OK");
                // WaitFor returns the screen once btnSave shows, so the site id field is checked
                // on that same form.
                Assert.Contains("TextInputEditText edtSiteId", app.WaitFor("btnSave"));
            }
        }
    }
}
