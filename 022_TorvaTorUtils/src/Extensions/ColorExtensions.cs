using System;
using System.Collections.Generic;
using System.Drawing;

namespace TorvaTor.Utils.Extensions
{
    /// <summary>
    /// Random colours and nearest palette colours.
    /// </summary>
    public static class ColorExtensions
    {
        private static readonly Random SharedRandom = new Random();

        /// <summary>
        /// An opaque random colour; a seed other than -1 always gives the same colour.
        /// </summary>
        public static Color GetRandomColor(int seed = -1)
        {
            var bytes = new byte[3];
            if (seed == -1)
            {
                lock (SharedRandom)
                {
                    SharedRandom.NextBytes(bytes);
                }
            }
            else
            {
                new Random(seed).NextBytes(bytes);
            }
            return Color.FromArgb(bytes[0], bytes[1], bytes[2]);
        }

        /// <summary>
        /// The palette entry nearest to the colour in RGB space (the first one on a tie); the colour
        /// itself when the palette is empty.
        /// </summary>
        public static Color GetNearest(this Color c, IEnumerable<Color> palette)
        {
            if (palette == null)
            {
                throw new ArgumentNullException("palette");
            }

            var nearest = c;
            var best = int.MaxValue;
            foreach (var candidate in palette)
            {
                var dr = candidate.R - c.R;
                var dg = candidate.G - c.G;
                var db = candidate.B - c.B;
                var distance = dr * dr + dg * dg + db * db;
                if (distance < best)
                {
                    best = distance;
                    nearest = candidate;
                }
            }
            return nearest;
        }
    }
}
