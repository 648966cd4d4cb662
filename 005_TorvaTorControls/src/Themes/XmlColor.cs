using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    /// <summary>
    /// A Color in a form XmlSerializer can write: the HTML name or #RRGGBB in Web, the alpha in
    /// Alpha. It converts to and from Color implicitly.
    /// </summary>
    [Serializable]
    public class XmlColor
    {
        Color color = Color.Black;

        public XmlColor()
        {
        }

        public XmlColor(Color color)
        {
            this.color = color;
        }

        [XmlAttribute]
        public string Web
        {
            get
            {
                return ColorTranslator.ToHtml(this.color);
            }
            set
            {
                // Keeps the alpha already read; HTML colours carry none.
                this.color = Color.FromArgb(this.color.A, ColorTranslator.FromHtml(value));
            }
        }

        [XmlAttribute]
        public byte Alpha
        {
            get
            {
                return this.color.A;
            }
            set
            {
                this.color = Color.FromArgb(value, this.color);
            }
        }

        public static implicit operator Color(XmlColor value)
        {
            return value == null ? Color.Empty : value.color;
        }

        public static implicit operator XmlColor(Color value)
        {
            return new XmlColor(value);
        }
    }
}
