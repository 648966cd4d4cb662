/*
 * Names the keys under which software settings are read and written, as string constants in a
 * struct with no instance data. Public keys can be used from other assemblies; internal ones only
 * inside this assembly, unless it grants friend access. The values, not the member names, identify
 * the stored entries, so two members with the same value address the same setting.
 */
namespace TorvaTor.Elvero.Constants
{
    public struct SoftwareIniKeys
    {
        internal const string CONTACT_CATEGORIES_PATH = "ContactsCategoryTypePath";
        
        internal const string TICKET_TYPE_PATH = "TicketTypePath";
 
        /// <summary>
        /// The value is plural, PhotoContactsPaths, unlike the member name, so spell it through the
        /// constant.
        /// </summary>
        internal const string PHOTO_CONTACTS_PATH = "PhotoContactsPaths";

        internal const string IMAGE_LIBRARY_PATH = "ImageLibraryPath";

        public const string GLOBAL_SERIAL_NUMBER = "GlobalSerialNumber";

        public const string SERIAL_NUMBER = "SerialNumber";

        /// <summary>
        /// Isop and Isol are short values, and both ISORGANIZERLIGHT here and the internal ISOL
        /// below hold Isol, so they refer to one setting.
        /// </summary>
        public const string ISORGANIZERPRO = "Isop";

        public const string ISORGANIZERLIGHT = "Isol";

        public const string PROXY_HOSTNAME = "ProxyHostName";

        public const string PROXY_PORT_NUMBER = "ProxyPortNumber";

        public const string PROXY_USERNAME = "ProxyUsername";

        /// <summary>
        /// This and WEB_USER_PASSWORD are only key names; the password values themselves are not
        /// held in this struct.
        /// </summary>
        public const string PROXY_PASSWORD = "ProxyPassword";

        public const string PROXY_TYPE = "ProxyType";

		public const string WEB_USER_ID = "WebUserID";

        public const string WEB_USER_PASSWORD = "WebUserPassword";

        public const string LICENSE_MERGE_MODE = "LicenseMergeMode";

        public const string TEMPLATES_FOLDER_PATH = "TemplatePath";

        /// <summary>
        /// From here through ORDER_BAK_TMPS_DOCS_ARE_BANNED, every key is internal, including the
        /// ticket, calendar and vehicle-speed keys.
        /// </summary>
        internal const string TICKET_SETTINGS_VISIBILITY = "TicketVisibility";
        internal const string MAINTENANCE_VEHICLE_SPEED = "VehicleSpeed";
        internal const string TICKET_CALENDAR_SETTINGS_VIEW_MODE = "CalendarViewMode";
        internal const string TICKET_CALENDAR_FIRST_WEEK_DAY = "CalendarFirstWeekDay";
        internal const string TICKET_CALENDAR_SETTINGS_SET_MANUALLY = "CalendarDaySetManually";
        internal const string TICKET_CALENDAR_SETTINGS_DAYS = "CalendarDays";


        internal const string RECOVERED_OFFER_COUNT_LIMIT = "RecoveredOfferCountLimit";

        internal const string ISOL = "Isol";
        internal const string ISEDIT = "IsEdit";
        internal const string ISALLBRAND = "IsAllBrand";
        internal const string IMPORTEXPORTADVANCED = "ImportExportAdvanced";
        internal const string ORGANIZERPRO = "OrganizerPro";
        internal const string EFCEMBIM_BTN_EXPORT = "EFCEMBIMBtnExport";
        internal const string SYNC_ALSO_MSC_BRANDS = "SyncAlsoMSCLibraries";
        internal const string SYNC_PRICE_DESCRIPTION_USER = "SyncPriceDescriptionUser";
        internal const string SYNC_BRANDS = "SyncBrands";
        internal const string SYNC_PROJECTS = "SyncProjects";
        internal const string SYNC_MAINTENANCE = "SyncMaintenance";
        internal const string SYNC_DB = "SyncDB";
        /// <summary>
        /// The automatic sync time is split across three keys, for hours, minutes and seconds, so a
        /// full time needs all three read together.
        /// </summary>
        internal const string SYNC_AUTO_TIME_HOURS = "SyncAutoTimeHours";
        internal const string SYNC_AUTO_TIME_MINUTES = "SyncAutoTimeMinutes";
        internal const string SYNC_AUTO_TIME_SECONDS = "SyncAutoTimeSeconds";
        internal const string SYNC_AUTO_MODE_ENABLED = "SyncAutoModeEnabled";
        internal const string SYNC_EVERY_DAY = "SyncEveryDay";
        internal const string SYNC_DAYS_ENABLED = "SyncEnabledDays";
        /// <summary>
        /// The remote sync keys hold values without the Sync prefix, such as RemotePath, unlike the
        /// keys above.
        /// </summary>
        internal const string SYNC_REMOTE_PATH = "RemotePath";
        internal const string SYNC_REMOTE_BRANDS_PATH = "RemoteBrandsPath";
        internal const string SYNC_REMOTE_PROJECTS_PATH = "RemoteProjectsPath";

