using System;
using System.IO;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    public static class Utilities
    {
        /// <summary>
        /// The name quoted as an identifier (both kinds of database take double quotes).
        /// </summary>
        public static string WrapFieldName(DBTypes type, string name)
        {
            return RealDBProvider.Quote(name);
        }

        public static string NotEqualSymbol(DBTypes type)
        {
            return " <> ";
        }

        /// <summary>
        /// The start of a DELETE of the table's rows, up to its WHERE.
        /// </summary>
        public static string DeleteHeader(string table, DBTypes type)
        {
            return "DELETE FROM " + WrapFieldName(type, table) + " WHERE ";
        }

        /// <summary>
        /// Whether the database answers. With createIfNotExists a missing database (the SQLite
        /// file, with its folder, or the PostgreSQL database) is made, and so are the tables it
        /// lacks. Failures are logged and give false.
        /// </summary>
        /// <param name="host">The SQLite file for LOCAL, the server for NETWORK.</param>
        public static bool TestConnection(DBTypes type, string host, string port, string dbName, string user, string password, bool createIfNotExists)
        {
            try
            {
                var engine = DataBaseProvider.CreateEngine(new ConnectionSettings(type, host, dbName, user, password, port), createIfNotExists);
                if (engine == null)
                {
                    return false;
                }
                if (createIfNotExists)
                {
                    if (type == DBTypes.LOCAL && !string.IsNullOrWhiteSpace(host))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(host)));
                    }
                    else if (type == DBTypes.NETWORK)
                    {
                        ((PostgreSQLDBProvider)engine).CreateDatabaseIfMissing();
                    }
                }
                if (!engine.TestConnection())
                {
                    return false;
                }
                if (createIfNotExists)
                {
                    Schema.Create(engine);
                }
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "TestConnection, Utilities");
                return false;
            }
        }
    }
}
