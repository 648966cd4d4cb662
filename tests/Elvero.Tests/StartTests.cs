using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TorvaTor.App;
using TorvaTor.Gui;
using TorvaTor.Security;
using Xunit;

namespace Elvero.Tests
{
    public class StartTests
    {
        private readonly string _folder = TestEnvironment.NewFolder();

        [Fact]
        public void TheStartShowsTheMainWindowWithItsHomeTabAndExitsCleanly()
        {
            // A trial, begun through the product's own call, so the start asks nothing.
            Configuration.Packages.Current = Package.SKETCH;
            var monitor = new LicenseMonitor(LicenseProvider.Mode.Normal, LicenseProvider.PollingFrequency.Frequent, LicenseProvider.Merge.Unknown, LicenseProvider.EvalLicenses.Diabled);
            Assert.True(monitor.CreateTrial());

            string[] tabs = null;
            EventHandler closeWhenShown = null;
            closeWhenShown = (sender, e) =>
            {
                var main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                if (main == null || !main.Visible || main.HostingTab.TabCount == 0)
                    return;
                Application.Idle -= closeWhenShown;
                tabs = main.HostingTab.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray();
                main.Close();
            };
            Application.Idle += closeWhenShown;
            try
            {
                typeof(MainForm).Assembly.GetType("Elvero.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            }
            finally
            {
                Application.Idle -= closeWhenShown;
                FormManager.IgnoreExitApplication = false;
                FormManager.ForceMainFormClosureFlag = false;
            }

            Assert.Equal(new[] { "Home" }, tabs);
            Assert.Empty(Application.OpenForms.OfType<MainForm>());
            Assert.False(LicenseProvider.IsActive);
        }
    }
}
