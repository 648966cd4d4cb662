/*
 * Holds an expander header's foreground colour and its font. The font is always Regular and is
 * rebuilt from fontName and fontSize whenever FontName or FontSize is set. Only the name, size and
 * colour go to XML. The constructor builds the default Calibri 14pt font, so Font has a value from
 * construction on.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class ExpanderHeaderTheme
    {
        Font font;
        float fontSize = 14f;
        XmlColor foreColor = Color.SteelBlue;
        string fontName = "Calibri";

        public string FontName
        {
            get
            {
                return this.fontName;
            }
            set
            {
                this.fontName = value;
                this.font = new Font(fontName, fontSize, FontStyle.Regular);
            }
        }
        [XmlIgnore]
        public Font Font
        {
            get
            {
                return this.font;
            }

            set
            {
            }
        }

        public float FontSize
        {
            get
            {
                return this.fontSize;
            }
            set
            {
                this.fontSize = value;
                // Keeps Regular style; changing only the size, e.g. to 18, gives Calibri 18pt
                // Regular.
                this.font = new Font(fontName, fontSize, FontStyle.Regular);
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

        public ExpanderHeaderTheme ()
        {
            this.font = new Font(fontName, fontSize, FontStyle.Regular);
        }

    }
}
