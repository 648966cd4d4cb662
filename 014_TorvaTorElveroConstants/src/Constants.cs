/*
 * Holds application-wide constant values: folder and file names, report file-name prefixes and
 * suffixes, document template file names, default database and web settings, ini section names and
 * a reminder-day schedule. Every member except TIME_LICENSE_DAY_FOR_NAG is const. Each const value
 * is copied into every assembly that uses it at compile time, so a change takes effect there only
 * after that assembly is rebuilt.
 */
namespace TorvaTor.Elvero.Constants
{
    /// <summary>
    /// MasterChef global constants!
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Name of the subfolder for plan images in the JobPath
        /// </summary>
        public const string PLAN_IMAGES_FOLDER = "images";
        /// <summary>
        /// The angle brackets are part of the tag text, so a match on the bare word Zone will not
        /// find it.
        /// </summary>
        public const string ZONE_CODE_TAG_IN_POSITION_FORMULA = "<Zone>";

        public const string LOGO_FILE_PREFIX = "LogoBrand-";

        public const string BANNER_FILE_PREFIX = "LibBackground-";

        public const string LANGUAGE_IMAGES_SUBFOLDER_NAME = "LangImg";

        /// <summary>
        /// The default port is kept as a string, so callers must parse it wherever a number is
        /// needed.
        /// </summary>
        public const string POSTGRE_DB_DEFAULT_USERNAME = "renderimage";

        public const string POSTGRE_DB_DEFAULT_PORT = "5432";

        public const string POSTGRE_DB_DEFAULT_PASSWORD = "<db-password>";

        public const string POSTGRE_DB_DEFAULT_NAME = "mcdata";

        /// <summary>
        /// The SQLite defaults repeat the same four settings as the PostgreSQL group, and both
        /// groups use the database name mcdata.
        /// </summary>
        public const string SQLITE_DB_DEFAULT_USERNAME = "user";

        public const string SQLITE_DB_DEFAULT_PORT = "";

        public const string SQLITE_DB_DEFAULT_PASSWORD = "<db-password>";

        public const string SQLITE_DB_DEFAULT_NAME = "mcdata";

        /// <summary>
        /// These are four table names plus the dataset name Groups; the products table is named
        /// Group, in the singular.
        /// </summary>
        public const string CAD_PERSONALGROUP_PRODUCTS_TABLE_NAME = "Group";
        public const string CAD_PERSONALGROUP_ACCESSORIES_TABLE_NAME = "Accessories";
        public const string CAD_PERSONALGROUP_CONNECTIONS_TABLE_NAME = "Connections";
        public const string CAD_PERSONALGROUP_ATTACHMENTS_TABLE_NAME = "Attachments";
        public const string CAD_PERSONALGROUP_DATASET_NAME = "Groups";
        /// <summary>
        /// These file names already include their extensions, so no extension should be appended.
        /// </summary>
        public const string OFFER_TEMPLATE_FILE_NAME_WITH_EXTENSION = "OfferTemplate.moff";
        public const string SERVICE_CONTRACT_TEMPLATE_FILE_NAME_WITH_EXTENSION = "ContractTemplate.mnt";
        public const string ORDER_TEMPLATE_FILE_NAME_WITH_EXTENSION = "OrderTemplate.mord";
        public const string INVOICE_TEMPLATE_FILE_NAME_WITH_EXTENSION = "InvoiceTemplate.minv";
        public const string PROJECTS_REVISIONS_FOLDER = ".revs";

        /// <summary>
        /// This is a static array, not const or readonly. Any code can change the field and its
        /// eight ascending entries, from 1 to 90, and the change is seen across the whole process.
        /// </summary>
        public static int[] TIME_LICENSE_DAY_FOR_NAG = new[] { 1, 2, 3, 7, 15, 30, 45, 90 };

