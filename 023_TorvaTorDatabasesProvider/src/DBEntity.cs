using System;
using System.Linq;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// A row of a table ([DBTable] on the class, [DBColumn] on its properties), saved through the
    /// DataBaseProvider it was made for.
    /// </summary>
    public abstract class DBEntity
    {
        protected DBEntity(DataBaseProvider provider)
        {
            if (provider == null) throw new ArgumentNullException("provider");
            Provider = provider;
        }

        internal DataBaseProvider Provider { get; }

        /// <summary>
        /// Writes the row: a new one when the entity has no number yet (or no row has its key),
        /// else the existing one. DateLastModify and UserNameModify, where the table has them, get
        /// the time and the current user. Failures are logged and give Persisting.Failed.
        /// </summary>
        public Persisting Save()
        {
            try
            {
                var map = EntityMap.Of(GetType());
                var table = map.Table;
                OnSaving();
                var values = map.Values(this);
                // The audit columns have the same names in every table.
                if (table.Columns.Contains(com_users.DateLastModify))
                {
                    var now = DateTime.UtcNow;
                    values[com_users.DateLastModify] = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
                }
                if (table.Columns.Contains(com_users.UserNameModify))
                {
                    values[com_users.UserNameModify] = SettingsProvider.User.Ini.GetValue(UserIniValues.USERNAME);
                }

                var engine = Provider.RealDBProvider;
                var withId = this as EntityWithID;
                if (table.Identity && withId != null && withId.ID <= 0)
                {
                    values.Remove(table.Key[0]);
                    withId.ID = engine.Insert(table.Name, values, table.Key[0]);
                }
                else
                {
                    var key = table.Key.ToDictionary(k => k, k => values[k]);
                    if (engine.Count(table.Name, key) == 0)
                    {
                        engine.Insert(table.Name, values, null);
                    }
                    else if (values.Count > key.Count)
                    {
                        engine.Update(table.Name, values.Where(v => !key.ContainsKey(v.Key)).ToDictionary(v => v.Key, v => v.Value), key);
                    }
                }
                Provider.TableChanged(table.Name);
                return Persisting.OK;
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "Save, " + GetType().Name);
                return Persisting.Failed;
            }
        }

        /// <summary>
        /// Called before the values are written.
        /// </summary>
        protected virtual void OnSaving()
        {
        }
    }
}
