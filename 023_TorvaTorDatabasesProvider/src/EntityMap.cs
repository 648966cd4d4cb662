/*
 * Builds, once per entity type, the list of public properties carrying DBColumn, plus ID for
 * EntityWithID types, and uses it in both directions: Fill copies a DataRow into an entity, and
 * Values turns an entity into column values. The schema comes from OfferSchema or Schema depending
 * on the DBTable attribute's InOfferFile flag, and ToDB and FromDB convert each value on the way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// How the properties of an entity class map to the columns of its table; EntityWithID.ID is
    /// the first key column.
    /// </summary>
    internal sealed class EntityMap
    {
        /// <summary>
        /// Shared by every caller and touched only inside the lock in Of, so each type's map is
        /// built once.
        /// </summary>
        private static readonly Dictionary<Type, EntityMap> Maps = new Dictionary<Type, EntityMap>();

        private readonly List<KeyValuePair<PropertyInfo, string>> _columns = new List<KeyValuePair<PropertyInfo, string>>();

        private EntityMap(Type type)
        {
            var table = type.GetCustomAttribute<DBTableAttribute>();
            Table = table.InOfferFile ? OfferSchema.Get(table.Name) : Schema.Get(table.Name);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                var column = property.GetCustomAttribute<DBColumnAttribute>();
                if (column != null)
                {
                    _columns.Add(new KeyValuePair<PropertyInfo, string>(property, column.Name));
                }
            }
            if (typeof(EntityWithID).IsAssignableFrom(type))
            {
                // Added after the attribute columns and bound to the first key column, so an
                // entity with ID keys its row by it.
                _columns.Add(new KeyValuePair<PropertyInfo, string>(type.GetProperty("ID"), Table.Key[0]));
            }
        }

        public TableSchema Table { get; }

        public static EntityMap Of(Type type)
        {
            lock (Maps)
            {
                EntityMap map;
                if (!Maps.TryGetValue(type, out map))
                {
                    map = new EntityMap(type);
                    Maps.Add(type, map);
                }
                return map;
            }
        }

        public void Fill(DBEntity entity, DataRow row)
        {
            // Columns the row's table lacks are skipped, so a query that selects only some columns
            // leaves the other properties as they were.
            foreach (var column in _columns.Where(c => row.Table.Columns.Contains(c.Value)))
            {
                column.Key.SetValue(entity, FromDB(row[column.Value], column.Key.PropertyType));
            }
        }

        /// <summary>
        /// The column values of the entity, as parameters take them.
        /// </summary>
        public Dictionary<string, object> Values(DBEntity entity)
        {
            return _columns.ToDictionary(c => c.Value, c => ToDB(c.Key.GetValue(entity)));
        }

        /// <summary>
        /// The values of the entity's key columns.
        /// </summary>
        public Dictionary<string, object> KeyValues(DBEntity entity)
        {
            var values = Values(entity);
            // Each key column must be a mapped column name, or the lookup throws.
            return Table.Key.ToDictionary(k => k, k => values[k]);
        }

        private static object ToDB(object value)
        {
            if (value == null)
                return DBNull.Value;
            if (value is DBDateTime)
                return ((DBDateTime)value).SystemValue;
            // For example, an enum member with value 3 becomes 3L and short 7 becomes 7L; double,
            // string, bool and long pass through unchanged.
            if (value is Enum || value is int || value is short || value is byte)
                return Convert.ToInt64(value, CultureInfo.InvariantCulture);
            return value;
        }

        private static object FromDB(object value, Type type)
        {
            // DBNull or null gives the type's default: 0 for double, false for bool, null for
            // string.
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum)
                return Enum.ToObject(type, Convert.ToInt64(value, CultureInfo.InvariantCulture));
            if (type == typeof(DBDateTime))
                return new DBDateTime(Convert.ToDateTime(value, CultureInfo.InvariantCulture));
            // Handles the rest; for example, an Int64 5 read for an int property becomes 5.
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
