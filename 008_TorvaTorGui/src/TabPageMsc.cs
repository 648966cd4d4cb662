using System;
using System.Windows.Forms;

namespace TorvaTor.Gui
{
    /// <summary>
    /// A tab page hosting one MscSubform (inside a PanelMsc); closing or detaching the page goes
    /// through the subform.
    /// </summary>
    public class TabPageMsc : TabPage
    {
        /// <summary>
        /// Raised once the hosted subform agreed to close.
        /// </summary>
        public event EventHandler<EventArgs> TabClosed;

        MscSubform Subform
        {
            get
            {
                foreach (Control panel in Controls)
                {
                    foreach (Control control in panel.Controls)
                    {
                        if (control is MscSubform)
                        {
                            return (MscSubform)control;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Asks the hosted subform to close: OK when it closed (or there is none), Cancel when it
        /// refused.
        /// </summary>
        public DialogResult TryCloseSubform()
        {
            MscSubform subform = Subform;
            DialogResult result = subform == null ? DialogResult.OK : subform.InvokeClose();
            if (result == DialogResult.OK && TabClosed != null)
            {
                TabClosed(this, EventArgs.Empty);
            }
            return result;
        }

        /// <summary>
        /// Moves the hosted subform to a window of its own; the page is disposed with it.
        /// </summary>
        public void TryDetachSubform()
        {
            MscSubform subform = Subform;
            if (subform != null)
            {
                subform.Detach();
            }
        }
    }
}
