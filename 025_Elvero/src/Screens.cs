using System;
using System.Windows.Forms;
using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Gui;
using TorvaTor.Elvero.Resources.Properties;
using TorvaTor.Gui.Forms;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;

namespace Elvero
{
    /// <summary>
    /// The screens of 018 as Wizard pages: the database connection, the sync database and the
    /// users.
    /// </summary>
    public static class Screens
    {
        /// <summary>
        /// The local database; with createIfNotExists a missing one is made when it is saved.
        /// </summary>
        public static ControlPage Database(Func<IWizardableForm> next = null)
        {
            var connection = new ucSetDBConnection { CreateIfNotExists = true };
            connection.ConnectionTested += ShowTestOutcome;
            return new ControlPage("Database", "The database that holds the projects, contacts and users.", connection, () =>
            {
                if (!connection.Save())
                    return false;
                ContextManager.LocalPermissions.Update();
                return true;
            }, next);
        }

        /// <summary>
        /// The outcome of a page's Test connection button.
        /// </summary>
        private static void ShowTestOutcome(object sender, ucSetDBConnection.ConnectionTestedEventArgs e)
        {
            MessageBox.Show(e.Successfully ? Resources.DATABASE_CONNECTION_SUCCEEDED : Resources.DATABASE_CONNECTION_FAILED, ((Control)sender).FindForm().Text,
                MessageBoxButtons.OK, e.Successfully ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The database shared with other installations, kept in user.ini's sync settings.
        /// </summary>
        public static ControlPage SyncDatabase()
        {
            var connection = new ucSetDBConnection { RemoteMode = true, CreateIfNotExists = true };
            connection.ConnectionTested += ShowTestOutcome;
            connection.LoadValues(UserIniValues.SYNC_DB_LOCATION.Section);
            connection.txt_PWD.Text = SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_PASSWORD).Decrypt() ?? string.Empty;
            return new ControlPage("Sync database", "The database this installation synchronises with.", connection, () =>
            {
                // The sync settings, written as ContextManager reads them.
                if (!connection.CheckConnection())
                    return false;
                var ini = SettingsProvider.User.Ini;
                ini.SetValue(UserIniValues.SYNC_DB_TYPE, connection.cbx_TypeDB.SelectedIndex);
                ini.SetValue(UserIniValues.SYNC_DB_LOCATION, connection.txt_Host.Text);
                ini.SetValue(UserIniValues.SYNC_DB_PORT, connection.txt_Port.Text);
                ini.SetValue(UserIniValues.SYNC_DB_NAME, connection.txtMainDb.Text);
                ini.SetValue(UserIniValues.SYNC_DB_USERNAME, connection.txt_UserName.Text);
                ini.SetValue(UserIniValues.SYNC_DB_PASSWORD, CryptProvider.Encrypt(connection.txt_PWD.Text, CryptAlgorithm.Rijndael));
                ini.Flush();
                ContextManager.ForceRemotePermissionsReload();
                return true;
            });
        }

        /// <summary>
        /// Creates users; the user created last becomes the current one. With required, the page
        /// can be left only once a user exists.
        /// </summary>
        public static ControlPage Users(bool required)
        {
            var users = new ucCreateUser();
            var added = false;
            users.LoadUsers();
            users.UserAdded += (sender, e) =>
            {
                added = true;
                ContextManager.LocalPermissions.CurrentUser = DefaultProviders.LocalProvider.Users.GetRowById(e.IdNewUser);
            };
            users.btnClose.Visible = !required;
            users.btnClose.Click += (sender, e) => users.FindForm().Close();
            return new ControlPage("Users", "Who works with this installation: a login, a password and the contact it belongs to.", users, () =>
            {
                if (required && !added)
                    users.cmd_add.PerformClick();
                return added || !required;
            });
        }

        /// <summary>
        /// At the first start, asks for the database when the stored one cannot be reached, then
        /// for a user when there is none. False when the user gave up.
        /// </summary>
        public static bool FirstRun()
        {
            IWizardableForm first = null;
            using (var connection = new ucSetDBConnection())
            {
                if (!connection.CheckConnection())
                    first = Database(() => ContextManager.LocalPermissions.CurrentUser == null ? Users(true) : null);
            }
            if (first == null && ContextManager.LocalPermissions.CurrentUser == null)
                first = Users(true);
            return first == null || ControlPage.Show(first) == DialogResult.OK;
        }
    }
}
