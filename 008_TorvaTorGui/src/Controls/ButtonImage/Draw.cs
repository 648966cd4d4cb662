using System.Drawing;
using System.Drawing.Drawing2D;

namespace TorvaTor.Gui.Controls.ButtonImage
{
    /// <summary>
    /// Gradient fills for ButtonImage's off-screen surface.
    /// </summary>
    public static class Draw
    {
        /// <summary>
        /// Fills a surface the size of bounds from color1 to color2. direction is a Direction
        /// value, shape a ButtonShape value (1 fills an ellipse).
        /// </summary>
        public static void Gradient(Graphics g, Rectangle bounds, Color color1, Color color2, int direction, int shape)
        {
            // The caller passes its Bounds, in parent coordinates, while drawing into a bitmap of its
            // own size: only the size counts.
            Rectangle area = new Rectangle(Point.Empty, bounds.Size);
            if (area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            using (LinearGradientBrush brush = new LinearGradientBrush(area, color1, color2, (LinearGradientMode)direction))
            {
                if (shape == (int)ButtonShape.Ellipse)
                {
                    g.FillEllipse(brush, 0, 0, area.Width - 1, area.Height - 1);
                }
                else
                {
                    g.FillRectangle(brush, area);
                }
            }
        }
    }
}
