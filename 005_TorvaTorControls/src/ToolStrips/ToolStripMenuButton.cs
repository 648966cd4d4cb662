/*
 * Split button drawn from the shared Theme's tool strip settings, with either the primary or the
 * secondary back color. SetDefaults reapplies every themed value. It runs first from the
 * constructor, where IsSecondaryButton is still false, and again on each IsSecondaryButton
 * assignment, so setting that flag resets colors, size and margin to the theme. DisplayStyle is
 * forced to Text, and the Font setter ignores its value.
 */
using TorvaTor.Controls.Themes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.ToolStrips
{
    public class ToolStripMenuButton : ToolStripSplitButton
    {
        private bool isSecondaryButton;
        public bool IsSecondaryButton
        {
            get
            {
                return isSecondaryButton;
            }
            set
            {
                // The flag must be stored before SetDefaults runs, since SetDefaults reads it to
                // pick the back color.
                isSecondaryButton = value;
                SetDefaults();
            }
        }


        public override ToolStripItemDisplayStyle DisplayStyle
        {
            get
            {
                return base.DisplayStyle;
            }
            set
            {
                base.DisplayStyle = ToolStripItemDisplayStyle.Text;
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

        /// <summary>
        /// Hidden keeps the designer from writing BackColor, ForeColor and Size into generated
        /// code, so those values come from SetDefaults rather than from stored designer values; the
        /// setters still pass values through at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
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
                base.ForeColor = value;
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
                base.Size = value;
            }
        }

        public ToolStripMenuButton()
            :base()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            if(isSecondaryButton)
            {
                BackColor = Theme.Instance.ToolStripTheme.SecondaryBackColor;
            }
            else
            {
                BackColor = Theme.Instance.ToolStripTheme.BackColor;
            }
            ForeColor = Theme.Instance.ToolStripTheme.ForeColor;
            AutoSize = false;
            // Written to base.Font because this class's Font setter discards assignments.
            base.Font = Theme.Instance.ToolStripTheme.IconFont;
            Size = Theme.Instance.ToolStripTheme.Size;
            Margin = Theme.Instance.ToolStripTheme.Margin;
        }
    }
}
