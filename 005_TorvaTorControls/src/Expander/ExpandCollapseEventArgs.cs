/*
 * Event data carrying one flag, set only at construction, for whether the expander is expanded.
 */
using System;

namespace TorvaTor.Controls.Expander
{
    public class ExpandCollapseEventArgs : EventArgs
    {
        public bool IsExpanded { get; private set; }

        public ExpandCollapseEventArgs(bool isExpanded)
        {
            IsExpanded = isExpanded;
        }
    }
}
