/*
 * Holds a flat button's background and text colours as XML-serializable settings; both defaults
 * come from the three-argument Color.FromArgb, which makes them fully opaque.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace TorvaTor.Controls.Themes
{
    [Serializable]
    public class FlatButtonTheme
    {
        XmlColor backColor = Color.FromArgb(45, 123, 188);
        XmlColor foreColor = Color.FromArgb(255, 255, 255);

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
    }
}
