using System;
using System.Windows.Forms;

using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Gui.Controls;

namespace TorvaTor.Elvero.Gui
{
	public partial class frm_UserIdChange
	{
		/// <summary>
		/// Disposes resources used by this form.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(Boolean disposing) {
            if (disposing) {
                if (this.components != null) {
                    this.components.Dispose ();
                }
            }
            base.Dispose (disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_UserIdChange));
            this.panel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRetry = new TorvaTor.Gui.Controls.ImageButton(this.components);
            this.btnCancel = new TorvaTor.Gui.Controls.ImageButton(this.components);
            this.btnOk = new TorvaTor.Gui.Controls.ImageButton(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtUserId = new System.Windows.Forms.TextBox();
            this.txtContactId = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnUserId = new TorvaTor.Gui.Controls.ImageButton(this.components);
            this.btnContactId = new TorvaTor.Gui.Controls.ImageButton(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUserId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnContactId)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnRetry);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Name = "panel1";
            // 
            // btnRetry
            // 
            resources.ApplyResources(this.btnRetry, "btnRetry");
            this.btnRetry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRetry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnRetry.DisableImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refreshB1;
            this.btnRetry.DownImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refreshB1;
            this.btnRetry.HoverImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refreshB3;
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.NormalImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refreshB2;
            this.btnRetry.SubMenu = null;
            this.btnRetry.TabStop = false;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.DisableImage = null;
            this.btnCancel.DownImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Exit4;
            this.btnCancel.HoverImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Exit2;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NormalImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Exit1;
            this.btnCancel.SubMenu = null;
            this.btnCancel.TabStop = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.DisableImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Enabled3;
            this.btnOk.DownImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Enabled3;
            this.btnOk.HoverImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Enabled2;
            this.btnOk.Name = "btnOk";
            this.btnOk.NormalImage = global::TorvaTor.Elvero.Gui.Properties.Resources.Enabled1;
            this.btnOk.SubMenu = null;
            this.btnOk.TabStop = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtUserId
            // 
            resources.ApplyResources(this.txtUserId, "txtUserId");
            this.txtUserId.Name = "txtUserId";
            // 
            // txtContactId
            // 
            resources.ApplyResources(this.txtContactId, "txtContactId");
            this.txtContactId.Name = "txtContactId";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnUserId
            // 
            resources.ApplyResources(this.btnUserId, "btnUserId");
            this.btnUserId.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUserId.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnUserId.DisableImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_3;
            this.btnUserId.DownImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_3;
            this.btnUserId.HoverImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_2;
            this.btnUserId.Name = "btnUserId";
            this.btnUserId.NormalImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_1;
            this.btnUserId.SubMenu = null;
            this.btnUserId.TabStop = false;
            this.btnUserId.Click += new System.EventHandler(this.btnUserId_Click);
            // 
            // btnContactId
            // 
            resources.ApplyResources(this.btnContactId, "btnContactId");
            this.btnContactId.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnContactId.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnContactId.DisableImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_3;
            this.btnContactId.DownImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_3;
            this.btnContactId.HoverImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_2;
            this.btnContactId.Name = "btnContactId";
            this.btnContactId.NormalImage = global::TorvaTor.Elvero.Gui.Properties.Resources.refresh_1;
            this.btnContactId.SubMenu = null;
            this.btnContactId.TabStop = false;
            this.btnContactId.Click += new System.EventHandler(this.btnContactId_Click);
            // 
            // frm_UserIdChange
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnContactId);
            this.Controls.Add(this.btnUserId);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtContactId);
            this.Controls.Add(this.txtUserId);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_UserIdChange";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_ChangeUserId_FormClosing);
            this.Load += new System.EventHandler(this.frm_ChangeUserId_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnUserId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnContactId)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		private System.ComponentModel.IContainer components;
		private ImageButton btnOk;
		private Label label1;
        private Label label2;
        private FlowLayoutPanel panel1;
		private TextBox txtUserId;
		private TextBox txtContactId;
        private ImageButton btnContactId;
        private ImageButton btnUserId;
        private ImageButton btnCancel;
        private ImageButton btnRetry;
	}
}
