/*
 * Holds a section header's back and fore colours and its font. The font is kept out of XML and is
 * rebuilt from fontName, fontSize and fontIsBold whenever FontIsBold, FontName or FontSize is set.
 * Each setter reads the other two fields, so the result is the same in whatever order they are
 * applied.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class SectionHeaderTheme
    {
        Font font;
        float fontSize = 14f;
        bool fontIsBold;
        XmlColor backColor = Color.Transparent;
        XmlColor foreColor = Color.SteelBlue;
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
                // Example: with defaults, setting true gives Calibri 14pt Bold, and setting false
                // again gives Regular.
                this.font = new Font(fontName, fontSize, ((value) ? FontStyle.Bold: FontStyle.Regular));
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
                // A font set here is kept only until FontIsBold, FontName or FontSize is next set.
                this.font = value;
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
                this.font = new Font(fontName, fontSize, ((this.fontIsBold) ? FontStyle.Bold : FontStyle.Regular));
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

        public float FontSize
        {
            set
            {
                this.fontSize = value;
                this.font = new Font(fontName, fontSize, ((this.fontIsBold) ? FontStyle.Bold : FontStyle.Regular));
            }
            get
            {
                return this.fontSize;
            }
        }

        public SectionHeaderTheme ()
        {
            // Starts Regular to match fontIsBold's default false, so Font has a value before any
            // setter runs.
            this.font = new Font(fontName, fontSize, FontStyle.Regular);
        }

    }
}
