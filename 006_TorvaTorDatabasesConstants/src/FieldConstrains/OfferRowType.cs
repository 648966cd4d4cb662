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
    }
}
