using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// Where a database is: for LOCAL the location is the SQLite file, for NETWORK the server.
    /// </summary>
    internal sealed class ConnectionSettings
    {
        public ConnectionSettings(DBTypes type, string location, string dbName, string user, string password, string port)
        {
            Type = type;
            Location = location;
            DBName = dbName;
            User = user;
            Password = password;
            Port = port;
        }

        public DBTypes Type { get; }
        public string Location { get; }
        public string DBName { get; }
        public string User { get; }
        public string Password { get; }
        public string Port { get; }

        /// <summary>
        /// Fills a connection-string template of user.ini (e.g. "Server=@loc;port=@port;..."):
        /// each value that is one of the tokens @loc, @port, @db, @user, @pwd gets the setting,
        /// quoted where it needs to be.
        /// </summary>
        public string FillTemplate(string template, string dbName)
        {
            var tokens = new Dictionary<string, string>
            {
                { "@loc", Location }, { "@port", Port }, { "@db", dbName }, { "@user", User }, { "@pwd", Password }
            };
            var builder = new DbConnectionStringBuilder { ConnectionString = template };
            foreach (string key in builder.Keys.Cast<string>().ToList())
            {
                string value;
                if (tokens.TryGetValue(builder[key] as string ?? string.Empty, out value))
                {
                    builder[key] = value ?? string.Empty;
                }
            }
            return builder.ConnectionString;
        }

        public override bool Equals(object obj)
        {
            var other = obj as ConnectionSettings;
            return other != null && Type == other.Type && Location == other.Location && DBName == other.DBName
                && User == other.User && Password == other.Password && Port == other.Port;
        }

        public override int GetHashCode()
        {
            return (Location ?? string.Empty).GetHashCode() ^ (int)Type;
        }
    }
}