        internal const string WEB_BUG_REPORT_URL = "BugReportUrl";

        internal const string PLANTS_PATH_MNT = "PlantsPath";

        internal const string PLANTS_TEMPLATE_OFFER_CONTRACT = "PlantsTemplateOffer_Contract";
        internal const string PLANTS_OFFER_CONTRACT = "PlantsOffer_Contract";

        internal const string BACKUP_PATH = "BackupPath";
        internal const string PROJECTS_PATH = "ProjectsPath";
        internal const string ORDERS_PATH = "OrdersPath";
        internal const string INVOICES_PATH = "InvoicesPath";
        internal const string REMOTE_SITE_TO_DOWNLOAD_ATTACHMENTS = "WebAttachments";
        internal const string SUPPORT_PATH = "SupportPath";
        internal const string DB_FILES_PATH = "DbFilesPath";
        internal const string XULRUNNER_PATH = "XulrunnerPath";
        internal const string TICKETS_PATH = "TicketsPath";
        internal const string TUTORIALS_PATH = "TutorialsPath";

        internal const string WEB_BASE_PATH = "WebBasePath";
		internal const string WEB_SUBFIX_PATH = "WebSubfixPath";
        internal const string CRM_BASE_PATH = "CrmBasePath";

        internal const string PRODUCT_IMAGE_FILE_FORMAT = "ImageFileFormat";
        internal const string PRODUCT_DRAWING_FILE_FORMAT = "DrawingFileFormat";
        internal const string PRODUCT_REVIT_FILE_FORMAT = "RevitFileFormat";
        internal const string HOOK_IMAGE_NAME_FROM_DWG = "HookImageNameFromDwg";
        internal const string ATTEMPT_TO_CONVERT_DRAWINGS = "AttemptToConvertDrawings";

        internal const string PROJECT_UPDATE_FREQUENCY = "ProjectListUpdateFrequency";

        /// <summary>
        /// Projects and orders each have their own key for banning backup and temporary files, so
        /// setting one leaves the other unchanged.
        /// </summary>
        internal const string PROJECT_BAK_TMPS_DOCS_ARE_BANNED = "ProjectDoNotSyncBaksAndTmps";
        internal const string ORDER_BAK_TMPS_DOCS_ARE_BANNED = "OrderDoNotSyncBaksAndTmps";


        /// <summary>
        /// These hold plain words such as Server, Username and Password with no prefix, unlike keys
        /// such as ProxyPassword above.
        /// </summary>
        public const string ODINS_CONFIG_NAME = "ConfigName";
        public const string ODINS_SERVER = "Server";
        public const string ODINS_USERNAME = "Username";
        public const string ODINS_PASSWORD = "Password";
        public const string ODINS_DOMAIN = "Domain";
        public const string ODINS_NATIVE_EXPORT = "NativeExport";
        public const string ODINS_CSV_EXPORT = "CsvExport";

        /// <summary>
        /// Unlike the other keys, this value is the same upper-case text as the member name.
        /// </summary>
        public const string IS_METRIC_MODE = "IS_METRIC_MODE";

        /// <summary>
        /// This is a public static field, not const. Its value is read at run time, and any code
        /// can reassign it, which changes the key for the whole process.
        /// </summary>
        public static string IPELICAN_DATA_PATH = "iPelicanDataPath";
    }
}
