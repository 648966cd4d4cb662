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
    }
}
