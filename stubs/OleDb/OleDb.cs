// Stand-in for System.Data.OleDb with the Jet/ACE engine, which does not exist on Linux (Mono's
// OleDb classes only throw). Compiled into the converters' assembly, where these types take the
// place of the framework's: a connection opens the "Data Source=" file of its Jet connection
// string as an SQLite database, so the converters' own SQL runs on legacy databases kept in the
// legacy layout as SQLite files.
using System;
using System.Data;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal SqliteConnection Inner;

        public OleDbConnection() { }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        public ConnectionState State => Inner == null ? ConnectionState.Closed : Inner.State;

        /// <summary>
        /// Opens the file named by Data Source; Provider, Mode and password parts are ignored.
        /// </summary>
        public void Open()
        {
            string path = null;
            foreach (var part in (ConnectionString ?? string.Empty).Split(';'))
            {
                var pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                    path = pair[1].Trim();
            }
            if (string.IsNullOrEmpty(path) || !IO.File.Exists(path))
                throw new OleDbException("Could not find file '" + path + "'.", unchecked((int)0x80004005));
            Inner = new SqliteConnection("Data Source=" + path + ";Version=3;");
            Inner.Open();
        }

        public DataTable GetSchema(string collectionName) => Inner.GetSchema(collectionName);

        public void Close() => Inner?.Close();

        public void Dispose()
        {
            Inner?.Dispose();
            Inner = null;
        }
    }

    public sealed class OleDbException : Exception
    {
        public OleDbException(string message, int errorCode) : base(message)
        {
            HResult = errorCode;
        }

        public int ErrorCode => HResult;
    }

    public sealed class OleDbParameterCollection
    {
        private readonly SqliteCommand _command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            _command = command;
        }

        /// <summary>
        /// Jet parameters are positional ("?"), so the name is not used.
        /// </summary>
        public void AddWithValue(string name, object value)
        {
            var parameter = _command.CreateParameter();
            parameter.Value = value ?? DBNull.Value;
            _command.Parameters.Add(parameter);
        }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private readonly SqliteCommand _command;

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            _command = new SqliteCommand(commandText, connection.Inner);
            Parameters = new OleDbParameterCollection(_command);
        }

        public OleDbParameterCollection Parameters { get; }

        public object ExecuteScalar() => Run(() => _command.ExecuteScalar());

        public OleDbDataReader ExecuteReader() => Run(() => new OleDbDataReader(_command.ExecuteReader()));

        /// <summary>
        /// SQLite's errors as OleDb's: a missing table has Jet's "no such table" code.
        /// </summary>
        private static T Run<T>(Func<T> execute)
        {
            try
            {
                return execute();
            }
            catch (SqliteException e)
            {
                var missingTable = e.Message.IndexOf("no such table", StringComparison.OrdinalIgnoreCase) >= 0;
                throw new OleDbException(e.Message, unchecked((int)(missingTable ? 0x80040E37 : 0x80040E14)));
            }
        }

        public void Dispose() => _command.Dispose();
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader _reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            _reader = reader;
        }

        public bool Read() => _reader.Read();

        public bool HasRows => _reader.HasRows;

        public int FieldCount => _reader.FieldCount;

        public string GetName(int ordinal) => _reader.GetName(ordinal);

        public object this[int ordinal] => _reader[ordinal];

        /// <summary>
        /// A column the row does not have throws, as OleDb does.
        /// </summary>
        public object this[string name] => _reader[_reader.GetOrdinal(name)];

        public void Dispose() => _reader.Dispose();
    }
}
