namespace TorvaTor.Elvero.Documents {
    /// <summary>
    /// This enumeration describes the write permission state. See <see
    /// cref="Document.WritePermission"/>.
    /// </summary>
    public enum WritePermission {
        /// <summary>The permission has not been determined.</summary>
        Unknown,
        /// <summary>Permission was denied.</summary>
        Denied,
        /// <summary>Permission was granted.</summary>
        Allowed,
        /// <summary>Permission was overriden. Overriden permissions do not require changing the "edited
        /// by" field.</summary>
        Overriden,
        /// <summary>Not given: a document works it out from the current user's rights for its type
        /// (the default value, as for documents made from a path).</summary>
        Undefined = Unknown,
        /// <summary>A project works it out from the current user's rights in the projects
        /// module.</summary>
        Static
    }
}
