/*
 * Defines internal string constants, grouped under // headings by area: customizations, units,
 * import/export, invoices, offers, code generation, reports, CAD, database setup, installation
 * paths, web, orders and ratings. Going by their values, such as ShowTips or SaveOfferMinutes,
 * each string names one user option. The class has no methods, fields or state. The identifier is
 * only the handle used in source, while the string on the right is the value any caller receives.
 * The // headings only group entries for readers and do nothing at run time.
 */
using System;

namespace TorvaTor.Elvero.Constants
{
    /// <summary>
    /// Every member is const and so implicitly static, so callers write UserIniKeys.NAME without
    /// creating an instance. Internal access limits use to this assembly unless it grants friend
    /// access. A const value is copied into each caller at compile time, so code built against an
    /// older literal keeps that old literal until it is rebuilt.
    /// </summary>
    internal class UserIniKeys
    {
        //PASSWORD
        internal const string PASSWORD_EXPORT_COM_TABLES = "PASSWORD_EXPORT_COM_TABLES";

        //CUSTOMIZATIONS
        internal const string CUSTOMIZATION_PELICAN_COMPARER = "CustomizationPelicanComparer";
        /// <summary>
        /// The identifier and the literal differ here: the identifier speaks of maintenance call
        /// tickets, the literal is RegisterCallTicketsInBackground. A text search for the stored
        /// key must therefore use the literal, not the constant name.
        /// </summary>
        internal const string MAINTENANCE_REGISTER_CALL_TICKETS = "RegisterCallTicketsInBackground";
        /// <summary>
        /// This entry sits under the customizations heading although its literal has no
        /// Customization prefix. Grouping comes from the heading only and is not encoded in the
        /// key.
        /// </summary>
        internal const string TICKET_CALENDAR_OPEN_ON_STARTUP = "OpenCalendarOnStartup";
        internal const string CUSTOMIZATION_TECNOINOX_IMPORT = "TecnoinoxImportation";
        /// <summary>
        /// Keep each literal exactly as written, letters and casing included. Any edit produces a
        /// different string, and code or files that hold the old string will no longer match it.
        /// Renaming the identifier, by contrast, changes nothing at run time.
        /// </summary>
        internal const string CUSTOMIZATION_PATH_ANALISYS = "PathAnalisys";
        internal const string CUSTOMIZATION_ANALISYS_REQUEST = "AnalisysRequest";
        internal const string CUSTOMIZATION_UPDATE_CRM = "UpdateCRM";
        internal const string CUSTOMIZATION_ADDITIONAL_INFO = "AdditionalInfo";
        internal const string CUSTOMIZATION_IMPORT_ACCESSORIES = "ImportAccessories";
        internal const string CUSTOMIZATION_CAD_UTILS = "CadUtils";
        /// <summary>
        /// Long literals like this one are used as they stand. Nothing in the class shortens,
        /// prefixes or validates them.
        /// </summary>
        internal const string CUSTOMIZATION_LAINOX_COMP_DESCRIPTIONS_IMPORT = "LainoxCompDescriptionsImportation";
        internal const string CUSTOMIZATION_MKN_TECHSHEETS = "MKNTechSheets";
        internal const string CUSTOMIZATION_VACOUSANT_OFFER_EXPORT = "VacousantOfferExport";
        internal const string CUSTOMIZATION_ALMACO_OFFER_EXPORT = "AlmacoOfferExport";
        /// <summary>
        /// Going by its literal, this entry names a template for the Almaco offer export key just
        /// above it, unlike its neighbours, which read as feature switches.
        /// </summary>
        internal const string CUSTOMIZATION_ALMACO_TEMPLATE_NAME = "AlmacoTemplateName";
        internal const string CUSTOMIZATION_ELECTROLUX_OFFER_EXPORT = "ElectroluxOfferExport";
        internal const string CUSTOMIZATION_CAD_EXPORT_BOURGEAT = "CadExportBourgeat";
        internal const string CUSTOMIZATION_WIKI_PAGE = "WikiPage";
        internal const string CUSTOMIZATION_LF_IMPORT_DDT = "LFImportDDT";
        internal const string CUSTOMIZATION_LF_CODE = "LFCode";
        internal const string CUSTOMIZATION_SEND_EMAIL_OFFER = "SendEMailOffer";
        /// <summary>
        /// The literal is OrganizerLigth, and its letter order differs from the LIGHT in the
        /// identifier. Searches and any external entries must use the literal form.
        /// </summary>
        internal const string CUSTOMIZATION_ORGANIZER_LIGHT = "OrganizerLigth";

        //IMPERIAL/METRIC
        internal const string UM_LENGHT = "UMLenght";
        /// <summary>
        /// The unit keys share a UM prefix. The length entry above is spelled Lenght in both
        /// identifier and literal, and must be matched that way.
        /// </summary>
        internal const string UM_WEIGHT = "UMWeight";
        internal const string UM_VOLUME = "UMVolume";

        //IMPORTEXPORT
        internal const string ISEDIT = "IsEdit";
        /// <summary>
        /// These import/export literals, IsEdit and IsAllBrand, carry no area prefix, yet they
        /// share one flat set of strings with every other key. A key added in any other area must
        /// not reuse these short strings.
        /// </summary>
        internal const string ISALLBRAND = "IsAllBrand";
        internal const string IMPORTEXPORTADVANCED = "ImportExportAdvanced";
        internal const string ALTERNATIVEPATH = "AlternativePath";

