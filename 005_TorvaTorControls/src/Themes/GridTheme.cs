/*
 * Holds grid appearance settings: background, banner, cell template, active row and text colours.
 * It also holds two independent fonts, one for grid text and one for the banner. Neither Font
 * object is written to XML. Each is rebuilt in Bold from its own name and size fields when the
 * matching FontName/FontSize or BannerFontName/BannerFontSize setter runs. There is no
 * constructor, so on a new instance Font and BannerFont read null until one of those setters, or a
 * direct assignment, gives them a value.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class GridTheme
    {
        /// <summary>
        /// Built only from bannerFontName and bannerFontSize; the text font settings never touch
        /// it.
        /// </summary>
        Font bannerFont;
        Font font;
        /// <summary>
        /// Read together with fontName by the FontName and FontSize setters, each rebuilding with
        /// the other's current field; e.g. FontSize = 12 with the default name gives Calibri 12pt
        /// Bold.
        /// </summary>
        float fontSize = 20f;
        float bannerFontSize = 20f;
        XmlColor background = Color.FromArgb(251, 251, 251);
        XmlColor bannerBackground = Color.FromArgb(195, 195, 195);
        /// <summary>
        /// The fields are lower case, but XML serialization writes the public properties
        /// CellTemplateBackground and CellTemplateBorderColor, not these private fields.
        /// </summary>
        XmlColor celltemplatebackground = Color.FromArgb(255, 255, 255);
        XmlColor celltemplatebordercolor = Color.FromArgb(220, 220, 220);
        string bannerFontName = "Calibri";
        XmlColor bannerFontColor = Color.FromArgb(105, 105, 105);
        string fontName = "Calibri";
        XmlColor foreColor = Color.FromArgb(129, 129, 129);
        XmlColor activeRowBackground = Color.FromArgb(45, 123, 188);

        public XmlColor ActiveRowBackground
        {
            get
            {
                return this.activeRowBackground;
            }
            set
            {
                this.activeRowBackground = value;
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

        public string FontName
        {
            get
            {
                return this.fontName;
            }
            set
            {
                this.fontName = value;
                // Always Bold; this theme has no flag to choose the style.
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
                this.font = new Font(fontName, fontSize, FontStyle.Bold);
            }
        }

        public XmlColor BannerFontColor
        {
            get
            {
                return this.bannerFontColor;
            }
            set
            {
                this.bannerFontColor = value;
            }
        }
        public string BannerFontName
        {
            get
            {
                return this.bannerFontName;
            }
            set
            {
                this.bannerFontName = value;
                this.bannerFont = new Font(bannerFontName, bannerFontSize, FontStyle.Bold);
            }
        }
        [XmlIgnore]
        public Font BannerFont
        {
            get
            {
                return this.bannerFont;
            }

            set
            {
                // A font set here stays until BannerFontName or BannerFontSize is next set, which
                // replaces it.
                this.bannerFont = value;
            }
        }
        public float BannerFontSize
        {
            get
            {
                return this.bannerFontSize;
            }
            set
            {
                this.bannerFontSize = value;
                // Example: BannerFontSize = 24 with the default banner name gives Calibri 24pt
                // Bold and leaves Font unchanged.
                this.bannerFont = new Font(bannerFontName, bannerFontSize, FontStyle.Bold);
            }
        }

        public XmlColor BannerBackground
        {
            get
            {
                return this.bannerBackground;
            }
            set
            {
                this.bannerBackground = value;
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

        public XmlColor CellTemplateBackground
        {
            get
            {
                return this.celltemplatebackground;
            }
            set
            {
                this.celltemplatebackground = value;
            }
        }
        public XmlColor CellTemplateBorderColor
        {
            get
            {
                return this.celltemplatebordercolor;
            }
            set
            {
                this.celltemplatebordercolor = value;
            }
        }
    }
}
