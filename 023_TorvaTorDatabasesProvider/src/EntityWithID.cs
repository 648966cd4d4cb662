namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// An entity whose table has a number as its (first) key column; 0 until a new row is saved
    /// where the database numbers the rows.
    /// </summary>
    public abstract class EntityWithID : DBEntity
    {
        protected EntityWithID(DataBaseProvider provider) : base(provider)
        {
        }

        public long ID { get; set; }
    }
}