        //ORGANIZER
        internal const string ORGANIZERPRO = "OrganizerPro";

        //INVOICE
        internal const string ENABLE_INVOICE_NUMBER_GENERATION = "EnableInvoiceNumberGeneration";
        /// <summary>
        /// The invoice-number formula literal is InvoiceGenerationFormula. It drops the Number word
        /// that its sibling literals in this group keep, such as
        /// InvoiceNumberGenerationProgressive.
        /// </summary>
        internal const string INVOICE_NUMBER_GENERATION_FORMULA = "InvoiceGenerationFormula";
        /// <summary>
        /// The identifier says DATA_TYPE but the literal ends in DataSet. The same split holds in
        /// every generation group below that has a data type key: project, order number, customer,
        /// serial number, ticket and activity.
        /// </summary>
        internal const string INVOICE_NUMBER_GENERATION_DATA_TYPE = "InvoiceNumberGenerationDataSet";
        /// <summary>
        /// Each generation group pairs a Progressive key with a ProgressiveDigits key, as here and
        /// on the next line. The project, order-number, serial-number, ticket and activity groups
        /// repeat the same shape.
        /// </summary>
        internal const string INVOICE_NUMBER_GENERATION_PROGRESSIVE = "InvoiceNumberGenerationProgressive";
        internal const string INVOICE_NUMBER_GENERATION_DIGIT_FOR_PROGRESSIVE = "InvoiceNumberGenerationProgressiveDigits";
        /// <summary>
        /// The identifier ends in FULL_PATH, while the literal starts with SeparateFile and names
        /// no path. The same pattern recurs for the project, order-number, serial-number, ticket
        /// and activity groups.
        /// </summary>
        internal const string INVOICE_NUMBER_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = "SeparateFileInvoiceNumberGeneration";
        /// <summary>
        /// The start and end fiscal-year keys form a pair. Both literals carry the Invoicing word,
        /// which the identifiers do not.
        /// </summary>
        internal const string INVOICE_START_FISCAL_YEAR = "StartInvoicingFiscalYear";
        internal const string INVOICE_END_FISCAL_YEAR = "EndInvoicingFiscalYear";
        internal const string INVOICE_ORDER_IDENTIFY = "InvoiceOrderIdentify";
        internal const string INVOICE_DEFAULT_PAYMENT_METHOD = "InvoiceDefaultPaymentMethod";

        //OFFER
        internal const string PL_BULLETIZE_LONG_DESCRIPTION = "PlBulletizeLongDescription";
        /// <summary>
        /// The identifier reads SHORTDESCRIPTION in the singular, while the literal is
        /// ShortDescriptionsToUpper in the plural. The level entry below, by contrast, keeps
        /// LEVELSDESCRIPTION in the identifier and LevelDescriptions in the literal.
        /// </summary>
        internal const string SHORTDESCRIPTIONTOUPPER = "ShortDescriptionsToUpper";
        internal const string LEVELSDESCRIPTIONTOUPPER = "LevelDescriptionsToUpper";
        
        //CONTRACT
        internal const string LOCK_CONTRACT_PREVIEW = "LockContractPreview";
        
        //POSFORMULA
        internal const string POS_FORMULA_PREFIX = "PosFormulaPrefix";
        /// <summary>
        /// The prefix and subfix keys form a pair, and the literal keeps the spelling Subfix.
        /// </summary>
        internal const string POS_FORMULA_SUBFIX = "PosFormulaSubfix";
        /// <summary>
        /// Among the position-formula keys, each of FatProgr, AccProgr and AltProgr has an Alpha
        /// key. Only FatProgr and AccProgr have a Lenght key, and only the Acc group has a
        /// separator key.
        /// </summary>
        internal const string POS_FORMULA_FATPROGR_LENGHT = "PosFormulaFatProgrLenght";
        internal const string POS_FORMULA_ACCPROGR_LENGHT = "PosFormulaAccProgrLenght";
        internal const string POS_FORMULA_ACC_SEPARATOR = "PosFormulaAccSeparator";
        internal const string POS_FORMULA_FATPROGR_ALPHA = "PosFormulaFatProgrAlpha";
        internal const string POS_FORMULA_ACCPROGR_ALPHA = "PosFormulaAccProgrAlpha";
        internal const string POS_FORMULA_ALTPROGR_ALPHA = "PosFormulaAltProgrAlpha";
        /// <summary>
        /// This is the only position-formula key that names neither a progressive nor a separator.
        /// </summary>
        internal const string POS_FORMULA_FIRST_ALTERNATIVE = "PosFormulaFirstAlternative";

        //PROPOSALADVERT
        internal const string ADVERT_SHOW_ADVERTS_ONLOAD = "ShowAdvertsOnLoad";
        
