/*
 * A user control that creates a login user, or edits one, and ties it to a contact from the local
 * provider. SetUser puts the control into edit mode by keeping the entity in _user, and LoadUsers
 * then fills the contact list, preselecting that user's contact, so SetUser should run before
 * LoadUsers. The add button checks the inputs, then creates or saves the user. It links the chosen
 * contact to the user category and raises UserAdded with the user's ID. The new-contact button
 * opens a contact dialog, then reloads the list and selects the new contact.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Gui;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Resources;

namespace TorvaTor.Elvero.Gui {
    public class ucCreateUser : UserControl {
        
        /// <summary>
        /// Carries the ID of the user that the add button created or updated.
        /// </summary>
        public class UserAddedEventArgs:EventArgs {

            private readonly long _idNewUser=0;
            public long IdNewUser { get { return _idNewUser; } }

            public UserAddedEventArgs(long idNewUser) {
                _idNewUser = idNewUser;
            }
        }
        public delegate void UserAddedHandler(Object sender, UserAddedEventArgs e);

        /// <summary>
        /// Checks whether the host process is named devenv instead of asking the component's site,
        /// and the constructor-time checks in this program rely on that.
        /// </summary>
        public bool DesignMode {
            get {
                return (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv");
            }
        }

        /// <summary>
        /// Null means create mode. Once SetUser or the first successful add sets it, later clicks
        /// save this same entity instead of creating another.
        /// </summary>
        private ComUsersEntity _user;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox txt_login;
        private System.Windows.Forms.TextBox txt_pwd;
        private System.Windows.Forms.TextBox txt_confirmPwd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbx_contacts;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public TorvaTor.Controls.WebButton btnClose;
        public TorvaTor.Controls.WebButton cmd_add;
        private TorvaTor.Controls.FlatButton btnNewContact;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        public ucCreateUser() {

            InitializeComponent();

            // Runs after InitializeComponent because btnClose must already exist.
            TorvaTor.Controls.Themes.Theme.Instance.ThemeButtonsAsDialogSmallButton(false,
                this.btnClose);


        }

        /// <summary>
        /// user exist?
        /// </summary>
        public void SetUser(ComUsersEntity user) {
            // A null user leaves the fields and the mode unchanged.
            if (user != null) {

                this._user = user;
                txt_login.Text = _user.LoginName;

                // Both password boxes get the stored password, so the match check passes when the
                // user leaves them alone.
                txt_pwd.Text = _user.PwdUser;
                txt_confirmPwd.Text = _user.PwdUser;

                cmd_add.Text = Elvero.Resources.Properties.Resources.GENERIC_APPLY_CAHANGES;
            }
        }

        /// <summary>
        /// event fired when user is added to DB
        /// </summary>
        [Description("Event fired after \"add button\" is pressed and the user is created into DB")]
        public event UserAddedHandler UserAdded;

        /// <summary>
        /// Load users contacts
        /// </summary>
        public void LoadUsers() {

            // Without a connection the method returns before clearing, so the list keeps its
            // previous items.
            if (!DefaultProviders.LocalProvider.CanConnect) return;

            this.cbx_contacts.Items.Clear();

            IEnumerable<ComContactsEntity> listContacts = Utils.StructuresUtils.DataTableToCollection<ComContactsEntity>(DefaultProviders.LocalProvider.Contacts.GetAllRows(),
                DefaultProviders.LocalProvider.Contacts.DataRowToEntity);

            if (listContacts != null && listContacts.Any()) {

                // Sorts by contact name before adding, so the list shows contacts alphabetically.
                listContacts = listContacts.OrderBy(r => r.NameContact);
            }

            // Stays -1 when no contact matches _user.IdContact. Items.Add returns the new item's
            // index, which is how the matching contact's position is captured.
            int selectedItem = -1;
            if (listContacts != null) {
                foreach (var contact in listContacts) {
                    if (this._user != null && contact.ID == this._user.IdContact) {
                        selectedItem = this.cbx_contacts.Items.Add(contact.NameContact);
                    } else {
                        this.cbx_contacts.Items.Add(contact.NameContact);
                    }
                }

                // Setting SelectedIndex raises SelectedIndexChanged, and in create mode that
                // overwrites the login box. A value of -1 leaves the list with no selection.
                this.cbx_contacts.SelectedIndex = selectedItem;
            }
        }

        /// <summary>
        /// Add user
        /// </summary>
        private void cmd_add_Click(object sender, EventArgs e) {
            // The checks run in order (login, password match, contact) and stop at the first
            // failure. Empty passwords pass if both boxes are empty.
            if (string.IsNullOrWhiteSpace(txt_login.Text)) {
                TorvaTor.Gui.Utils.BaseControlsUtils.BlinkTextBox(txt_login, Color.Crimson);
                return;
            }

            if (txt_pwd.Text != txt_confirmPwd.Text) {
                TorvaTor.Gui.Utils.BaseControlsUtils.BlinkTextBox(txt_confirmPwd, Color.Crimson);
                return;
            }

            if (string.IsNullOrWhiteSpace(cbx_contacts.Text)) {
                MessageBox.Show(Elvero.Resources.Properties.Resources.USER_PLEASE_ASSOC_A_CONTACT);
                return;
            }

            // The contact is looked up by its display name. If the lookup returns null, the click
            // does nothing and shows no message.
            ComContactsEntity contactEntity = DefaultProviders.LocalProvider.Contacts.GetEntityByName(cbx_contacts.Text);
            if (contactEntity != null) {
                if (this._user == null) {
                    this._user = DefaultProviders.LocalProvider.Users.CreateNew(txt_login.Text, txt_pwd.Text, contactEntity.ID);
                } else {
                    this._user.IdContact = contactEntity.ID;
                    this._user.LoginName = txt_login.Text;
                    this._user.PwdUser = txt_pwd.Text;
                    this._user.Save();
                }

                // Runs for both new and updated users, so the contact gets the user category
                // either way.
                DefaultProviders.LocalProvider.Contacts.AddAssociatedCategoryToContact(contactEntity, DefaultProviders.LocalProvider.Categories.GetUserCategory());


                // Raised after updates too, not only after creation.
                if (UserAdded != null)
                    UserAdded.Invoke(this, new UserAddedEventArgs(_user.ID));
            }
        }

        /// <summary>
        /// Opens the contact dialog with -1 and reads its _contactEntity after it closes. The using
        /// block disposes the dialog.
        /// </summary>
        private void cnd_newContact_Click(object sender, EventArgs e) {

            ComContactsEntity contact = null;
            using (FormContactDetails ff = new FormContactDetails(-1, false)) {
                ff.ShowDialog();
                contact = ff._contactEntity;
            }

            LoadUsers();
            try {

                // A single remaining contact is selected even when the dialog produced none.
                if (this.cbx_contacts.Items.Count == 1) {
                    this.cbx_contacts.SelectedIndex = 0;
                }

                int contactIndex = -1;
                if (contact != null) {
                    // FindString returns the first item whose text starts with the name, ignoring
                    // case. For example, "Ann" finds "Anna" if "Anna" comes first in the sorted
                    // list.
                    contactIndex = cbx_contacts.FindString(contact.NameContact);
                }

                if (contactIndex >= 0) {
                    cbx_contacts.SelectedIndex = contactIndex;
                }

            } catch {

            }

        }

        /// <summary>
        /// Only in create mode, the login is proposed as the contact name in upper case. For
        /// example, "Anna Bell" becomes "ANNA BELL".
        /// </summary>
        private void cbx_contacts_SelectedIndexChanged(object sender, EventArgs e) {

            if (this._user != null)
                return;

            txt_login.Text = cbx_contacts.Text.ToUpper();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both password boxes are masked. The contact list is DropDownList, so its Text can only
        /// be the name of a listed item.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCreateUser));
            this.txt_login = new System.Windows.Forms.TextBox();
            this.txt_pwd = new System.Windows.Forms.TextBox();
            this.txt_confirmPwd = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbx_contacts = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new TorvaTor.Controls.WebButton();
            this.btnNewContact = new TorvaTor.Controls.FlatButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.cmd_add = new TorvaTor.Controls.WebButton();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_login
            // 
            resources.ApplyResources(this.txt_login, "txt_login");
            this.txt_login.Name = "txt_login";
            // 
            // txt_pwd
            // 
            resources.ApplyResources(this.txt_pwd, "txt_pwd");
            this.txt_pwd.Name = "txt_pwd";
            this.txt_pwd.UseSystemPasswordChar = true;
            // 
            // txt_confirmPwd
            // 
            resources.ApplyResources(this.txt_confirmPwd, "txt_confirmPwd");
            this.txt_confirmPwd.Name = "txt_confirmPwd";
            this.txt_confirmPwd.UseSystemPasswordChar = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // cbx_contacts
            // 
            resources.ApplyResources(this.cbx_contacts, "cbx_contacts");
            this.cbx_contacts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_contacts.FormattingEnabled = true;
            this.cbx_contacts.Name = "cbx_contacts";
            this.cbx_contacts.SelectedIndexChanged += new System.EventHandler(this.cbx_contacts_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txt_confirmPwd, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbx_contacts, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.txt_pwd, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txt_login, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnNewContact, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.tableLayoutPanel1.SetColumnSpan(this.btnClose, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // btnNewContact
            // 
            resources.ApplyResources(this.btnNewContact, "btnNewContact");
            this.btnNewContact.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnNewContact.Name = "btnNewContact";
            this.btnNewContact.RemoveBackground = false;
            this.btnNewContact.UseVisualStyleBackColor = false;
            this.btnNewContact.Click += new System.EventHandler(this.cnd_newContact_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.cmd_add, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // cmd_add
            // 
            resources.ApplyResources(this.cmd_add, "cmd_add");
            this.cmd_add.Name = "cmd_add";
            this.cmd_add.UseVisualStyleBackColor = false;
            this.cmd_add.Click += new System.EventHandler(this.cmd_add_Click);
            // 
            // ucCreateUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ucCreateUser";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
