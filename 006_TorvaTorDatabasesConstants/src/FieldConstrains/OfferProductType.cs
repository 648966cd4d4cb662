namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The numeric values are stored. Do not renumber existing members.
    /// </summary>
    public enum OfferProductType
    {
        Normal = 1,
        Alternative = 2,
        AlternativeSpecial = 3,
        Special = 4,
        Existing = 5,
        Optional = 6,
        NoPrintable = 7,
        AdditionalService = 8,
        Suggested = 9,
    }
}
