using TorvaTor.Tools;

namespace TorvaTor.Security.Constants
{
    /// <summary>
    /// The folders that hold the licence stores: first-use files and hardware stamps in the root,
    /// last-use copies in the disk folder.
    /// </summary>
    internal static class DefaultValues
    {
        internal static string LICENSE_APP_ROOT_DIR => FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "License", false);

        internal static string LICENSE_FROM_DISK_DIR => FileTools.PathsCombine(LICENSE_APP_ROOT_DIR, "Disk", false);
    }
}
