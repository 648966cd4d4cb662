using System.IO;

namespace TorvaTor.Tools
{
    public static class IO
    {
        /// <summary>
        /// True when the file exists and cannot be opened for exclusive reading.
        /// </summary>
        public static bool FilePathIsInUse(string path)
        {
            if (!File.Exists(path))
                return false;
            try
            {
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.None)) { }
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }
    }
}
