/*
 * Adapts a control collection to IEnumerable<Control>, yielding children in order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorvaTor.Gui.Utils {
    public static class ControlsExtensions {
        public static IEnumerable<Control> AsEnumerable(this Control.ControlCollection controls) {
            if(controls == null)
                throw new ArgumentNullException("controls");
            // As an iterator, a null collection throws only when enumeration starts.
            foreach(Control c in controls)
                yield return c;
        }
    }
}
