using System.Drawing;
using System.Windows.Forms;

namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// Room for the close glyphs and their hover. A click on a glyph is handled by the host, which
    /// passes the point to FormManager.CloseChildTab.
    /// </summary>
    public partial class TabControlMsc
    {
        private int _hoveredCloseButton = -1;

        /// <summary>
        /// The area of a tab that closes it, as FormManager.CloseChildTab tests it.
        /// </summary>
        private Rectangle CloseButtonArea(int index)
        {
            Rectangle r = GetTabRect(index);
            return new Rectangle(r.X + r.Width - r.Height + 2, 4, r.Height - 3, r.Height - 5);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Widens each tab so that the close glyph, drawn at its right end, leaves the title
            // readable.
            if (Padding.X < 24)
            {
                Padding = new Point(24, Padding.Y);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int hovered = -1;
            for (int i = 0; i < TabCount; i++)
            {
                if (CloseButtonArea(i).Contains(e.Location))
                {
                    hovered = i;
                    break;
                }
            }
            if (hovered == _hoveredCloseButton)
            {
                return;
            }
            if (_hoveredCloseButton >= 0 && _hoveredCloseButton < TabCount)
            {
                Invalidate(GetTabRect(_hoveredCloseButton));
            }
            _hoveredCloseButton = hovered;
            if (hovered >= 0)
            {
                using (Graphics g = CreateGraphics())
                using (Brush highlight = new SolidBrush(Color.FromArgb(50, Color.Black)))
                {
                    g.FillRectangle(highlight, CloseButtonArea(hovered));
                    PaintCloseButton(hovered, g, true);
                }
            }
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            base.OnMouseLeave(e);
            // A move to a point on no glyph clears the hover.
            OnMouseMove(_fakeArgs);
        }
    }
}
