namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Field names of the tbl_code_accessory_families table.
    /// </summary>
    public static class tbl_code_accessory_families
    {
        /// <summary>
        /// Id della famiglia di accessori
        /// </summary>
        public const string IDFamily = "IDFamily";

        /// <summary>
        /// Id del prodotto a cui appartiene la famiglia di accessori
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Id della famiglia di accessori a cui questa famiglia è sottomessa
        /// </summary>
        public const string Family = "Family";

        /// <summary>
        /// Indica se questa riga è un accessorio nella famiglia di accessori (false) o se indica la polarità della famiglia di accessori (true)
        /// </summary>
        public const string Polarity = "Polarity";
    }
}
