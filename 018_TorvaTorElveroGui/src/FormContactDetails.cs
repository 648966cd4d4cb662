using System;
using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Controls;
using TorvaTor.Controls.Themes;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Gui.Utils;

namespace TorvaTor.Elvero.Gui
{
    /// <summary>
    /// The name of a contact of the local database: a new one for idContact -1 (or an id no row
    /// has), else the contact with that id. After the dialog, _contactEntity is the saved contact,
    /// or null when it was cancelled.
    /// </summary>
    public class FormContactDetails : Form
    {
        public ComContactsEntity _contactEntity;

        private readonly ComContactsEntity _edited;

        private readonly TextBox txtName = new TextBox { Anchor = AnchorStyles.Left | AnchorStyles.Right, Width = 260 };
        private readonly WebButton cmd_ok = new WebButton { Text = "OK", Size = new Size(100, 30) };
        private readonly WebButton cmd_cancel = new WebButton { Text = "Cancel", Size = new Size(100, 30), DialogResult = DialogResult.Cancel };

        /// <param name="readOnly">Shows the contact without letting it be changed.</param>
        public FormContactDetails(long idContact, bool readOnly)
        {
            _edited = DefaultProviders.LocalProvider.Contacts.GetRowById(idContact) ?? new ComContactsEntity(DefaultProviders.LocalProvider);

            Text = _edited.ID > 0 ? "Contact" : "New contact";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(380, 110);
            BackColor = Color.White;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(10) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            layout.Controls.Add(new Label { Text = "Name", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            layout.Controls.Add(txtName, 1, 0);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, Margin = new Padding(0, 12, 0, 0) };
            buttons.Controls.Add(cmd_cancel);
            buttons.Controls.Add(cmd_ok);
            layout.Controls.Add(buttons, 0, 1);
            layout.SetColumnSpan(buttons, 2);
            Controls.Add(layout);

            Theme.Instance.ThemeButtonsAsDialogSmallButton(true, cmd_ok);
            Theme.Instance.ThemeButtonsAsDialogSmallButton(false, cmd_cancel);
            AcceptButton = cmd_ok;
            CancelButton = cmd_cancel;

            txtName.Text = _edited.NameContact;
            txtName.ReadOnly = readOnly;
            cmd_ok.Visible = !readOnly;
            cmd_ok.Click += cmd_ok_Click;
        }

        /// <summary>
        /// A blank name blinks; a contact that cannot be saved (logged by Save) keeps the dialog open.
        /// </summary>
        private void cmd_ok_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtName.Text))
            {
                BaseControlsUtils.BlinkTextBox(txtName, Color.Crimson);
                return;
            }

            _edited.NameContact = txtName.Text.Trim();
            if (_edited.Save() == Persisting.OK)
            {
                _contactEntity = _edited;
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
