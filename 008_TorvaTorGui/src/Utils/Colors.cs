/*
 * Shared light blue color, built from RGB components 235, 240, 250.
 */
using System.Drawing;

namespace TorvaTor.Gui.Utils {
    public struct Colors {
        public static readonly Color ColorLightBlue = Color.FromArgb(235, 240,250);
    }
}
