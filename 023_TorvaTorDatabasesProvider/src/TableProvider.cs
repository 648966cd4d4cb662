using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Constants.Flags;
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

        /// <summary>
        /// The entity once saved; null when it cannot be saved.
        /// </summary>
        internal static T Saved<T>(T entity) where T : DBEntity
        {
            return entity.Save() == Persisting.OK ? entity : null;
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

        protected internal Collection<T> Where(Func<T, bool> match)
        {
            return new Collection<T>(Entities.Where(match).ToList());
        }

        protected internal T First(Func<T, bool> match)
        {
            return Entities.FirstOrDefault(match);
        }

        /// <summary>
        /// Writes the date into the row's DateLastModify, which a save sets to the time of the
        /// save: the synchronisation keeps the date of the row it copied. Failures are logged.
        /// </summary>
        public void SetLastModifyDate(T entity, DateTime date)
        {
            try
            {
                var values = new Dictionary<string, object> { { com_users.DateLastModify, date } };
                Provider.RealDBProvider.Update(TableName, values, EntityMap.Of(typeof(T)).KeyValues(entity));
                Provider.TableChanged(TableName);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "SetLastModifyDate, " + TableName);
            }
        }

        public void DeleteAllRows()
        {
            try
            {
                Provider.RealDBProvider.Execute("DELETE FROM " + RealDBProvider.Quote(TableName));
                Provider.TableChanged(TableName);
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "DeleteAllRows, " + TableName);
            }
        }

        /// <summary>
        /// Removes the entity's row: OK, NullThis without an entity, Failed when the database
        /// refuses (logged).
        /// </summary>
        protected internal Persisting Remove(T entity)
        {
            if (entity == null)
            {
                return Persisting.NullThis;
            }
            try
            {
                Provider.RealDBProvider.Delete(TableName, EntityMap.Of(typeof(T)).KeyValues(entity));
                Provider.TableChanged(TableName);
                return Persisting.OK;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Remove, " + TableName);
                return Persisting.Failed;
            }
        }
    }
}