        //CODEGENERATION
        internal const string ENABLE_PROJECT_CODE_GENERATION = "EnableProjectCodeGeneration";
        /// <summary>
        /// The project-code and order-number switches head two groups whose remaining keys are
        /// interleaved below. Each key belongs to a group by the word in its literal, not by its
        /// place in the list.
        /// </summary>
        internal const string ENABLE_ORDER_NUMBER_GENERATION = "EnableOrderNumberGeneration";
        internal const string REPAIR_PROJECTS_FROM_FOLDERS = "RepairProjectsFromFolders";
        /// <summary>
        /// No PROJECT appears in the identifier, and the literal is the bare CodeGenerationFormula.
        /// Likewise, the project group's data type, progressive and digits literals below start
        /// with CodeGeneration and carry no Project word.
        /// </summary>
        internal const string CODE_GENERATION_FORMULA = "CodeGenerationFormula";
        /// <summary>
        /// The order formula literal is OrderGenerationFormula, while the rest of its group uses
        /// OrderNumberGeneration. A search for all order-number keys by one prefix will miss this
        /// entry.
        /// </summary>
        internal const string ORDER_NUMBER_GENERATION_FORMULA = "OrderGenerationFormula";
        internal const string PROJECT_CODE_GENERATION_DATA_TYPE = "CodeGenerationDataSet";
        internal const string PROJECT_CODE_GENERATION_PROGRESSIVE = "CodeGenerationProgressive";
        internal const string PROJECT_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = "CodeGenerationProgressiveDigits";
        /// <summary>
        /// The literal is the unprefixed SeparateFileCodeGeneration and belongs to the project
        /// group, as does the formula key above.
        /// </summary>
        internal const string CODE_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = "SeparateFileCodeGeneration";
        internal const string ORDER_NUMBER_GENERATION_DATA_TYPE = "OrderNumberGenerationDataSet";
        internal const string ORDER_NUMBER_GENERATION_PROGRESSIVE = "OrderNumberGenerationProgressive";
        internal const string ORDER_NUMBER_GENERATION_DIGIT_FOR_PROGRESSIVE = "OrderNumberGenerationProgressiveDigits";
        internal const string ORDER_NUMBER_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = "SeparateFileOrderNumberGeneration";

        //REPORT GENERATION
        internal const string DISABLE_DOCUMENT_PREVIEW = "DisableDocumentPreview";
        /// <summary>
        /// This drawing-scale key is listed under report generation. Its literal carries no Report
        /// or Cad prefix.
        /// </summary>
        internal const string DEFAULT_DRAWING_SCALE = "DefaultDrawingScale";
        
        //REPORT ATTACH ALWAYS 
        internal const string ALWAYS_REFRESH_PRINT_REPORT = "AlwaysRefreshPrintReport";
        internal const string ALWAYS_REFRESH_PRINT_REPORT_TO_TAB = "AlwaysRefreshPrintReportToTab";
        internal const string ALWAYS_GENERATE_OFFER_THUMB = "AlwaysGenerateOfferThumb";
        /// <summary>
        /// The literal has a capital R in ORder. Keep it character for character, because a
        /// differently cased form is a different .NET string.
        /// </summary>
        internal const string ALWAYS_GENERATE_ORDER_THUMB = "AlwaysGenerateORderThumb";
        internal const string ALWAYS_GENERATE_INVOICE_THUMB = "AlwaysGenerateInvoiceThumb";
        /// <summary>
        /// The refresh keys come in one general form and one per document (tab, contract, order,
        /// invoice). The thumbnail keys cover offer, order and invoice.
        /// </summary>
        internal const string ALWAYS_REFRESH_PRINT_REPORT_CONTRACT = "AlwaysRefreshPrintReportContract";
        internal const string ALWAYS_REFRESH_PRINT_REPORT_ORDER = "AlwaysRefreshPrintReportOrder";
        internal const string ALWAYS_REFRESH_PRINT_REPORT_INVOICE = "AlwaysRefreshPrintReportInvoice";
        /// <summary>
        /// This is the only key in this group about grouping products rather than refreshing or
        /// thumbnails, and it applies to the invoice report only.
        /// </summary>
        internal const string ALWAYS_GROUPING_PRODUCT_FOR_PRINT_REPORT_INVOICE = "AlwaysGroupingProductForPrintReportInvoice";

        //TECHNICAL
        internal const string TECH_INVISIBLE_CALENDAR = "TechInvisibleCalendar";
        /// <summary>
        /// The two technical keys both concern calendars, one invisible and one for orders.
        /// </summary>
        internal const string TECH_ORDER_CALENDAR = "TechOrderCalendar";

        //OTHER
        internal const string TICKETTYPE_VISIBLE = "TicketTypeVisible";
        /// <summary>
        /// Going by their literals, this switch is paired with the SaveOfferMinutes key on the next
        /// line. The order and invoice pairs appear further down under the TIPS heading.
        /// </summary>
        internal const string SAVE_OFFER_AUTOMATICALLY = "SaveOfferAutomatically";
        internal const string SAVE_OFFER_MINUTES = "SaveOfferMinutes";

        //MAIN
        internal const string CODE_CURRENCY_DEFAULT = "CodeCurrencyDefault";
        internal const string CODE_LANGUAGE_DEFAULT = "CodeLanguageDefault";
        internal const string UI_LANGUAGE = "UILanguage";
        /// <summary>
        /// The literal reads DefaulStateIsoCode and does not match the identifier letter for
        /// letter. Search by the literal.
        /// </summary>
        internal const string DEFAULT_STATE_ISOCODE = "DefaulStateIsoCode";
        internal const string DEFAULT_PRINT_LAYOUT = "DefaultPrintLayout";
        /// <summary>
        /// The Flx layout key has a Flx font partner below, whose literal DefaultFontFlx omits the
        /// Print word found in its identifier.
        /// </summary>
        internal const string DEFAULT_PRINT_LAYOUT_FLX = "DefaultPrintLayoutFlx";
        internal const string DEFAULT_PRINT_SETTING = "DefaultPrintSettings";
        internal const string DEFAULT_PRINT_FONT_FLX = "DefaultFontFlx";
        /// <summary>
        /// The order and invoice print-setting defaults mirror the general DefaultPrintSettings key
        /// above, adding only the document word.
        /// </summary>
        internal const string DEFAULT_ORDER_PRINT_SETTING = "DefaultOrderPrintSettings";
        internal const string DEFAULT_INVOICE_PRINT_SETTING = "DefaultInvoicePrintSettings";
        internal const string USERNAME = "UserName";
        internal const string DEFAULT_ANALYSIS_REPORTNAME = "DefaultAnalysisReportName";
        internal const string ORDER_FILE_TO_EXECUTE = "OrderFileToExecute";
        /// <summary>
        /// The literal includes Project, which the identifier LOAD_GRID_ON_START leaves out. The
        /// customer variant on the next line includes both words.
        /// </summary>
        internal const string LOAD_GRID_ON_START = "LoadProjectGridOnStartup";
        internal const string LOAD_CUSTOMER_GRID_ON_START = "LoadCustomerProjectGridOnStartup";

