namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// Open is 0, which is the default value.
    /// </summary>
    public enum OfferState
    {
        Open = 0,
        ClosedUnsuccessfully = 1,
        ClosedSuccessfully = 2,
        Locked = 3,
    }
}
