/*
 * A user control that edits, tests and saves database connection settings kept in the user ini
 * file. LoadValues reads one section into the fields and decrypts the password. RemoteMode picks
 * the sync section with Rijndael, otherwise the main section with BASE64. enableFields hides the
 * network-only fields when the local type is chosen. Save writes the values only after
 * CheckConnection succeeds, then flushes. txt_PWD and txtPasswordHash keep each other in step
 * through their TextChanged handlers, using the BASE64 form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;

namespace TorvaTor.Elvero.Gui {
    public class ucSetDBConnection : UserControl {
        /// <summary>
        /// Reports whether the connection test triggered by the button succeeded.
        /// </summary>
        public class ConnectionTestedEventArgs : EventArgs {
            public bool Successfully { get; set; }
            public ConnectionTestedEventArgs(bool success) {
                Successfully = success;
            }
        }
        public delegate void ConnectionTestedEventHandler(object sender, ConnectionTestedEventArgs e);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbl_pwd;
        private System.Windows.Forms.Label lbl_user;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox txt_Port;
        public System.Windows.Forms.TextBox txt_PWD;
        public System.Windows.Forms.TextBox txt_UserName;
        public System.Windows.Forms.TextBox txt_Host;
        public System.Windows.Forms.ComboBox cbx_TypeDB;
        private System.Windows.Forms.Button cmd_CheckConnection;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.TextBox txtMainDb;
        private System.Windows.Forms.Label lblMainDb;
        private System.Windows.Forms.Label lbl_port;
        public System.Windows.Forms.TextBox txtPasswordHash;

        public event ConnectionTestedEventHandler ConnectionTested;

        /// <summary>
        /// Decides which ini section and which cipher LoadValues and Save use.
        /// </summary>
        public bool RemoteMode { get; set; }

        /// <summary>
        /// Passed to TestConnection on each check.
        /// </summary>
        private bool _createIfNotExists;
        public bool CreateIfNotExists {
            get { return _createIfNotExists; }
            set { _createIfNotExists = value;}
        }

        public ucSetDBConnection() {
            InitializeComponent();

            _createIfNotExists = false;

            // Property initializers run only after the constructor, so RemoteMode is still false
            // here and the main section is loaded. Callers that want the sync section must set
            // RemoteMode and call LoadValues again.
            if (!DesignMode) {
                LoadValues(RemoteMode ? UserIniValues.SYNC_DB_LOCATION.Section : UserIniValues.MAIN_DB_NAME.Section);
            }
        }

        public bool DesignMode {
            get {
                return (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv");
            }
        }

        public void LoadValues(string iniSection) {
            if (DesignMode) return;

            cbx_TypeDB.Items.Clear();

            // The stored type is an integer, and a missing key defaults to 0.
            DBTypes dbType = (DBTypes)SettingsProvider.User.Ini.GetValue(iniSection, UserIniValues.MAIN_DB_TYPE.Key, 0);

            // Save casts the selected index straight to DBTypes and stores it, so this item order
            // must match the enum's values.
            cbx_TypeDB.Items.Add("Local (SQLite)");
            cbx_TypeDB.Items.Add("Network (PostgreSQL)");

            if (dbType == DBTypes.NETWORK) {
                cbx_TypeDB.SelectedIndex = 1;
            } else {
                cbx_TypeDB.SelectedIndex = 0;
            }

            // The host is read through the full key entry, not through iniSection.
            txt_Host.Text = (RemoteMode) ?
                SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_LOCATION) :
                SettingsProvider.User.Ini.GetValue(UserIniValues.MAIN_DB_LOCATION);

            txt_UserName.Text = SettingsProvider.User.Ini.GetValue(iniSection,
                UserIniValues.MAIN_DB_USERNAME.Key, "renderimage",true);

            // The fallback is encrypted with the same algorithm used for decryption, so a missing
            // key yields the plain default. Setting this text also refreshes txtPasswordHash
            // through txt_PWD_TextChanged.
            txt_PWD.Text = Utils.Crypt.CryptProvider.Decrypt(SettingsProvider.User.Ini.GetValue(
                iniSection, UserIniValues.MAIN_DB_PASSWORD.Key, 
                Utils.Crypt.CryptProvider.Encrypt((dbType==DBTypes.NETWORK)?"<db-password>":"<db-password>",RemoteMode ? CryptAlgorithm.Rijndael : CryptAlgorithm.BASE64),true), RemoteMode ? CryptAlgorithm.Rijndael : CryptAlgorithm.BASE64);

            txt_Port.Text = SettingsProvider.User.Ini.GetValue(iniSection,
                UserIniValues.MAIN_DB_PORT.Key,"5432",true);

            txtMainDb.Text = SettingsProvider.User.Ini.GetValue(iniSection,
               UserIniValues.MAIN_DB_NAME.Key, "mcdata", true);

            enableFields();
        }

        /// <summary>
        /// Index 0 (local) hides the credentials, port, hash and database name. It widens the host
        /// box to two columns so it fills the port's cell.
        /// </summary>
        private void enableFields() {
            if (cbx_TypeDB.SelectedIndex == 0) {
                this.txt_Port.Visible = false;
                this.txt_PWD.Visible = false;
                this.txt_UserName.Visible = false;

                this.lbl_port.Visible = false;
                this.lbl_pwd.Visible = false;
                this.lbl_user.Visible = false;
                this.txtPasswordHash.Visible = false;

                this.txtMainDb.Visible = false;
                this.lblMainDb.Visible = false;

                this.tableLayoutPanel1.SetColumnSpan(this.txt_Host, 2);

            } else {
                this.txt_Port.Visible = true;
                this.txt_PWD.Visible = true;
                this.txt_UserName.Visible = true;

                this.lbl_port.Visible = true;
                this.lbl_pwd.Visible = true;
                this.lbl_user.Visible = true;
                this.txtPasswordHash.Visible = true;

                this.txtMainDb.Visible = true;
                this.lblMainDb.Visible = true;

                this.tableLayoutPanel1.SetColumnSpan(this.txt_Host, 1);

            }

        }

        /// <summary>
        /// Returns false and writes nothing unless the index is a defined DBTypes value and the
        /// live connection test succeeds.
        /// </summary>
        public bool Save() {

            DBTypes selectedItem = (DBTypes)cbx_TypeDB.SelectedIndex;
            if (Enum.IsDefined(typeof(DBTypes), selectedItem) && CheckConnection()) {

                string section = RemoteMode ? UserIniValues.SYNC_DB_LOCATION.Section : UserIniValues.MAIN_DB_NAME.Section;
                // The host goes to the sync or main location entry, and the remaining values go to
                // the chosen section.
                SettingsProvider.User.Ini.SetValue(RemoteMode ? UserIniValues.SYNC_DB_LOCATION : UserIniValues.MAIN_DB_LOCATION, this.txt_Host.Text);
                SettingsProvider.User.Ini.SetValue(section, UserIniValues.MAIN_DB_USERNAME.Key, this.txt_UserName.Text);
                SettingsProvider.User.Ini.SetValue(section, UserIniValues.MAIN_DB_PASSWORD.Key, Utils.Crypt.CryptProvider.Encrypt(this.txt_PWD.Text, RemoteMode ? CryptAlgorithm.Rijndael : CryptAlgorithm.BASE64));
                
                SettingsProvider.User.Ini.SetValue(section, UserIniValues.MAIN_DB_PORT.Key, this.txt_Port.Text);
                SettingsProvider.User.Ini.SetValue(section, UserIniValues.MAIN_DB_TYPE.Key, this.cbx_TypeDB.SelectedIndex);
                SettingsProvider.User.Ini.SetValue(section, UserIniValues.MAIN_DB_NAME.Key, this.txtMainDb.Text);

            } else return false;

            // Flushes only on the success path, so the file on disk changes only after every value
            // has been written.
            SettingsProvider.User.Ini.Flush();
            return true;
        }

        private void cbx_TypeDB_SelectedIndexChanged(object sender, EventArgs e) {
            enableFields();
        }
        /// <summary>
        /// Check connection settings
        /// </summary>
        public bool CheckConnection() {
            // Shows the wait cursor while the test blocks the UI thread.
            Cursor.Current = Cursors.WaitCursor;
            DBTypes dbType;
            try {
                // Index 0 maps to LOCAL. Anything else, including -1 when nothing is selected,
                // maps to NETWORK.
                dbType = (cbx_TypeDB.SelectedIndex == 0 ? DBTypes.LOCAL : DBTypes.NETWORK);
            } catch (Exception) {
                dbType = DBTypes.LOCAL;
            }

            // All fields are passed even for the local type, where most of them are hidden.
            bool connected = Databases.Provider.Utilities.TestConnection(dbType, txt_Host.Text,
                txt_Port.Text, txtMainDb.Text, txt_UserName.Text, txt_PWD.Text, _createIfNotExists);

            Cursor.Current = Cursors.Default;
            return connected;
        }

        private void cmd_CheckConnection_Click(object sender, EventArgs e) {
            if (CheckConnection()) {
                if (ConnectionTested != null)
                    ConnectionTested.Invoke(this, new ConnectionTestedEventArgs(true));
            } else {
                if (ConnectionTested != null)
                    ConnectionTested.Invoke(this, new ConnectionTestedEventArgs(false));
            }

        }

        private void ucSetDBConnection_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Typing a BASE64 value here decodes it into the password box.
        /// </summary>
        private void txtPasswordHash_TextChanged(object sender, EventArgs e) {
            txt_PWD.Text = Utils.Crypt.CryptProvider.Decrypt(txtPasswordHash.Text, CryptAlgorithm.BASE64);
        }

        /// <summary>
        /// Each password change re-encodes the password into the hash box.
        /// </summary>
        private void txt_PWD_TextChanged(object sender, EventArgs e) {
            txtPasswordHash.Text = Utils.Crypt.CryptProvider.Encrypt(txt_PWD.Text, CryptAlgorithm.BASE64);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The control has a fixed 508×220 minimum size and no auto-scaling. The password box is
        /// masked, and the type list only allows listed items.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSetDBConnection));
            this.txt_Port = new System.Windows.Forms.TextBox();
            this.lbl_pwd = new System.Windows.Forms.Label();
            this.txt_PWD = new System.Windows.Forms.TextBox();
            this.lbl_user = new System.Windows.Forms.Label();
            this.txt_UserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Host = new System.Windows.Forms.TextBox();
            this.cbx_TypeDB = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cmd_CheckConnection = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_port = new System.Windows.Forms.Label();
            this.txtMainDb = new System.Windows.Forms.TextBox();
            this.lblMainDb = new System.Windows.Forms.Label();
            this.txtPasswordHash = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_Port
            // 
            resources.ApplyResources(this.txt_Port, "txt_Port");
            this.txt_Port.Name = "txt_Port";
            // 
            // lbl_pwd
            // 
            resources.ApplyResources(this.lbl_pwd, "lbl_pwd");
            this.lbl_pwd.Name = "lbl_pwd";
            // 
            // txt_PWD
            // 
            resources.ApplyResources(this.txt_PWD, "txt_PWD");
            this.tableLayoutPanel1.SetColumnSpan(this.txt_PWD, 2);
            this.txt_PWD.Name = "txt_PWD";
            this.txt_PWD.UseSystemPasswordChar = true;
            this.txt_PWD.TextChanged += new System.EventHandler(this.txt_PWD_TextChanged);
            // 
            // lbl_user
            // 
            resources.ApplyResources(this.lbl_user, "lbl_user");
            this.lbl_user.Name = "lbl_user";
            // 
            // txt_UserName
            // 
            resources.ApplyResources(this.txt_UserName, "txt_UserName");
            this.tableLayoutPanel1.SetColumnSpan(this.txt_UserName, 2);
            this.txt_UserName.Name = "txt_UserName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txt_Host
            // 
            resources.ApplyResources(this.txt_Host, "txt_Host");
            this.txt_Host.Name = "txt_Host";
            // 
            // cbx_TypeDB
            // 
            resources.ApplyResources(this.cbx_TypeDB, "cbx_TypeDB");
            this.tableLayoutPanel1.SetColumnSpan(this.cbx_TypeDB, 2);
            this.cbx_TypeDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_TypeDB.FormattingEnabled = true;
            this.cbx_TypeDB.Name = "cbx_TypeDB";
            this.cbx_TypeDB.SelectedIndexChanged += new System.EventHandler(this.cbx_TypeDB_SelectedIndexChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // cmd_CheckConnection
            // 
            resources.ApplyResources(this.cmd_CheckConnection, "cmd_CheckConnection");
            this.tableLayoutPanel1.SetColumnSpan(this.cmd_CheckConnection, 2);
            this.cmd_CheckConnection.Name = "cmd_CheckConnection";
            this.cmd_CheckConnection.UseVisualStyleBackColor = true;
            this.cmd_CheckConnection.Click += new System.EventHandler(this.cmd_CheckConnection_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmd_CheckConnection, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbx_TypeDB, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txt_PWD, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lbl_user, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txt_UserName, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lbl_port, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txt_Host, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbl_pwd, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtMainDb, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblMainDb, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtPasswordHash, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txt_Port, 2, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lbl_port
            // 
            resources.ApplyResources(this.lbl_port, "lbl_port");
            this.lbl_port.Name = "lbl_port";
            // 
            // txtMainDb
            // 
            resources.ApplyResources(this.txtMainDb, "txtMainDb");
            this.tableLayoutPanel1.SetColumnSpan(this.txtMainDb, 2);
            this.txtMainDb.Name = "txtMainDb";
            // 
            // lblMainDb
            // 
            resources.ApplyResources(this.lblMainDb, "lblMainDb");
            this.lblMainDb.Name = "lblMainDb";
            // 
            // txtPasswordHash
            // 
            resources.ApplyResources(this.txtPasswordHash, "txtPasswordHash");
            this.tableLayoutPanel1.SetColumnSpan(this.txtPasswordHash, 2);
            this.txtPasswordHash.Name = "txtPasswordHash";
            this.txtPasswordHash.TextChanged += new System.EventHandler(this.txtPasswordHash_TextChanged);
            // 
            // ucSetDBConnection
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(508, 220);
            this.Name = "ucSetDBConnection";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.ucSetDBConnection_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
