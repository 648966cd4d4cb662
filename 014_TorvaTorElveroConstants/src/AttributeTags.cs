/*
 * Collects the attribute tag names as string constants, covering equipment, position, zone,
 * predisposition, description, accessory, connection and section data. Only the values matter to
 * code that matches tags, and several of them differ from their member names.
 */
namespace TorvaTor.Elvero.Constants
{
    public class AttributeTags
    {
        public const string EQUIPMENT_DATA = "EQUIPMENTDATA";
        public const string POS = "POS";
        /// <summary>
        /// The value is "ZONA", not the member name, so comparisons must go through the constant.
        /// </summary>
        public const string ZONE = "ZONA";
        public const string ZONE_ORDER = "DESCRIZIONE";
        public const string PREDISPOSITION_POS = "CODPOS";
        public const string PREDISPOSITION_ZONE = "CODZONA";
        public const string PREDISPOSITION_MACHINEDATA = "MACHINEDATA";
        public const string PREDISPOSITION_MACHINECONN = "MACHINECONN";
        public const string SHORTDESCR = "SHORTDESCR";
        public const string LONGDESCR = "LONGDESCR";
        public const string ACCESSORY_DATA = "ACCESSORYDATA";
        public const string ACCESSORY_CONNECTION = "ACCESSORYCONN";
        public const string EQUIPMENT_CONNECTIONS = "EQUIPMENTCONN";
        public const string SECTION_ID = "ELEVID";
        public const string EQUIPMENT_CHILDS = "EQUIPMENTCHILDS";
    }
}//namespace
