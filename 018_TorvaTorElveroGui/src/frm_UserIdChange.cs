/*
 * Lets the operator view or replace the stored hash codes of a user and of that user's contact.
 * The constructor picks the visible buttons for edit or read-only mode and keeps each label's
 * designer text in its Tag as a format template. Load fills the text boxes from the user and from
 * the contact read through the local provider. The regenerate buttons fill a box with a value from
 * ComputeHash using HashTypes.MD5. Ok checks that each value is 32 characters long before saving
 * the user and then the contact.
 */
using System;
using System.Windows.Forms;

using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Resources;

using TorvaTor.Elvero.Resources;
using TorvaTor.Utils;

namespace TorvaTor.Elvero.Gui
{
	public partial class frm_UserIdChange : Form {

		private readonly Boolean _editMode;

		private ComContactsEntity _contact;
		private readonly ComUsersEntity _user;

		public frm_UserIdChange(ComUsersEntity usr, Boolean readOnly = false)  {

			this.InitializeComponent ();

			this._editMode = !readOnly;

			this._user = usr;

			// Read-only mode hides Ok and both regenerate buttons and leaves Retry visible; edit
			// mode hides only Retry.
			if (!this._editMode) {

				this.btnOk.Visible = false;

				this.btnContactId.Visible = false;
				this.btnUserId.Visible = false;

			} else {
				this.btnRetry.Visible = false;
			}

			// The Tag keeps the original text so later String.Format calls can reuse it as a
			// template after Text has been replaced.
			this.label1.Tag = this.label1.Text;
			this.label2.Tag = this.label2.Text;
		}

		#region FORM EVENTS

		private void frm_ChangeUserId_Load(Object sender, EventArgs e) {

			// Show the user
            if (this._user != null) {

                this.label1.Text = String.Format (this.label1.Tag.ToString (), this._user.LoginName);
                this.txtUserId.Text = this._user.HashCode;

                // Load and show the contact
				this._contact = DefaultProviders.LocalProvider.CanConnect ? DefaultProviders.LocalProvider.Contacts.GetRowById (this._user.IdContact) : null;

                // _contact stays null when the local provider cannot connect or finds no row; this
                // disables the contact box and its button, and Ok then skips the contact.
                if (null != this._contact) {

                    this.label2.Text = String.Format (this.label2.Tag.ToString (), this._contact.NameContact);
                    this.txtContactId.Text = this._contact.HashCode;

                } else {

                    this.txtContactId.Enabled = false;
                    this.btnContactId.Enabled = false;
                }


            } else {

                // Without a user there is nothing to edit, so both boxes and Ok are disabled.
                this.txtUserId.Enabled = false;
                this.txtContactId.Enabled = false;

                this.btnOk.Enabled = false;

            }
		}

		private void btnUserId_Click(Object sender, EventArgs e) {

            if (this.txtUserId.Enabled && this._user != null) {

                // The new value is derived from the user's currently stored HashCode, not from the
                // text box.
                this.txtUserId.Text = this._user.HashCode.ComputeHash (HashTypes.MD5);
                this.label1.Text = String.Format (this.label1.Tag.ToString (), this._user.LoginName);

            }
		}

        private void btnContactId_Click(Object sender, EventArgs e) {

            if (this.txtContactId.Enabled && this._contact != null) {

                // The contact's value is derived from its name, so pressing this again yields the
                // same text each time.
                this.txtContactId.Text = this._contact.NameContact.ComputeHash (HashTypes.MD5);
                this.label2.Text = String.Format (this.label2.Tag.ToString (), this._contact.NameContact);

            }
		}

		private void btnOk_Click(Object sender, EventArgs e) {

			if (!DefaultProviders.LocalProvider.CanConnect) return;

			// User ID
			if (this._user != null) {

				// 32 characters is the only accepted length; on failure the method returns before
				// anything is saved and the form stays open.
				if (String.IsNullOrWhiteSpace (this.txtUserId.Text) || this.txtUserId.Text.Length != 32) {

					MessageBox.Show (global::TorvaTor.Elvero.Resources.Properties.Resources.USER_CHANGE_ID_PROVIDE_VALID_VALUE,
						String.Empty,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);

					return;

				}

				this._user.HashCode = this.txtUserId.Text;
				this._user.Save ();


			}

			// Contact ID
			if (this._contact != null) {

				// The user has already been saved by this point, so an invalid contact value
				// leaves the user change stored.
				if (String.IsNullOrWhiteSpace (this.txtContactId.Text) || this.txtContactId.Text.Length != 32) {

					MessageBox.Show (global::TorvaTor.Elvero.Resources.Properties.Resources.USER_CHANGE_ID_PROVIDE_VALID_CONTACT_ID_VALUE,
						String.Empty,
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation
					);

					return;

				}

				this._contact.HashCode = this.txtContactId.Text;
				this._contact.Save ();


			}

			this.Close ();

		}

		private void frm_ChangeUserId_FormClosing(Object sender, FormClosingEventArgs e) {
		}

		#endregion

		private void btnCancel_Click(Object sender, EventArgs e) {
			this.Close ();
		}

		private void btnRetry_Click(Object sender, EventArgs e) {

			this.DialogResult = DialogResult.Retry;
			// Sets Retry as the result, then runs the same checks and saves as Ok with the values
			// currently in the boxes.
			this.btnOk_Click (null, null);

		}

	}
}
