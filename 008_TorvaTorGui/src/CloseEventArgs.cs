/*
 * Event data that carries the index of a tab page to close, which handlers can read or replace
 * through TabIndex.
 */
using System;

namespace TorvaTor.Gui
{
    public class CloseEventArgs : EventArgs
    {
        private int nTabIndex = -1;

        public CloseEventArgs(int nTabIndex)
        {
            this.nTabIndex = nTabIndex;
        }

        public int TabIndex
        {
            get { return nTabIndex; }
            set { nTabIndex = value; }
        }
    }
}
