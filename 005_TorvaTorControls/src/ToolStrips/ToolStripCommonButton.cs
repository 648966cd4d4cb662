/*
 * Text-only tool strip button styled from the shared Theme's tool strip settings at construction.
 * Its DisplayStyle setter always stores Text, and its Font setter drops every value, so only the
 * themed icon font written through base.Font applies.
 */
using TorvaTor.Controls.Themes;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.ToolStrips
{
    public class ToolStripCommonButton: ToolStripButton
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

        public ToolStripCommonButton()
            :base()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            BackColor = Theme.Instance.ToolStripTheme.CommonButtonColor;
            ForeColor = Theme.Instance.ToolStripTheme.ForeColor;
            // AutoSize is turned off before Size is assigned so the themed size is kept instead of
            // being recomputed from the text.
            AutoSize = false;
            base.Font = Theme.Instance.ToolStripTheme.IconFont;
            Size = Theme.Instance.ToolStripTheme.Size;
            Margin = Theme.Instance.ToolStripTheme.Margin;
        }
    }
}
