/*
 * A flat, borderless button whose RemoveBackground setter switches it between the theme's flat
 * button back colour and a transparent background.
 */
using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Controls.Themes;

namespace TorvaTor.Controls
{
    /// <summary>
    /// Flat, borderless button in the flat button colours; RemoveBackground leaves only its text.
    /// </summary>
    public class FlatButton : Button
    {
        bool removeBackground;

        public FlatButton()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            ForeColor = Theme.Instance.FlatButtonTheme.ForeColor;
            // Running the setter here gives the button its first BackColor and hover colour from
            // the theme.
            RemoveBackground = false;
        }

        public bool RemoveBackground
        {
            get
            {
                return removeBackground;
            }
            set
            {
                removeBackground = value;
                BackColor = value ? Color.Transparent : (Color)Theme.Instance.FlatButtonTheme.BackColor;
                // ControlPaint.Light reads the BackColor assigned just above, so the hover shade
                // follows the theme colour; a removed background keeps hover transparent.
                FlatAppearance.MouseOverBackColor = value ? Color.Transparent : ControlPaint.Light(BackColor);
            }
        }
    }
}
