/*
 * Holds XML-serializable dialog appearance settings: a font, the header command strip height,
 * background colours and a dialog size. The Font property is skipped by XML serialization. Instead
 * it is rebuilt from fontName, fontSize and fontIsBold each time FontName or FontSize is set, so a
 * loaded theme gets its font back through those setters.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class DialogsTheme
    {
        Font font;
        
        /// <summary>
        /// Read by the FontName and FontSize setters to choose the style; at its default false they
        /// produce Regular fonts.
        /// </summary>
        bool fontIsBold;

        float fontSize = 9.75f;

        string fontName = "Calibri";

        int headerCommandsHeight = 48;

        XmlColor background = Color.White;

        XmlColor sidebarBackground = Color.WhiteSmoke;

        Size size = new Size(1316, 691);

        public int HeaderCommandsHeight
        {
            get
            {
                return this.headerCommandsHeight;
            }
            set
            {
                this.headerCommandsHeight = value;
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
                // Rebuilds using the current fontName, so setting 12 with defaults yields Calibri
                // 12pt Regular; any font assigned through Font is replaced.
                this.font = new Font(fontName, fontSize, ((this.fontIsBold) ? FontStyle.Bold : FontStyle.Regular));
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

        public XmlColor SidebarBackground
        {
            get
            {
                return this.sidebarBackground;
            }
            set
            {
                this.sidebarBackground = value;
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
        public XmlColor Background
        {
            get
            {
                return this.background;
            }
            set
            {
                this.background = value;
            }
        }

        public DialogsTheme()
        {
            // Gives Font a value before any setter runs: Calibri 9.75pt Regular.
            this.font = new Font(fontName, fontSize, FontStyle.Regular);
        }
    }
}
