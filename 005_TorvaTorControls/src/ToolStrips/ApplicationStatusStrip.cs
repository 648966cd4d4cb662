/*
 * Status strip that takes its back color, fore color and font from the shared Theme instance when
 * constructed and adds a 10-pixel top margin; its Font setter drops every value, so the themed
 * font written through base.Font stays.
 */
using TorvaTor.Controls.Themes;
using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Controls.ToolStrips
{
    public class ApplicationStatusStrip: StatusStrip
    {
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

        public ApplicationStatusStrip()
            :base()
        {
            SetDefaults();
        }

        private void SetDefaults()
        {
            BackColor = Theme.Instance.StatusBarTheme.BackColor;
            ForeColor = Theme.Instance.StatusBarTheme.ForeColor;
            Margin = new Padding(0,10, 0, 0);
            base.Font = Theme.Instance.StatusBarTheme.Font;
        }
    }
}
