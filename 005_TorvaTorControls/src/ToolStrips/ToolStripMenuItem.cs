/*
 * Menu item that lowercases its text and keeps its look fixed to the shared Theme's menu item
 * settings. The Font, BackColor, ForeColor and Size setters ignore every value, so SetDefaults
 * writes the colors and font through base directly. The item's size comes from AutoSize on its
 * content.
 */
using TorvaTor.Controls.Themes;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.ToolStrips
{
    /// <summary>
    /// Shares its name with the Windows Forms type, so the base is written fully qualified; inside
    /// this namespace the short name means this class.
    /// </summary>
    public class ToolStripMenuItem : System.Windows.Forms.ToolStripMenuItem
    {
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // ToLower uses the current culture; for example "Open File" becomes "open file",
                // and null is passed through unchanged.
                base.Text = value == null ? null : value.ToLower();
            }
        }

        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {

            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
            }
        }

        public ToolStripMenuItem()
            :base()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            base.BackColor = Theme.Instance.ToolStripMenuItemTheme.BackColor;
            base.ForeColor = Theme.Instance.ToolStripMenuItemTheme.ForeColor;
            AutoSize = true;
            Margin = new Padding(0, 1, 0, 0);
            ShowShortcutKeys = false;
            base.Font = Theme.Instance.ToolStripMenuItemTheme.Font;
            TextAlign = ContentAlignment.MiddleLeft;
        }
    }
}
