/*
 * Builds SQLite connections and supplies the two engine hooks that RealDBProvider needs: the DDL
 * text for each column kind and an insert that returns the new row number. NewConnection reads the
 * connection-string template from user.ini again on every call. Unless the provider was made with
 * createFile, a missing file makes the connection fail instead of starting a new empty database.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// A local SQLite file (Mono.Data.Sqlite), reached through the SQLiteConnectionString template
    /// of user.ini with the file as @loc.
    /// </summary>
    internal class SQLiteDBProvider : RealDBProvider
    {
        private readonly bool _createFile;

        /// <summary>
        /// Unless createFile is set, a missing file is an error instead of becoming a new empty
        /// database.
        /// </summary>
        internal SQLiteDBProvider(ConnectionSettings settings, bool createFile) : base(settings)
        {
            _createFile = createFile;
        }

        protected override DbConnection NewConnection()
        {
            // A blank location throws here, before any connection exists; TestConnection catches
            // this and reports it as a failed connection.
            if (string.IsNullOrWhiteSpace(Settings.Location))
            {
                throw new ArgumentException("No SQLite file is set.");
            }
            // Parsing the filled template into a builder lets a key be added cleanly. Reading
            // ConnectionString back gives the template plus that key.
            var builder = new DbConnectionStringBuilder
            {
                ConnectionString = Settings.FillTemplate(SettingsProvider.User.Ini.GetValue(UserIniValues.SQLITE_CONNECTIONSTRING), Settings.DBName)
            };
            if (!_createFile)
            {
                // With FailIfMissing, Open throws for a file that does not exist instead of
                // creating it.
                builder["FailIfMissing"] = "True";
            }
            return new SqliteConnection(builder.ConnectionString);
        }

        internal override string ColumnDefinition(ColumnType type, bool identity)
        {
            if (identity)
            {
                // SQLite allows AUTOINCREMENT only on an INTEGER PRIMARY KEY, so the requested
                // type is ignored here. This definition also declares the key.
                return "INTEGER PRIMARY KEY AUTOINCREMENT";
            }
            switch (type)
            {
                case ColumnType.Integer: return "INTEGER";
                case ColumnType.Double: return "DOUBLE";
                case ColumnType.Boolean: return "BOOLEAN";
                case ColumnType.DateTime: return "TIMESTAMP";
                default: return "TEXT";
            }
        }

        protected override long InsertAndGetId(DbConnection connection, string insert, IDictionary<string, object> parameters, string identityColumn)
        {
            using (var command = CreateCommand(connection, insert, parameters))
            {
                command.ExecuteNonQuery();
            }
            // last_insert_rowid is kept per connection, so it must run on the same open connection
            // as the insert. identityColumn is not read because the INTEGER PRIMARY KEY column is
            // the rowid.
            using (var command = CreateCommand(connection, "SELECT last_insert_rowid()", null))
            {
                return Convert.ToInt64(command.ExecuteScalar());
            }
        }
    }
}
