using System.Drawing;
using System.IO;

namespace TorvaTor.Utils.Extensions
{
    /// <summary>
    /// Bitmap loading that leaves the file free.
    /// </summary>
    public static class BitmapExtension
    {
        /// <summary>
        /// Loads a copy of the image at path and closes the file at once, so it can be moved or
        /// deleted while the bitmap is in use. The receiver is not used. Throws as new Bitmap(path)
        /// would when the file is missing or not an image.
        /// </summary>
        public static Bitmap LoadBitmapFromFile(this Bitmap receiver, string path)
        {
            using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
