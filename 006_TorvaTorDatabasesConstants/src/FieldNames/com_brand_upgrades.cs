namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Denominazioni dei campi della tabella com_brand_upgrades.
    /// </summary>
    public static class com_brand_upgrades
    {
        /// <summary>
        /// Campo contenente il codice del cliente.
        /// </summary>
        public const string BrandCode = "BrandCode";

        /// <summary>
        /// Campo contenente la versione del pacchetto di aggiornamento.
        /// </summary>
        public const string UpgradeProgressive = "UpgradeProgressive";

        /// <summary>
        /// Campo contenente la lingua del pacchetto di aggiornamento.
        /// </summary>
        public const string InstalledLanguages = "InstalledLanguages";

        /// <summary>
        /// Campo contenente la versione della data dell'ultimo aggiornamento dell'applicativo.
        /// </summary>
        public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Campo contenente la versione dell'username dell'utente che ha aggiornato l'applicativo.
        /// </summary>
        public const string UserNameModify = "UserNameModify";
    }
}
