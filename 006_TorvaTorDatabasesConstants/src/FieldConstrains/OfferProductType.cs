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
        // The product kinds of 016 for legacy offer rows (legacy ProductType 2 to 9).
        Accessory = 10,
        Additional = 11,
        AdditionalSum = 12,
        Addon = 13,
        KMatSum = 14,
        Service = 15,
        Slab = 16,
        SumRow = 17,
    }
}
