namespace TorvaTor.Constants
{
    /// <summary>
    /// Names of settings sections. The values are const, so callers compile them in: after changing
    /// one, rebuild every caller, and lookups by the new name miss entries saved under the old one.
    /// TAB_TITLES is a format string: with "it" it becomes "it-TAB_TITLES". Some values differ from
    /// the constant name (LEGACY_CAD_SETTINGS, CUSTOMIZATIONS, ODINS), so go by the value when
    /// reading a settings file by hand.
    /// </summary>
    public class IniSections
    {
        /// <summary>
        /// Holds no state; the constants are reached through the type name, so no instance is
        /// needed.
        /// </summary>
        public IniSections()
        {
        }

        /// <summary>
        /// Info and max tickets per month
        /// </summary>
        public const string TICKETS = "TICKETS";
        /// <summary>
        /// Templates, Blocks and Dlls paths
        /// </summary>
        public const string PATHS = "PATHS";
        /// <summary>
        /// Previous active module, activation code, date of last update, update channel (beta or stable)
        /// </summary>
        public const string USERDATA = "USERDATA";
        /// <summary>
        /// If tickets are costing engineer or offeree, language, force profile or other offer defaults useful to show correct offer information
        /// </summary>
        public const string OFFER_DEFAULTS = "OFFER_DEFAULTS";
        /// <summary>
        /// If tickets are costing engineer or offeree, language, force profile or other offer defaults useful to show correct offer information
        /// </summary>
        public const string ORDER_DEFAULTS = "ORDER_DEFAULTS";
        /// <summary>
        /// Weekdays, holidays and seasons, Utilise holidays in calendar
        /// </summary>
        public const string CALENDAR = "CALENDAR";
        /// <summary>
        /// Lista Documenti brand, Attive, Listini DB
        /// </summary>
        public const string SETTINGS = "SETTINGS";
        /// <summary>
        /// Sezione impostazioni locale di editor
        /// </summary>
        public const string LEGACY_CAD_SETTINGS = "impostazioni";
        /// <summary>
        /// Disable WorkingLocal and other tweaks
        /// </summary>
        public const string TWEAKS = "TWEAKS";
        /// <summary>
        /// Address, Date, Currrency, Value format
        /// </summary>
        public const string FORMATS = "FORMATS";
        /// <summary>
        /// Pattern todays project and custom dir
        /// </summary>
        public const string PROJECTS = "PROJECTS";
        /// <summary>
        /// Pattern todays order and custom dir
        /// </summary>
        public const string ORDERS = "ORDERS";
        /// <summary>
        /// Database Connection
        /// </summary>
        public const string DB = "DB";
        public const string LICENSE = "LICENSE";
        /// <summary>
        /// Orari di login e sync automatica
        /// </summary>
        public const string WEB = "WEB";
        /// <summary>
        /// Opzioni di Templates e string da inserire in RTF
        /// </summary>
        public const string SYNC_SETTINGS = "SYNC_SETTINGS";
        /// <summary>
        /// Impostazioni di brand per la cad elvero
        /// </summary>
        public const string CAD_EDITOR = "CAD_EDITOR";
        /// <summary>
        /// Impostazioni di brand per la cad elvero
        /// </summary>
        public const string CUSTOMIZATIONS = "CUSOMIZATIONS";
        /// <summary>
        /// Opzioni di formattazione e valori default su sheets contratto
        /// </summary>
        public const string CONTRACT_DEFAULTS = "CONTRACT_DEFAULTS";
        /// <summary>
        /// Usare UICulture e sostituire {0} con le prime due cifre della lingua  (es. it)
        /// </summary>
        public const string TAB_TITLES = "{0}-TAB_TITLES";
        /// <summary>
        /// Sezione con percorsi di lavorazione in rete lavoro, impostazioni di visualizzazione
        /// </summary>
        public const string ODINS = "1C";
        /// <summary>
        /// Sezione con percorsi per revit
        /// </summary>
        public const string REVIT = "REVIT";
        /// <summary>
        /// Sezione delle analisi energetiche impostazione
        /// </summary>
        public const string ANALYSIS_PARAM = "ANALYSIS_PARAM";
        /// <summary>
        /// Sezione di preferenze UI
        /// </summary>
        public const string UI_PREFERENCES = "UI_PREFERENCES";
        /// <summary>
        /// Sezione con setting proxy
        /// </summary>
        public const string PROXY = "PROXY";

        public const string SETTING_BRAND = "SETTING_BRAND";

        /// <summary>
        /// Same string as SETTINGS: both constants address one section, so change them together or
        /// reads and writes split across two sections.
        /// </summary>
        public const string SETTING = "SETTINGS";

        public const string SCHEDULE_HEADERS = "SCHEDULE_HEADERS";


    }
}