        //TIPS
        internal const string SHOW_TIPS = "ShowTips";
        internal const string LAST_TIP_NUMBER = "LastTipNumber";
        /// <summary>
        /// These save switches and minute keys sit under the TIPS heading even though they mirror
        /// the offer pair under OTHER. The heading has no bearing on their use.
        /// </summary>
        internal const string SAVE_ORDER_AUTOMATICALLY = "SaveOrderAutomatically";
        internal const string SAVE_ORDER_MINUTES = "SaveOrderMinutes";
        internal const string SAVE_INVOICE_AUTOMATICALLY = "SaveInvoiceAutomatically";
        internal const string SAVE_INVOICE_MINUTES = "SaveInvoiceMinutes";
        /// <summary>
        /// The cost-price key also sits under TIPS, and its literal has no area prefix.
        /// </summary>
        internal const string SELLSET_FROM_COSTPRICE = "SellSetFromCostPrice";
        /// <summary>
        /// This literal is written in upper case with underscores, unlike the PascalCase used by
        /// most keys. It also lacks the SYNC word found in the identifier.
        /// </summary>
        internal const string SYNC_BEFORE_AFTER_PDM = "BEFORE_AFTER_PDM";

        //TIPS
        internal const string SHOW_RESOLUTION_TIP = "ShowResolutionTip";
        
        //PIN
        internal const string PIN_LEFT_MENU = "PinLeftMenu";
        
        //USE_SYSYEM_DATE_FORMAT
        internal const string USE_SYSTEM_DATE_FORMAT = "UseSystemDateFormat";

        //AUTOGENERATE PLAN
        internal const string AUTOGENERATE_FIRST_PLAN = "AutogenerateFirstPlan";

        //PLANCODEGENERATION
        internal const string ENABLE_PLAN_CODE_GENERATION = "EnablePlanCodeGeneration";
        /// <summary>
        /// The plan group has only three keys: switch, digits and formula. Its digits literal,
        /// PlanCodeGenerationDigits, omits the Progressive word that most other groups use.
        /// </summary>
        internal const string PLAN_CODE_GENERATION_DIGITS_FOR_PROGRESSIVE = "PlanCodeGenerationDigits";
        internal const string PLAN_CODE_GENERATION_FORMULA = "PlanCodeGenerationFormula";

        //CUSTOMERCODEGENERATION
        internal const string ENABLE_CUSTOMER_CODE_GENERATION = "EnableCustomerCodeGeneration";
        /// <summary>
        /// The customer group follows the plan group's Digits naming without Progressive. It adds a
        /// DataSet key but has no progressive or separate-file key.
        /// </summary>
        internal const string CUSTOMER_CODE_GENERATION_DIGITS_FOR_PROGRESSIVE = "CustomerCodeGenerationDigits";
        internal const string CUSTOMER_CODE_GENERATION_FORMULA = "CustomerCodeGenerationFormula";
        internal const string CUSTOMER_CODE_GENERATION_DATA_TYPE = "CustomerCodeGenerationDataSet";


        //TITLEPREPARER
        internal const string UNDEFINED_TILE_PROJECT = "UndefinedTitleProject";

        //PLAN PREVIEW
        internal const string PLAN_PREVIEW_MSC5 = "PlanPreviewMsc5";

