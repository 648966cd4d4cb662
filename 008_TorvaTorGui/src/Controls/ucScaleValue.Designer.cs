namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// User control for scale value
    /// </summary>
    partial class ucScaleValue
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txt_scaleBox = new TorvaTor.Gui.Controls.DecimalBox();
            this.mainPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ucScaleLbl = new TorvaTor.Gui.Controls.ScaleLabel();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // txt_scaleBox
            // 
            this.txt_scaleBox.AllowSpace = false;
            this.txt_scaleBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_scaleBox.DoubleNullableValue = null;
            this.txt_scaleBox.DoubleValue = 0D;
            this.txt_scaleBox.Location = new System.Drawing.Point(0, 4);
            this.txt_scaleBox.Margin = new System.Windows.Forms.Padding(0);
            this.txt_scaleBox.Name = "txt_scaleBox";
            this.txt_scaleBox.Size = new System.Drawing.Size(55, 20);
            this.txt_scaleBox.TabIndex = 0;
            this.txt_scaleBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // mainPanel
            // 
            this.mainPanel.ColumnCount = 2;
            this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mainPanel.Controls.Add(this.txt_scaleBox, 0, 0);
            this.mainPanel.Controls.Add(this.ucScaleLbl, 1, 0);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.RowCount = 1;
            this.mainPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.mainPanel.Size = new System.Drawing.Size(96, 28);
            this.mainPanel.TabIndex = 2;
            // 
            // ucScaleLbl
            // 
            this.ucScaleLbl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ucScaleLbl.BackColor = System.Drawing.Color.Transparent;
            this.ucScaleLbl.Location = new System.Drawing.Point(58, 7);
            this.ucScaleLbl.MeasurementUnit = TorvaTor.Gui.AvailaleMeasurementUnits.mm;
            this.ucScaleLbl.Name = "ucScaleLbl";
            this.ucScaleLbl.Size = new System.Drawing.Size(35, 13);
            this.ucScaleLbl.TabIndex = 1;
            this.ucScaleLbl.Text = "mm";
            // 
            // ucScaleValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.mainPanel);
            this.Name = "ucScaleValue";
            this.Size = new System.Drawing.Size(96, 28);
            this.Load += new System.EventHandler(this.ucScaleValue_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        private DecimalBox txt_scaleBox;
        private ScaleLabel ucScaleLbl;
        private System.Windows.Forms.TableLayoutPanel mainPanel;
        #endregion
    }
}
