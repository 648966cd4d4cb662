namespace TorvaTor.Gui.Extended
{
    partial class SlideLoop
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
        {
            this.pictureBox = new System.Windows.Forms.PictureBox ();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox))
                .BeginInit ();
            this.SuspendLayout ();
            // 
            // pictureBox
            // 
            this.pictureBox.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox.ImageLocation = "";
            this.pictureBox.Location = new System.Drawing.Point (0, 0);
            this.pictureBox.MaximumSize = new System.Drawing.Size (960, 380);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size (960, 380);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // SlideLoop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add (this.pictureBox);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font ("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximumSize = new System.Drawing.Size (960, 380);
            this.MinimumSize = new System.Drawing.Size (960, 380);
            this.Name = "SlideLoop";
            this.Size = new System.Drawing.Size (958, 378);
            this.Load += new System.EventHandler (this.SlideLoop_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox))
                .EndInit ();
            this.ResumeLayout (false);
        }

        #endregion Component Designer generated code

        private System.Windows.Forms.PictureBox pictureBox;

    }
}