        //OFFERDEFAULT
        internal const string OFFER_VAT1_DEFAULT = "OfferDefaultVat1";
        internal const string OFFER_VAT2_DEFAULT = "OfferDefaultVat2";
        internal const string OFFER_VAT3_DEFAULT = "OfferDefaultVat3";
        internal const string OFFER_USE_VAT = "OfferUseVat";
        internal const string OFFER_NUMBER_POSITION = "OfferNumberPosition";
        internal const string OFFER_DISCOUNT_ALSO_SPECIAL = "OfferDiscountAlsoSpecial";
        /// <summary>
        /// The offer group has separate currency switches for cost price and list price. The order
        /// group further down repeats them with Order in place of Offer.
        /// </summary>
        internal const string OFFER_USE_OFFER_CURRENCY_FOR_COSTPRICE = "OfferUseOfferCurrencyForCostprice";
        internal const string OFFER_USE_OFFER_CURRENCY_FOR_LISTPRICE = "OfferUseOfferCurrencyForListprice";
        internal const string OFFER_LANGUAGE_DEFAULT = "OfferDefaultLanguageCode";
        internal const string OFFER_CURRENCY_DEFAULT = "OfferDefaultCurrencyCode";
        internal const string OFFER_GAS_UM_DEFAULT = "OfferDefaultGasUM";
        internal const string OFFER_DECIMAL_PLACES_DEFAULT = "OfferDefaultDecimalPlaces";
        /// <summary>
        /// This key sits among the offer defaults, but its literal carries no Offer prefix.
        /// </summary>
        internal const string COLUMN_KEYS_TO_EXPORT = "ColumnKeysToExport";
        internal const string OFFER_ALWAYS_EXPANDED = "OfferAlwaysExpanded";
        /// <summary>
        /// There are five colour-tag keys in all: red, green, blue, white and orange.
        /// </summary>
        internal const string OFFER_RED_TAG = "OfferRedTag";
        internal const string OFFER_GREEN_TAG = "OfferGreenTag";
        internal const string OFFER_BLUE_TAG = "OfferBlueTag";
        internal const string OFFER_WHITE_TAG = "OfferWhiteTag";
        internal const string OFFER_ORANGE_TAG = "OfferOrangeTag";
        /// <summary>
        /// BulletLongDescription and the earlier PlBulletizeLongDescription are two distinct
        /// literals, so they are two separate keys.
        /// </summary>
        internal const string BULLET_LONG_DESCRIPTION = "BulletLongDescription";
        internal const string OFFER_INSERT_DEFAULT_ACCESSORIES = "OfferInsertDefaultAccessories";
        internal const string OFFER_CHECK_TOS_BEFORE_PRINT = "OfferCheckTOSBeforePrint";
        internal const string OFFER_INSERT_FOLDING_SYMBOL = "OfferInsertFoldingSymbol";
        /// <summary>
        /// The literal OfferInsertMWM is much shorter than the identifier. Use the literal when
        /// searching stored entries.
        /// </summary>
        internal const string OFFER_INSERT_MASTERCHEF_WATERMARK = "OfferInsertMWM";


        //USE FLEXIBLE REPORT
        internal const string USE_FLEXIBLE_REPORT = "UseFlexibleReport";

        //DBSETUP
        internal const string MAIN_DB_TYPE = "MainDBType";
        internal const string MAIN_DB_LOCATION = "MainDBLocation";
        internal const string MAIN_DB_PORT = "MainDBPort";
        internal const string MAIN_DB_USERNAME = "MainDBUsername";
        /// <summary>
        /// Only a key name is held here. No database password or other value appears in this class.
        /// </summary>
        internal const string MAIN_DB_PASSWORD = "MainDBPassword";
        /// <summary>
        /// This key is listed among database setup, but its literal ProjectsToSync has no MainDB
        /// prefix.
        /// </summary>
        internal const string SYNC_PROJECTS_TO_SYNCHRONIZE = "ProjectsToSync";
        internal const string MAIN_DB_NAME = "MainDBName";
        internal const string SQLITE_CONNECTIONSTRING = "SQLiteConnectionString";
        /// <summary>
        /// There are two connection-string keys, one per engine named in the literal: SQLite and
        /// PostGRE.
        /// </summary>
        internal const string POSTGRE_CONNECTIONSTRING = "PostGREConnectionString";

        //CAD
        internal const string CAD_USE_CONJUNCTION_LINES = "CadConjunctionLines";
        /// <summary>
        /// The CAD literals drop the words USE or ASK FOR used in some identifiers, such as
        /// CadConjunctionLines and CadAskForScales.
        /// </summary>
        internal const string CAD_RESET_DEFAULT_PREDISPOSITIONS = "CadResetDefaultPredispositions";
        internal const string CAD_SCALE_WIDTH = "CadScaleWidth";
        internal const string CAD_SCALE_HEIGHT = "CadScaleHeight";
        internal const string CAD_SCALE_DEPTH = "CadScaleDepth";
        /// <summary>
        /// The scale keys cover width, height and depth, plus a price scale that sits beside the
        /// size axes.
        /// </summary>
        internal const string CAD_SCALE_PRICE = "CadScalePrice";
        internal const string CAD_ASK_FOR_SCALE = "CadAskForScales";

        //CADHOOD
        internal const string CAD_HOODS_MARGIN_FRONT = "CadHoodsMarginFront";
        /// <summary>
        /// The hood keys cover four margins (front, rear, left, right), minimum, maximum and
        /// default air speeds, and two heights.
        /// </summary>
        internal const string CAD_HOODS_MIN_AIRSPEED = "CadHoodsMinAirSpeed";
        internal const string CAD_HOODS_MAX_AIRSPEED = "CadHoodsMaxAirSpeed";
        internal const string CAD_HOODS_MARGIN_REAR = "CadHoodsMarginRear";
        internal const string CAD_HOODS_MARGIN_LEFT = "CadHoodsMarginLeft";
        internal const string CAD_HOODS_MARGIN_RIGHT = "CadHoodsMarginRight";
        internal const string CAD_HOODS_DEFAULT_AIR_SPEED = "CadHoodsDefaultAirSpeed";
        internal const string CAD_HOODS_CEIL_HEIGHT = "CadHoodsCeilHeight";
        internal const string CAD_HOODS_HEIGHT_FROM_FLOOR = "CadHoodsHeightFromFloor";

