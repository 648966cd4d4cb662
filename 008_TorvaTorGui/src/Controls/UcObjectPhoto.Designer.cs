namespace TorvaTor.Gui.Controls
{
    partial class ucObjectPhoto
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Liberare le risorse in uso.
        /// </summary>
        /// <param name="disposing">true se le risorse gestite devono essere eliminate.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GroupPhoto = new System.Windows.Forms.GroupBox();
            this.PhotoContact = new System.Windows.Forms.Button();
            this.changePhoto = new System.Windows.Forms.OpenFileDialog();
            this.menuPhoto = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.aggiungiFotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rimuoviFotoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GroupPhoto.SuspendLayout();
            this.menuPhoto.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupPhoto
            // 
            this.GroupPhoto.Controls.Add(this.PhotoContact);
            this.GroupPhoto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GroupPhoto.Location = new System.Drawing.Point(0, 0);
            this.GroupPhoto.Name = "GroupPhoto";
            this.GroupPhoto.Size = new System.Drawing.Size(115, 125);
            this.GroupPhoto.TabIndex = 21;
            this.GroupPhoto.TabStop = false;
            this.GroupPhoto.Text = "Foto";
            // 
            // PhotoContact
            // 
            this.PhotoContact.ContextMenuStrip = this.menuPhoto;
            this.PhotoContact.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PhotoContact.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PhotoContact.Location = new System.Drawing.Point(3, 16);
            this.PhotoContact.Name = "PhotoContact";
            this.PhotoContact.Size = new System.Drawing.Size(109, 106);
            this.PhotoContact.TabIndex = 0;
            this.PhotoContact.UseVisualStyleBackColor = true;
            this.PhotoContact.Click += new System.EventHandler(this.PhotoContact_Click);
            // 
            // changePhoto
            // 
            this.changePhoto.Filter = "JPG (*.jpg)|*.jpg|GIF (*.gif)|*.gif|All files (*.*)|*.*";
            this.changePhoto.Title = "Seleziona Foto Contatto";
            // 
            // menuPhoto
            // 
            this.menuPhoto.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aggiungiFotoToolStripMenuItem,
            this.rimuoviFotoToolStripMenuItem});
            this.menuPhoto.Name = "menuPhoto";
            this.menuPhoto.Size = new System.Drawing.Size(151, 48);
            // 
            // aggiungiFotoToolStripMenuItem
            // 
            this.aggiungiFotoToolStripMenuItem.Name = "aggiungiFotoToolStripMenuItem";
            this.aggiungiFotoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aggiungiFotoToolStripMenuItem.Text = "Aggiungi Foto";
            this.aggiungiFotoToolStripMenuItem.Click += new System.EventHandler(this.aggiungiFotoToolStripMenuItem_Click);
            // 
            // rimuoviFotoToolStripMenuItem
            // 
            this.rimuoviFotoToolStripMenuItem.Name = "rimuoviFotoToolStripMenuItem";
            this.rimuoviFotoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.rimuoviFotoToolStripMenuItem.Text = "Rimuovi Foto";
            this.rimuoviFotoToolStripMenuItem.Click += new System.EventHandler(this.rimuoviFotoToolStripMenuItem_Click);
            // 
            // ucObjectPhoto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GroupPhoto);
            this.Name = "ucObjectPhoto";
            this.Size = new System.Drawing.Size(115, 125);
            this.GroupPhoto.ResumeLayout(false);
            this.menuPhoto.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GroupPhoto;
        private System.Windows.Forms.Button PhotoContact;
        private System.Windows.Forms.OpenFileDialog changePhoto;
        private System.Windows.Forms.ContextMenuStrip menuPhoto;
        private System.Windows.Forms.ToolStripMenuItem aggiungiFotoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rimuoviFotoToolStripMenuItem;


    }
}
