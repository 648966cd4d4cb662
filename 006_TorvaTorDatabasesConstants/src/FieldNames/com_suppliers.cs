/*
 * Declares fifty field-name strings for com_suppliers as constants and returns all fifty from
 * AllFields. Most are independent names, but the Cost and Sell names form four numbered blocks of
 * five, and six names begin with Sw. Several strings repeat those of com_pricelists,
 * com_location_annotations and com_project_plant, so a field shared across these classes has one
 * identical name. Because the values are const, they are embedded in any assembly compiled against
 * them, so a change here needs those assemblies rebuilt.
 */
using System.Collections.Generic;


namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_suppliers
    {
        public const string IDSupplier = "IDSupplier";

        /// <summary>
        /// SupplierCode is the same string as com_pricelists.SupplierCode.
        /// </summary>
        public const string SupplierCode = "SupplierCode";

        /// <summary>
        /// Same string as IDCompanyLocation in com_location_annotations and com_project_plant.
        /// </summary>
        public const string IDCompanyLocation = "IDCompanyLocation";

        /// <summary>
        /// Sequence and HoodSequence are separate strings, at indices 3 and 43 of AllFields.
        /// </summary>
        public const string Sequence = "Sequence";

        public const string SwLibrary = "SwLibrary";

        /// <summary>
        /// IDLanguageDefault differs from the IDLanguage string used elsewhere in this namespace.
        /// </summary>
        public const string IDLanguageDefault = "IDLanguageDefault";

        /// <summary>
        /// IDPriceListCostDefault and IDPriceListSellDefault are distinct from
        /// com_pricelists.IDPriceList; they sit at indices 8 and 9.
        /// </summary>
        public const string IDPriceListCostDefault = "IDPriceListCostDefault";

        public const string IDPriceListSellDefault = "IDPriceListSellDefault";

        public const string FixedPricelistIncrease = "FixedPricelistIncrease";

        /// <summary>
        /// In AllFields the index of a slot follows from its block: CostDisc n is at 10 + n,
        /// CostInc n at 15 + n, SellDisc n at 20 + n and SellInc n at 25 + n. For example, SellInc3
        /// is at 28 and CostDisc1 is at 11.
        /// </summary>
        public const string CostDisc1 = "CostDisc1";

        public const string CostDisc2 = "CostDisc2";

        public const string CostDisc3 = "CostDisc3";

        public const string CostDisc4 = "CostDisc4";

        public const string CostDisc5 = "CostDisc5";

        public const string CostInc1 = "CostInc1";

        public const string CostInc2 = "CostInc2";

        public const string CostInc3 = "CostInc3";

        public const string CostInc4 = "CostInc4";

        public const string CostInc5 = "CostInc5";

        public const string SellDisc1 = "SellDisc1";

        public const string SellDisc2 = "SellDisc2";

        public const string SellDisc3 = "SellDisc3";

        public const string SellDisc4 = "SellDisc4";

        public const string SellDisc5 = "SellDisc5";

        public const string SellInc1 = "SellInc1";

        public const string SellInc2 = "SellInc2";

        public const string SellInc3 = "SellInc3";

        public const string SellInc4 = "SellInc4";

        public const string SellInc5 = "SellInc5";

        /// <summary>
        /// SwFloorGrate, SwShelfs and SwHoods take indices 31 to 33, while SwAir and SwColdRoom
        /// take 5 and 6, next to SwLibrary at 4.
        /// </summary>
        public const string SwFloorGrate = "SwFloorGrate";

        public const string SwShelfs = "SwShelfs";

        public const string SwHoods = "SwHoods";

        public const string SwAir = "SwAir";

        public const string SwColdRoom = "SwColdRoom";

        /// <summary>
        /// ISUser is the same string as com_pricelists.ISUser.
        /// </summary>
        public const string ISUser = "ISUser";

        public const string Producer = "Producer";

        /// <summary>
        /// CostSet and SellSet are single names outside the numbered Cost and Sell blocks, at
        /// indices 36 and 37.
        /// </summary>
        public const string CostSet = "CostSet";

        public const string SellSet = "SellSet";

        /// <summary>
        /// OrderType differs from the IDOrderType string in com_orders.
        /// </summary>
        public const string OrderType = "OrderType";

        public const string OrderEmail = "OrderEmail";

        public const string OrderFax = "OrderFax";

        public const string SupplierTags = "SupplierTags";

        public const string SupplierCorporateName = "SupplierCorporateName";

        public const string HoodSequence = "HoodSequence";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// PricelistHashCode, LockTime, IDLocationReseller and SupplierLevel occupy indices 44 to
        /// 47, leaving DateLastModify at 48 and UserNameModify at 49.
        /// </summary>
        public const string PricelistHashCode = "PricelistHashCode";

        public const string LockTime = "LockTime";

        public const string IDLocationReseller = "IDLocationReseller";

        /// <summary>
        /// Indicates if the supplier is the main supplier of the database or another one.
        /// </summary>
        public const string SupplierLevel = "SupplierLevel";

        /// <summary>
        /// A new list is built on each call. Its order differs from the declarations: SwAir and
        /// SwColdRoom come right after SwLibrary, ahead of IDLanguageDefault, while SwFloorGrate,
        /// SwShelfs and SwHoods follow the SellInc slots. The cost and sell slots run in blocks of
        /// 1 to 5: discounts first, then increases. PricelistHashCode, LockTime, IDLocationReseller
        /// and SupplierLevel come just before the audit columns. Any consumer that reads or writes
        /// values by position must follow this order exactly.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDSupplier,
                            SupplierCode,
                            IDCompanyLocation,
                            Sequence,
                            SwLibrary,
                            SwAir,
                            SwColdRoom,
                            IDLanguageDefault,
                            IDPriceListCostDefault,
                            IDPriceListSellDefault,
                            FixedPricelistIncrease,
                            CostDisc1,
                            CostDisc2,
                            CostDisc3,
                            CostDisc4,
                            CostDisc5,
                            CostInc1,
                            CostInc2,
                            CostInc3,
                            CostInc4,
                            CostInc5,
                            SellDisc1,
                            SellDisc2,
                            SellDisc3,
                            SellDisc4,
                            SellDisc5,
                            SellInc1,
                            SellInc2,
                            SellInc3,
                            SellInc4,
                            SellInc5,
                            SwFloorGrate,
                            SwShelfs,
                            SwHoods,
                            ISUser,
                            Producer,
                            CostSet,
                            SellSet,
                            OrderType,
                            OrderEmail,
                            OrderFax,
                            SupplierTags,
                            SupplierCorporateName,
                            HoodSequence,
                            PricelistHashCode,
                            LockTime,
                            IDLocationReseller,
                            SupplierLevel,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
