/*
 * Each test points the program's main database at a new SQLite file through user.ini, puts a
 * screen into a host form, sets its controls and clicks its buttons, then checks what reached
 * user.ini and the database. Private controls are reached by reflection through Field, and Show
 * pumps the message queue so the screen has loaded before it is used. Dispose closes the host form
 * and removes the [DB] keys that the tests write, so later tests do not inherit them. Screens
 * covered are the connection setup, user creation and editing, the user ID change dialog and the
 * two progress windows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.Gui;
using TorvaTor.Tools;
using TorvaTor.Utils;
using TorvaTor.Utils.Crypt;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// The screens of TorvaTor.Elvero.Gui driven as a user would, over a local SQLite database that
    /// user.ini's [DB] points at (DefaultProviders.LocalProvider follows it).
    /// </summary>
    public class ElveroGuiTests : IDisposable
    {
        private readonly string _folder = TestEnvironment.NewFolder();
        /// <summary>
        /// One host form per test gives each screen a size and a window handle before the test
        /// drives it.
        /// </summary>
        private readonly Form _host = new Form { Width = 600, Height = 400 };

        public void Dispose()
        {
            _host.Dispose();
            var ini = SettingsProvider.User.Ini;
            // Only the MAIN_DB keys are cleared here, so a test that writes other keys has to
            // remove them itself.
            foreach (var value in new[] { UserIniValues.MAIN_DB_LOCATION, UserIniValues.MAIN_DB_USERNAME, UserIniValues.MAIN_DB_PASSWORD, UserIniValues.MAIN_DB_PORT, UserIniValues.MAIN_DB_NAME })
            {
                ini.RemoveKeyAndValue(value.Section, value.Key);
            }
            ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_TYPE.Section, UserIniValues.MAIN_DB_TYPE.Key);
        }

        /// <summary>
        /// A new local database with its tables, made the program's database.
        /// </summary>
        private DataBaseProvider UseLocalDatabase()
        {
            // Makes a new SQLite file with its tables and stores its type and location under [DB],
            // so DefaultProviders.LocalProvider, which follows those keys, works on it.
            var db = TestDatabase.New(DBTypes.LOCAL, _folder);
            Assert.True(db.Create());
            SettingsProvider.User.Ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.LOCAL);
            SettingsProvider.User.Ini.SetValue(UserIniValues.MAIN_DB_LOCATION, db.Location);
            Assert.True(DefaultProviders.LocalProvider.CanConnect);
            return DefaultProviders.LocalProvider;
        }

        private static ComContactsEntity NewContact(DataBaseProvider provider, string name)
        {
            var contact = new ComContactsEntity(provider) { NameContact = name };
            contact.Save();
            return contact;
        }

        /// <summary>
        /// Docks the control in the host form and shows the form; DoEvents handles the queued
        /// messages so the control's load handlers have run before the test reads its fields.
        /// </summary>
        private T Show<T>(T control) where T : Control
        {
            control.Dock = DockStyle.Fill;
            _host.Controls.Add(control);
            _host.Show();
            Application.DoEvents();
            return control;
        }

        /// <summary>
        /// Reads an instance field, public or not, by name; a wrong name makes GetField return
        /// null, so the GetValue call throws NullReferenceException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        [Fact]
        public void ConnectionScreenSavesAWorkingLocalDatabaseAndRefusesAFailingOne()
        {
            UseLocalDatabase();
            // The stored location is what the screen has to show on opening and has to keep when a
            // save fails.
            string stored = SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION);
            var other = TestDatabase.New(DBTypes.LOCAL, _folder);
            Assert.True(other.Create());

            var screen = Show(new ucSetDBConnection());
            Assert.Equal(stored, screen.txt_Host.Text);
            // Index 0 of the type list means the local database; index 1, set in the network test,
            // means the server.
            Assert.Equal(0, screen.cbx_TypeDB.SelectedIndex);
            bool? tested = null;
            // ConnectionTested reports the result of the check button through e.Successfully;
            // tested stays null until the event fires.
            screen.ConnectionTested += (s, e) => tested = e.Successfully;

            // A file in a folder that does not exist makes the check fail, Save refuse, the stored
            // location stay the same, and no file appear.
            screen.txt_Host.Text = Path.Combine(_folder, "nowhere", "missing.db3");
            Field<Button>(screen, "cmd_CheckConnection").PerformClick();
            Assert.False(tested);
            Assert.False(screen.Save());
            Assert.Equal(stored, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION));
            Assert.False(File.Exists(screen.txt_Host.Text));

            screen.txt_Host.Text = other.Location;
            Field<Button>(screen, "cmd_CheckConnection").PerformClick();
            Assert.True(tested);
            Assert.True(screen.Save());
            Assert.Equal(other.Location, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION));
            Assert.Equal((int)DBTypes.LOCAL, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_TYPE));
            // A separate ConfigFileProvider rereads user.ini from disk to prove that Save wrote
            // the file and not only the settings held in memory.
            var written = new ConfigFileProvider(FileTools.PathsCombine(FileTools.LocalSoftwareDataPath, "user.ini", false), Encoding.UTF8, true);
            Assert.Equal(other.Location, written.GetValue(UserIniValues.MAIN_DB_LOCATION));
            // A save through LocalProvider after the switch lands in the other database, where its
            // own provider finds it.
            NewContact(DefaultProviders.LocalProvider, "Only in the other");
            Assert.NotNull(other.Provider().Contacts.GetEntityByName("Only in the other"));
        }

        [Fact]
        public void ConnectionScreenCreatesTheDatabaseWhenAsked()
        {
            UseLocalDatabase();
            // With CreateIfNotExists, Save makes the missing folder and file. The new database has
            // its tables: no contacts yet, but the user category.
            var screen = Show(new ucSetDBConnection { CreateIfNotExists = true });
            string location = Path.Combine(_folder, "new", "mcdata.db3");
            screen.txt_Host.Text = location;

            Assert.True(screen.Save());
            Assert.True(File.Exists(location));
            Assert.Equal(location, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION));
            Assert.Empty(DefaultProviders.LocalProvider.Contacts.GetAllRows().Rows);
            Assert.NotNull(DefaultProviders.LocalProvider.Categories.GetUserCategory());
        }

        [Fact]
        public void ConnectionScreenStoresANetworkDatabaseAsTheLocalProviderReadsIt()
        {
            UseLocalDatabase();
            using (var pg = TestDatabase.New(DBTypes.NETWORK, _folder))
            {
                Assert.True(pg.Create());
                var screen = Show(new ucSetDBConnection());
                // Choosing index 1 switches to the network type and shows the port and database
                // name boxes.
                screen.cbx_TypeDB.SelectedIndex = 1;
                Assert.True(screen.txt_Port.Visible && screen.txtMainDb.Visible);
                screen.txt_Host.Text = pg.Location;
                screen.txt_Port.Text = pg.Port;
                screen.txtMainDb.Text = pg.Name;
                screen.txt_UserName.Text = pg.User;
                // With a wrong password Save fails, and the stored type stays local.
                screen.txt_PWD.Text = pg.Password + "x";
                Assert.False(screen.Save());
                Assert.Equal((int)DBTypes.LOCAL, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_TYPE));

                // The stored form of the password can be pasted instead of the password.
                screen.txtPasswordHash.Text = CryptProvider.Encrypt(pg.Password, CryptAlgorithm.BASE64);
                // Setting the encoded text fills txt_PWD with the decoded password straight away.
                Assert.Equal(pg.Password, screen.txt_PWD.Text);
                Assert.True(screen.Save());
                // The main password is stored as BASE64 of the plain text, the form the local
                // provider reads.
                Assert.Equal(pg.Password, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_PASSWORD).Decrypt(CryptAlgorithm.BASE64));
                Assert.True(DefaultProviders.LocalProvider.CanConnect);
                NewContact(DefaultProviders.LocalProvider, "On the server");
                Assert.NotNull(pg.Provider().Contacts.GetEntityByName("On the server"));

                // A new screen, not even shown, already holds the stored network settings, so
                // loading them from user.ini does not wait for the screen to be shown.
                var reopened = new ucSetDBConnection();
                Assert.Equal(1, reopened.cbx_TypeDB.SelectedIndex);
                Assert.Equal(pg.Password, reopened.txt_PWD.Text);
                Assert.Equal(pg.Name, reopened.txtMainDb.Text);
                reopened.Dispose();
            }
        }

        [Fact]
        public void ConnectionScreenInRemoteModeStoresTheSyncDatabaseAndKeepsTheLocalOne()
        {
            UseLocalDatabase();
            string stored = SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION);
            var sync = TestDatabase.New(DBTypes.LOCAL, _folder);
            Assert.True(sync.Create());
            // In remote mode Save writes the SYNC_DB keys and leaves MAIN_DB_LOCATION alone. The
            // sync password reads back through Decrypt with its default algorithm, not the BASE64
            // used for the main password.
            var screen = Show(new ucSetDBConnection { RemoteMode = true });
            screen.txt_Host.Text = sync.Location;
            screen.txt_PWD.Text = "secret";
            try
            {
                Assert.True(screen.Save());
                Assert.Equal(stored, SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION));
                Assert.Equal(sync.Location, SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_LOCATION));
                Assert.Equal("secret", SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_PASSWORD).Decrypt());
            }
            finally
            {
                // Dispose clears only the MAIN_DB keys, so the SYNC_DB keys written by this test
                // are removed here.
                foreach (var value in new[] { UserIniValues.SYNC_DB_LOCATION, UserIniValues.SYNC_DB_USERNAME, UserIniValues.SYNC_DB_PASSWORD, UserIniValues.SYNC_DB_PORT, UserIniValues.SYNC_DB_NAME })
                    SettingsProvider.User.Ini.RemoveKeyAndValue(value.Section, value.Key);
                SettingsProvider.User.Ini.RemoveKeyAndValue(UserIniValues.SYNC_DB_TYPE.Section, UserIniValues.SYNC_DB_TYPE.Key);
            }
        }

        [Fact]
        public void CreateUserScreenCreatesAUserForTheChosenContact()
        {
            var provider = UseLocalDatabase();
            NewContact(provider, "Marco Bianchi");
            var anna = NewContact(provider, "Anna Rossi");
            var screen = Show(new ucCreateUser());
            screen.LoadUsers();
            var contacts = Field<ComboBox>(screen, "cbx_contacts");
            // LoadUsers lists the contact names in alphabetical order, although the contacts were
            // saved in the opposite order.
            Assert.Equal(new[] { "Anna Rossi", "Marco Bianchi" }, contacts.Items.Cast<string>());
            long added = 0;
            screen.UserAdded += (s, e) => added = e.IdNewUser;

            contacts.SelectedIndex = 0;
            // Choosing a contact proposes its name in upper case as the login.
            Assert.Equal("ANNA ROSSI", Field<TextBox>(screen, "txt_login").Text);
            Field<TextBox>(screen, "txt_pwd").Text = "secret";
            Field<TextBox>(screen, "txt_confirmPwd").Text = "secret";
            // cmd_add saves the user for the chosen contact, raises UserAdded with the new ID, and
            // links the contact to the user category, as the single row in com_contact_categories
            // shows.
            screen.cmd_add.PerformClick();

            var user = provider.Users.GetRowByLoginName("ANNA ROSSI");
            Assert.Equal(user.ID, added);
            Assert.Equal(anna.ID, user.IdContact);
            Assert.Equal("secret", user.PwdUser);
            var link = (DataRow)Assert.Single(provider.RealDBProvider.Select("SELECT * FROM \"com_contact_categories\"").Rows);
            Assert.Equal(anna.ID, Convert.ToInt64(link["IDContact"]));
            Assert.Equal(provider.Categories.GetUserCategory().ID, Convert.ToInt64(link["IDCategory"]));
        }

        [Fact]
        public void CreateUserScreenRefusesABlankLoginAndMismatchedPasswords()
        {
            var provider = UseLocalDatabase();
            NewContact(provider, "Anna Rossi");
            var screen = Show(new ucCreateUser());
            screen.LoadUsers();
            bool raised = false;
            screen.UserAdded += (s, e) => raised = true;
            Field<ComboBox>(screen, "cbx_contacts").SelectedIndex = 0;

            // A login of one space and, after that, two passwords that differ each stop cmd_add:
            // no event is raised and no user is saved.
            Field<TextBox>(screen, "txt_login").Text = " ";
            screen.cmd_add.PerformClick();
            Field<TextBox>(screen, "txt_login").Text = "ANNA";
            Field<TextBox>(screen, "txt_pwd").Text = "one";
            Field<TextBox>(screen, "txt_confirmPwd").Text = "two";
            screen.cmd_add.PerformClick();

            Assert.False(raised);
            Assert.Empty(provider.Users.GetAllRows().Rows);
        }

        [Fact]
        public void CreateUserScreenRelinksAnExistingUserToAnotherContact()
        {
            var provider = UseLocalDatabase();
            var anna = NewContact(provider, "Anna Rossi");
            var marco = NewContact(provider, "Marco Bianchi");
            var user = provider.Users.CreateNew("AROSSI", "secret", anna.ID);
            var screen = Show(new ucCreateUser());
            // Calling SetUser before LoadUsers opens the screen in edit mode: the combo shows the
            // user's contact and the login box shows its login.
            screen.SetUser(user);
            screen.LoadUsers();
            var contacts = Field<ComboBox>(screen, "cbx_contacts");
            Assert.Equal("Anna Rossi", contacts.Text);
            Assert.Equal("AROSSI", Field<TextBox>(screen, "txt_login").Text);
            long added = 0;
            screen.UserAdded += (s, e) => added = e.IdNewUser;

            // In edit mode another contact leaves the login as it is. cmd_add moves the same user
            // to that contact instead of adding a second user, and UserAdded carries the existing
            // ID.
            contacts.SelectedIndex = 1;
            Assert.Equal("AROSSI", Field<TextBox>(screen, "txt_login").Text);
            screen.cmd_add.PerformClick();

            Assert.Equal(user.ID, added);
            Assert.Single(provider.Users.GetAllRows().Rows);
            Assert.Equal(marco.ID, provider.Users.GetRowByLoginName("AROSSI").IdContact);
        }

        [Fact]
        public void CreateUserScreenSavesTheEditedLoginAndPasswordOfAUser()
        {
            var provider = UseLocalDatabase();
            var anna = NewContact(provider, "Anna Rossi");
            var user = provider.Users.CreateNew("AROSSI", "secret", anna.ID);
            var screen = Show(new ucCreateUser());
            screen.SetUser(user);
            screen.LoadUsers();

            // In edit mode the changed login and password are saved to the same row, found again
            // by its ID.
            Field<TextBox>(screen, "txt_login").Text = "ANNA";
            Field<TextBox>(screen, "txt_pwd").Text = "changed";
            Field<TextBox>(screen, "txt_confirmPwd").Text = "changed";
            screen.cmd_add.PerformClick();

            var saved = provider.Users.GetRowById(user.ID);
            Assert.Equal("ANNA", saved.LoginName);
            Assert.Equal("changed", saved.PwdUser);
        }

        [Fact]
        public void NewContactFromTheCreateUserScreenIsSavedAndChosen()
        {
            var provider = UseLocalDatabase();
            NewContact(provider, "Marco Bianchi");
            var screen = Show(new ucCreateUser());
            screen.LoadUsers();
            // The new-contact dialog is modal, so PerformClick returns only after it closes; a
            // timer polls the open forms and drives the dialog from inside its message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<FormContactDetails>().FirstOrDefault(f => f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    // The first OK comes before any name is set and saves nothing: the final count
                    // of two contacts shows that only the named one was added.
                    Field<Button>(dialog, "cmd_ok").PerformClick();
                    Field<TextBox>(dialog, "txtName").Text = "Anna Rossi";
                    Field<Button>(dialog, "cmd_ok").PerformClick();
                }
            };
            timer.Start();
            Field<Button>(screen, "btnNewContact").PerformClick();
            timer.Dispose();

            var contacts = Field<ComboBox>(screen, "cbx_contacts");
            // After the dialog closes, the screen lists the new contact in sorted order, selects
            // it and proposes its upper-case name as the login.
            Assert.Equal(new[] { "Anna Rossi", "Marco Bianchi" }, contacts.Items.Cast<string>());
            Assert.Equal("Anna Rossi", contacts.Text);
            Assert.Equal("ANNA ROSSI", Field<TextBox>(screen, "txt_login").Text);
            Assert.Equal(2, provider.Contacts.GetAllRows().Rows.Count);
        }

        [Fact]
        public void UserIdScreenRegeneratesAndSavesTheIdsInEditMode()
        {
            var provider = UseLocalDatabase();
            var anna = NewContact(provider, "Anna Rossi");
            var user = provider.Users.CreateNew("AROSSI", "secret", anna.ID);
            // The user's HashCode is the value the screen shows as the user ID.
            string oldUserId = user.HashCode;
            // Without a second argument the screen opens in edit mode: it shows the login, the
            // contact name and the contact's hash code, and hides Retry.
            using (var screen = new frm_UserIdChange(user))
            {
                screen.Show();
                Assert.Contains("AROSSI", Field<Label>(screen, "label1").Text);
                Assert.Contains("Anna Rossi", Field<Label>(screen, "label2").Text);
                Assert.Equal(anna.HashCode, Field<TextBox>(screen, "txtContactId").Text);
                Assert.False(Field<Control>(screen, "btnRetry").Visible);

                // The user ID button gives the MD5 of the old user hash and the contact ID button
                // the MD5 of the contact name; btnOk saves both, as the rows read after the dialog
                // show.
                Field<TorvaTor.Gui.Controls.ImageButton>(screen, "btnUserId").PerformClick();
                Field<TorvaTor.Gui.Controls.ImageButton>(screen, "btnContactId").PerformClick();
                Assert.Equal(oldUserId.ComputeHash(HashTypes.MD5), Field<TextBox>(screen, "txtUserId").Text);
                Field<TorvaTor.Gui.Controls.ImageButton>(screen, "btnOk").PerformClick();
            }

            Assert.Equal(oldUserId.ComputeHash(HashTypes.MD5), provider.Users.GetRowByLoginName("AROSSI").HashCode);
            Assert.Equal("Anna Rossi".ComputeHash(HashTypes.MD5), provider.Contacts.GetRowById(anna.ID).HashCode);
        }

        [Fact]
        public void UserIdScreenSavesPastedIdsAndAnswersRetryInReadOnlyMode()
        {
            var provider = UseLocalDatabase();
            var anna = NewContact(provider, "Anna Rossi");
            var user = provider.Users.CreateNew("AROSSI", "secret", anna.ID);
            string userId = new string('a', 32), contactId = new string('b', 32);
            // Passing true opens read-only mode, with OK and the regenerate buttons hidden. Retry
            // still saves the two pasted 32-character IDs and closes with DialogResult.Retry.
            using (var screen = new frm_UserIdChange(user, true))
            {
                screen.Show();
                Assert.False(Field<Control>(screen, "btnOk").Visible);
                Assert.False(Field<Control>(screen, "btnUserId").Visible);
                Field<TextBox>(screen, "txtUserId").Text = userId;
                Field<TextBox>(screen, "txtContactId").Text = contactId;
                Field<TorvaTor.Gui.Controls.ImageButton>(screen, "btnRetry").PerformClick();
                Assert.Equal(DialogResult.Retry, screen.DialogResult);
            }

            Assert.Equal(userId, provider.Users.GetRowByLoginName("AROSSI").HashCode);
            Assert.Equal(contactId, provider.Contacts.GetRowById(anna.ID).HashCode);
        }

        [Fact]
        public void ProgressWindowShowsTheCaptionAndWrapsTheValue()
        {
            using (var window = new frm_Progress())
            {
                window.Show();
                window.LabelCaption = "Fetching projects";
                window.ProgressBarStyle = TorvaTor.Gui.Controls.ProgressBarStyle.Continuous;
                window.ProgressMaximum = 8;
                window.ProgressValue = 3;
                Assert.Equal(3, window.ProgressValue);
                // With maximum 8, setting 11 reads back 3, which is both 11 modulo 8 and the value
                // set before.
                window.ProgressValue = 11;
                Assert.Equal(3, window.ProgressValue);
                Assert.Equal("Fetching projects", window.lbl.Text);
                Assert.Equal(TorvaTor.Gui.Controls.ProgressBarStyle.Continuous, window.ProgressBarStyle);
            }
        }

        [Fact]
        public void ProgressWithLoggerShowsTheLoggedLinesInBatches()
        {
            // Logged lines are queued and written to the box in batches, not one by one.
            var window = new frm_ProgressWithLogger { LabelCaption = "Importing" };
            window.Show();
            var log = Field<TextBox>(window, "txtLogMessages");
            Assert.True(log.Multiline);

            Logger.Info("first", "Migrator");
            // Nothing shows until BreakLog, which writes the queued line followed by three blank
            // lines.
            Assert.Equal("", log.Text);
            window.BreakLog();
            Assert.Equal("[Info] first (in Migrator)" + Environment.NewLine + string.Concat(Enumerable.Repeat(Environment.NewLine, 3)), log.Text);

            for (int i = 1; i <= 10; i++)
            {
                Logger.Warning("line " + i, "Migrator");
            }
            // After ten warnings nothing new is shown; the next line, an error, brings all queued
            // lines into the box along with itself.
            Assert.DoesNotContain("line 10", log.Text);
            Logger.Error("line 11", "Migrator");
            Assert.EndsWith("[Warning] line 10 (in Migrator)" + Environment.NewLine + "[Error] line 11 (in Migrator)" + Environment.NewLine, log.Text);

            Logger.Info("last", "Migrator");
            window.ProgressValue = 40;
            // A progress value of 40 does not write the queue; reaching ProgressMaximum does.
            Assert.DoesNotContain("last", log.Text);
            window.ProgressValue = window.ProgressMaximum;
            Assert.EndsWith("[Info] last (in Migrator)" + Environment.NewLine, log.Text);

            window.Close();
            // Once the window is closed, new log lines no longer enter messageQueue, which stays
            // empty.
            Logger.Info("after closing", "Migrator");
            Assert.Empty(Field<System.Collections.Generic.List<string>>(window, "messageQueue"));
        }
    }
}
