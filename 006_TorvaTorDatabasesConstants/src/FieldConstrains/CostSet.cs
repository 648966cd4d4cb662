namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The value is stored in the CostSet column of the supplier tables.
    /// </summary>
    public enum CostSet
    {
        CostList_File = 1,
        ListPrice_PlusDiscount = 2,
        ListPrice_PlusDiscountByCategories = 3,
        // The fallback of 016 for a legacy price list whose CostSet is none of the above.
        ManualDiscounts1 = 4,
    }
}
