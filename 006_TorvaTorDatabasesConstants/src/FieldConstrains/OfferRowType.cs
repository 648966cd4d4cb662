namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The values start at 1. These numbers are not shared with InvoiceRowType or OrderRowType.
    /// </summary>
    public enum OfferRowType
    {
        Zone = 1,
        Product = 2,
        Accessory = 3,
        Note = 4,
        SubTotal = 5,
        AdditionalService = 6,
        // The row kinds of 016 for legacy offer rows (legacy RowType 1, 3, 5, 7 and the rest).
        Normal = 7,
        Optional = 8,
        Description = 9,
        NewPage = 10,
        Title = 11,
    }
}
