/*
 * Checks three database constant helpers on small in-memory inputs: the labelled field lists per
 * connection code, the test of which tables belong to the main database, and the filling of null
 * cells in a DataRow with a default for each column type. No test here touches a database or the
 * user settings.
 */
using System;
using System.Data;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.ConnectionFieldsUtility;
using Xunit;

namespace Elvero.Tests
{
    public class DatabaseConstantsTests
    {
        [Fact]
        public void GetListGivesLabelledTypedFieldsOfAConnectionCode()
        {
            // Each list entry is a tuple of label, CLR type and field name, so the asserts find a
            // field by Item3 and then check its Item2 and Item1.
            var electric = ConnectionFieldLists.GetList("E");
            var power = electric.First(f => f.Item3 == "ConnR1");
            Assert.Equal(typeof(double), power.Item2);
            Assert.False(string.IsNullOrEmpty(power.Item1));
            Assert.Equal("V", electric.First(f => f.Item3 == "ConnR2").Item1);
            Assert.Contains(electric, f => f.Item3 == "ConnB1" && f.Item2 == typeof(bool));

            // Every code reported by GetAllConnectionTypes has a list, while a code outside them
            // gives null rather than an empty list.
            Assert.All(ConnectionFieldLists.GetAllConnectionTypes(), code => Assert.NotNull(ConnectionFieldLists.GetList(code)));
            Assert.Null(ConnectionFieldLists.GetList("unknown"));
        }

        [Fact]
        public void IsStoredInMainDBOnlyForMainTables()
        {
            Assert.True(TableNames.IsStoredInMainDB(TableNames.com_project_plant));
            Assert.False(TableNames.IsStoredInMainDB(TableNames.offer_general_data));
            Assert.False(TableNames.IsStoredInMainDB(TableNames.lock_table));
            Assert.False(TableNames.IsStoredInMainDB(null));
        }

        [Fact]
        public void ClearNullValuesFillsDefaultsAndKeepsTheColumnsWritable()
        {
            var table = new DataTable();
            table.Columns.Add("s", typeof(string));
            table.Columns.Add("d", typeof(DateTime));
            table.Columns.Add("b", typeof(bool));
            table.Columns.Add("n", typeof(decimal));
            table.Columns.Add("bytes", typeof(byte[]));
            table.Columns.Add("kept", typeof(long));
            // Five cells are null, one per handled column type; the long cell holds 5 to show that
            // a cell with a value is left as it is.
            var row = table.Rows.Add(null, null, null, null, null, 5L);

            // True means at least one cell was replaced. After the first call no cell is null any
            // more, so the second call returns false, and so does a null row.
            Assert.True(Misc.ClearNullValues(row));
            Assert.Equal(string.Empty, row["s"]);
            Assert.Equal(DateTime.MinValue, row["d"]);
            Assert.Equal(false, row["b"]);
            Assert.Equal(0m, row["n"]);
            Assert.Empty((byte[])row["bytes"]);
            Assert.Equal(5L, row["kept"]);
            Assert.False(table.Columns["s"].ReadOnly);
            Assert.False(table.Columns["kept"].ReadOnly);
            row["s"] = "edited";
            Assert.False(Misc.ClearNullValues(row));
            Assert.False(Misc.ClearNullValues(null));

            var unknown = new DataTable();
            unknown.Columns.Add("g", typeof(Guid));
            // A null cell of a column type without a default, a Guid here, throws
            // NotImplementedException instead of being skipped.
            Assert.Throws<NotImplementedException>(() => Misc.ClearNullValues(unknown.Rows.Add(DBNull.Value)));
        }
    }
}
