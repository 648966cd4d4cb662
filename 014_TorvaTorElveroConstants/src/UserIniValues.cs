/*
 * Declares the program's per-user settings as public static IniValue<T> fields of one class. Each
 * field is built from a section name, a key and a typed default that applies when the entry is
 * absent. The class has no methods; other code passes a field to a reader such as
 * SettingsProvider.User.Ini.GetValue, as SELLSET_FROM_COSTPRICE does. The static initializer
 * creates the fields in the order they are written, once per application domain. Defaults that
 * call FileTools, CryptProvider, the tag utilities or the INI reader are therefore computed at
 * that moment and never again, and an exception in any of them stops the whole class from
 * initializing.
 */
using System;
using System.Runtime.InteropServices;
using TorvaTor.Constants;
using TorvaTor.Elvero.Entities;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;

namespace TorvaTor.Elvero.Constants
{
	/// <summary>
	/// The Guid attribute fixes the identifier COM interop uses for this class. Changing it changes
	/// that identity for any COM client that already refers to it.
	/// </summary>
	[Guid("3ABE566C-577A-411D-8893-5D0C2BB7892F")]
	public class UserIniValues
	{
		#region MISC Settings

		/// <summary>
		/// The type argument decides how an entry's text is read back, so int, double, bool and
		/// string entries are not interchangeable. Changing the type of an existing field changes
		/// how entries already stored under that key are interpreted.
		/// </summary>
		public static IniValue<int>  LU_TIMEOUT                  = new IniValue<int>("SETTINGS", "LiveupdateTimeout",          100000);
		/// <summary>
		/// Enum defaults are cast to int, so the entry stores the enum's numeric value rather than
		/// its name. Renumbering or reordering CalendarView would silently change what existing
		/// stored values select.
		/// </summary>
		public static IniValue<int>  CALENDAR_VIEW               = new IniValue<int>("CALENDAR", "ViewType",                           (int) CalendarView.LargeWeeks);

		/// <summary>
		/// Section and key strings are lookup text matched as written, including CUSOMIZATIONS.
		/// Correcting the spelling here would stop entries already written under the old text from
		/// being found, and the field would fall back to its default. Each integer switch in this
		/// group defaults to 0.
		/// </summary>
		public static IniValue<int>  CUSTOMIZATION_ANALISYS_REQUEST   = new IniValue<int>("CUSOMIZATIONS", "AnalisysRequest",   0);
		public static IniValue<int>  CUSTOMIZATION_PATH_ANALISYS      = new IniValue<int>("CUSOMIZATIONS", "PathAnalisys",      0);
		public static IniValue<int>  CUSTOMIZATION_BELBEBEX_TECHSHEETS     = new IniValue<int>("CUSOMIZATIONS", "BELBEBEXTechSheets",     0);
		public static IniValue<int>  CUSTOMIZATION_IMPORT_ACCESSORIES = new IniValue<int>("CUSOMIZATIONS", "ImportAccessories", 0);
		public static IniValue<int>  CUSTOMIZATION_CAD_UTILS          = new IniValue<int>("CUSOMIZATIONS", "CadUtils",          0);
        public static IniValue<int>  CUSTOMIZATION_UPDATE_CRM         = new IniValue<int>("CUSOMIZATIONS", "UpdateCRM",         0);
        public static IniValue<int>  CUSTOMIZATION_ADDITIONAL_INFO    = new IniValue<int>("CUSOMIZATIONS", "AdditionalInfo",    0);

        /// <summary>
        /// These export switches live in the same CUSOMIZATIONS section as the ones above and also
        /// default to 0. Their keys must stay unique within the section, or two fields would read
        /// and write one entry.
        /// </summary>
        public static IniValue<int>  CUSTOMIZATION_CAD_EXPORT_MIMERIX     = new IniValue<int>("CUSOMIZATIONS", "CadExportMimerix",     0);
        public static IniValue<int>  CUSTOMIZATION_IXVETRA_OFFER_EXPORT  = new IniValue<int>("CUSOMIZATIONS", "IxvetraOfferExport",  0);
        public static IniValue<int>  CUSTOMIZATION_DALVINIA_OFFER_EXPORT     = new IniValue<int>("CUSOMIZATIONS", "DalviniaOfferExport",     0);
        /// <summary>
        /// This is a string entry inside an otherwise integer group; its default is a workbook file
        /// name rather than a flag.
        /// </summary>
        public static IniValue<string>  CUSTOMIZATION_DALVINIA_TEMPLATE_NAME    = new IniValue<string>("CUSOMIZATIONS", "DalviniaTemplateName", "Dalvinia.xlsm");
        public static IniValue<int>  CUSTOMIZATION_SYTAVIO_OFFER_EXPORT = new IniValue<int>("CUSOMIZATIONS", "SytavioOfferExport", 0);

        /// <summary>
        /// These are two more CUSOMIZATIONS switches defaulting to 0. The second key is long but is
        /// still matched exactly as written.
        /// </summary>
        public static IniValue<int>    CUSTOMIZATION_BELLATIX_IMPORT = new IniValue<int>("CUSOMIZATIONS", "BellatixImportation", 0);
        public static IniValue<int>    CUSTOMIZATION_DALTAVAN_COMP_DESCRIPTIONS_IMPORT = new IniValue<int>("CUSOMIZATIONS", "DaltavanCompDescriptionsImportation",   0);

        /// <summary>
        /// The empty-string defaults for WikiPage and LFCode mean a reader gets an empty value, not
        /// null, when the entry is missing.
        /// </summary>
        public static IniValue<string> CUSTOMIZATION_WIKI_PAGE       = new IniValue<string>("CUSOMIZATIONS", "WikiPage",          "");
        public static IniValue<int>    CUSTOMIZATION_LF_IMPORT_DDT   = new IniValue<int>   ("CUSOMIZATIONS", "LFImportDDT",       0);
        public static IniValue<string> CUSTOMIZATION_LF_CODE         = new IniValue<string>("CUSOMIZATIONS", "LFCode",            "");

        public static IniValue<int>    CUSTOMIZATION_SEND_EMAIL_OFFER = new IniValue<int>   ("CUSOMIZATIONS", "SendEMailOffer",   0);

        /// <summary>
        /// The key is spelled OrganizerLigth and must stay so to keep reading existing entries.
        /// </summary>
        public static IniValue<int>    CUSTOMIZATION_ORGANIZER_LIGHT = new IniValue<int>   ("CUSOMIZATIONS", "OrganizerLigth",    0);

		/// <summary>
		/// This is a separate SETTING_BRAND section holding three integer switches and one path,
		/// all defaulting to 0 or empty.
		/// </summary>
		public static IniValue<int>    ISEDIT                  = new IniValue<int>   ("SETTING_BRAND", "IsEdit",                0);
		public static IniValue<int>    ISALLBRAND              = new IniValue<int>   ("SETTING_BRAND", "IsAllBrand",            0);
        public static IniValue<int>    IMPORTEXPORTADVANCED    = new IniValue<int>   ("SETTING_BRAND", "ImportExportAdvanced",  0);
        public static IniValue<string> ALTERNATIVEPATH         = new IniValue<string>("SETTING_BRAND", "AlternativePath",      string.Empty);
		/// <summary>
		/// This entry sits in SETTINGS, not SETTING_BRAND, despite being declared among the brand
		/// entries; the section argument, not the position in this class, decides where it is
		/// stored.
		/// </summary>
		public static IniValue<int>    ORGANIZERPRO            = new IniValue<int>   ("SETTINGS", "OrganizerPro",               0);
        /// <summary>
        /// This is a USERDATA entry, distinct from BULLET_LONG_DESCRIPTION, which lives under
        /// OFFER_DEFAULTS with a different key. The two never share a value.
        /// </summary>
        public static IniValue<string> PL_BULLETIZE_LONG_DESCRIPTION  = new IniValue<string>("USERDATA", "PlBulletizeLongDescription", string.Empty);
        /// <summary>
        /// These two upper-casing switches default to 1, unlike most other integer switches here,
        /// which default to 0.
        /// </summary>
        public static IniValue<int>    SHORTDESCRIPTIONTOUPPER = new IniValue<int>   ("USERDATA", "ShortDescriptionsToUpper",     1);
        public static IniValue<int>    LEVELSDESCRIPTIONTOUPPER= new IniValue<int>   ("USERDATA", "LevelDescriptionsToUpper",      1);
		public static IniValue<int>    LOCK_CONTRACT_PREVIEW   = new IniValue<int>   ("USERDATA", "LockContractPreview",          0);

