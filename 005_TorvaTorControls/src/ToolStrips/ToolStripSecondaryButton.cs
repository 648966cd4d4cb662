/*
 * Text-only tool strip button that starts with the Theme's secondary back color plus the shared
 * tool strip fore color, icon font, size and margin. DisplayStyle always stores Text and the Font
 * setter drops every value, while BackColor, ForeColor and Size still accept new values at run
 * time.
 */
using TorvaTor.Controls.Themes;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.ToolStrips
{
    public class ToolStripSecondaryButton: ToolStripButton
    {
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
        /// Hidden keeps the designer from saving these values, so a form rebuilt from generated
        /// code takes its colors and size from SetDefaults instead.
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

        public ToolStripSecondaryButton()
            :base()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            BackColor = Theme.Instance.ToolStripTheme.SecondaryBackColor;
            ForeColor = Theme.Instance.ToolStripTheme.ForeColor;
            // Turned off ahead of the Size assignment so the themed size holds rather than being
            // recomputed from the text; the font goes to base.Font because the Font override
            // discards values.
            AutoSize = false;
            base.Font = Theme.Instance.ToolStripTheme.IconFont;
            Size = Theme.Instance.ToolStripTheme.Size;
            Margin = Theme.Instance.ToolStripTheme.Margin;
        }
    }
}
