namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// Odd values are markup and even values are margin; 1 to 4 start from the list price and 5 to
    /// 8 from the cost price.
    /// </summary>
    public enum SellSet
    {
        FromListPrice_Simple_Markup = 1,
        FromListPrice_Simple_Margin = 2,
        FromListPrice_ByCategories_Markup = 3,
        FromListPrice_ByCategories_Margin = 4,
        FromCostPrice_Simple_Markup = 5,
        FromCostPrice_Simple_Margin = 6,
        FromCostPrice_ByCategories_Markup = 7,
        FromCostPrice_ByCategories_Margin = 8,
        // The fallback of 016 for a legacy price list whose SellSet is none of the above.
        ManualIncreases1 = 9,
    }
}
