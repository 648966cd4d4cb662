namespace TorvaTor.Elvero.Documents.Sync {
    /// <summary>
    /// Synchronisation direction enumeration.
    /// </summary>
    public enum SynchroDirection {
        /// <summary>
        /// Local to database synchronisation.
        /// </summary>
        LocalToRemote,

        /// <summary>
        /// Database to local synchronisation.
        /// </summary>
        RemoteToLocal
    }
}
