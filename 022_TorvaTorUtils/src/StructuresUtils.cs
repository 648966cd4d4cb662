using System;
using System.Collections.ObjectModel;
using System.Data;

namespace TorvaTor.Utils
{
    /// <summary>
    /// Conversions between data tables and collections.
    /// </summary>
    public static class StructuresUtils
    {
        /// <summary>
        /// One entity for each row, in the table's order. A null table gives an empty collection.
        /// </summary>
        public static Collection<T> DataTableToCollection<T>(DataTable table, Func<DataRow, T> rowToEntity)
        {
            if (rowToEntity == null)
            {
                throw new ArgumentNullException("rowToEntity");
            }

            var collection = new Collection<T>();
            if (table == null)
            {
                return collection;
            }

            foreach (DataRow row in table.Rows)
            {
                collection.Add(rowToEntity(row));
            }

            return collection;
        }
    }
}
