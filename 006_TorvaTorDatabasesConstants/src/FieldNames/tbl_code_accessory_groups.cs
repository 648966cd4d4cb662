namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Field names of the tbl_code_accessory_groups table.
    /// </summary>
    public static class tbl_code_accessory_groups
    {
        /// <summary>
        /// Id del prodotto a cui appartiene il gruppo di accessori
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Nome identificativo del gruppo di accessori
        /// </summary>
        public const string GroupName = "GroupName";
    }
}
