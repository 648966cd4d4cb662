using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Controls.Themes;

namespace TorvaTor.Controls
{
    /// <summary>
    /// Flat, borderless button in the flat button colours, like a link button on a web page. The
    /// Theme methods restyle it for dialogs.
    /// </summary>
    public class WebButton : Button
    {
        public WebButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            BackColor = Theme.Instance.FlatButtonTheme.BackColor;
            ForeColor = Theme.Instance.FlatButtonTheme.ForeColor;
            FlatAppearance.MouseOverBackColor = ControlPaint.Light(BackColor);
            Cursor = Cursors.Hand;
        }
    }
}
