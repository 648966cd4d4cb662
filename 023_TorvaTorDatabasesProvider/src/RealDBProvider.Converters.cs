using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// What the converters (016) ask of the engine: commands made by the caller, per-supplier copies
    /// of the tbl_code_* tables, and rows written in one transaction.
    /// </summary>
    public abstract partial class RealDBProvider
    {
        /// <summary>
        /// A new command of this engine's kind, not yet bound to a connection.
        /// </summary>
        internal IDbCommand NewCommand(string sql)
        {
            using (var connection = NewConnection())
            {
                var command = connection.CreateCommand();
                command.Connection = null;
                command.CommandText = sql;
                return command;
            }
        }

        /// <summary>
        /// Runs the selection on a new connection; the rows as a table.
        /// </summary>
        public DataTable ExecuteSelectionCommand(IDbCommand command)
        {
            using (var connection = Open())
            {
                command.Connection = connection;
                using (var reader = command.ExecuteReader())
                {
                    var table = new DataTable();
                    table.Load(reader);
                    return table;
                }
            }
        }

        /// <summary>
        /// Runs the statement on a new connection; the number of rows it changed.
        /// </summary>
        public int ExecuteUpdate(IDbCommand command)
        {
            using (var connection = Open())
            {
                command.Connection = connection;
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Makes the supplier's own copy of a tbl_code_* table ("code" replaced by the supplier's
        /// code) with the template's columns and key: SQLite copies the CREATE TABLE text of the
        /// template, PostgreSQL creates it LIKE the template. With onlyIfMissing an existing copy
        /// is kept (true), else it is made anew. False when the template is missing or the
        /// database refuses.
        /// </summary>
        public bool CopyTableSchemaWhileCreatingSupplier(string templateTable, string supplierCode, bool onlyIfMissing)
        {
            string table = templateTable.Replace(Misc.TableSupplierStringCode, supplierCode);
            try
            {
                if (!onlyIfMissing)
                {
                    Execute("DROP TABLE IF EXISTS " + Quote(table));
                }
                if (this is SQLiteDBProvider)
                {
                    var create = Scalar("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = @name",
                        new Dictionary<string, object> { { "@name", templateTable } }) as string;
                    if (create == null)
                    {
                        return false;
                    }
                    int nameAt = create.IndexOf(Quote(templateTable), StringComparison.Ordinal);
                    create = "CREATE TABLE IF NOT EXISTS " + Quote(table) + create.Substring(nameAt + Quote(templateTable).Length);
                    Execute(create);
                }
                else
                {
                    Execute("CREATE TABLE IF NOT EXISTS " + Quote(table) + " (LIKE " + Quote(templateTable) + " INCLUDING ALL)");
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "CopyTableSchemaWhileCreatingSupplier, " + table);
                return false;
            }
        }

        /// <summary>
        /// Writes the rows (column to value) in one transaction: a row whose key columns match an
        /// existing one updates it, any other is inserted. Without key columns every row is
        /// inserted (the database numbers them).
        /// </summary>
        internal void WriteRows(string table, IEnumerable<IDictionary<string, object>> rows, IList<string> key)
        {
            using (var connection = Open())
            using (var transaction = connection.BeginTransaction())
            {
                foreach (var row in rows)
                {
                    int updated = 0;
                    if (key.Count > 0)
                    {
                        var parameters = new Dictionary<string, object>();
                        var values = row.Where(v => !key.Contains(v.Key)).ToList();
                        string sql = values.Count == 0
                            ? "SELECT COUNT(*) FROM " + Quote(table)
                            : "UPDATE " + Quote(table) + " SET " + string.Join(", ", values.Select(v => Quote(v.Key) + " = " + AddParameter(parameters, v.Value)));
                        sql += " WHERE " + string.Join(" AND ", key.Select(k => Quote(k) + " = " + AddParameter(parameters, row[k])));
                        using (var command = CreateCommand(connection, sql, parameters))
                        {
                            command.Transaction = transaction;
                            updated = values.Count == 0 ? Convert.ToInt32(command.ExecuteScalar()) : command.ExecuteNonQuery();
                        }
                    }
                    if (updated == 0)
                    {
                        var parameters = new Dictionary<string, object>();
                        string sql = "INSERT INTO " + Quote(table) + " (" + string.Join(", ", row.Keys.Select(Quote)) + ") VALUES ("
                            + string.Join(", ", row.Keys.Select(c => AddParameter(parameters, row[c]))) + ")";
                        using (var command = CreateCommand(connection, sql, parameters))
                        {
                            command.Transaction = transaction;
                            command.ExecuteNonQuery();
                        }
                    }
                }
                transaction.Commit();
            }
        }
    }
}
