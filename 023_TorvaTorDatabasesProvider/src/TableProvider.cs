using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The rows of one table, read once and kept until UpdateWithDB reloads them or a save through
    /// the same DataBaseProvider changes the table.
    /// </summary>
    public abstract class TableProvider
    {
        private DataTable _rows;
        private bool _loaded;

        internal TableProvider(DataBaseProvider provider, string tableName)
        {
            Provider = provider;
            TableName = tableName;
        }

        protected DataBaseProvider Provider { get; }

        internal string TableName { get; }

        /// <summary>
        /// Reads the table again. Without a connection, or when the read fails (logged), the rows
        /// are null and the next use tries again.
        /// </summary>
        public void UpdateWithDB()
        {
            _rows = null;
            _loaded = false;
            if (!Provider.CanConnect)
            {
                return;
            }
            try
            {
                _rows = Provider.RealDBProvider.Select("SELECT * FROM " + RealDBProvider.Quote(TableName));
                _loaded = true;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "UpdateWithDB, " + TableName);
            }
        }

        /// <summary>
        /// A copy of the rows; null when the table cannot be read.
        /// </summary>
        public DataTable GetAllRows()
        {
            var rows = Rows;
            return rows == null ? null : rows.Copy();
        }

        internal void Invalidate()
        {
            _loaded = false;
        }

        protected DataTable Rows
        {
            get
            {
                Provider.Refresh();
                if (!_loaded)
                {
                    UpdateWithDB();
                }
                return _rows;
            }
        }
    }

    /// <summary>
    /// A table whose rows are entities of type T.
    /// </summary>
    public abstract class TableProvider<T> : TableProvider where T : DBEntity
    {
        internal TableProvider(DataBaseProvider provider, string tableName) : base(provider, tableName)
        {
        }

        public T DataRowToEntity(DataRow row)
        {
            if (row == null)
            {
                return null;
            }
            var entity = (T)Activator.CreateInstance(typeof(T), Provider);
            EntityMap.Of(typeof(T)).Fill(entity, row);
            return entity;
        }

        /// <summary>
        /// A new entity for each row, so changing one changes nothing until it is saved.
        /// </summary>
        protected IEnumerable<T> Entities
        {
            get
            {
                var rows = Rows;
                return rows == null ? Enumerable.Empty<T>() : rows.Rows.Cast<DataRow>().Select(DataRowToEntity);
            }
        }

        protected Collection<T> Where(Func<T, bool> match)
        {
            return new Collection<T>(Entities.Where(match).ToList());
        }

        protected T First(Func<T, bool> match)
        {
            return Entities.FirstOrDefault(match);
        }
    }
}
