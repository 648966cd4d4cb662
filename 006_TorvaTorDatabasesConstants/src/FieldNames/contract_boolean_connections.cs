/*
 * Names the three fields of contract_boolean_connections, whose values match those in
 * offer_boolean_connections; AllFields returns them as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_boolean_connections
    {
        public const string IDProduct = "IDProduct";
        public const string ConnectionType = "ConnectionType";
        public const string ConnectionNote = "ConnectionNote";
        
        public static List<string> AllFields =>
            new List<string>
                {
                    IDProduct,
                    ConnectionType,
                    ConnectionNote
                };
    }
}
