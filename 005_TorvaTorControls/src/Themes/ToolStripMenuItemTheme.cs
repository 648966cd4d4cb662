/*
 * Holds tool strip menu item colours and a font. The font is kept out of XML and is rebuilt from
 * fontName, fontSize and fontIsBold whenever FontIsBold, FontName or FontSize is set. Each setter
 * reads the other two fields, so a theme loaded property by property ends with a font matching all
 * three.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class ToolStripMenuItemTheme
    {
        Font font;
        float fontSize = 16f;
        bool fontIsBold;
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
                // Example: with defaults, FontIsBold = true gives Calibri 16pt Bold.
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
                // Style follows FontIsBold.
                this.font = new Font(fontName, fontSize, ((fontIsBold) ? FontStyle.Bold : FontStyle.Regular));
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
        public Font Font
        {
            get
            {
                return this.font;
            }

            // A font assigned directly stays until FontIsBold, FontName or FontSize is next set,
            // which rebuilds from the fields and drops it.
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
                // Style follows FontIsBold, whatever order the setters run in.
                this.font = new Font(fontName, fontSize, ((fontIsBold) ? FontStyle.Bold : FontStyle.Regular));
            }
            get
            {
                return this.fontSize;
            }
        }

        public ToolStripMenuItemTheme ()
        {
            // Regular matches fontIsBold's default false, so Font holds Calibri 16pt before any
            // setter runs.
            this.font = new Font(fontName, fontSize, FontStyle.Regular);
        }

    }
}
