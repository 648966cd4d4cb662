/*
 * Lets a form live either as its own window or inside a tab page of the main window. Embed wraps
 * the form in a borderless, docked panel inside a new tab page handed to FormManager, and Detach
 * undoes this: it restores the saved border style, sizes the form to the main form and disposes
 * the wrappers. Holding Control while minimizing triggers Embed through the resize handler. The
 * closing handler exits the application once only this form and the main form remain. These
 * handlers are active only after initializeForm has run.
 */
using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Elvero;

namespace TorvaTor.Gui {
    public class MscSubform : Form {
        protected FormWindowState lastState;

        private Color inactiveColor = Color.Transparent;
        private TabPageMsc _parentTabPage;
        private PanelMsc _parentPanel;

        private FormBorderStyle _formStyleBackedUp;
        /// <summary>
        /// The result reflects the flag that form_FormClosing sets during Close, so it is Cancel
        /// only when that handler kept the form open.
        /// </summary>
        public virtual DialogResult InvokeClose() {
            Close();
            return _cancelClosing ? DialogResult.Cancel : DialogResult.OK;
        }
        /// <summary>
        /// Must run for closing, resize embedding and page-view tracking to work.
        /// </summary>
        protected virtual void initializeForm() {
            this.ResizeBegin += form_ResizeBegin;
            this.Resize += form_Resize;
            this.FormClosing += form_FormClosing;
            this.VisibleChanged += form_VisibleChanged;
            this.Shown += form_Shown;
        }
        private void form_Shown(object sender, System.EventArgs e) {
            ApplicationInsights.TrackPageView(this.GetType().Name);
            _shown = true;
        }
        private void form_VisibleChanged(object sender, System.EventArgs e) {
            // Waiting for Shown keeps the first display from being tracked twice, since form_Shown
            // already tracks it.
            if(this.Visible&&_shown) {
                ApplicationInsights.TrackPageView(this.GetType().Name);
            }
        }
        private bool _cancelClosing; //Workaround to handling exceptions with shiny new WinForms exception handling
        private bool _shown = false;
        private void form_FormClosing(object sender, FormClosingEventArgs e) {
            _cancelClosing = false;
            try {
                if(Application.OpenForms.Count <= 2) {//Last form tab of main form, which has to be counted
                    if(!FormManager.IgnoreExitApplication) {
                        Application.Exit();
                    }
                    // Unless closure is forced, the form stays open while the exit proceeds.
                    _cancelClosing = !FormManager.ForceMainFormClosureFlag;
                    e.Cancel = _cancelClosing;
                }
            } catch( System.Exception ex )//Failed to exit? something else is wrong though at this point
              {
                // A forced closure retries the exit; otherwise the exception propagates.
                if(FormManager.ForceMainFormClosureFlag) {
                    Application.Exit();
                } else {
                    throw ex;
                }
            }
        }

        protected virtual void form_Resize(object sender , System.EventArgs e) {
            // ModifierKeys must be Control alone, so Ctrl+Shift while minimizing does not embed.
            if(ModifierKeys==Keys.Control&&FormWindowState.Minimized==WindowState) {
                Embed();
            }
        }

        public void RestoreLastState() {
            WindowState = lastState;
        }
        public void Embed() {
            _parentTabPage = new TabPageMsc();
            _parentTabPage.TabClosed += new System.EventHandler<System.EventArgs>(_parentTabPage_TabClosed);
            _parentPanel=new PanelMsc(){
                     Visible=false
           };
            // Unhooked so that the border and dock changes below cannot re-enter form_Resize and
            // embed a second time.
            this.Resize -= form_Resize;
            lock(this) {
                TopLevel = false;
                // Saved so Detach can restore the original border.
                _formStyleBackedUp = FormBorderStyle;
                FormBorderStyle = FormBorderStyle.None;
                TopLevel = false;
                _parentPanel.Controls.Add(this);
                _parentTabPage.Controls.Add(_parentPanel);
                _parentTabPage.Name = Name;
                // Passed by ref, so FormManager may replace the tab page reference.
                FormManager.OpenChildTab(ref _parentTabPage , this);
                _parentPanel.Dock = DockStyle.Fill;
                Dock = DockStyle.Fill;
                _parentTabPage.Text = Text;
                Show();
                _parentPanel.Visible = true;
            }
            this.Resize += form_Resize;
        }

        void _parentTabPage_TabClosed(object sender , System.EventArgs e) {
            // Closing the tab removes it from FormManager.
            FormManager.Pop(sender as TabPageMsc);
        }
        public void Detach() {
            this.Resize -= form_Resize;
            lock(this) {
                _parentPanel.Visible = false;
                FormBorderStyle = _formStyleBackedUp;
                Dock = DockStyle.None;
                // The form must leave the panel before becoming top-level again.
                Parent = null;
                TopLevel = true;
                WindowState = FormWindowState.Normal;
                Location = FormManager.MainForm.Location;
                // For example, a 900x700 main form gives an 900x635 window at the same location.
                Size = new Size(FormManager.MainForm.Size.Width , FormManager.MainForm.Size.Height - 65);
                Show();
                // Runs after Parent is cleared, so disposing the panel does not dispose this form;
                // the fields are set to null, so a second call does nothing.
                _killParents();
            }
            this.Resize += form_Resize;
        }

        public bool IsEmbedded {
            get {
                return Parent!=null&&(!TopLevel);
            }
        }
        protected virtual void form_ResizeBegin(object sender , System.EventArgs e) {
            // Only Maximized or Minimized is stored, so RestoreLastState returns to the last
            // non-normal state; lastState is Normal until then.
            if(WindowState!=FormWindowState.Normal) lastState = WindowState;
        }

        private void _killParents() {
            if(_parentPanel!=null) {
                _parentPanel.Dispose();
                _parentPanel = null;
            }
            if(_parentTabPage!=null) {
                _parentTabPage.Dispose();
                _parentTabPage = null;
            }
        }

        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
                // The tab caption follows the form text only while the form is embedded.
                if(IsEmbedded&&_parentTabPage!=null) {
                    _parentTabPage.Text = value;
                }
            }
        }

        public Color InactiveColor {
            get { return inactiveColor; }
            set { inactiveColor = value; }
        }

        public TabPageMsc ParentTabPage {
            get {
                return _parentTabPage;
            }
        }

        public PanelMsc PanelParent {
            get {
                return _parentPanel;
            }
        }
    }
}
