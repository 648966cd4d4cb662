/*
 * Declares the program's typed settings as static IniValue fields, each pairing a section name and
 * a key name with a typed default, grouped by the section they live in. Other code reads a setting
 * by passing the field to an ini reader, as the sync path defaults below do with
 * SettingsProvider.Software.Ini.GetValue. Path defaults are built from FileTools folders and
 * SettingsProvider.ApplicationShortName. These are evaluated once, when the class is first used,
 * in the order the fields are written. Some fields reuse GlobalIniValues instances instead of
 * declaring their own key.
 */
using System;
using TorvaTor.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Constants
{
    /// <summary>
    /// Holds only static fields, so one set of setting descriptors is shared by all callers;
    /// nothing here stores the current values.
    /// </summary>
    public class SoftwareIniValues
    {
        #region INSTALATION KEYS

        /// <summary>
        /// Most on/off switches here are ints with a default of 0 rather than bools, so callers
        /// compare against a number.
        /// </summary>
        public static IniValue<int> ISOL = new IniValue<int>("SETTING_BRAND", "Isol", 0);
        public static IniValue<int> ISEDIT = new IniValue<int>("SETTING_BRAND", "IsEdit", 0);
        public static IniValue<int> ISALLBRAND = new IniValue<int>("SETTING_BRAND", "IsAllBrand", 0);
        public static IniValue<int> IMPORTEXPORTADVANCED = new IniValue<int>("SETTING_BRAND", "ImportExportAdvanced", 0);
        public static IniValue<int> ORGANIZERPRO = new IniValue<int>("SETTINGS", "OrganizerPro", 0);

        /// <summary>
        /// An empty string is the default when the key is absent.
        /// </summary>
        public static IniValue<string> EFCEMBIM_BTN_EXPORT = new IniValue<string>("SETTINGS", "EFCEMBIMBtnExport", string.Empty);
       
        /// <summary>
        /// The only install-section setting with a non-zero default, 5.
        /// </summary>
        public static IniValue<int> RECOVERED_OFFER_COUNT_LIMIT = new IniValue<int>("SETTINGS", "RecoveredOfferCountLimit", 5);
        #endregion INSTALATION KEYS
        #region SYNC KEYS

        public static IniValue<int> SYNC_PRICE_DESCRIPTION_USER = new IniValue<int>("SYNC_SETTINGS", "SyncPriceDescriptionUser", 0);
        public static IniValue<int> SYNC_BRANDS = new IniValue<int>("SYNC_SETTINGS", "SyncBrands", 0);
        public static IniValue<int> SYNC_DB = new IniValue<int>("SYNC_SETTINGS", "SyncDB", 0);
        public static IniValue<int> SYNC_PROJECTS = new IniValue<int>("SYNC_SETTINGS", "SyncProjects", 0);
        public static IniValue<int> SYNC_MAINTENANCE = new IniValue<int>("SYNC_SETTINGS", "SyncMaintenance", 0);
        public static IniValue<int> SYNC_ALSO_MSC_BRANDS = new IniValue<int>("SYNC_SETTINGS", "SyncAlsoMSCLibraries", 0);
        /// <summary>
        /// Hours, minutes and seconds are kept as three separate keys; a caller rebuilding a time
        /// of day reads all three, and with no keys present each is 0.
        /// </summary>
        public static IniValue<int> SYNC_AUTO_TIME_HOURS = new IniValue<int>("SYNC_SETTINGS", "SyncAutoTimeHours", 0);
        public static IniValue<int> SYNC_AUTO_TIME_MINUTES = new IniValue<int>("SYNC_SETTINGS", "SyncAutoTimeMinutes", 0);
        public static IniValue<int> SYNC_AUTO_TIME_SECONDS = new IniValue<int>("SYNC_SETTINGS", "SyncAutoTimeSeconds", 0);
        public static IniValue<int> SYNC_AUTO_MODE_ENABLED = new IniValue<int>("SYNC_SETTINGS", "SyncAutoModeEnabled", 0);
        /// <summary>
        /// Kept as a single string with an empty default; how the days are encoded is left to the
        /// code that reads it.
        /// </summary>
        public static IniValue<string> SYNC_DAYS_ENABLED = new IniValue<string>("SYNC_SETTINGS", "SyncEnabledDays", string.Empty);
        /// <summary>
        /// Unlike the other sync flags, this defaults to 1 when the key is missing.
        /// </summary>
        public static IniValue<int> SYNC_EVERY_DAY = new IniValue<int>("SYNC_SETTINGS", "SyncEveryDay", 1);
        public static IniValue<string> SYNC_REMOTE_PATH = new IniValue<string>("SYNC_SETTINGS", "RemotePath", string.Empty);
        /// <summary>
        /// The default is computed from the RemotePath value stored in the ini when this class
        /// initialises, so SYNC_REMOTE_PATH must be declared above this line for the static
        /// initializers to see it. For example, if RemotePath holds a share path, the default
        /// becomes that path joined with "BRANDS" by FileTools.PathsCombine. If RemotePath is empty
        /// or whitespace, the default is empty. Changing RemotePath later does not refresh this
        /// default until the type loads again.
        /// </summary>
        public static IniValue<string> SYNC_REMOTE_BRANDS_PATH = new IniValue<string>("SYNC_SETTINGS", "RemoteBrandsPath", string.IsNullOrWhiteSpace(SettingsProvider.Software.Ini.GetValue(SYNC_REMOTE_PATH)) ? string.Empty : FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SYNC_REMOTE_PATH), "BRANDS"));
        /// <summary>
        /// Same rule as the line above, but the default ends in "Projects".
        /// </summary>
        public static IniValue<string> SYNC_REMOTE_PROJECTS_PATH = new IniValue<string>("SYNC_SETTINGS", "RemoteProjectsPath", string.IsNullOrWhiteSpace(SettingsProvider.Software.Ini.GetValue(SYNC_REMOTE_PATH)) ? string.Empty : FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SYNC_REMOTE_PATH), "Projects"));
        #endregion SYNC KEYS
        #region PATHS KEYS

        public static IniValue<string> WEB_BUG_REPORT_URL = new IniValue<string>("PATHS", "BugReportUrl", "www.vendor-site.example/bugReport.asp");

        /// <summary>
        /// The default sits under the public application data folder in a "BRANDS" subfolder.
        /// </summary>
        public static IniValue<string> IMAGE_LIBRARY_PATH = new IniValue<string>("PATHS", "ImageLibraryPath", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "BRANDS"));
        public static IniValue<string> PLANTS_PATH_MNT = new IniValue<string>("PATHS", "PlantsPath", FileTools.PathsCombine(FileTools.UserDocumentsPath, "PlantsPath"));
        public static IniValue<string> PLANTS_TEMPLATE_OFFER_CONTRACT = new IniValue<string>("PATHS", "PlantsTemplateOffer_Contract", String.Empty);
        public static IniValue<string> PLANTS_OFFER_CONTRACT = new IniValue<string>("PATHS", "PlantsOffer_Contract", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "ContactPhotos"));
        /// <summary>
        /// Reuses the GlobalIniValues instance, so its section, key and default come from that
        /// class.
        /// </summary>
        public static IniValue<string> PHOTO_CONTACTS_PATH = GlobalIniValues.PHOTO_CONTACTS_PATH;
        /// <summary>
        /// The default nests two folders named from the short application name. For a short name
        /// "App" this gives PublicDocumentPath, then "AppBackup", then "AppProjects".
        /// </summary>
        public static IniValue<string> PROJECTS_PATH_BACKUP = new IniValue<string>("PATHS", "BackupPath", FileTools.PathsCombine(FileTools.PublicDocumentPath, SettingsProvider.ApplicationShortName + "Backup", SettingsProvider.ApplicationShortName + "Projects"));
        /// <summary>
        /// Projects, orders and invoices each default to their own folder under the user's
        /// documents, prefixed by the short application name.
        /// </summary>
        public static IniValue<string> PROJECTS_PATH = new IniValue<string>("PATHS", "ProjectsPath", FileTools.PathsCombine(FileTools.UserDocumentsPath, SettingsProvider.ApplicationShortName + "Projects"));
        public static IniValue<string> ORDERS_PATH = new IniValue<string>("PATHS", "OrdersPath", FileTools.PathsCombine(FileTools.UserDocumentsPath, SettingsProvider.ApplicationShortName + "Orders"));
        public static IniValue<string> INVOICES_PATH = new IniValue<string>("PATHS", "InvoicesPath", FileTools.PathsCombine(FileTools.UserDocumentsPath, SettingsProvider.ApplicationShortName + "Invoices"));

        public static IniValue<string> REMOTE_SITE_TO_DOWNLOAD_ATTACHMENTS =
            new IniValue<string>("PATHS", "WebAttachments", "http://vendor-site.example/documents/brands/");

        public static IniValue<string> SUPPORT_PATH = new IniValue<string>("PATHS", "SupportPath", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "Support"));
        /// <summary>
        /// Its default is the same "BRANDS" folder as IMAGE_LIBRARY_PATH, with a "DB" subfolder
        /// added.
        /// </summary>
        public static IniValue<string> DB_FILES_PATH = new IniValue<string>("PATHS", "DbFilesPath", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "BRANDS", "DB"));
        /// <summary>
        /// Shared GlobalIniValues instance, as is the field below.
        /// </summary>
        public static IniValue<string> CONTACT_CATEGORIES_PATH = GlobalIniValues.CONTACT_CATEGORIES_PATH;
        public static IniValue<string> TICKET_TYPE_PATH = GlobalIniValues.TICKET_TYPE_PATH;
        public static IniValue<string> XULRUNNER_PATH = new IniValue<string>("PATHS", "XulrunnerPath", FileTools.PathsCombine(FileTools.ProgramFilesPath, "Mozilla Xulrunner"));
        /// <summary>
        /// The key is built by appending "64" to the same name as the field above, so the two
        /// values are stored apart. The default folder is the same as the field above.
        /// </summary>
        public static IniValue<string> XULRUNNER_PATH_64 = new IniValue<string>("PATHS", "XulrunnerPath" + "64", FileTools.PathsCombine(FileTools.ProgramFilesPath, "Mozilla Xulrunner"));


        
        public static IniValue<string> TICKETS_PATH = new IniValue<string>("PATHS", "TicketsPath", "http://www.vendor-site.example/new_site/tickets/?id=new");
        public static IniValue<string> TUTORIALS_PATH = new IniValue<string>("PATHS", "TutorialsPath", "http://www.vendor-site.example/new_site/support/");
        public static IniValue<string> WEB_BASE_PATH = new IniValue<string>("PATHS", "WebBasePath", "http://www.vendor-site.example/");
        public static IniValue<string> CRM_BASE_PATH = new IniValue<string>("PATHS", "CrmBasePath", "http://crm.vendor-site.example/");
        /// <summary>
        /// Stored apart from WEB_BASE_PATH; callers that want a full address join the two values
        /// themselves.
        /// </summary>
        public static IniValue<string> WEB_SUBFIX_PATH = new IniValue<string>("PATHS", "WebSubfixPath", "new_site/");

        #endregion PATHS KEYS
        #region FORMATS KEYS
        /// <summary>
        /// The defaults are wildcard patterns rather than bare extensions, so they can go straight
        /// to file-search filters.
        /// </summary>
        public static IniValue<string> PRODUCT_IMAGE_FILE_FORMAT = new IniValue<string>("FORMATS", "ImageFileFormat", "*.jpg");
        public static IniValue<string> PRODUCT_DRAWING_FILE_FORMAT = new IniValue<string>("FORMATS", "DrawingFileFormat", "*.dwg");
        public static IniValue<string> PRODUCT_REVIT_FILE_FORMAT = new IniValue<string>("FORMATS", "RevitFileFormat", "*.rfa");
        #endregion FORMATS KEYS
        #region TWEAKS KEYS
        /// <summary>
        /// One of the few settings typed as bool, and it defaults to true.
        /// </summary>
        public static IniValue<bool> HOOK_IMAGE_NAME_FROM_DWG = new IniValue<bool>("TWEAKS", "HookImageNameFromDwg", true);
        /// <summary>
        /// An int flag that defaults to 1, so conversion is attempted unless the ini sets it
        /// otherwise.
        /// </summary>
        public static IniValue<int> ATTEMPT_TO_CONVERT_DRAWINGS = new IniValue<int>("TWEAKS", "AttemptToConvertDrawings", 1);
        #endregion TWEAKS KEYS

        #region PROJECTS KEYS
        /// <summary>
        /// The default is 60000; the unit depends on the code that reads it.
        /// </summary>
        public static IniValue<int> PROJECT_UPDATE_FREQUENCY = new IniValue<int>("PROJECTS", "ProjectListUpdateFrequency", 60000);
        public static IniValue<int> PROJECT_BAK_TMPS_DOCS_ARE_BANNED = new IniValue<int>("PROJECTS", "ProjectDoNotSyncBaksAndTmps", 0);
        /// <summary>
        /// Lives in the "ORDERS" section even though it is grouped with the project keys.
        /// </summary>
        public static IniValue<int> ORDER_BAK_TMPS_DOCS_ARE_BANNED = new IniValue<int>("ORDERS", "OrderDoNotSyncBaksAndTmps", 0);
        #endregion PROJECTS KEYS

        #region TICKET KEYS
        /// <summary>
        /// A double with a default of 40, so fractional values from the ini are kept.
        /// </summary>
        public static IniValue<double> MAINTENANCE_VEHICLE_SPEED = new IniValue<double>("TICKETS", "VehicleSpeed", 40);
        public static IniValue<int> TICKET_CALENDAR_SETTINGS_SET_MANUALLY = new IniValue<int>("TICKETS", "CalendarDaySetManually", 0);
        public static IniValue<string> TICKET_CALENDAR_SETTINGS_DAYS = new IniValue<string>("TICKETS", "CalendarDays", string.Empty);
        public static IniValue<int> TICKET_CALENDAR_SETTINGS_VIEW_MODE = new IniValue<int>("TICKETS", "CalendarViewMode", 0);
        /// <summary>
        /// The default is 0; its mapping to a weekday is decided by the reader.
        /// </summary>
        public static IniValue<int> TICKET_CALENDAR_FIRST_WEEK_DAY = new IniValue<int>("TICKETS", "CalendarFirstWeekDay", 0);
        public static IniValue<int> TICKET_SETTINGS_VISIBILITY = new IniValue<int>("TICKETS", "TicketVisibility", 0);
        #endregion TICKET KEYS

        #region 1C
        /// <summary>
        /// Every connection value in the "1C" section defaults to empty. Callers need to handle the
        /// unset case before they use these values.
        /// </summary>
        public static IniValue<string> ODINS_CONFIG_NAME = new IniValue<string>("1C", "ConfigName", string.Empty);
        public static IniValue<string> ODINS_SERVER = new IniValue<string>("1C", "Server", string.Empty);
        public static IniValue<string> ODINS_USERNAME = new IniValue<string>("1C", "Username", string.Empty);
        public static IniValue<string> ODINS_PASSWORD = new IniValue<string>("1C", "Password", string.Empty);
        public static IniValue<string> ODINS_DOMAIN = new IniValue<string>("1C", "Domain", string.Empty);
        /// <summary>
        /// Two separate int flags choose the export forms, and each defaults to 0.
        /// </summary>
        public static IniValue<int> ODINS_NATIVE_EXPORT = new IniValue<int>("1C", "NativeExport", 0);
        public static IniValue<int> ODINS_CSV_EXPORT = new IniValue<int>("1C", "CsvExport", 0);
        #endregion 1C

        #region LICENSE
        /// <summary>
        /// Defaults to "---" rather than empty, so an unset serial number is not an empty string.
        /// </summary>
        public static IniValue<string> GLOBAL_SERIAL_NUMBER = new IniValue<string>("LICENSE", "GlobalSerialNumber", "---");
        #endregion

        #region SETTINGS
        /// <summary>
        /// The key name matches the field name. It defaults to 0.
        /// </summary>
        public static IniValue<int> IS_METRIC_MODE = new IniValue<int>("SETTINGS", "IS_METRIC_MODE", 0);
        #endregion
    }
}
