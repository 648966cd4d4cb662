/*
 * Holds tool strip button settings: colours, size, margin and an icon font from the "Specifi"
 * family. The constructor calls SetFont(), which builds and caches the icon font at iconFontSize
 * only when none is cached, so later calls return the same object. SetFont(float) instead builds a
 * new font at the given size on every call and leaves the cache untouched.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class ToolStripButtonTheme
    {
        Font iconFont;

        /// <summary>
        /// Point size for the cached icon font; only the parameterless SetFont reads it.
        /// </summary>
        float iconFontSize = 24f;

        XmlColor backColor = Color.FromArgb(255, 217, 120, 43);
        XmlColor secondaryColor = Color.FromArgb(255, 217, 149, 43);

        XmlColor commonButtonColor = Color.FromArgb(255, 129, 129, 129);

        XmlColor foreColor = Color.White;

        Size size = new Size(48, 48);

        /// <summary>
        /// Padding takes left, top, right and bottom, so this is 5 on three sides and 10 on the
        /// right.
        /// </summary>
        Padding margin = new Padding(5, 5, 10, 5);

        public XmlColor CommonButtonColor
        {
            get
            {
                return this.commonButtonColor;
            }
            set
            {
                this.commonButtonColor = value;
            }
        }
        public XmlColor SecondaryBackColor
        {
            get
            {
                return this.secondaryColor;
            }
            set
            {
                this.secondaryColor = value;
            }
        }

        public Padding Margin
        {
            get
            {
                return this.margin;
            }
            set
            {
                this.margin = value;
            }
        }
        public Size Size
        {
            get
            {
                return this.size;
            }
            set
            {
                this.size = value;
            }
        }

        public XmlColor BackColor
        {
            get
            {
                return this.backColor;
            }
            set
            {
                this.backColor = value;
            }
        }
        public XmlColor ForeColor
        {
            get
            {
                return this.foreColor;
            }
            set
            {
                this.foreColor = value;
            }
        }
        [XmlIgnore]
        public Font IconFont
        {
            get
            {
                return this.iconFont;
            }

            set
            {
                // Assigning null here makes the next SetFont() build a fresh font at iconFontSize.
                this.iconFont = value;
            }
        }

        public ToolStripButtonTheme ()
        {
            SetFont();
        }

        public Font SetFont()
        {
            // Skips creation once a font is cached, so repeated calls return one shared instance.
            if (this.iconFont == null)
            {
                PrivateFontCollection fonts = new PrivateFontCollection();

                PointF point = new PointF(10f, 0f);

                SolidBrush brush = new SolidBrush(Color.Black);

                // If the Font constructor throws, the exception is swallowed and iconFont stays
                // null; the method then returns null, and a later call tries again.
                try
                {
                    this.iconFont = new Font("Specifi", iconFontSize, FontStyle.Regular, GraphicsUnit.Point);
                }
                catch
                { }
            }

            return this.iconFont;
        }

        public Font SetFont(float emSize)
        {
            PrivateFontCollection fonts = new PrivateFontCollection();

            Font rtnFont = null;

            PointF point = new PointF(10f, 0f);

            SolidBrush brush = new SolidBrush(Color.Black);

            try
            {
                rtnFont = new Font("Specifi", emSize, FontStyle.Regular, GraphicsUnit.Point);
            }
            catch
            { }

            // Null when the Font constructor threw; otherwise a new font on each call, e.g.
            // SetFont(12f) gives a 12pt Regular font independent of IconFont.
            return rtnFont;
        }

    }
}
