using System;
using System.Windows.Forms;
using TorvaTor.Resources;
using TorvaTor.Gui;
using TorvaTor.Gui.Controls;
using TorvaTor.Gui.Utils;
using TorvaTor.Elvero.Gui;

namespace TorvaTor.Elvero.Gui
{
    public partial class frm_Progress : Form {
        public frm_Progress() { this.InitializeComponent (); }

        #region Attributes

        /// <summary>
        /// Gets or sets the progress maximum.
        /// </summary>
        /// <value>The progress maximum.</value>
        public Int32 ProgressMaximum {
            get { return this.progressBar.Maximum; }
            set { this.progressBar.Maximum = value; }
        }


        /// <summary>
        /// Gets or sets the progress value.
        /// </summary>
        /// <value>The progress value.</value>
        public Int32 ProgressValue {
            get { return this.progressBar.Value; }
            // The value wraps around Maximum: with Maximum 100, setting 100 shows 0 and 250 shows
            // 50. Maximum must be nonzero or the modulo throws DivideByZeroException.
            set { this.progressBar.Value = (value % this.progressBar.Maximum); }
        }
        
        /// <summary>
        /// Gets or sets the label caption.
        /// </summary>
        /// <value>The label caption.</value>
        public String LabelCaption {
            get { return this.lbl.Text; }
            set { this.lbl.Text = value; }
        }

        /// <summary>
        /// Gets or sets the style of the progress bar.
        /// </summary>
        /// <value>The progress bar style.</value>
        public ProgressBarStyle ProgressBarStyle {
            get { return this.progressBar.Style; }
            set { this.progressBar.Style = value; }
        }
        
        #endregion
    }
}