        /// <summary>
        /// Prefix and suffix default to empty strings, so with no stored value they contribute no
        /// text around whatever the position formula produces.
        /// </summary>
        public static IniValue<string> POS_FORMULA_PREFIX      = new IniValue<string>("USERDATA", "PosFormulaPrefix", string.Empty);
        public static IniValue<string> POS_FORMULA_SUBFIX      = new IniValue<string>("USERDATA", "PosFormulaSubfix", string.Empty);
        /// <summary>
        /// The key text uses Lenght and must keep that spelling. Both progressive lengths default
        /// to 2.
        /// </summary>
        public static IniValue<int>    POS_FORMULA_FATPROGR_LENGHT = new IniValue<int>("USERDATA", "PosFormulaFatProgrLenght", 2);
        public static IniValue<int>    POS_FORMULA_ACCPROGR_LENGHT = new IniValue<int>("USERDATA", "PosFormulaAccProgrLenght", 2);
        /// <summary>
        /// The separator default is a single period. The three Alpha switches and FirstAlternative
        /// below all default to 0.
        /// </summary>
        public static IniValue<string> POS_FORMULA_ACC_SEPARATOR   = new IniValue<string>("USERDATA", "PosFormulaAccSeparator", ".");
        public static IniValue<int>    POS_FORMULA_FATPROGR_ALPHA  = new IniValue<int>("USERDATA", "PosFormulaFatProgrAlpha", 0);
        public static IniValue<int>    POS_FORMULA_ACCPROGR_ALPHA  = new IniValue<int>("USERDATA", "PosFormulaAccProgrAlpha", 0);
        public static IniValue<int>    POS_FORMULA_ALTPROGR_ALPHA  = new IniValue<int>("USERDATA", "PosFormulaAltProgrAlpha", 0);
        public static IniValue<int>    POS_FORMULA_FIRST_ALTERNATIVE = new IniValue<int>("USERDATA", "PosFormulaFirstAlternative", 0);
        
        /// <summary>
        /// Defaults to 1, so adverts show on load unless the user file stores another value.
        /// </summary>
        public static IniValue<int>    ADVERT_SHOW_ADVERTS_ONLOAD = new IniValue<int>("USERDATA", "ShowAdvertsOnLoad", 1);

		/// <summary>
		/// Project code generation defaults to 0 with an empty formula, PureSequential data set,
		/// progressive 1 and 3 digits. Order and invoice numbering below default to enabled with a
		/// formula.
		/// </summary>
		public static IniValue<int>    ENABLE_PROJECT_CODE_GENERATION             = new IniValue<int>   ("USERDATA", "EnableProjectCodeGeneration", 0);
        public static IniValue<string> CODE_GENERATION_FORMULA                    = new IniValue<string>("USERDATA", "CodeGenerationFormula", string.Empty);
        public static IniValue<int>    PROJECT_CODE_GENERATION_DATA_TYPE          = new IniValue<int>   ("USERDATA", "CodeGenerationDataSet", (int) CodeGenerationDataSetType.PureSequential);
        public static IniValue<int>    PROJECT_CODE_GENERATION_PROGRESSIVE        = new IniValue<int>("USERDATA", "CodeGenerationProgressive", 1);
        public static IniValue<int>    PROJECT_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "CodeGenerationProgressiveDigits", 3);
        /// <summary>
        /// The empty default means no separate file location is set; the order and invoice groups
        /// below have matching entries under their own keys.
        /// </summary>
        public static IniValue<string> CODE_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = new IniValue<string>("USERDATA", "SeparateFileCodeGeneration", string.Empty);

