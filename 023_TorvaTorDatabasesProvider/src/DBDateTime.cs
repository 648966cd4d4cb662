using System;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// A date as a database column holds it; SystemValue is the .NET value.
    /// </summary>
    public struct DBDateTime
    {
        private readonly DateTime _value;

        public DBDateTime(DateTime value)
        {
            _value = value;
        }

        public DateTime SystemValue
        {
            get { return _value; }
        }

        public static DBDateTime Parse(string s)
        {
            return new DBDateTime(DateTime.Parse(s));
        }

        public static explicit operator DateTime(DBDateTime value)
        {
            return value._value;
        }

        /// <summary>
        /// Implicit, as the converters (016) pass a DateTime where a DBDateTime is taken.
        /// </summary>
        public static implicit operator DBDateTime(DateTime value)
        {
            return new DBDateTime(value);
        }
    }
}