        //CADTOTALS
        internal const string CAD_TOTALS_DEFAULT_HEINDEX = "CadTotalsDefaultHeIndex";
        internal const string CAD_TOTALS_DEFAULT_GASINDEX = "CadTotalsDefaultGasIndex";
        /// <summary>
        /// Going by their literals, the totals group holds a location pair, a size pair and an
        /// IsMax flag, next to the two default index keys.
        /// </summary>
        internal const string CAD_TOTALS_LOCX = "CadTotalsLocx";
        internal const string CAD_TOTALS_LOCY = "CadTotalsLocy";
        internal const string CAD_TOTALS_SIZEW = "CadTotalsSizeW";
        internal const string CAD_TOTALS_SIZEH = "CadTotalsSizeH";
        internal const string CAD_TOTALS_ISMAX = "CadTotalsIsMax";

        /// <summary>
        /// This literal carries no Cad prefix, even though the identifier has one.
        /// </summary>
        internal const string CAD_AUTONUMBER_POSITIONS = "AutonumberPositions";

        /// <summary>
        /// The identifier speaks of showing a composition button for all equipments, but the
        /// literal is CadEnableAutocompositionButton. Search by the literal.
        /// </summary>
        internal const string CAD_SHOW_ALL_EQUIPMENTS_COMPOSITION_BUTTON = "CadEnableAutocompositionButton";

        //CADLEGEND
        internal const string CAD_LEGENDVBA_VERSION = "LegendVBAVersion";

        //CADWT
        internal const string CAD_PLINTH_HEIGHT = "CadPlinthHeight";
        /// <summary>
        /// The WT keys cover thickness, height from ground, backsplash height, thickness and
        /// radius, material, profile, and a backsplash switch. The plinth key just above uses no WT
        /// tag.
        /// </summary>
        internal const string CAD_WT_THICK = "CadWTThick";
        internal const string CAD_WT_HEIGHT_FROM_GROUND = "CadWTHeightFromGround";
        internal const string CAD_WT_BACKSPLASH_HEIGHT = "CadWTBacksplashHeight";
        internal const string CAD_WT_BACKSPLASH_THICK = "CadWTBacksplashThickness";
        internal const string CAD_WT_BACKSPLASH_RADIUS = "CadWTBacksplashRadius";
        internal const string CAD_WT_MATERIAL = "CadWTMaterial";
        internal const string CAD_WT_PROFILE = "CadWTProfile";
        internal const string CAD_WT_INSERT_BACKSPLASH = "CadWTInsertBacksplash";
        
        //REVIT
        internal const string REVIT_SCHEDULENAME = "ScheduleName";

        //WEB
        internal const string WEB_MSC_TRACKER_ENABLED = "HelpToImproveMasterchef";
        /// <summary>
        /// The identifiers mention HASP trackers, while the literals speak of hardware key
        /// verification and a query sent. Search by the literal.
        /// </summary>
        internal const string WEB_HASP_TRACKER_ENABLED = "HardwareKeyVerification";
        internal const string WEB_HASP_TRACKER_CHECKED = "HardwareKeyQuerySent";
        internal const string ADVERT_WEB_PAGE = "WebAdvertPage";
        /// <summary>
        /// The identifier says TUTORIAL, the literal says SupportWebPath.
        /// </summary>
        internal const string TUTORIAL_WEB_PAGE = "SupportWebPath";
        internal const string ADVERT_HIDE_CURRENT = "HideCurrentAdvert";

        //WEB
        internal const string WEB_MSC_TRACKER_URL = "HelpToImproveMasterchefServiceUrl";
        /// <summary>
        /// This installation-activated key sits under WEB next to the tracker URL key.
        /// </summary>
        internal const string WEB_MSC_INSTALLATION_ACTIVATED = "MasterchefInstallationActivated";
        internal const string LAST_PRICELIST_INSTALLATION_VERIFY = "LastPricelistInstallationVerify";

        //INSTALLATION
        internal const string LANGUAGE = "Language";
        internal const string VERSION = "Version";
        internal const string INSTALLATION_PATH = "InstallationPath";
        /// <summary>
        /// The backup keys cover DWG, offer, order and invoice files, and the temp path keys cover
        /// the three document types.
        /// </summary>
        internal const string BACKUP_DWG_FILE = "BackupDWGFile";
        internal const string BACKUP_OFFER_FILE = "BackupOfferFile";
        internal const string BACKUP_ORDER_FILE = "BackupOrderFile";
        internal const string BACKUP_INVOICE_FILE = "BackupInvoiceFile";
        internal const string TEMP_OFFERS_PATH = "TempOffersPath";
        internal const string TEMP_ORDERS_PATH = "TempOrdersPath";
        internal const string TEMP_INVOICES_PATH = "TempInvoicesPath";
        /// <summary>
        /// The literal TemplatePreferedFile has neither the Cad prefix nor the FullPath suffix of
        /// its identifier. The Bim variant on the next line adds only Bim.
        /// </summary>
        internal const string CAD_TEMPLATE_PREFERRED_FILE_FULL_PATH = "TemplatePreferedFile";
        internal const string BIM_TEMPLATE_PREFERRED_FILE_FULL_PATH = "BimTemplatePreferedFile";
        internal const string USERPROFILE_PATH = "UserProfilePath";
        internal const string PRINT_SETTINGS_PATH = "PrintSettings";
        internal const string PRINT_SETTINGS_CONTRACT_PATH = "PrintSettingsContract";
        /// <summary>
        /// The print-settings path keys parallel the print-settings defaults above, one for each of
        /// contract, order and invoice.
        /// </summary>
        internal const string PRINT_SETTINGS_ORDER_PATH = "PrintSettingsOrder";
        internal const string PRINT_SETTINGS_INVOICE_PATH = "PrintSettingsInvoice";
        internal const string OFFER_LANGUAGE_XLS_FULL_PATH = "OfferLanguageFullPath";
        internal const string WEB_APPLICATION_PATH = "WebApplicationPath";
        internal const string PRINT_REPORTS_PATH = "PrintReportPath";
        internal const string CAD_GROUPS_PATH = "CadGroupsPath";
        internal const string BIMSTANDARD_PATH = "BIMStandardPath";
        internal const string BIMMAPPING_PATH = "BIMMappingPath";
        internal const string SPECIALITYTAG_PATH = "SpecialityTagPath";
        internal const string ZONETAG_PATH = "ZoneTagPath";

