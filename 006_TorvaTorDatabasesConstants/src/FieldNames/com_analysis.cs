namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Denominazioni dei campi della tabella com_analysis.
    /// </summary>
    public static class com_analysis
    {
        /// <summary>
        /// Campo contenente il mese di contabilizzazione.
        /// </summary>
        public const string Month = "Month";

        /// <summary>
        /// Campo contenente l'indicatore di tabella bloccata.
        /// </summary>
        public const string Lock = "LockDate";

        /// <summary>
        /// Campo contenente l'indicatore dell'ultima analisi eseguita.
        /// </summary>
        public const string LastAnalysis = "LastAnalysis";

        /// <summary>
        /// Campo contenente la tipologia di analisi eseguita.
        /// </summary>
        public const string Type = "AnalysisType";

        /// <summary>
        /// Campo contenente l'username dell'utente che ha eseguito il blocco.
        /// </summary>
        public const string UserName = "UserName";
    }
}
