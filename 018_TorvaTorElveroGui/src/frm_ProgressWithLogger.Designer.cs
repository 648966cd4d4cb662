using System; 
using System.Windows.Forms; 
using System.Collections.Generic; 
using TorvaTor.Tools; 
using TorvaTor.Gui; 
using TorvaTor.Gui.Controls;

namespace TorvaTor.Elvero.Gui {
    public partial class frm_ProgressWithLogger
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
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ProgressWithLogger));
            this.lbl = new System.Windows.Forms.Label();
            this.txtLogMessages = new System.Windows.Forms.TextBox();
            this.progressBar = new TorvaTor.Gui.Controls.ProgressBarMsc();
            this.SuspendLayout();
            // 
            // lbl
            // 
            resources.ApplyResources(this.lbl, "lbl");
            this.lbl.Name = "lbl";
            // 
            // txtLogMessages
            // 
            resources.ApplyResources(this.txtLogMessages, "txtLogMessages");
            this.txtLogMessages.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLogMessages.Name = "txtLogMessages";
            this.txtLogMessages.ReadOnly = true;
            // 
            // progressBar
            // 
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(145)))), ((int)(((byte)(200)))));
            this.progressBar.CurrentOfTotalTextFormat = "{0}/{1}";
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.PercentageTextFormat = "{0} %";
            this.progressBar.ProgressDoneColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(145)))), ((int)(((byte)(200)))));
            this.progressBar.ProgressDoneGradient = System.Drawing.Color.White;
            this.progressBar.ProgressToDoColor = System.Drawing.Color.WhiteSmoke;
            this.progressBar.ProgressToDoGradient = System.Drawing.Color.White;
            this.progressBar.ShowCurrentOfTotal = false;
            this.progressBar.ShowPercentage = false;
            this.progressBar.Style = TorvaTor.Gui.Controls.ProgressBarStyle.Falcon;
            this.progressBar.UseGradient = false;
            this.progressBar.Value = 25;
            // 
            // frm_ProgressWithLogger
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtLogMessages);
            this.Controls.Add(this.lbl);
            this.Controls.Add(this.progressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frm_ProgressWithLogger";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_ProgressWithLogger_FormClosing);
            this.Load += new System.EventHandler(this.frm_ProgressWithLogger_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        protected List<String> messageQueue;

        private System.ComponentModel.IContainer components;

        private ProgressBarMsc progressBar;
        
        public Label lbl;

        private TextBox txtLogMessages;

    }
}
