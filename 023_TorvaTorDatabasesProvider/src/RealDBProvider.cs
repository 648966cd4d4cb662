using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The engine under a DataBaseProvider: opens a connection for each statement and runs SQL
    /// whose values are @name parameters. Identifiers are always double-quoted, as PostgreSQL
    /// needs for the mixed-case names of 006.
    /// </summary>
    public abstract partial class RealDBProvider
    {
        internal RealDBProvider(ConnectionSettings settings)
        {
            Settings = settings;
        }

        internal ConnectionSettings Settings { get; }

        /// <summary>
        /// Where the database is: the SQLite file, or the PostgreSQL server.
        /// </summary>
        public string FilePath
        {
            get { return Settings.Location; }
        }

        /// <summary>
        /// A new, closed connection to the database.
        /// </summary>
        protected abstract DbConnection NewConnection();

        /// <summary>
        /// The DDL type of a column; identity gives the auto-numbered single-column primary key.
        /// </summary>
        internal abstract string ColumnDefinition(ColumnType type, bool identity);

        /// <summary>
        /// Runs an INSERT on the open connection and gives the number the database chose for
        /// identityColumn.
        /// </summary>
        protected abstract long InsertAndGetId(DbConnection connection, string insert, IDictionary<string, object> parameters, string identityColumn);

        internal static string Quote(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Opens and closes a connection; a failure is logged and gives false.
        /// </summary>
        internal bool TestConnection()
        {
            try
            {
                using (Open())
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.Warning("Cannot connect to the database: " + ex.Message, "TestConnection, " + GetType().Name);
                return false;
            }
        }

        internal DataTable Select(string sql, IDictionary<string, object> parameters = null)
        {
            using (var connection = Open())
            using (var command = CreateCommand(connection, sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                var table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }
                var values = new object[reader.FieldCount];
                while (reader.Read())
                {
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }
                return table;
            }
        }

        internal int Execute(string sql, IDictionary<string, object> parameters = null)
        {
            using (var connection = Open())
            using (var command = CreateCommand(connection, sql, parameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        internal object Scalar(string sql, IDictionary<string, object> parameters = null)
        {
            using (var connection = Open())
            using (var command = CreateCommand(connection, sql, parameters))
            {
                return command.ExecuteScalar();
            }
        }

        /// <summary>
        /// Inserts the values (column to value); with an identity column the new number is returned,
        /// else 0.
        /// </summary>
        internal long Insert(string table, IDictionary<string, object> values, string identityColumn)
        {
            var parameters = new Dictionary<string, object>();
            var columns = values.Keys.ToList();
            string sql = "INSERT INTO " + Quote(table) + (columns.Count == 0
                ? " DEFAULT VALUES"
                : " (" + string.Join(", ", columns.Select(Quote)) + ") VALUES ("
                  + string.Join(", ", columns.Select(c => AddParameter(parameters, values[c]))) + ")");

            if (identityColumn == null)
            {
                Execute(sql, parameters);
                return 0;
            }
            using (var connection = Open())
            {
                return InsertAndGetId(connection, sql, parameters, identityColumn);
            }
        }

        /// <summary>
        /// Sets the values on the rows whose key columns hold the key values.
        /// </summary>
        internal int Update(string table, IDictionary<string, object> values, IDictionary<string, object> key)
        {
            var parameters = new Dictionary<string, object>();
            string set = string.Join(", ", values.Keys.Select(c => Quote(c) + " = " + AddParameter(parameters, values[c])));
            return Execute("UPDATE " + Quote(table) + " SET " + set + Where(key, parameters), parameters);
        }

        /// <summary>
        /// Deletes the rows whose key columns hold the key values.
        /// </summary>
        internal int Delete(string table, IDictionary<string, object> key)
        {
            var parameters = new Dictionary<string, object>();
            return Execute("DELETE FROM " + Quote(table) + Where(key, parameters), parameters);
        }

        internal long Count(string table, IDictionary<string, object> key)
        {
            var parameters = new Dictionary<string, object>();
            return Convert.ToInt64(Scalar("SELECT COUNT(*) FROM " + Quote(table) + Where(key, parameters), parameters));
        }

        private static string Where(IDictionary<string, object> key, Dictionary<string, object> parameters)
        {
            return key.Count == 0
                ? string.Empty
                : " WHERE " + string.Join(" AND ", key.Keys.Select(c => Quote(c) + " = " + AddParameter(parameters, key[c])));
        }

        private static string AddParameter(Dictionary<string, object> parameters, object value)
        {
            string name = "@p" + parameters.Count;
            parameters.Add(name, value);
            return name;
        }

        protected DbConnection Open()
        {
            var connection = NewConnection();
            try
            {
                connection.Open();
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }

        protected static DbCommand CreateCommand(DbConnection connection, string sql, IDictionary<string, object> parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    var p = command.CreateParameter();
                    p.ParameterName = parameter.Key;
                    p.Value = parameter.Value ?? DBNull.Value;
                    command.Parameters.Add(p);
                }
            }
            return command;
        }
    }
}
