namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Denominazioni dei campi della tabella assogi_libraries.
    /// </summary>
    public static class assogi_libraries
    {
        /// <summary>
        /// Campo contenente l'ID di configurazione per il singolo cliente.
        /// </summary>
        public const string IDEntry = "IDEntry";

        /// <summary>
        /// Campo contenente il codice del cliente.
        /// </summary>
        public const string BrandCode = "BrandCode";

        /// <summary>
        /// Campo contenente il nome del cliente.
        /// </summary>
        public const string BrandName = "BrandName";

        /// <summary>
        /// Campo contenente il numero di Listino del cliente aggiornata alla versione corrente
        /// </summary>
        public const string PriceList = "PriceList";

        /// <summary>
        /// Campo contenente la partita IVA del cliente.
        /// </summary>
        public const string CustomerVat = "CustomerVATNumber";

        /// <summary>
        /// Campo contenente la data di autorizzazione del pacchetto di aggiornamento.
        /// </summary>
        public const string AuthorizationDate = "AuthorizationDate";

        /// <summary>
        /// Campo contenente la data dell'ultimo aggiornamento del pacchetto di aggiornamento.
        /// </summary>
        public const string LastUpgradeDate = "LastUpgradeDate";
    }
}
