namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// Result of a document opening action.
    /// </summary>
    public enum DocumentOpeningResult
    {
        /// <summary>
        /// Document opening successful.
        /// </summary>
        OK,

        /// <summary>
        /// Document opening failed.
        /// </summary>
        Failed,

        /// <summary>
        /// Document conversion needed : the file format is not but for the actual software.
        /// </summary>
        ConvertionNeeded
    }
}
