/*
 * Shows a progress bar with a caption and a read-only text box that mirrors messages from the
 * static Logger while the form is loaded. Each Logger event is formatted into a line and collected
 * in messageQueue. Flush moves the queued lines into the text box in one append. The queue is
 * flushed when it grows past ten entries, when the progress value reaches the maximum, and before
 * BreakLog adds a gap. The subscription is made on Load and removed on FormClosing, and the
 * finalizer removes it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Tools;
using TorvaTor.Gui;
using TorvaTor.Gui.Utils;
using TorvaTor.Resources;
using TorvaTor.Elvero.Gui;

namespace TorvaTor.Elvero.Gui
{
	public partial class frm_ProgressWithLogger : Form
    {
        public frm_ProgressWithLogger() {

            // Created here because the designer part only declares the field;
            // Logger_OnMessageLogged and Flush both lock on this same list.
            messageQueue = new List<String>();

            this.InitializeComponent();
        }

        ~frm_ProgressWithLogger() { Logger.OnMessageLogged -= Logger_OnMessageLogged; }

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
            set
            {
                // Reaching the maximum flushes first, so every queued line is shown by the time
                // the bar is full; with Maximum 100, setting 100 flushes and 99 does not.
                if (this.progressBar.Maximum == value)
                    this.Flush ();

                this.progressBar.Value = value; }

        }
        
        /// <summary>
        /// Gets or sets the label caption.
        /// </summary>
        /// <value>The label caption.</value>
        public String LabelCaption {
            get { return this.lbl.Text; }
            set { this.lbl.Text = value; }
        }

        #endregion


        #region INTERFACE METHODS

        public void BreakLog () {
            this.Flush ();

            this.txtLogMessages.InvokeIfRequired(
                c =>
                {
                    this.SuspendLayout();
                    
                    // Three line breaks separate the next batch of messages from the lines already
                    // shown.
                    c.Text += Environment.NewLine + Environment.NewLine + Environment.NewLine;
                    
                    this.ResumeLayout(true);
                    
                });
        }

        #endregion
        #region DISPLAY and LOG METHODS

        private void frm_ProgressWithLogger_Load(Object sender, EventArgs e) {
            Logger.OnMessageLogged += Logger_OnMessageLogged;
        }

        private void frm_ProgressWithLogger_FormClosing(Object sender, FormClosingEventArgs e) {
            Logger.OnMessageLogged -= Logger_OnMessageLogged;
        }

        private void Logger_OnMessageLogged(String module, LoggerEventArgs e) {
            String toLog = String.Format (
                "[{0}] {1} (in {2}){3}",
                e.Level, e.Message, module, Environment.NewLine
            );

            // Lines are buffered until ten are queued; the call that finds Count at 10 adds the
            // eleventh line and flushes all eleven at once.
            if (this.messageQueue.Count < 10) {
                lock( this.messageQueue ) { this.messageQueue.Add (toLog); }

            } else {
                lock( this.messageQueue ) { this.messageQueue.Add (toLog); }
                this.Flush ();
            }
        }

        /// <summary>
        /// Flushes the logger.
        /// </summary>
        private void Flush() {

            try {
                String[] pending;
                // A snapshot is taken under the lock so new messages can keep arriving while the
                // text box is updated.
                lock (this.messageQueue) { pending = this.messageQueue.ToArray (); }

                this.SuspendLayout ();


                // Aggregate concatenates the lines; on an empty queue it throws, the catch below
                // discards that, and nothing is appended.
                this.txtLogMessages.AppendText (
                   pending.AsEnumerable<String> ().Aggregate<String> (
                        (all, m) =>
                            all + m
                    )
                );
                
                this.txtLogMessages.SelectionStart = this.txtLogMessages.TextLength;

                this.ResumeLayout (false);
                this.PerformLayout ();

                this.txtLogMessages.ScrollToCaret ();

                // Only the snapshot's count is removed from the front, so lines added during the
                // update stay queued for the next flush.
                lock (this.messageQueue) { this.messageQueue.RemoveRange (0, pending.Length); }

            } catch { }
        }

        #endregion
    }
}