        /// <summary>
        /// Each prefix ends with a hyphen, which keeps the Analysis variants apart: a name starting
        /// rpt_Analysis_Maintenance- or rpt_AnalysisLibrary- does not start with rpt_Analysis-.
        /// </summary>
        public const string PRINT_LAYOUT_FILENAME_PREFIX = "rpt_Offer-";
        public const string PRINT_ORDER_PURCHASE_FILENAME_PREFIX = "rpt_OrderPurchase-";
        public const string PRINT_INVOICE_FILENAME_PREFIX = "rpt_Invoice-";
        public const string PRINT_CREDIT_NOTE_FILENAME_PREFIX = "rpt_CreditNote-";
        public const string PRINT_DEBIT_NOTE_FILENAME_PREFIX = "rpt_DebitNote-";
        public const string PRINT_PROFORMA_FILENAME_PREFIX = "rpt_ProForma-";
        public const string PRINT_TRANSPORT_DOCUMENT_FILENAME_PREFIX = "rpt_TransportDoc-";
        public const string PRINT_ORDER_FILENAME_PREFIX = "rpt_Order-";
        public const string PRINT_ANALYSIS_MAINTENANCE_LAYOUT_FILENAME_PREFIX = "rpt_Analysis_Maintenance-";
        public const string PRINT_PRICELISTS_LAYOUT_FILENAME_PREFIX = "rpt_Analysis-";
        public const string PRINT_ORGANIZER_LAYOUT_FILENAME_PREFIX = "rpt_Organizer-";
        public const string PRINT_LIBRARIES_LAYOUT_FILENAME_PREFIX = "rpt_Libraries-";
        public const string PRINT_ADDSERVICE_LAYOUT_FILENAME_PREFIX = "rpt_AddService-";
        public const string PRINT_ANALISYS_LIBRARY_LAYOUT_FILENAME_PREFIX = "rpt_AnalysisLibrary-";
        public const string PRINT_TICKET_LAYOUT_FILENAME_PREFIX = "rpt_Ticket-";
        public const string PRINT_ADVANCEDDESCRIPTION_LAYOUT_FILENAME_PREFIX = "rpt_AdvDescription-";

        public const string DEFAULT_PRINT_SETTINGS_NAME = "Default";

        public const string MASTERCHEF4_PRINT_LAYOUT_NAME = "Elvero";
        public const string OFFER_LANGUAGE_FILENAME = "Offer_Language.xls";

        public const string PRINT_SETTINGS_FOLDER = "PrintSettings";
        public const string PRINT_SETTINGS_CONTRACT_FOLDER = "ServiceContract";
        public const string PRINT_SETTINGS_ORDER_FOLDER = "Order";
        public const string PRINT_SETTINGS_INVOICE_FOLDER = "Invoice";
        /// <summary>
        /// The root URLs end with a slash while the support URL does not, so any text joined to
        /// them must allow for that.
        /// </summary>
        public const string WEB_SITE_DEFAULT_ROOT_URL = "http://vendor.example/";
        public const string WEB_SITE_DEFAULT_SUPPORT_URL = "http://vendor.example/support";
        public const string LIVE_UPDATE_DEFAULT_ROOT_URL = "http://www.cadvendor.example/";
        #region COMMONWEB

        public const string WEB_SERVICE_DEFAULT_ROOT_URL = "http://www.cadvendor.example/new_site/?ajax=C/";
        public const string WEB_SERVICE_DEFAULT_ROOT_URL_ABOUT = "http://www.cadvendor.example/new_site/about/";

        public const string WEB_SERIAL_NUMBER_PARAMETER_NAME = "serialNumber";

        #endregion

        public const int ORGANIZER_SIGNIFICANT_DIGITS = 3;

        /// <summary>
        /// Each suffix already ends in .pdf.
        /// </summary>
        public const string OFFER_THUMBNAIL_FILE_SUBFIX = "_thumb.pdf";
        public const string ORDER_THUMBNAIL_FILE_SUBFIX = "_thumbOrder.pdf";
        public const string INVOICE_THUMBNAIL_FILE_SUBFIX = "_thumbInvoice.pdf";

        public const string INI_SECTION_OFFER_COLUMN = "GridColumns";
        public const string INI_SECTION_SERVICE_CONTRACT_COLUMN = "GridColumnsServiceContractMNT";
        public const string INI_SECTION_ORDER_COLUMN = "GridColumnsOrder";
        public const string INI_SECTION_INVOICE_COLUMN = "GridColumnsInvoice";
        public const string PRINT_LAYOUT_SERVICE_CONTRACT_PREFIX = "rpt_Contract-";
        /// <summary>
        /// The contract, order and invoice default layout names share one value, Model 1-ENG.
        /// </summary>
        public const string MASTERCHEF4_PRINT_LAYOUT_CONTRACT_NAME = "Model 1-ENG";
        public const string MASTERCHEF4_PRINT_LAYOUT_ORDER_NAME = "Model 1-ENG";
        public const string MASTERCHEF4_PRINT_LAYOUT_INVOICE_NAME = "Model 1-ENG";
        /// <summary>
        /// Both warehouse prefixes start with rpt_Warehouse-, so only the text that follows tells
        /// the stock prefix from the serial-number one.
        /// </summary>
        public const string PRINT_LAYOUT_SERVICE_STOCK_PREFIX = "rpt_Warehouse-Stock-";
        public const string PRINT_LAYOUT_SERVICE_SN_PREFIX = "rpt_Warehouse-SerialNumber-";
        public const string INI_SECTION_INVOICETYPE_COLUMN = "GridColumns?";
    }
}
