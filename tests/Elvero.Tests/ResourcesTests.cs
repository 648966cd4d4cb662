/*
 * Checks that the resource strings resolve to their English texts, that the file-not-found format
 * fills its one placeholder, and that an image resource loads.
 */
using TorvaTor.Resources.Properties;
using Xunit;

namespace Elvero.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void ResourceStringsAndImagesLoad()
        {
            Assert.Equal("Confirm", Resources.GENERIC_CONFIRM);
            Assert.Equal("Close this window?", Resources.WINDOW_CLOSE_WARNING_CONFIRM);
            Assert.Equal("File not found or last path not valid. Yours: x", string.Format(Resources.FILE_NOT_FOUND_ERROR, "x"));
            Assert.NotNull(Resources.dark_about_us);
        }
    }
}
