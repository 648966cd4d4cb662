namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Denominazioni dei campi della tabella lock_table
    /// </summary>
    public static class lock_table
    {
        /// <summary>
        /// Campo dove verrà memorizzato l'username dell'utente che ha eseguito il blocco
        /// </summary>
        public const string UserName = "UserName";

        /// <summary>
        /// Campo dove verrà memorizzata la data e l'ora del lock
        /// </summary>
        public const string Date = "LockDate";
    }
}
