using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    /// <summary>
    /// Menu item appearance; the font is rebuilt by FontIsBold, FontName and FontSize.
    /// </summary>
    [Serializable]
    public class ToolStripMenuItemTheme
    {
        Font font;
        float fontSize = 16f;
        bool fontIsBold;
        /// <summary>
        /// Opaque black background with white text by default.
        /// </summary>
        XmlColor backColor = Color.FromArgb(255, 0, 0, 0);
        XmlColor foreColor = Color.White;
        string fontName = "Calibri";

        public bool FontIsBold
        {
            get
            {
                return this.fontIsBold;
            }
            set
            {
                this.fontIsBold = value;
                this.font = new Font(fontName, fontSize, ((value) ? FontStyle.Bold : FontStyle.Regular));
            }
        }

        public string FontName
        {
            get
            {
                return this.fontName;
            }
            set
            {
                this.fontName = value;
                // Always Bold, ignoring FontIsBold; the final style depends on which setter ran
                // last.
                this.font = new Font(fontName, fontSize, FontStyle.Bold);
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
        /// <summary>
        /// Not serialized; replaced by whichever font setter runs next.
        /// </summary>
        [XmlIgnore]
        public Font Font
        {
            get
            {
                return this.font;
            }

            set
            {
                this.font = value;
            }
        }

        public float FontSize
        {
            set
            {
                this.fontSize = value;
                // Also forces Bold, so after deserialization the font is Bold unless FontIsBold is
                // written after FontSize and is false.
                this.font = new Font(fontName, fontSize, FontStyle.Bold);
            }
            get
            {
                return this.fontSize;
            }
        }

        public ToolStripMenuItemTheme ()
        {
            this.font = new Font(fontName, fontSize, FontStyle.Regular);
        }

    }
}
