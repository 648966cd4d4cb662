/*
 * Names the four columns of the provider foreign key table and lists them through AllFields as a
 * new list on each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class provider_table_foreignkeys
    {
        public const string ConstraintName = "ConstraintName";
        public const string FieldName = "FieldName";
        public const string ReferencedTableName = "ReferencedTableName";
        public const string ReferencedFieldName = "ReferencedFieldName";

        public static List<string> AllFields
        {
            get
            {
                // The list puts ReferencedFieldName before ReferencedTableName, the reverse of
                // their declaration order, so positional consumers must follow this order.
                return new List<string>(
                    new string[] { ConstraintName, FieldName, ReferencedFieldName, ReferencedTableName }
                    );
            }
        }
    }
}
