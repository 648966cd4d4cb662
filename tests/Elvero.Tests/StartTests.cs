/*
 * Drives the program's real start-up without a person at the keyboard by hooking Application.Idle.
 * Each handler runs whenever a shown form's message loop goes idle, finds the visible wizard page
 * or the main window, answers or reads it, and then clicks on or closes it. FirstRun walks the
 * first-run wizard against a database file that does not exist yet and checks the file, the ini
 * entry and the current user it leaves behind. The main test then starts a trial so no license
 * question appears, invokes Program.Main by reflection, records the main window's tab captions and
 * closes it. Finally blocks remove the handlers and reset FormManager flags for later tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvaTor.App;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Gui;
using TorvaTor.Gui;
using TorvaTor.Security;
using TorvaTor.Tools;
using Xunit;

namespace Elvero.Tests
{
    public class StartTests
    {
        private readonly string _folder = TestEnvironment.NewFolder();

        /// <summary>
        /// The first run's pages, in the wizard as the start shows them: a database that does not
        /// exist yet is typed in (the page's fields are enabled) and made, then the user created on
        /// the next page becomes the current one.
        /// </summary>
        private void FirstRun(string file)
        {
            // A local database whose folder is never created, so the start finds nothing and has
            // to offer to make it.
            SettingsProvider.User.Ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.LOCAL);
            SettingsProvider.User.Ini.SetValue(UserIniValues.MAIN_DB_LOCATION, Path.Combine(_folder, "none", "missing.db3"));
            // Without a stored user name the start also asks for a user.
            SettingsProvider.User.Ini.RemoveKeyAndValue(UserIniValues.USERNAME.Section, UserIniValues.USERNAME.Key);

            // Pages already handled, keyed by their first control, because Idle fires many times
            // while one page is shown.
            var answered = new List<Control>();
            bool fieldsEnabled = false;
            EventHandler answer = (sender, e) =>
            {
                var wizard = Application.OpenForms.OfType<TorvaTor.Gui.Forms.Wizard>().FirstOrDefault(w => w.Visible);
                // The wizard and its page are separate open forms; the last visible, undisposed
                // page is taken as the one on screen.
                var page = Application.OpenForms.OfType<ControlPage>().LastOrDefault(p => p.Visible && !p.IsDisposed);
                // Without the answered check the handler would click Next again on a page before
                // the following one appears.
                if (wizard == null || page == null || answered.Contains(page.Controls[0]))
                    return;
                answered.Add(page.Controls[0]);
                if (page.Controls[0] is ucSetDBConnection connection)
                {
                    // Read before typing: the fields must be editable when the database does not
                    // exist yet.
                    fieldsEnabled = connection.txt_Host.Enabled && connection.cbx_TypeDB.Enabled;
                    // The file path goes into the host field; the asserts below show the database
                    // is made at that path.
                    connection.txt_Host.Text = file;
                }
                else if (page.Controls[0] is ucCreateUser screen)
                {
                    // The user page picks from contacts, so one is saved first and the list
                    // reloaded before entry 0 is selected.
                    new ComContactsEntity(DefaultProviders.LocalProvider) { NameContact = "Anna Rossi" }.Save();
                    screen.LoadUsers();
                    ElveroGuiTests.Field<ComboBox>(screen, "cbx_contacts").SelectedIndex = 0;
                    ElveroGuiTests.Field<TextBox>(screen, "txt_pwd").Text = "secret";
                    ElveroGuiTests.Field<TextBox>(screen, "txt_confirmPwd").Text = "secret";
                }
                wizard.cmd_next.PerformClick();
            };
            // Subscribed only for the wizard's lifetime; the finally block removes it even if
            // FirstRun throws.
            Application.Idle += answer;
            try
            {
                Assert.True(Screens.FirstRun());
            }
            finally
            {
                Application.Idle -= answer;
            }

            // The flag is only set while the database page is shown, so false also means that page
            // never appeared.
            Assert.True(fieldsEnabled);
            // Exactly two pages were answered: the database page and the user page.
            Assert.Equal(2, answered.Count);
            Assert.True(File.Exists(file));
            Assert.Equal(file, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION));
            // The login name is the chosen contact's name in upper case.
            Assert.Equal("ANNA ROSSI", ContextManager.LocalPermissions.CurrentUser.LoginName);
        }

        [Fact]
        public void TheStartShowsTheMainWindowWithItsHomeTabAndExitsCleanly()
        {
            // A new database and user first, so the start finds both and shows no wizard.
            FirstRun(Path.Combine(_folder, "start.db3"));
            // A trial, begun through the product's own call, so the start asks nothing.
            Configuration.Packages.Current = Package.SKETCH;
            var monitor = new LicenseMonitor(LicenseProvider.Mode.Normal, LicenseProvider.PollingFrequency.Frequent, LicenseProvider.Merge.Unknown, LicenseProvider.EvalLicenses.Diabled);
            // CreateTrial without arguments, for the current SKETCH package.
            Assert.True(monitor.CreateTrial());

            string[] tabs = null;
            // Declared before assignment so the lambda can unsubscribe itself once it has read the
            // tabs.
            EventHandler closeWhenShown = null;
            closeWhenShown = (sender, e) =>
            {
                // A wizard here means the start found no database or user: closing it ends the
                // start, and the test fails instead of waiting.
                foreach (var wizard in Application.OpenForms.OfType<TorvaTor.Gui.Forms.Wizard>().ToArray())
                    wizard.Close();
                var main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                // Waits until the main window is visible and holds at least one tab before reading
                // anything.
                if (main == null || !main.Visible || main.HostingTab.TabCount == 0)
                    return;
                // Unsubscribed before Close so the handler does not run again while the window
                // shuts down.
                Application.Idle -= closeWhenShown;
                tabs = main.HostingTab.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                main.Close();
            };
            Application.Idle += closeWhenShown;
            try
            {
                // Main is a static, non-public, parameterless method of Elvero.Program, so it is
                // reached by reflection; it returns once its message loop ends after the main
                // window closes.
                typeof(MainForm).Assembly.GetType("Elvero.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                Application.Idle -= closeWhenShown;
                // Reset whatever the start or the close left in these flags, so later tests begin
                // with the defaults.
                FormManager.IgnoreExitApplication = false;
                FormManager.ForceMainFormClosureFlag = false;
            }

            // The main window opened with the Home tab and nothing else.
            Assert.Equal(new[] { "Home" }, tabs);
            Assert.Empty(Application.OpenForms.OfType<MainForm>());
            // Ending the start also left the license provider inactive.
            Assert.False(LicenseProvider.IsActive);
        }
    }
}