        //ORGANIZERDEFAULT
        internal const string ORGANIZER_SIDEBARSIZE = "OrganizerSidebarWidth";

        //CAD VISIBILITY & ENABLED
        internal const string CAD_DISABLE_SINGLE_SELECTION = "SSgetSingleBug";
        /// <summary>
        /// The literal SSgetSingleBug does not resemble the identifier at all. Any search for this
        /// key must use the literal.
        /// </summary>
        internal const string CAD_PREVIEW_QUALITY_MODE = "CadPreviewQualityMode";
        /// <summary>
        /// Four preview keys cover quality, fetch, hardware acceleration and visual mode.
        /// </summary>
        internal const string CAD_PREVIEW_FETCH_MODE = "CadPreviewFetchMode";
        internal const string CAD_PREVIEW_HW_ACCEL_MODE = "CadPreviewHwAccelMode";
        internal const string CAD_PREVIEW_VISUAL_MODE = "CadPreviewVisualMode";

        //GLOBAL STYLES
        internal const string SCHEDULE_ACTIVITIES_ALSO_IN_THE_FIRST_DAY_ = "ScheduleActivitiesAlsInTheFirstDay";


        //CONTRACTDEFAULT
        //INVOICEDEFAULT
        internal const string DEFAULT_PRINT_LAYOUT_CONTRACT = "DefaultPrintLayoutContract";
        /// <summary>
        /// The per-document print layout keys for contract, order and invoice extend
        /// DefaultPrintLayout with the document word.
        /// </summary>
        internal const string DEFAULT_PRINT_LAYOUT_ORDER = "DefaultPrintLayoutOrder";
        internal const string DEFAULT_PRINT_LAYOUT_INVOICE = "DefaultPrintLayoutInvoice";
        //ORDERDEFAULT
        internal const string SHOW_PRINT_SN = "ShowPrintSerialNumber";
        /// <summary>
        /// The serial-number print keys sit under the ORDERDEFAULT heading.
        /// </summary>
        internal const string SHOW_SN_INTO_SN = "ShowSerialNumberIntoSerialNumber";

        //CONTRACT
        internal const string CONTRACT_LANGUAGE_DEFAULT = "ContractDefaultLanguageCode";
        /// <summary>
        /// The contract defaults mirror the offer defaults: language code, currency code, always
        /// expanded and decimal places.
        /// </summary>
        internal const string CONTRACT_CURRENCY_DEFAULT = "ContractDefaultCurrencyCode";
        internal const string CONTRACT_ALWAYS_EXPANDED = "ContractAlwaysExpanded";
        internal const string CONTRACT_DECIMAL_PLACES_DEFAULT = "ContractDefaultDecimalPlaces";
        /// <summary>
        /// The literal uses Became, as the identifier does. It is the only contract key about
        /// plans.
        /// </summary>
        internal const string PLAN_BECAME_CONTRACT = "PlanAutomaticallyBecameContract";
        
        //SERIALNUMBERCODEGENERATION
        internal const string ENABLE_SERIALNUMBER_CODE_GENERATION = "EnableSerialNumberCodeGeneration";
        /// <summary>
        /// The serial-number group repeats the full invoice-number shape: switch, formula, DataSet,
        /// Progressive, ProgressiveDigits and SeparateFile.
        /// </summary>
        internal const string SERIALNUMBER_CODE_GENERATION_FORMULA = "SerialNumberCodeGenerationFormula";
        internal const string SERIALNUMBER_CODE_GENERATION_DATA_TYPE = "SerialNumberCodeGenerationDataSet";
        internal const string SERIALNUMBER_CODE_GENERATION_PROGRESSIVE = "SerialNumberCodeGenerationProgressive";
        internal const string SERIALNUMBER_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = "SerialNumberCodeGenerationProgressiveDigits";
        internal const string SERIALNUMBER_CODE_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = "SeparateFileSerialNumberCodeGeneration";

        //TICKETCODEGENERATION
        internal const string ENABLE_TICKET_CODE_GENERATION = "EnableTicketCodeGeneration";
        /// <summary>
        /// The ticket group has the same six keys as the serial-number group.
        /// </summary>
        internal const string TICKET_CODE_GENERATION_FORMULA = "TicketCodeGenerationFormula";
        internal const string TICKET_CODE_GENERATION_DATA_TYPE = "TicketCodeGenerationDataSet";
        internal const string TICKET_CODE_GENERATION_PROGRESSIVE = "TicketCodeGenerationProgressive";
        internal const string TICKET_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = "TicketCodeGenerationProgressiveDigits";
        internal const string TICKET_CODE_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = "SeparateFileTicketCodeGeneration";

        //HOURLYCOST
        internal const string HOURLY_COST_TRAVEL = "HourlyCostTravel";
        internal const string HOURLY_SELL_PRICE_TECHNICIAN = "HourlySellPriceTechnician";

