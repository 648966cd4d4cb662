/*
 * Holds the status bar's back and fore colours and a Bold font. The font is rebuilt from fontName
 * and fontSize whenever FontName or FontSize is set, and is itself skipped by XML serialization.
 * The class has no constructor, so Font reads null on a new instance until one of those setters or
 * a direct Font assignment runs.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    internal class StatusBarTheme
    {
        Font font;
        float fontSize = 13f;
        XmlColor backColor = Color.FromArgb(45, 123, 188);
        XmlColor foreColor = Color.FromArgb(255, 255, 255);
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
                this.font = new Font(fontName, fontSize, FontStyle.Bold);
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
                this.font = value;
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
                // Example: FontSize = 11 with the default name gives Calibri 11pt Bold.
                this.font = new Font(fontName, fontSize, FontStyle.Bold);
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
    }
}
