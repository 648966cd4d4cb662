/*
 * Turns entries registered with Add into a single row of flat buttons, each showing a glyph image
 * and a caption. SetupButtons reads the stored entries, sizes each button and its glyph from the
 * bar's current Height, and puts the entry's key in the button's Tag. A click reads that Tag back
 * and raises NavigateTo with it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TorvaTor.Controls.Themes;

namespace TorvaTor.Controls
{
    /// <summary>
    /// A row of flat buttons, each an icon-font glyph and a caption; a click raises NavigateTo with
    /// the entry's key. Entries are added with Add and become buttons in SetupButtons.
    /// </summary>
    public class NavigationBar : FlowLayoutPanel
    {
        /// <summary>
        /// Each entry holds the glyph at 0, the caption at 1 and the key at 2, the indexes
        /// SetupButtons reads.
        /// </summary>
        readonly List<string[]> entries = new List<string[]>();

        public event EventHandler<NavigationEventArgs> NavigateTo;

        public NavigationBar()
        {
            WrapContents = false;
            ForeColor = Color.White;
        }

        public void Add(string glyph, string text, string key)
        {
            entries.Add(new[] { glyph, text, key });
        }

        public void SetupButtons()
        {
            // Removes earlier buttons, so calling this again rebuilds the row instead of adding
            // duplicates.
            Controls.Clear();
            foreach (string[] entry in entries)
            {
                Button button = new Button();
                button.FlatStyle = FlatStyle.Flat;
                button.FlatAppearance.BorderSize = 0;
                button.AutoSize = true;
                button.Height = Height;
                button.Margin = new Padding(0, 0, 10, 0);
                button.ForeColor = ForeColor;
                button.Text = entry[1];
                // The glyph side is the bar's height minus 6, so a 30 px bar gives 24 px images.
                button.Image = GlyphImage(entry[0], Height - 6);
                button.TextImageRelation = TextImageRelation.ImageBeforeText;
                button.Tag = entry[2];
                button.Click += button_Click;
                Controls.Add(button);
            }
        }

        void button_Click(object sender, EventArgs e)
        {
            if (NavigateTo != null)
            {
                NavigateTo(this, new NavigationEventArgs((string)((Control)sender).Tag));
            }
        }

        /// <summary>
        /// The glyph drawn in the theme's icon font, in the bar's text colour.
        /// </summary>
        Bitmap GlyphImage(string glyph, int size)
        {
            // A bar 10 px high gives size 4, which is raised to 8 so the bitmap stays usable.
            size = Math.Max(size, 8);
            Bitmap image = new Bitmap(size, size);
            // The glyph font is 60% of the image side, so a 24 px image uses 14.4; the bar's own
            // Font is used when the theme returns null.
            Font font = Theme.Instance.ToolStripTheme.SetFont(size * 0.6f) ?? Font;
            using (Graphics g = Graphics.FromImage(image))
            using (Brush brush = new SolidBrush(ForeColor))
            {
                StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(glyph, font, brush, new RectangleF(0, 0, size, size), format);
            }
            return image;
        }
    }
}
