using System.Windows.Forms; 
using TorvaTor.Gui.Controls; 

namespace TorvaTor.Elvero.Gui {
	public partial class frm_Progress : Form {

		/// <summary>
		/// Disposes resources used by this form.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);

		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Progress));
			this.progressBar = new TorvaTor.Gui.Controls.ProgressBarMsc();
			this.lbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(145)))), ((int)(((byte)(200)))));
			this.progressBar.CurrentOfTotalTextFormat = "{0}/{1}";
			resources.ApplyResources(this.progressBar, "progressBar");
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
			this.progressBar.UseGradient = false;
			this.progressBar.Value = 25;
			// 
			// lbl
			// 
			resources.ApplyResources(this.lbl, "lbl");
			this.lbl.Name = "lbl";
			// 
			// frm_Progress
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ControlBox = false;
			this.Controls.Add(this.lbl);
			this.Controls.Add(this.progressBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "frm_Progress";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private ProgressBarMsc progressBar;
		
		public Label lbl;
	}
}
