/*
 * Shows a list of titled entries as an accordion: each key becomes a header button and each value
 * becomes the text of a collapsible panel under it, with at most one panel open at a time.
 * Assigning ListInfo, directly or through the list constructor, rebuilds every button and panel
 * from scratch. A click on another header shrinks the open panel to zero height. Only when that
 * finishes does the clicked panel grow to 120 pixels. _currentDetail is the state both event
 * handlers share to know which panel to close and which to open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Info;
using TorvaTor.Tools;
using TorvaTor.Utils;
using Transitions;

namespace TorvaTor.Gui.Extended.Controls
{
    public partial class ListWithExpandableDetails : UserControl
    {
        /// <summary>
        /// Holds the panel that is open, or about to open once the closing transition ends.
        /// _buildList sets it to the first entry's panel and btn_Click moves it.
        /// </summary>
        private System.Windows.Forms.Panel _currentDetail;
        private Transition _transitionClose;
        private Transition _transitionOpen;
        /// <summary>
        /// Closing (150 ms) is quicker than opening (350 ms), and they run one after the other, so
        /// switching entries takes about 500 ms.
        /// </summary>
        private ITransitionType _hide = new TransitionType_Linear (150);
        private ITransitionType _show = new TransitionType_Linear (350);
        private Dictionary<string, string> _listInfo = new Dictionary<string, string> ();

        public Dictionary<string, string> ListInfo
        {
            get
            {
                return _listInfo;
            }
            set
            {
                this._listInfo = value;
                this._buildList();
            }
        }

        #region ListWithExpandableDetails STUFF

        /// <summary>
        /// ListWithExpandableDetails
        /// </summary>
        public ListWithExpandableDetails ()
        {
            this.InitializeComponent ();
            // Double buffering limits flicker in this control while panel heights change on each
            // animation step.
            this.SetStyle (System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
            this.panelMain.VerticalScroll.Visible = true;
        }

        public ListWithExpandableDetails (Dictionary<string, string> list) : this ()
        {
            // Assigning through the property rather than the field is what triggers _buildList.
            this.ListInfo = list;
        }

        #endregion//CONSTRUCTOR

        #region ListWithExpandableDetails METHODS
        /// <summary>
        /// _buildList
        /// </summary>
        private void _buildList()
        {
            // Clearing first means a repeated assignment replaces the old entries instead of
            // appending to them. Entries are read by position with ElementAt, so their order
            // follows the dictionary's enumeration.
            this.panelMain.Controls.Clear();
            for (int i = 0; i < _listInfo.Count; i++)
            {
                Panel pnl = new Panel ();
                RichTextBox rtb = new RichTextBox();
                Button btn = new Button ();

                btn.Dock = System.Windows.Forms.DockStyle.Top;
                btn.Font = new System.Drawing.Font (
                    "Segoe UI Semibold",
                    12F,
                    System.Drawing.FontStyle.Bold,
                    System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                btn.Location = new System.Drawing.Point (0, 0);
                btn.Size = new System.Drawing.Size (720, 45);
                btn.TabIndex = 0;
                btn.Text = _listInfo.ElementAt (i).Key;
                btn.UseVisualStyleBackColor = true;
                // The Tag ties each header to its own panel, which is how btn_Click finds the
                // panel to open.
                btn.Tag = pnl;
                btn.Click += btn_Click;

                pnl.Controls.Add (rtb);
                pnl.Dock = System.Windows.Forms.DockStyle.Top;
                pnl.Location = new System.Drawing.Point (0, 60);
                // Panels start collapsed at height 0, and only the first is opened below.
                pnl.Size = new System.Drawing.Size (720, 0);
                pnl.TabIndex = 1;
                pnl.AutoScroll = true;
                pnl.RightToLeft = System.Windows.Forms.RightToLeft.No;

                rtb.BackColor = System.Drawing.SystemColors.Control;
                rtb.BorderStyle = System.Windows.Forms.BorderStyle.None;
                rtb.Dock = System.Windows.Forms.DockStyle.Fill;
                rtb.Multiline = true;
                rtb.Text = _listInfo.ElementAt (i).Value;
                rtb.TabIndex = 0;
                rtb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedVertical;

                // The first entry opens at 120 pixels, the same height the opening transition
                // targets, so the initial state matches any later opened one.
                if (i == 0)
                {
                    _currentDetail = pnl;
                    _currentDetail.Height = 120;
                }
                // Both controls are docked Top, and the button, added after its panel, is docked
                // before it and so sits above it.
                this.panelMain.Controls.Add (pnl);
                this.panelMain.Controls.Add (btn);
            }
        }

        #endregion//METHODS

        #region EVENTS
        /// <summary>
        /// btn_Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click (object sender, EventArgs e)
        {
            // Clicking the header of the panel that is already open does nothing, so a panel can't
            // be collapsed by its own header.
            if (sender is Button &&
                ((Button)sender).Tag is Panel &&
                _currentDetail != (Panel)((Button)sender).Tag)
            {
                this._transitionClose = new Transition (this._hide);
                this._transitionClose.add (this._currentDetail, "Height", 0);

                this._transitionClose.TransitionCompletedEvent += Transition_Ended;
                this._transitionClose.run ();
                // This is reassigned right after the close starts, so when Transition_Ended fires,
                // _currentDetail already names the panel to open. The old panel was already handed
                // to the closing transition.
                _currentDetail = (System.Windows.Forms.Panel)((Button)sender).Tag;
            }
        }

        private void Transition_Ended (object sender, Transition.Args e)
        {
            this._transitionOpen = new Transition (this._show);
            this._transitionOpen.add (this._currentDetail, "Height", 120);
            this._transitionOpen.run ();
            // Detaches the handler from the close transition held in _transitionClose once the
            // opening has been started.
            this._transitionClose.TransitionCompletedEvent -= Transition_Ended;
        }

        /// <summary>
        /// ListWithDetails_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListWithDetails_Load (object sender, EventArgs e)
        {
        }

        #endregion//EVENTS
    }
}