        /// <summary>
        /// Order numbering defaults to enabled (1), uses a formula made of a year tag followed by a
        /// progressive tag, the YearPlusSequential data set and 4 progressive digits.
        /// </summary>
        public static IniValue<int> ENABLE_ORDER_NUMBER_GENERATION = new IniValue<int>("USERDATA", "EnableOrderNumberGeneration", 1);
        public static IniValue<string> ORDER_NUMBER_GENERATION_FORMULA = new IniValue<string>("USERDATA", "OrderGenerationFormula", "<Year><progrNum>");
        public static IniValue<int> ORDER_NUMBER_GENERATION_DATA_TYPE = new IniValue<int>("USERDATA", "OrderNumberGenerationDataSet", (int)CodeGenerationDataSetType.YearPlusSequential);
        public static IniValue<int> ORDER_NUMBER_GENERATION_PROGRESSIVE = new IniValue<int> ("USERDATA", "OrderNumberGenerationProgressive", 1);
        public static IniValue<int> ORDER_NUMBER_GENERATION_DIGIT_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "OrderNumberGenerationProgressiveDigits", 4);
        public static IniValue<string> ORDER_NUMBER_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = new IniValue<string>("USERDATA", "SeparateFileOrderNumberGeneration", string.Empty);

        /// <summary>
        /// Document preview defaults to 0 and the default drawing scale to 50. Both are plain
        /// integers, not enum casts.
        /// </summary>
        public static IniValue<int> DISABLE_DOCUMENT_PREVIEW = new IniValue<int>("USERDATA", "DisableDocumentPreview", 0);
        public static IniValue<int> DEFAULT_DRAWING_SCALE    = new IniValue<int>("USERDATA", "DefaultDrawingScale", 50);

        /// <summary>
        /// Invoice numbering repeats the order group's defaults under its own keys: enabled, the
        /// same formula text, YearPlusSequential and 4 digits. Changing one group never changes the
        /// other.
        /// </summary>
        public static IniValue<int> ENABLE_INVOICE_NUMBER_GENERATION = new IniValue<int>("USERDATA", "EnableInvoiceNumberGeneration", 1);
        public static IniValue<string> INVOICE_NUMBER_GENERATION_FORMULA = new IniValue<string>("USERDATA", "InvoiceGenerationFormula", "<Year><progrNum>");
        public static IniValue<int> INVOICE_NUMBER_GENERATION_DATA_TYPE = new IniValue<int>("USERDATA", "InvoiceNumberGenerationDataSet", (int)CodeGenerationDataSetType.YearPlusSequential);
        public static IniValue<int> INVOICE_NUMBER_GENERATION_PROGRESSIVE = new IniValue<int> ("USERDATA", "InvoiceNumberGenerationProgressive", 1);
        public static IniValue<int> INVOICE_NUMBER_GENERATION_DIGIT_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "InvoiceNumberGenerationProgressiveDigits", 4);
        public static IniValue<string> INVOICE_NUMBER_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = new IniValue<string>("USERDATA", "SeparateFileInvoiceNumberGeneration", string.Empty);
        /// <summary>
        /// The empty default means no payment method is preselected until one is stored.
        /// </summary>
        public static IniValue<string> INVOICE_DEFAULT_PAYMENT_METHOD = new IniValue<string>("USERDATA", "InvoiceDefaultPaymentMethod", string.Empty);

        /// <summary>
        /// The report name default is a fixed English string rather than a translated resource.
        /// </summary>
        public static IniValue<string> DEFAULT_ANALYSIS_REPORTNAME = new IniValue<string>("USERDATA", "DefaultAnalysisReportName", "Analysis Suppliers");
        public static IniValue<string> ORDER_FILE_TO_EXECUTE = new IniValue<string>("USERDATA", "OrderFileToExecute", string.Empty);
        /// <summary>
        /// Of the two grid switches, the project grid loads at startup by default (1) and the
        /// customer grid does not (0).
        /// </summary>
        public static IniValue<int> LOAD_GRID_ON_START = new IniValue<int>("USERDATA", "LoadProjectGridOnStartup", 1);
        public static IniValue<int> LOAD_CUSTOMER_GRID_ON_START = new IniValue<int>("USERDATA", "LoadCustomerProjectGridOnStartup", 0);
        /// <summary>
        /// These two switches have opposite defaults: 1 for refreshing the print report and 0 for
        /// refreshing it into a tab. The contract, order and invoice variants further down each
        /// default to 1.
        /// </summary>
        public static IniValue<int> ALWAYS_REFRESH_PRINT_REPORT = new IniValue<int>("USERDATA", "AlwaysRefreshPrintReport", 1);
		  public static IniValue<int> ALWAYS_REFRESH_PRINT_REPORT_TO_TAB = new IniValue<int> ("USERDATA", "AlwaysRefreshPrintReportToTab", 0);
        /// <summary>
        /// Tips default to shown, and the stored tip number starts at 1.
        /// </summary>
        public static IniValue<int> SHOW_TIPS = new IniValue<int>("USERDATA", "ShowTips", 1);
        public static IniValue<int> LAST_TIP_NUMBER = new IniValue<int>("USERDATA", "LastTipNumber", 1);

        /// <summary>
        /// The key BEFORE_AFTER_PDM uses an upper-case style unlike its neighbours and must be kept
        /// exactly.
        /// </summary>
        public static IniValue<int> SYNC_BEFORE_AFTER_PDM=new IniValue<int>("USERDATA","BEFORE_AFTER_PDM",0);

        public static IniValue<int> SHOW_RESOLUTION_TIP = new IniValue<int>("USERDATA", "ShowResolutionTip", 1);
        public static IniValue<int> PIN_LEFT_MENU = new IniValue<int>("USERDATA", "PinLeftMenu", 0);

        /// <summary>
        /// The key is PlanPreviewMsc5 and defaults to 0.
        /// </summary>
        public static IniValue<int> PLAN_PREVIEW_MSC5 = new IniValue<int>("USERDATA", "PlanPreviewMsc5", 0);

        /// <summary>
        /// The system date format is used by default (1), while automatic generation of the first
        /// plan defaults to off (0).
        /// </summary>
        public static IniValue<int>    USE_SYSTEM_DATE_FORMAT        = new IniValue<int>("USERDATA", "UseSystemDateFormat", 1);
        public static IniValue<int>    AUTOGENERATE_FIRST_PLAN = new IniValue<int>("USERDATA", "AutogenerateFirstPlan", 0);

        public static IniValue<string> UNDEFINED_TILE_PROJECT = new IniValue<string>("USERDATA", "UndefinedTitleProject", "Undefined Title");
        /// <summary>
        /// The plan code group declares enable, digits and formula entries but, unlike the project,
        /// customer, serial-number, ticket and activity groups, no data-set entry.
        /// </summary>
        public static IniValue<int> ENABLE_PLAN_CODE_GENERATION = new IniValue<int>("USERDATA", "EnablePlanCodeGeneration", 0);
        public static IniValue<int> PLAN_CODE_GENERATION_DIGITS_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "PlanCodeGenerationDigits", 2);
        public static IniValue<string> PLAN_CODE_GENERATION_FORMULA = new IniValue<string>("USERDATA", "PlanCodeGenerationFormula", string.Empty);

        /// <summary>
        /// Customer codes default to enabled (1) with 4 digits and the PureSequential data set.
        /// </summary>
        public static IniValue<int> ENABLE_CUSTOMER_CODE_GENERATION = new IniValue<int>("USERDATA", "EnableCustomerCodeGeneration", 1);
        public static IniValue<int> CUSTOMER_CODE_GENERATION_DIGITS_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "CustomerCodeGenerationDigits", 4);
        /// <summary>
        /// The default formula is built at class initialization by joining the descriptions of the
        /// UserCode and Progressive tags with no separator. The stored default text therefore
        /// depends on what CustomerCodeGenerationTagUtilities.GetDescription returns for those two
        /// tags.
        /// </summary>
        public static IniValue<string> CUSTOMER_CODE_GENERATION_FORMULA = new IniValue<string>("USERDATA", "CustomerCodeGenerationFormula", CustomerCodeGenerationTagUtilities.GetDescription(CustomerCodeGenerationTagUtilities.Tags.UserCode) + CustomerCodeGenerationTagUtilities.GetDescription(CustomerCodeGenerationTagUtilities.Tags.Progressive));
        public static IniValue<int> CUSTOMER_CODE_GENERATION_DATA_TYPE = new IniValue<int>("USERDATA", "CustomerCodeGenerationDataSet", (int)CodeGenerationDataSetType.PureSequential);

        /// <summary>
        /// Serial-number codes default to disabled (0) with an empty formula, PureSequential and 3
        /// digits.
        /// </summary>
        public static IniValue<int> ENABLE_SERIALNUMBER_CODE_GENERATION = new IniValue<int>("USERDATA", "EnableSerialNumberCodeGeneration", 0);
        public static IniValue<string> SERIALNUMBER_CODE_GENERATION_FORMULA = new IniValue<string>("USERDATA", "SerialNumberCodeGenerationFormula", string.Empty);
        public static IniValue<int> SERIALNUMBER_CODE_GENERATION_DATA_TYPE = new IniValue<int>("USERDATA", "SerialNumberCodeGenerationDataSet", (int)CodeGenerationDataSetType.PureSequential);
        public static IniValue<int> SERIALNUMBER_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "SerialNumberCodeGenerationProgressiveDigits", 3);

        public static IniValue<int> ENABLE_TICKET_CODE_GENERATION = new IniValue<int>("USERDATA", "EnableTicketCodeGeneration", 1);
        /// <summary>
        /// The default is assembled from four tag descriptions in this order: UserCode, "-", Year,
        /// ".", Month, "-", Progressive. With descriptions U, Y, M and P, the default text is
        /// U-Y.M-P.
        /// </summary>
        public static IniValue<string> TICKET_CODE_GENERATION_FORMULA = new IniValue<string>("USERDATA", "TicketCodeGenerationFormula", CodeTicketGenerationTagUtilities.GetDescription(CodeTicketGenerationTagUtilities.Tags.UserCode) + "-" + CodeTicketGenerationTagUtilities.GetDescription(CodeTicketGenerationTagUtilities.Tags.Year) + "." + CodeTicketGenerationTagUtilities.GetDescription(CodeTicketGenerationTagUtilities.Tags.Month) + "-" + CodeTicketGenerationTagUtilities.GetDescription(CodeTicketGenerationTagUtilities.Tags.Progressive));
        public static IniValue<int> TICKET_CODE_GENERATION_DATA_TYPE = new IniValue<int>("USERDATA", "TicketCodeGenerationDataSet", (int)CodeGenerationDataSetType.PureSequential);
        public static IniValue<int> TICKET_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "TicketCodeGenerationProgressiveDigits", 3);

        /// <summary>
        /// Both hourly rates are doubles defaulting to 0.
        /// </summary>
        public static IniValue<double> HOURLY_COST_TRAVEL              = new IniValue<double>("USERDATA", "HourlyCostTravel", 0);
        public static IniValue<double> HOURLY_SELL_PRICE_TECHNICIAN   = new IniValue<double>("USERDATA", "HourlySellPriceTechnician", 0);

        /// <summary>
        /// Activity codes default to disabled (0) with an empty formula, PureSequential and 3
        /// digits.
        /// </summary>
        public static IniValue<int> ENABLE_ACTIVITY_CODE_GENERATION = new IniValue<int>("USERDATA", "EnableActivityCodeGeneration", 0);
        public static IniValue<string> ACTIVITY_CODE_GENERATION_FORMULA = new IniValue<string>("USERDATA", "ActivityCodeGenerationFormula", string.Empty);
        public static IniValue<int> ACTIVITY_CODE_GENERATION_DATA_TYPE = new IniValue<int>("USERDATA", "ActivityCodeGenerationDataSet", (int)CodeGenerationDataSetType.PureSequential);
        public static IniValue<int> ACTIVITY_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = new IniValue<int>("USERDATA", "ActivityCodeGenerationProgressiveDigits", 3);
 
		  /// <summary>
		  /// The four activity kinds default to the single letters G, S, M and A, which are
		  /// distinct. Giving two kinds the same letter would make their codes share that letter.
		  /// </summary>
		  public static IniValue<string> ACTIVITY_CODE_GENERATION_GROUP_CODE = new IniValue<string> ("USERDATA", "ActivityCodeGenerationGroupCode", "G");
		  public static IniValue<string> ACTIVITY_CODE_GENERATION_STARTUP_CODE = new IniValue<string>("USERDATA", "ActivityCodeGenerationStartupCode", "S");
        public static IniValue<string> ACTIVITY_CODE_GENERATION_MAINTENANCE_CODE = new IniValue<string>("USERDATA", "ActivityCodeGenerationMaintenanceCode", "M");
	 	  public static IniValue<string> ACTIVITY_CODE_GENERATION_ASSISTANCE_CODE = new IniValue<string> ("USERDATA", "ActivityCodeGenerationAssistanceCode", "A");

        /// <summary>
        /// Backups of DWG, offer, order and invoice files each default to on (1).
        /// </summary>
        public static IniValue<int> BACKUP_DWG_FILES                     = new IniValue<int>   ("USERDATA", "BackupDWGFile", 1);
        public static IniValue<int> BACKUP_OFFER_FILES                    = new IniValue<int>   ("USERDATA", "BackupOfferFile", 1);
        public static IniValue<int> BACKUP_ORDER_FILES                    = new IniValue<int>   ("USERDATA", "BackupOrderFile", 1);
        public static IniValue<int> BACKUP_INVOICE_FILES                    = new IniValue<int>("USERDATA", "BackupInvoiceFile", 1);

        public static IniValue<int> ALWAYS_REFRESH_PRINT_REPORT_CONTRACT = new IniValue<int>("USERDATA", "AlwaysRefreshPrintReportContract", 1);
        public static IniValue<int> ALWAYS_REFRESH_PRINT_REPORT_ORDER    = new IniValue<int>("USERDATA", "AlwaysRefreshPrintReportOrder", 1);
        public static IniValue<int> ALWAYS_REFRESH_PRINT_REPORT_INVOICE    = new IniValue<int>("USERDATA", "AlwaysRefreshPrintReportInvoice", 1);
        /// <summary>
        /// Grouping products on the invoice print report defaults to 1.
        /// </summary>
        public static IniValue<int> ALWAYS_GROUPING_PRODUCT_FOR_PRINT_REPORT_INVOICE = new IniValue<int>("USERDATA", "AlwaysGroupingProductForPrintReportInvoice", 1);
        
        /// <summary>
        /// Repairing projects from folders defaults to 1.
        /// </summary>
        public static IniValue<int> REPAIR_PROJECTS_FROM_FOLDERS      = new IniValue<int>("USERDATA", "RepairProjectsFromFolders", 1);

        /// <summary>
        /// These three CALENDAR entries are strings with empty defaults, so with no stored value
        /// they hold no technician or ticket-type list.
        /// </summary>
        public static IniValue<string> TECH_INVISIBLE_CALENDAR      = new IniValue<string>("CALENDAR", "TechInvisibleCalendar", string.Empty);
        public static IniValue<string> TECH_ORDER_CALENDAR = new IniValue<string>("CALENDAR", "TechOrderCalendar", string.Empty);
        public static IniValue<string> TICKETTYPE_VISIBLE = new IniValue<string>("CALENDAR", "TicketTypeVisible", string.Empty);

        /// <summary>
        /// The currency default is the euro sign and the language code default is "01".
        /// OFFER_DEFAULTS and CONTRACT_DEFAULTS repeat the same defaults under their own keys, so
        /// each can diverge once stored.
        /// </summary>
        public static IniValue<string> CODE_CURRENCY_DEFAULT = new IniValue<string>("USERDATA", "CodeCurrencyDefault", "€");
        public static IniValue<string> CODE_LANGUAGE_DEFAULT = new IniValue<string>("USERDATA", "CodeLanguageDefault", "01");
        /// <summary>
        /// This field reads the same USERDATA UILanguage entry as UILANGUAGE below, but as an
        /// integer whose default is the Italian member of AvaliableLanguageUI.
        /// </summary>
        public static IniValue<int> UI_LANGUAGE = new IniValue<int>("USERDATA", "UILanguage", (int) AvaliableLanguageUI.Italian);
        /// <summary>
        /// This is the string view of the USERDATA UILanguage entry, with default "en-US".
        /// </summary>
        public static IniValue<string> UILANGUAGE = new IniValue<string>("USERDATA", "UILanguage", "en-US");
        /// <summary>
        /// The ISO code default is "IT". SELLSET_FROM_COSTPRICE reads this field while the class
        /// initializes, so it must stay declared above that field.
        /// </summary>
        public static IniValue<string> DEFAULT_STATE_ISOCODE = new IniValue<string>("USERDATA", "DefaulStateIsoCode", "IT");
        public static IniValue<int> ALWAYS_GENERATE_OFFER_THUMB = new IniValue<int>("USERDATA", "AlwaysGenerateOfferThumb", 1);
        public static IniValue<int> SAVE_OFFER_AUTOMATICALLY = new IniValue<int>("USERDATA", "SaveOfferAutomatically", 0);
        public static IniValue<int> SAVE_OFFER_MINUTES = new IniValue<int>("USERDATA", "SaveOfferMinutes", 10);
        /// <summary>
        /// The default is computed once at class initialization by reading the stored
        /// DEFAULT_STATE_ISOCODE. If it equals "GB", Convert.ToInt32(true) gives 1; for "IT" (its
        /// own default) or any other code it gives 0. Static initializers run in textual order, so
        /// moving this line above DEFAULT_STATE_ISOCODE would pass a field that is still null. A
        /// later change of the ISO code does not alter this default until the class is initialized
        /// again.
        /// </summary>
        public static IniValue<int> SELLSET_FROM_COSTPRICE = new IniValue<int>("USERDATA", "SellSetFromCostPrice", Convert.ToInt32(SettingsProvider.User.Ini.GetValue(DEFAULT_STATE_ISOCODE).Equals("GB")));
        /// <summary>
        /// The five layout defaults are plain names. The contract, order and invoice layouts share
        /// the same default text but have separate keys.
        /// </summary>
        public static IniValue<string> DEFAULT_PRINT_LAYOUT = new IniValue<string>("USERDATA", "DefaultPrintLayout", "Elvero");
        public static IniValue<string> DEFAULT_PRINT_LAYOUT_FLX = new IniValue<string>("USERDATA", "DefaultPrintLayoutFlx", "Elvero01");
        public static IniValue<string> DEFAULT_PRINT_LAYOUT_CONTRACT = new IniValue<string>("USERDATA", "DefaultPrintLayoutContract", "Model 1-ENG");
        public static IniValue<string> DEFAULT_PRINT_LAYOUT_ORDER = new IniValue<string>("USERDATA", "DefaultPrintLayoutOrder", "Model 1-ENG");
        public static IniValue<string> DEFAULT_PRINT_LAYOUT_INVOICE = new IniValue<string>("USERDATA", "DefaultPrintLayoutInvoice", "Model 1-ENG");

        /// <summary>
        /// This is a bool entry whose key is spelled ScheduleActivitiesAlsInTheFirstDay and must be
        /// kept as written. It defaults to false.
        /// </summary>
        public static IniValue<bool> SCHEDULE_ACTIVITIES_ALSO_IN_THE_FIRST_DAY = new IniValue<bool>("USERDATA", "ScheduleActivitiesAlsInTheFirstDay", false);
        /// <summary>
        /// The offer, order and invoice print-setting entries each default to "Default" under
        /// separate keys. The flexible-report font defaults to an empty string.
        /// </summary>
        public static IniValue<string> DEFAULT_PRINT_SETTING = new IniValue<string>("USERDATA", "DefaultPrintSettings", "Default");

        
        public static IniValue<string> DEFAULT_PRINT_FONT_FLX = new IniValue<string>("USERDATA", "DefaultFontFlx", "");
        public static IniValue<string> DEFAULT_ORDER_PRINT_SETTING = new IniValue<string>("USERDATA", "DefaultOrderPrintSettings", "Default");
        public static IniValue<string> DEFAULT_INVOICE_PRINT_SETTING = new IniValue<string>("USERDATA", "DefaultInvoicePrintSettings", "Default");
        
        /// <summary>
        /// The key's mixed casing in ORderThumb is part of the lookup text and is kept as written.
        /// </summary>
        public static IniValue<int> ALWAYS_GENERATE_ORDER_THUMB = new IniValue<int>("USERDATA", "AlwaysGenerateORderThumb", 1);
        /// <summary>
        /// Automatic saving defaults to off (0) with a 10-minute interval. The invoice group below
        /// repeats these defaults under its own keys.
        /// </summary>
        public static IniValue<int> SAVE_ORDER_AUTOMATICALLY = new IniValue<int>("USERDATA", "SaveOrderAutomatically", 0);
        public static IniValue<int> SAVE_ORDER_MINUTES = new IniValue<int>("USERDATA", "SaveOrderMinutes", 10);

        public static IniValue<int> ALWAYS_GENERATE_INVOICE_THUMB = new IniValue<int>("USERDATA", "AlwaysGenerateInvoiceThumb", 1);
        public static IniValue<int> SAVE_INVOICE_AUTOMATICALLY = new IniValue<int>("USERDATA", "SaveInvoiceAutomatically", 0);
        public static IniValue<int> SAVE_INVOICE_MINUTES = new IniValue<int>("USERDATA", "SaveInvoiceMinutes", 10);

        /// <summary>
        /// The user name defaults to an empty string when no name is stored.
        /// </summary>
        public static IniValue<string> USERNAME = new IniValue<string>("USERDATA", "UserName", string.Empty);

        /// <summary>
        /// The three VAT rates are doubles defaulting to 0, read independently of OFFER_USE_VAT,
        /// which defaults to 1.
        /// </summary>
        public static IniValue<double> OFFER_VAT1_DEFAULT = new IniValue<double>("OFFER_DEFAULTS", "OfferDefaultVat1", 0);
        public static IniValue<double> OFFER_VAT2_DEFAULT = new IniValue<double>("OFFER_DEFAULTS", "OfferDefaultVat2", 0);
        public static IniValue<double> OFFER_VAT3_DEFAULT = new IniValue<double>("OFFER_DEFAULTS", "OfferDefaultVat3", 0);

        /// <summary>
        /// The empty default means no export column keys until some are stored.
        /// </summary>
        public static IniValue<string> COLUMN_KEYS_TO_EXPORT = new IniValue<string>("OFFER_DEFAULTS", "ColumnKeysToExport", string.Empty);

        public static IniValue<int> OFFER_USE_VAT = new IniValue<int>("OFFER_DEFAULTS", "OfferUseVat", 1);
        /// <summary>
        /// The enum cast stores the numeric value of NumberPosition.Global, with the same
        /// renumbering rule as CALENDAR_VIEW.
        /// </summary>
        public static IniValue<int> OFFER_NUMBER_POSITION = new IniValue<int>("OFFER_DEFAULTS", "OfferNumberPosition", (int) NumberPosition.Global);

        public static IniValue<int>    OFFER_DECIMAL_PLACES_DEFAULT = new IniValue<int>   ("OFFER_DEFAULTS", "OfferDefaultDecimalPlaces", 2);

        /// <summary>
        /// The gas unit default is stored as the integer value of UnitOfGasConsumption.KWPerHour.
        /// </summary>
        public static IniValue<int> OFFER_GAS_UM_DEFAULT = new IniValue<int>("OFFER_DEFAULTS", "OfferDefaultGasUM", (int)UnitOfGasConsumption.KWPerHour);

        public static IniValue<string> OFFER_CURRENCY_DEFAULT = new IniValue<string>("OFFER_DEFAULTS", "OfferDefaultCurrencyCode", "€");
        public static IniValue<string> OFFER_LANGUAGE_DEFAULT = new IniValue<string>("OFFER_DEFAULTS", "OfferDefaultLanguageCode", "01");
        /// <summary>
        /// Discounting special items and the offer-expanded view both default to 1; the two
        /// currency-for-price switches default to 0.
        /// </summary>
        public static IniValue<int> OFFER_DISCOUNT_ALSO_SPECIAL = new IniValue<int>("OFFER_DEFAULTS", "OfferDiscountAlsoSpecial", 1);
        public static IniValue<int> OFFER_USE_OFFER_CURRENCY_FOR_LISTPRICE = new IniValue<int>("OFFER_DEFAULTS", "OfferUseOfferCurrencyForListprice", 0);
        public static IniValue<int> OFFER_USE_OFFER_CURRENCY_FOR_COSTPRICE = new IniValue<int>("OFFER_DEFAULTS", "OfferUseOfferCurrencyForCostprice", 0);
        public static IniValue<int> OFFER_ALWAYS_EXPANDED = new IniValue<int>("OFFER_DEFAULTS", "OfferAlwaysExpanded", 1);
        /// <summary>
        /// This entry is stored under CONTRACT_DEFAULTS, not OFFER_DEFAULTS, and defaults to 0, the
        /// opposite of OFFER_ALWAYS_EXPANDED.
        /// </summary>
        public static IniValue<int> CONTRACT_ALWAYS_EXPANDED = new IniValue<int>("CONTRACT_DEFAULTS", "ContractAlwaysExpanded", 0);

        /// <summary>
        /// Five colour tags each default to a fixed English label; only the text is stored here,
        /// not the colour.
        /// </summary>
        public static IniValue<string> OFFER_RED_TAG = new IniValue<string>("OFFER_DEFAULTS", "OfferRedTag", "To do");
        public static IniValue<string> OFFER_GREEN_TAG = new IniValue<string>("OFFER_DEFAULTS", "OfferGreenTag", "Done");
        public static IniValue<string> OFFER_BLUE_TAG = new IniValue<string>("OFFER_DEFAULTS", "OfferBlueTag", "Important");
        public static IniValue<string> OFFER_WHITE_TAG = new IniValue<string>("OFFER_DEFAULTS", "OfferWhiteTag", "Normal");
        public static IniValue<string> OFFER_ORANGE_TAG = new IniValue<string>("OFFER_DEFAULTS", "OfferOrangeTag", "Personal");

        public static IniValue<string> BULLET_LONG_DESCRIPTION = new IniValue<string>("OFFER_DEFAULTS", "BulletLongDescription", string.Empty);
        /// <summary>
        /// Default accessories, the folding symbol and the watermark default to 1; the terms check
        /// before printing defaults to 0.
        /// </summary>
        public static IniValue<int> OFFER_INSERT_DEFAULT_ACCESSORIES = new IniValue<int>("OFFER_DEFAULTS", "OfferInsertDefaultAccessories", 1);
        public static IniValue<int> OFFER_CHECK_TOS_BEFORE_PRINT = new IniValue<int>("OFFER_DEFAULTS", "OfferCheckTOSBeforePrint", 0);
        public static IniValue<int> OFFER_INSERT_FOLDING_SYMBOL = new IniValue<int>("OFFER_DEFAULTS", "OfferInsertFoldingSymbol", 1);
        public static IniValue<int> OFFER_INSERT_MASTERCHEF_WATERMARK = new IniValue<int>("OFFER_DEFAULTS", "OfferInsertMWM", 1);

        /// <summary>
        /// Flexible reports default to off (0).
        /// </summary>
        public static IniValue<int> USE_FLEXIBLE_REPORT = new IniValue<int>("OFFER_DEFAULTS", "UseFlexibleReport", 0);

        #region DB Config

        /// <summary>
        /// The database type defaults to the integer value of DBType.SQLite, and the location
        /// defaults to mcdata.db3 under FileTools.PublicApplicationDataPath. That path is resolved
        /// when the class initializes.
        /// </summary>
        public static IniValue<int> MAIN_DB_TYPE = new IniValue<int>("DB", "MainDBType", (int) DBType.SQLite);
        public static IniValue<string> MAIN_DB_LOCATION = new IniValue<string>("DB", "MainDBLocation", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "mcdata.db3"));
        /// <summary>
        /// The port is kept as a string. 5432 is the standard PostgreSQL port, matching the
        /// PostgreSQL connection-string template below.
        /// </summary>
        public static IniValue<string> MAIN_DB_PORT = new IniValue<string>("DB", "MainDBPort", "5432");
        public static IniValue<string> MAIN_DB_USERNAME = new IniValue<string>("DB", "MainDBUsername", "dbuser");
        /// <summary>
        /// The default is produced by encrypting a fixed string with CryptAlgorithm.Rijndael at
        /// class initialization, so the stored form of this entry is ciphertext. Encryption runs
        /// even when a stored value exists, and an exception from CryptProvider would stop the
        /// class from initializing.
        /// </summary>
        public static IniValue<string> MAIN_DB_PASSWORD = new IniValue<string>("DB", "MainDBPassword", CryptProvider.Encrypt("DB_PASSWORD_PLACEHOLDER", CryptAlgorithm.Rijndael));
        public static IniValue<string> MAIN_DB_NAME = new IniValue<string>("DB", "MainDBName", "mcdata");

        public static IniValue<string> SQLITE_CONNECTIONSTRING = new IniValue<string>("DB", "SQLiteConnectionString", "Data Source=@loc;Version=3;");
        public static IniValue<string> POSTGRE_CONNECTIONSTRING = new IniValue<string>("DB", "PostGREConnectionString", "Server=@loc;port=@port;Database=@db;User Id=@user;Pwd=@pwd;");

        #endregion

        #region SYNC Config

        /// <summary>
        /// The SYNC_SETTINGS section reuses the same key names as the main DB entries, so each has
        /// its own value despite identical key text.
        /// </summary>
        public static IniValue<int> SYNC_DB_TYPE = new IniValue<int>("SYNC_SETTINGS", "MainDBType", (int) DBType.SQLite);
        /// <summary>
        /// Unlike MAIN_DB_LOCATION, the sync location defaults to empty rather than a file under
        /// public application data.
        /// </summary>
        public static IniValue<string> SYNC_DB_LOCATION = new IniValue<string>("SYNC_SETTINGS", "MainDBLocation", string.Empty);
        public static IniValue<string> SYNC_DB_PORT = new IniValue<string>("SYNC_SETTINGS", "MainDBPort", "5432");
        public static IniValue<string> SYNC_DB_USERNAME = new IniValue<string>("SYNC_SETTINGS", "MainDBUsername", "dbuser");
        /// <summary>
        /// The sync password default is encrypted the same way as MAIN_DB_PASSWORD, as a separate
        /// call at initialization.
        /// </summary>
        public static IniValue<string> SYNC_DB_PASSWORD = new IniValue<string>("SYNC_SETTINGS", "MainDBPassword", CryptProvider.Encrypt("DB_PASSWORD_PLACEHOLDER", CryptAlgorithm.Rijndael));
        public static IniValue<string> SYNC_DB_NAME = new IniValue<string>("SYNC_SETTINGS", "MainDBName", "mcdata");
        /// <summary>
        /// The list of projects to synchronize defaults to an empty string.
        /// </summary>
        public static IniValue<string> SYNC_PROJECTS_TO_SYNCHRONIZE = new IniValue<string>("SYNC_SETTINGS", "ProjectsToSync", "");

        #endregion

        /// <summary>
        /// CAD_EDITOR switches are integers defaulting to 0, except the width and price scale
        /// switches, which default to 1.
        /// </summary>
        public static IniValue<int> CAD_USE_CONJUNCTION_LINES = new IniValue<int>("CAD_EDITOR", "CadConjunctionLines", 0);
        public static IniValue<int> CAD_RESET_DEFAULT_PREDISPOSITIONS = new IniValue<int>("CAD_EDITOR", "CadResetDefaultPredispositions", 0);
        public static IniValue<int> CAD_SCALE_WIDTH = new IniValue<int>("CAD_EDITOR", "CadScaleWidth", 1);
        public static IniValue<int> CAD_SCALE_HEIGHT = new IniValue<int>("CAD_EDITOR", "CadScaleHeight", 0);
        public static IniValue<int> CAD_SCALE_DEPTH = new IniValue<int>("CAD_EDITOR", "CadScaleDepth", 0);
        public static IniValue<int> CAD_SCALE_PRICE = new IniValue<int>("CAD_EDITOR", "CadScalePrice", 1);
        public static IniValue<int> CAD_ASK_FOR_SCALE = new IniValue<int>("CAD_EDITOR", "CadAskForScales", 0);

        /// <summary>
        /// The four hood margins default to 200 each. Ceiling height 3000 and height from floor
        /// 2000 leave a default gap of 1000 between them.
        /// </summary>
        public static IniValue<double> CAD_HOODS_MARGIN_FRONT = new IniValue<double>("CAD_EDITOR", "CadHoodsMarginFront", 200);
        /// <summary>
        /// The airspeed defaults form a range: minimum 0.25, maximum 0.35, with a default of 0.3
        /// lying inside it.
        /// </summary>
        public static IniValue<double> CAD_HOODS_MIN_AIRSPEED = new IniValue<double>("CAD_EDITOR", "CadHoodsMinAirSpeed", 0.25);
        public static IniValue<double> CAD_HOODS_MAX_AIRSPEED = new IniValue<double>("CAD_EDITOR", "CadHoodsMaxAirSpeed", 0.35);
        public static IniValue<double> CAD_HOODS_MARGIN_REAR = new IniValue<double>("CAD_EDITOR", "CadHoodsMarginRear", 200);
        public static IniValue<double> CAD_HOODS_MARGIN_LEFT = new IniValue<double>("CAD_EDITOR", "CadHoodsMarginLeft", 200);
        public static IniValue<double> CAD_HOODS_MARGIN_RIGHT = new IniValue<double>("CAD_EDITOR", "CadHoodsMarginRight", 200);
        public static IniValue<double> CAD_HOODS_DEFAULT_AIR_SPEED = new IniValue<double>("CAD_EDITOR", "CadHoodsDefaultAirSpeed", 0.3);
        public static IniValue<double> CAD_HOODS_CEIL_HEIGHT = new IniValue<double>("CAD_EDITOR", "CadHoodsCeilHeight", 3000);
        public static IniValue<double> CAD_HOODS_HEIGHT_FROM_FLOOR = new IniValue<double>("CAD_EDITOR", "CadHoodsHeightFromFloor", 2000);

        /// <summary>
        /// Both totals indices default to 0.
        /// </summary>
        public static IniValue<int> CAD_TOTALS_DEFAULT_HEINDEX = new IniValue<int>("CAD_EDITOR", "CadTotalsDefaultHeIndex", 0);
        public static IniValue<int> CAD_TOTALS_DEFAULT_GASINDEX = new IniValue<int>("CAD_EDITOR", "CadTotalsDefaultGasIndex", 0);

        /// <summary>
        /// The totals window location and size default to -1 rather than 0; the maximized flag is a
        /// bool defaulting to false.
        /// </summary>
        public static IniValue<int> CAD_TOTALS_LOCX = new IniValue<int>("CAD_EDITOR", "CadTotalsLocx", -1);
        public static IniValue<int> CAD_TOTALS_LOCY = new IniValue<int>("CAD_EDITOR", "CadTotalsLocy", -1);
        public static IniValue<int> CAD_TOTALS_SIZEH = new IniValue<int>("CAD_EDITOR", "CadTotalsSizeH", -1);
        public static IniValue<int> CAD_TOTALS_SIZEW = new IniValue<int>("CAD_EDITOR", "CadTotalsSizeW", -1);
        public static IniValue<bool> CAD_TOTALS_ISMAX = new IniValue<bool>("CAD_EDITOR", "CadTotalsIsMax", false);

        /// <summary>
        /// Autonumbering, the autocomposition button and the LegendVBA version each default to 0.
        /// </summary>
        public static IniValue<int> CAD_AUTONUMBER_POSITIONS = new IniValue<int>("CAD_EDITOR", "AutonumberPositions", 0);
        public static IniValue<int> CAD_SHOW_ALL_EQUIPMENTS_COMPOSITION_BUTTON = new IniValue<int>("CAD_EDITOR", "CadEnableAutocompositionButton", 0);
        public static IniValue<int> CAD_LEGENDVBA_VERSION = new IniValue<int>("CAD_EDITOR", "LegendVBAVersion", 0);
 
        /// <summary>
        /// The plinth height defaults to 150 as a double.
        /// </summary>
        public static IniValue<double> CAD_PLINTH_HEIGHT = new IniValue<double>("CAD_EDITOR", "CadPlinthHeight", 150);

        /// <summary>
        /// Worktop defaults: thickness 40, height from ground 850, backsplash height 120, thickness
        /// 20 and radius 10, all doubles. The material is an integer index defaulting to 0 and the
        /// profile an empty string.
        /// </summary>
        public static IniValue<double> CAD_WT_THICK = new IniValue<double>("CAD_EDITOR", "CadWTThick", 40);
        public static IniValue<double> CAD_WT_HEIGHT_FROM_GROUND = new IniValue<double>("CAD_EDITOR", "CadWTHeightFromGround", 850);
        public static IniValue<double> CAD_WT_BACKSPLASH_HEIGHT = new IniValue<double>("CAD_EDITOR", "CadWTBacksplashHeight", 120);
        public static IniValue<double> CAD_WT_BACKSPLASH_THICK = new IniValue<double>("CAD_EDITOR", "CadWTBacksplashThickness", 20);
        public static IniValue<double> CAD_WT_BACKSPLASH_RADIUS = new IniValue<double>("CAD_EDITOR", "CadWTBacksplashRadius", 10);
        public static IniValue<int> CAD_WT_MATERIAL = new IniValue<int>("CAD_EDITOR", "CadWTMaterial", 0);
        public static IniValue<string> CAD_WT_PROFILE = new IniValue<string>("CAD_EDITOR", "CadWTProfile", string.Empty);
        public static IniValue<int> CAD_WT_INSERT_BACKSPLASH = new IniValue<int>("CAD_EDITOR", "CadWTInsertBacksplash", 1);

        #region Web

        /// <summary>
        /// WEB entries mix types: the tracker switch is an int defaulting to 1, while the
        /// hardware-key and advert flags are bools defaulting to false.
        /// </summary>
        public static IniValue<int>  WEB_MSC_TRACKER_ENABLED = new IniValue<int>("WEB", "HelpToImproveMasterchef", 1);
        public static IniValue<bool> WEB_HASP_TRACKER_ENABLED = new IniValue<bool>("WEB", "HardwareKeyVerification", false);
        public static IniValue<bool> WEB_HASP_TRACKER_CHECKED = new IniValue<bool>("WEB", "HardwareKeyQuerySent", false);
        /// <summary>
        /// Its default text is identical to that of TUTORIAL_WEB_PAGE, but the two are separate
        /// entries in WEB and PATHS.
        /// </summary>
        public static IniValue<string> ADVERT_WEB_PAGE = new IniValue<string>("WEB", "WebAdvertPage", "http://torvator.example/support");
        public static IniValue<bool> ADVERT_HIDE_CURRENT = new IniValue<bool>("WEB", "HideCurrentAdvert", false);

        /// <summary>
        /// The service URL defaults to empty and the installation-activated flag to false.
        /// </summary>
        public static IniValue<string>  WEB_MSC_TRACKER_URL = new IniValue<string>("WEB", "HelpToImproveMasterchefServiceUrl", string.Empty);
        public static IniValue<bool>  WEB_MSC_INSTALLATION_ACTIVATED = new IniValue<bool>("WEB", "MasterchefInstallationActivated", false);



        #endregion
		#region DBCheck

        /// <summary>
        /// This entry shares the DB section with the main database entries but has its own key and
        /// an empty default.
        /// </summary>
        public static IniValue<string> LAST_PRICELIST_INSTALLATION_VERIFY = new IniValue<string>("DB", "LastPricelistInstallationVerify", string.Empty);

		public static IniValue<string>  TUTORIAL_WEB_PAGE = 
			new IniValue<string>("PATHS", "SupportWebPath", "http://torvator.example/support");		
		#endregion
		#region Contract settings
		/// <summary>
		/// The contract defaults mirror the offer ones: euro sign, language "01" and 2 decimal
		/// places, each under its own CONTRACT_DEFAULTS key.
		/// </summary>
		public static IniValue<string> CONTRACT_CURRENCY_DEFAULT = new IniValue<string>("CONTRACT_DEFAULTS", "ContractDefaultCurrencyCode", "€");
		public static IniValue<string> CONTRACT_LANGUAGE_DEFAULT = new IniValue<string>("CONTRACT_DEFAULTS", "ContractDefaultLanguageCode", "01");
		public static IniValue<int> CONTRACT_DECIMAL_PLACES_DEFAULT = new IniValue<int>("CONTRACT_DEFAULTS", "ContractDefaultDecimalPlaces", 2);
		/// <summary>
		/// Plans automatically becoming contracts defaults to 1.
		/// </summary>
		public static IniValue<int> PLAN_BECAME_CONTRACT = new IniValue<int>("CONTRACT_DEFAULTS", "PlanAutomaticallyBecameContract", 1);
		#endregion
		#region Files & drives Paths
		
		/// <summary>
		/// The three temporary folders are combined under FileTools.TempPath once at class
		/// initialization. Each defaults to a distinct subfolder so offers, orders and invoices do
		/// not share one.
		/// </summary>
		public static IniValue<string>  TEMP_OFFERS_PATH = 
			new IniValue<string>("PATHS", "TempOffersPath", FileTools.PathsCombine(FileTools.TempPath, "MSCOffers"));
		public static IniValue<string>  TEMP_ORDERS_PATH = 
			new IniValue<string>("PATHS", "TempOrdersPath", FileTools.PathsCombine(FileTools.TempPath, "MSCOrders"));
        public static IniValue<string> TEMP_INVOICES_PATH = 
            new IniValue<string>("PATHS", "TempInvoicesPath", FileTools.PathsCombine(FileTools.TempPath, "MSCInvoices"));

        /// <summary>
        /// The CAD and BIM template defaults sit in the same CAD\Templates folder under public
        /// application data and differ only by file name.
        /// </summary>
        public static IniValue<string> CAD_TEMPLATE_PREFERRED_FILE_FULL_PATH =
		    new IniValue<string>("PATHS", "TemplatePreferedFile",
		        FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD", "Templates", "Elvero mm.dwt"));
        public static IniValue<string> BIM_TEMPLATE_PREFERRED_FILE_FULL_PATH =
            new IniValue<string>("PATHS", "BimTemplatePreferedFile",
                FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD", "Templates", "Elvero mm.rvt"));
		
		/// <summary>
		/// The user profile defaults under FileTools.LocalSoftwareDataPath, unlike most paths here,
		/// which use PublicApplicationDataPath.
		/// </summary>
		public static IniValue<string>  USERPROFILE_PATH =
			new IniValue<string>("PATHS", "UserProfilePath",
				FileTools.PathsCombine(FileTools.LocalSoftwareDataPath, "user.dict"));
		/// <summary>
		/// The contract, order and invoice print-setting folders default to subfolders of the main
		/// PrintSettings folder, so all four share one parent.
		/// </summary>
		public static IniValue<string>  PRINT_SETTINGS_PATH =
			new IniValue<string>("PATHS", "PrintSettings",
				FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "PrintSettings"));
		public static IniValue<string>  PRINT_SETTINGS_CONTRACT_PATH =
			new IniValue<string>("PATHS", "PrintSettingsContract",
				FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "PrintSettings", "ServiceContract"));

        public static IniValue<string> PRINT_SETTINGS_ORDER_PATH =
            new IniValue<string>("PATHS", "PrintSettingsOrder",
                FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "PrintSettings", "Order"));

        public static IniValue<string> PRINT_SETTINGS_INVOICE_PATH =
            new IniValue<string>("PATHS", "PrintSettingsInvoice",
                FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "PrintSettings", "Invoice"));

		/// <summary>
		/// The language workbook defaults to a file directly under public application data.
		/// </summary>
		public static IniValue<string>  OFFER_LANGUAGE_XLS_FULL_PATH =
			new IniValue<string>("PATHS", "OfferLanguageFullPath",
				FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "Offer_Language.xls"));

		/// <summary>
		/// The web application path defaults to webapps\apps under the local software data path.
		/// </summary>
		public static IniValue<string>  WEB_APPLICATION_PATH =
			new IniValue<string>("PATHS", "WebApplicationPath",
				FileTools.PathsCombine(FileTools.LocalSoftwareDataPath, "webapps", "apps"));

		/// <summary>
		/// Print reports default to a Reports folder under public application data.
		/// </summary>
		public static IniValue<string>  PRINT_REPORTS_PATH =
			new IniValue<string>("PATHS", "PrintReportPath",
				FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "Reports"));

		#endregion

		/// <summary>
		/// The key text is also upper case with underscores. Its default is a path combined under
		/// public application data, not a literal value.
		/// </summary>
		public static IniValue<string> PASSWORD_EXPORT_COM_TABLES = new IniValue<string>("USERDATA", "PASSWORD_EXPORT_COM_TABLES", FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "PASSWORD_EXPORT_COM_TABLES"));
		#region BIM Settings

		/// <summary>
		/// The BIM sub-paths are single literals with embedded backslashes passed as one segment to
		/// PathsCombine, so these defaults form valid paths only where backslash is the directory
		/// separator.
		/// </summary>
		public static IniValue<string>  BIMSTANDARD_PATH =
			new IniValue<string>("PATHS", "BIMStandardPath",
            FileTools.PathsCombine(FileTools.PublicApplicationDataPath, @"Connectors\revit\standards\IFSE_SharedParametersList.en-GB.txt"));

		public static IniValue<string>  BIMMAPPING_PATH =
			new IniValue<string>("PATHS", "BIMMappingPath",
            FileTools.PathsCombine(FileTools.PublicApplicationDataPath, @"Connectors\revit\config\BIMParametersMapping.ini"));

        /// <summary>
        /// The two tag families default to .rfa files in the same Connectors\revit\lib folder.
        /// </summary>
        public static IniValue<string> SPECIALITYTAG_PATH =
            new IniValue<string>("PATHS", "SpecialityTagPath",
            FileTools.PathsCombine(FileTools.PublicApplicationDataPath, @"Connectors\revit\lib\Elvero specialty tag.rfa"));

        public static IniValue<string> ZONETAG_PATH =
            new IniValue<string>("PATHS", "ZoneTagPath",
            FileTools.PathsCombine(FileTools.PublicApplicationDataPath, @"Connectors\revit\lib\Elvero zone tag.rfa"));
		#endregion
		#region UI preferences & behaviour

        /// <summary>
        /// The organizer sidebar width defaults to 300 and is the only entry in the UI_PREFERENCES
        /// section.
        /// </summary>
        public static IniValue<int>    ORGANIZER_SPLITTERDISTANCE      = new IniValue<int>   ("UI_PREFERENCES", "OrganizerSidebarWidth", 300);
		#endregion

		#region CAD

		/// <summary>
		/// CAD groups default to CAD\Groups under public application data, beside the templates
		/// folder.
		/// </summary>
		public static IniValue<string>  CAD_GROUPS_PATH =
			new IniValue<string>("PATHS", "CadGroupsPath",
				FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD", "Groups"));

		/// <summary>
		/// The same key SSgetSingleBug is declared under two sections, "impostazioni" and SETTINGS,
		/// giving two independent entries that both default to 0.
		/// </summary>
		public static IniValue<int> CAD_DISABLE_SINGLE_SELECTION     = new IniValue<int>("impostazioni", "SSgetSingleBug", 0);
		public static IniValue<int> CAD_DISABLE_SINGLE_SELECTION2    = new IniValue<int>("SETTINGS", "SSgetSingleBug", 0);


		/// <summary>
		/// (Qualità dell'anteprima)
		/// 0 - Bassa
		/// 1 - Media
		/// 2 - Alta
		/// </summary>
		public static IniValue<int> CAD_PREVIEW_QUALITY_MODE     = new IniValue<int>("TWEAKS", "CadPreviewQualityMode", (int)MSCCadUtilities.PreviewQualityMode.LOW);
		/// <summary>
		/// (Metodo dell'anteprima)
		/// 0 - Default
		/// 1 - Standard
		/// 2 - Immediata
		/// </summary>
		public static IniValue<int> CAD_PREVIEW_FETCH_MODE    = new IniValue<int>("TWEAKS", "CadPreviewFetchMode", (int)MSCCadUtilities.PreviewFetchMode.DEFAULT);
		/// <summary>
		/// (Accelerazione HW)
		/// 0 - Auto
		/// 1 - On
		/// 2 - Off
		/// </summary>
		public static IniValue<int> CAD_PREVIEW_HW_ACCEL_MODE    = new IniValue<int>("TWEAKS", "CadPreviewHwAccelMode", (int)MSCCadUtilities.PreviewHWAccelMode.AUTO);
		/// <summary>
		/// (Modalità visuale)
		/// 0 - Default
		/// 1 - 2D
		/// 2 - 3D
		/// </summary>
		public static IniValue<int> CAD_PREVIEW_VISUAL_MODE    = new IniValue<int>("TWEAKS", "CadPreviewVisualMode", (int)MSCCadUtilities.PreviewVisualMode.DEFAULT);
		#endregion

        #region SERIALNUMBER

            //ShowPrintSerialNumber
            public static IniValue<bool> SHOW_PRINT_SN = new IniValue<bool>("SETTINGS", "ShowPrintSerialNumber", false);

            //ShowSerialNumberIntoSerialNumber
            public static IniValue<bool> SHOW_SN_INTO_SN = new IniValue<bool>("SETTINGS", "ShowSerialNumberIntoSerialNumber", false);

        #endregion
        
        #region TICKET SETTINGS

            //Ticket settings uses this constants
            public static IniValue<int> TICKET_CALENDAR_OPEN_ON_STARTUP = new IniValue<int>("TICKETS", "OpenCalendarOnStartup", 1);
            //MAINTENANCE_REGISTER_CALL_TICKETS
            public static IniValue<int> MAINTENANCE_REGISTER_CALL_TICKETS = new IniValue<int>("TICKETS", "RegisterCallTicketsInBackground", 1);  

        #endregion


		/// <summary>
		/// This is one more CUSOMIZATIONS switch declared far from its group; its section text must
		/// match the others to land in the same section.
		/// </summary>
		public static IniValue<int>    CUSTOMIZATION_PELICAN_COMPARER   = new IniValue<int>   ("CUSOMIZATIONS", "CustomizationPelicanComparer", 0);
		/// <summary>
		/// These entries use the Offer-named keys under the ORDER_DEFAULTS section, so they are
		/// separate from the OFFER_DEFAULTS entries with the same key text.
		/// </summary>
		public static IniValue<int>    ORDER_USE_ORDER_CURRENCY_FOR_LISTPRICE = new IniValue<int>("ORDER_DEFAULTS", "OfferUseOfferCurrencyForListprice", 0);
        public static IniValue<int> ORDER_USE_ORDER_CURRENCY_FOR_COSTPRICE = new IniValue<int>("ORDER_DEFAULTS", "OfferUseOfferCurrencyForCostprice", 0);

        /// <summary>
        /// The schedule name default is a fixed English string.
        /// </summary>
        public static IniValue<string> REVIT_SCHEDULENAME = new IniValue<string>("REVIT", "ScheduleName", "Elvero schedule");

        /// <summary>
        /// The delivery day gap defaults to 0. Each of the nine order and payment state switches
        /// below is a bool defaulting to true.
        /// </summary>
        public static IniValue<int> DAY_GAP_DELIVERY                     = new IniValue<int>   ("ORDERS", "DayGapDelivery", 0);
        public static IniValue<bool> ORDER_STATE_IN_PROCESSING           = new IniValue<bool>("ORDERS", "StateOrderProcessing", true);
        public static IniValue<bool> ORDER_STATE_SUBMITTED               = new IniValue<bool>("ORDERS", "StateOrderSubmitted", true);
        public static IniValue<bool> ORDER_STATE_DELIVERY                = new IniValue<bool>("ORDERS", "StateOrderDelivery", true);
        public static IniValue<bool> ORDER_STATE_DELIVERY_PARTIAL        = new IniValue<bool>("ORDERS", "StateOrderDeliveryPartial", true);
        public static IniValue<bool> ORDER_STATE_CLOSED                  = new IniValue<bool>("ORDERS", "StateOrderClosed", true);
        public static IniValue<bool> ORDER_STATE_CANCELED                = new IniValue<bool>("ORDERS", "StateOrderCanceled", true);
        public static IniValue<bool> ORDER_STATE_PAYMENT_FULL            = new IniValue<bool>("ORDERS", "StatePaymentOrderFull", true);
        public static IniValue<bool> ORDER_STATE_PAYMENT_PARTIAL         = new IniValue<bool>("ORDERS", "StatePaymentOrderPartial", true);
        public static IniValue<bool> ORDER_STATE_PAYMENT_NO              = new IniValue<bool>("ORDERS", "StatePaymentOrderNo", true);

        #region ANALYSIS PARAMETERS
        /// <summary>
        /// Both ANALYSIS_PARAM paths default to empty strings.
        /// </summary>
        public static IniValue<string> IMAGE_LIBRARY_PATH = new IniValue<string>("ANALYSIS_PARAM", "ImageLibraryPath", string.Empty);
        public static IniValue<string> DB_FILES_PATH = new IniValue<string>("ANALYSIS_PARAM", "DbFilesPath", string.Empty);

        /// <summary>
        /// The short description limit defaults to 75.
        /// </summary>
        public static IniValue<int> MAX_LENGTH_SHORT_DESCRIPTION = new IniValue<int>("ANALYSIS_PARAM", "MaxLengthShortDescription", 75);
        /// <summary>
        /// The electrical power warning default of 60 is below the error default of 90.
        /// </summary>
        public static IniValue<int> ELECTRICAL_POWER_WARNING = new IniValue<int>("ANALYSIS_PARAM", "ElectricalPowerWarning", 60);
        public static IniValue<int> ELECTRICAL_POWER_ERROR = new IniValue<int>("ANALYSIS_PARAM", "ElectricalPowerError", 90);

        /// <summary>
        /// The 64-bit and 32-bit OLE connection entries are separate keys, each defaulting to
        /// empty.
        /// </summary>
        public static IniValue<string> OLE_CONN_64 = new IniValue<string>("ANALYSIS_PARAM", "OLECONN64", string.Empty);
        public static IniValue<string> OLE_CONN_32 = new IniValue<string>("ANALYSIS_PARAM", "OLECONN32", string.Empty);


        /// <summary>
        /// The eleven rating weights default to 100, 100, 150, 250, 50, 150, 70, 30, 20, 10 and 70,
        /// which add up to 1000. Changing any one default changes that total.
        /// </summary>
        public static IniValue<int> RATING_ACCESSORIES = new IniValue<int>("ANALYSIS_PARAM", "Rating_Accessories", 100);
        public static IniValue<int> RATING_NET_SIZE = new IniValue<int>("ANALYSIS_PARAM", "Rating_NetSize", 100);
        public static IniValue<int> RATING_CONNECTIONS = new IniValue<int>("ANALYSIS_PARAM", "Rating_Connections", 150);
        public static IniValue<int> RATING_SHORT_DESCRIPTION = new IniValue<int>("ANALYSIS_PARAM", "Rating_ShortDescription", 250);
        public static IniValue<int> RATING_LEVELS = new IniValue<int>("ANALYSIS_PARAM", "Rating_Levels", 50);
        public static IniValue<int> RATING_CONTENT = new IniValue<int>("ANALYSIS_PARAM", "Rating_Content", 150);
        public static IniValue<int> RATING_LONG_DESCRIPTION = new IniValue<int>("ANALYSIS_PARAM", "Rating_LongDescription", 70);
        public static IniValue<int> RATING_GROSS_SIZE = new IniValue<int>("ANALYSIS_PARAM", "Rating_GrossSize", 30);
        public static IniValue<int> RATING_NET_WEIGHTS = new IniValue<int>("ANALYSIS_PARAM", "Rating_NetWeights", 20);
        public static IniValue<int> RATING_GROSS_WEIGHTS = new IniValue<int>("ANALYSIS_PARAM", "Rating_GrossWeights", 10);
        public static IniValue<int> RATING_PRICES = new IniValue<int>("ANALYSIS_PARAM", "Rating_Prices", 70);
        #endregion

        /// <summary>
        /// The invoice and analysis menus both default to hidden (0).
        /// </summary>
        public static IniValue<int> SHOW_INVOICE_MENU      = new IniValue<int>("USERDATA", "ShowInvoices", 0);
        public static IniValue<int> SHOW_ANALISYS_MENU      = new IniValue<int>("USERDATA", "ShowAnalysis", 0);

        /// <summary>
        /// The three unit-of-measure entries default to empty strings. The first key is spelled
        /// UMLenght and must be kept as written.
        /// </summary>
        public static IniValue<string> UM_LENGHT = new IniValue<string>("USERDATA", "UMLenght", string.Empty);
        public static IniValue<string> UM_WEIGHT = new IniValue<string>("USERDATA", "UMWeight", string.Empty);
        public static IniValue<string> UM_VOLUME = new IniValue<string>("USERDATA", "UMVolume", string.Empty);

        #endregion
    }
}
