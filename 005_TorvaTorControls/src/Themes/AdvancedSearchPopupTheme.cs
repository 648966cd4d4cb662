/*
 * Holds the look of an advanced search popup as XML-serializable settings: size, colours and a
 * header font. The Font object itself is kept out of XML. It is rebuilt from fontName,
 * headerFontSize and headerFontIsBold whenever the FontName, FontSize or HeaderFontIsBold setter
 * runs. Each of those setters reads the other two fields, so once all three are assigned the font
 * matches all three values.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class AdvancedSearchPopupTheme
    {
        /// <summary>
        /// Cached header font. Assigning HeaderFont directly replaces it without changing fontName,
        /// headerFontSize or headerFontIsBold, so the next FontName, FontSize or HeaderFontIsBold
        /// set discards that font.
        /// </summary>
        Font font;
        float headerFontSize = 16f;
        bool headerFontIsBold;
        XmlColor backColor = Color.FromArgb(255, 0, 0, 0);
        XmlColor headerForeColor = Color.DimGray;
        string fontName = "Calibri";

        int width = 500;
        int height = 400;

        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }

        public bool HeaderFontIsBold
        {
            get
            {
                return this.headerFontIsBold;
            }
            set
            {
                this.headerFontIsBold = value;
                // Only the style comes from value; name and size come from the current fields.
                // Example: with defaults, setting true yields Calibri 16pt Bold.
                this.font = new Font(fontName, headerFontSize, ((value) ? FontStyle.Bold: FontStyle.Regular));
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
                // Style follows HeaderFontIsBold.
                this.font = new Font(fontName, headerFontSize, ((this.headerFontIsBold) ? FontStyle.Bold: FontStyle.Regular));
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
        public XmlColor HeaderForeColor
        {
            get
            {
                return this.headerForeColor;
            }
            set
            {
                this.headerForeColor = value;
            }
        }
        [XmlIgnore]
        public Font HeaderFont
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
                this.headerFontSize = value;
                // Style follows HeaderFontIsBold, as in FontName.
                this.font = new Font(fontName, headerFontSize, ((this.headerFontIsBold) ? FontStyle.Bold: FontStyle.Regular));
            }
            get
            {
                return this.headerFontSize;
            }
        }

        public AdvancedSearchPopupTheme ()
        {
            // Starts Regular; the header is bold only once the flag becomes true.
            this.font = new Font(fontName, headerFontSize, FontStyle.Regular);
        }

    }
}
