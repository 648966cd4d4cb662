/*
 * Holds a static thumbnail helper taking a path and fallback image.
 */
namespace TorvaTor.Gui.Tools {
    using System.Drawing;

    public static class RfaThumbnailReader {

        public static Bitmap GetThumbnail(string filePath,Bitmap errorImage) { return null; }
    }
}
