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
        // The states of 016 for legacy offers (legacy OfferState 2, 3, 5 and the rest).
        Opportunity = 4,
        Lost = 5,
        InProgress = 6,
        Won = 7,
    }
}
