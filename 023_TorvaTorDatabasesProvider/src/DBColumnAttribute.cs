using System;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The table an entity class is a row of.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DBTableAttribute : Attribute
    {
        public DBTableAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// The table is one of an offer's own file (OfferProvider), not of the main database.
        /// </summary>
        public bool InOfferFile { get; set; }
    }

    /// <summary>
    /// The column an entity property is read from and saved to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class DBColumnAttribute : Attribute
    {
        public DBColumnAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
