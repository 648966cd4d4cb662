using System.Drawing;
using System.Drawing.Drawing2D;

namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// Small icons drawn in code for the owner-drawn controls.
    /// </summary>
    public static class ImageListIco
    {
        static Bitmap close;

        /// <summary>
        /// The close glyph of a tab: a grey cross on a transparent 14 px square.
        /// </summary>
        public static Bitmap Close
        {
            get
            {
                if (close == null)
                {
                    close = new Bitmap(14, 14);
                    using (Graphics g = Graphics.FromImage(close))
                    using (Pen pen = new Pen(Color.DimGray, 2f))
                    {
                        g.SmoothingMode = SmoothingMode.AntiAlias;
                        g.DrawLine(pen, 3, 3, 10, 10);
                        g.DrawLine(pen, 10, 3, 3, 10);
                    }
                }
                return close;
            }
        }
    }
}