        //ACTIVITYCODEGENERATION
        internal const string ENABLE_ACTIVITY_CODE_GENERATION = "EnableActivityCodeGeneration";
        /// <summary>
        /// The activity group has the same six keys plus four code keys, for group, startup,
        /// maintenance and assistance.
        /// </summary>
        internal const string ACTIVITY_CODE_GENERATION_FORMULA = "ActivityCodeGenerationFormula";
        internal const string ACTIVITY_CODE_GENERATION_DATA_TYPE = "ActivityCodeGenerationDataSet";
        internal const string ACTIVITY_CODE_GENERATION_PROGRESSIVE = "ActivityCodeGenerationProgressive";
        internal const string ACTIVITY_CODE_GENERATION_DIGIT_FOR_PROGRESSIVE = "ActivityCodeGenerationProgressiveDigits";
        internal const string ACTIVITY_CODE_GENERATION_SEPARATE_FILE_LOCATION_FULL_PATH = "SeparateFileActivityCodeGeneration";
        internal const string ACTIVITY_CODE_GENERATION_GROUP_CODE = "ActivityCodeGenerationGroupCode";
        internal const string ACTIVITY_CODE_GENERATION_STARTUP_CODE = "ActivityCodeGenerationStartupCode";
        internal const string ACTIVITY_CODE_GENERATION_MAINTENANCE_CODE = "ActivityCodeGenerationMaintenanceCode";
        internal const string ACTIVITY_CODE_GENERATION_ASSISTANCE_CODE = "ActivityCodeGenerationAssistanceCode";

        //SHOWVIEWORDERTECHNICIAN
        internal const string VIEWTYPE = "ViewType";

        //LIVEUPDATE
        internal const string LU_TIMEOUT = "LiveupdateTimeout";

        //ORDER
        internal const string ORDER_USE_ORDER_CURRENCY_FOR_COSTPRICE = "OrderUseOrderCurrencyForCostprice";
        internal const string ORDER_USE_ORDER_CURRENCY_FOR_LISTPRICE = "OrderUseOrderCurrencyForListprice";
        /// <summary>
        /// This key sits among order keys, but its literal has no Order prefix.
        /// </summary>
        internal const string DAY_GAP_DELIVERY = "DayGapDelivery";
        internal const string ORDER_STATE_IN_PROCESSING = "StateOrderProcessing";
        /// <summary>
        /// There are six order-state literals starting StateOrder, and three payment literals
        /// starting StatePaymentOrder.
        /// </summary>
        internal const string ORDER_STATE_SUBMITTED = "StateOrderSubmitted";
        internal const string ORDER_STATE_DELIVERY = "StateOrderDelivery";
        internal const string ORDER_STATE_DELIVERY_PARTIAL = "StateOrderDeliveryPartial";
        internal const string ORDER_STATE_CLOSED = "StateOrderClosed";
        internal const string ORDER_STATE_CANCELED = "StateOrderCanceled";
        internal const string ORDER_STATE_PAYMENT_FULL = "StatePaymentOrderFull";
        internal const string ORDER_STATE_PAYMENT_PARTIAL = "StatePaymentOrderPartial";
        internal const string ORDER_STATE_PAYMENT_NO = "StatePaymentOrderNo";

        //IMAGELIBRARYPATH
        internal const string IMAGE_LIBRARY_PATH = "ImageLibraryPath";
        /// <summary>
        /// This key sits beside the image library path under the same heading.
        /// </summary>
        internal const string DB_FILES_PATH = "DbFilesPath";

        internal const string MAX_LENGTH_SHORT_DESCRIPTION = "MaxLengthShortDescription";

        /// <summary>
        /// The warning and error keys form a pair for electrical power.
        /// </summary>
        internal const string ELECTRICAL_POWER_WARNING = "ElectricalPowerWarning";
        internal const string ELECTRICAL_POWER_ERROR = "ElectricalPowerError";

        /// <summary>
        /// The two OLE connection literals are all upper case and differ only in the trailing 64 or
        /// 32.
        /// </summary>
        internal const string OLE_CONN_64 = "OLECONN64";
        internal const string OLE_CONN_32 = "OLECONN32";

        //RATING
        internal const string RATING_ACCESSORIES = "Rating_Accessories";
        /// <summary>
        /// The rating literals join Rating and a name with an underscore, unlike most other keys.
        /// There are eleven of them, ending with prices.
        /// </summary>
        internal const string RATING_NET_SIZE = "Rating_NetSize";
        internal const string RATING_CONNECTIONS = "Rating_Connections";
        internal const string RATING_SHORT_DESCRIPTION = "Rating_ShortDescription";
        internal const string RATING_LEVELS = "Rating_Levels";
        internal const string RATING_CONTENT = "Rating_Content";
        internal const string RATING_LONG_DESCRIPTION = "Rating_LongDescription";
        internal const string RATING_GROSS_SIZE = "Rating_GrossSize";
        internal const string RATING_NET_WEIGHTS = "Rating_NetWeights";
        internal const string RATING_GROSS_WEIGHTS = "Rating_GrossWeights";
        internal const string RATING_PRICES = "Rating_Prices";

        //SHOW INVOICE MENU
        internal const string SHOW_INVOICE_MENU = "ShowInvoices";

        //SHOW ANALYSIS
        internal const string SHOW_ANALISYS_MENU = "ShowAnalysis";
    }
}
