using System.Collections.Generic;
using System.Windows.Forms;
using TorvaTor.App;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Gui;
using TorvaTor.Gui;
using TorvaTor.Gui.Controls;
using TorvaTor.Gui.Extended.Controls;
using TorvaTor.Gui.Multitab;
using TorvaTor.Security;
using TorvaTor.Security.License;
using TorvaTor.Tools;

namespace Elvero
{
    /// <summary>
    /// The main window: TabHost's tab strip and navigation bar, driven by FormManager, with a home
    /// tab that stays open.
    /// </summary>
    public class MainForm : TabHost
    {
        private TabControlMsc _tabs;

        public MainForm(object[] plugins) : base(plugins)
        {
            Text = "Elvero";
            _tabs = HostingTab;
            FormManager.Initialize(ref _tabs);

            var commands = new ToolStrip { Dock = DockStyle.Top };
            commands.Items.Add(Command("Database", () => ControlPage.Show(Screens.Database())));
            commands.Items.Add(Command("Sync database", () => ControlPage.Show(Screens.SyncDatabase())));
            commands.Items.Add(Command("Users", () => ControlPage.Show(Screens.Users(false))));
            commands.Items.Add(Command("User ID", () =>
            {
                using (var ids = new frm_UserIdChange(ContextManager.LocalPermissions.CurrentUser))
                    ids.ShowDialog(this);
            }));
            commands.Items.Add(Command("Synchronize", () => Synchronization.Run(this)));
            commands.Items.Add(Command("Import", () => Import.Run(this)));
            Controls.Add(commands);
            Shown += (sender, e) => FormManager.OpenChildFormInTab("Home", (out MscSubform form) => form = CreateHome());
        }

        /// <summary>
        /// Called through TabHost's navigation bar. The screens of its entries (projects,
        /// companies, contacts, libraries) are not part of this program yet.
        /// </summary>
        public void NavigateToInternal(string key, string title)
        {
            Logger.Info(string.Format("No screen for {0} ({1})", key, title), "Elvero, MainForm");
        }

        private static ToolStripItem Command(string text, System.Action run)
        {
            var button = new ToolStripButton(text);
            button.Click += (sender, e) => run();
            return button;
        }

        private static MscSubform CreateHome()
        {
            LicenseInfo license;
            var package = Configuration.Packages.Current;
            var licensed = LicenseMonitor.IsFeatureLicensed(package.ToFeature(), out license);
            var home = new HomeSubform();
            home.Controls.Add(new ListWithExpandableDetails(new Dictionary<string, string>
            {
                { "Package", Constants.Packages.GetPackageName(package) },
                { "Licence", licensed ? string.Format("{0} licence {1}", license.Vendor, license.UniqueId) : "No licence found" },
                { "Serial number", LicenseProvider.DefaultSerialNumber },
                { "User", ContextManager.LocalPermissions.CurrentUser?.LoginName ?? "None" },
                { "Data folder", FileTools.PublicApplicationDataPath }
            }) { Dock = DockStyle.Fill });
            return home;
        }

        /// <summary>
        /// The home tab, with the closing rules of every tab: as the last tab it stays open.
        /// </summary>
        private class HomeSubform : MscSubform
        {
            public HomeSubform()
            {
                initializeForm();
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Lets TabHost close every tab, the home tab included, then closes the window for real
            // instead of hiding it.
            FormManager.ForceMainFormClosureFlag = true;
            base.OnFormClosing(e);
            e.Cancel = false;
        }
    }
}
