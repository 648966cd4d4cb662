namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The order differs from OfferState: here ClosedSuccesfully is 1 and ClosedUnsuccessfully is
    /// 2.
    /// </summary>
    public enum PlantDocumentState
    {
        Open = 0,
        ClosedSuccesfully = 1,
        ClosedUnsuccessfully = 2,
        Deleted = 3,
        Locked = 4,
        // An archived revision of a document (017): a newer revision holds the head.
        Ended = 5,
        // A project converted from the legacy version (016), whose state is not known.
        NA = 6,
    }
}
