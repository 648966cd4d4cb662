/*
 * Groups configuration entries for data folder paths, each an IniValue<string> built from the
 * section name "PATHS", a key, and a default folder combined under
 * FileTools.PublicApplicationDataPath. The defaults are computed once, in static field
 * initializers, when the class is first touched. An exception there surfaces as a
 * TypeInitializationException on any later access.
 */
using System.IO;
using TorvaTor.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Constants
{
    public static class GlobalIniValues
    {
        /// <summary>
        /// Path.Combine joins the parts with the platform directory separator, so no separators are
        /// written by hand.
        /// </summary>
        public static IniValue<string> PHOTO_CONTACTS_PATH = new IniValue<string>("PATHS", "PhotoContactsPaths",
                                                                                            Path.Combine(
                                                                                                FileTools.PublicApplicationDataPath,
                                                                                                "ContactPhotos"));
        /// <summary>
        /// Shares its BRANDS default folder with IPELICAN_DATA_PATH, whose default lies one level
        /// deeper.
        /// </summary>
        public static IniValue<string> IMAGE_LIBRARY_PATH = new IniValue<string>("PATHS", "ImageLibraryPath",
                                                                                                   Path.Combine(FileTools.PublicApplicationDataPath,
                                                                                                                "BRANDS"));
        /// <summary>
        /// Path.Combine accepts several parts here, giving a default two folders deep: CAD, then
        /// Templates.
        /// </summary>
        public static IniValue<string> TEMPLATES_FOLDER_PATH = new IniValue<string>("PATHS", "TemplatePath",
                                                                                                      Path.Combine(FileTools.PublicApplicationDataPath,
                                                                                                                   "CAD",
                                                                                                                   "Templates"));
        public static IniValue<string> CONTACT_CATEGORIES_PATH = new IniValue<string>("PATHS", "ContactsCategoryTypePath",
                                                                                               Path.Combine(FileTools.PublicApplicationDataPath,
                                                                                                            "CategoryType"));
        public static IniValue<string> TICKET_TYPE_PATH = new IniValue<string>("PATHS", "TicketTypePath",
                                                                                               Path.Combine(FileTools.PublicApplicationDataPath,
                                                                                                            "TypeTicket"));
        /// <summary>
        /// Unlike the other entries, the key comes from SoftwareIniKeys rather than a literal. The
        /// default nests inside the same BRANDS folder used by IMAGE_LIBRARY_PATH.
        /// </summary>
        public static IniValue<string> IPELICAN_DATA_PATH = new IniValue<string>("PATHS",
                                                                                               SoftwareIniKeys.IPELICAN_DATA_PATH,
                                                                                               Path.Combine(FileTools.PublicApplicationDataPath,
                                                                                                            "BRANDS", "ipelican.com"));
    }
}
