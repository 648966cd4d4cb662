/*
 * Names the ten columns of an additional-service label row, and AllFields lists them in
 * declaration order as a fresh list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System;
    using System.Collections.Generic;

    public static class dict_additionalServicesLabels
    {
        public const string Index = "Index";
        public const string Label = "Label";
        /// <summary>
        /// Cost and SellPrice each have their own currency column, declared right after them as
        /// CostCurrencyCode and SellCurrencyCode, rather than one shared currency column.
        /// </summary>
        public const string Cost = "Cost";
        public const string CostCurrencyCode = "CostCurrencyCode";
        public const string SellPrice = "SellPrice";
        public const string SellCurrencyCode = "SellCurrencyCode";
        public const string Separate = "Separate";
        public const string Type = "Type";
        public const string Hide = "Hide";
        public const string ToPrint = "ToPrint";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    Index,
                    Label, 
                    Cost, 
                    CostCurrencyCode, 
                    SellPrice, 
                    SellCurrencyCode, 
                    Separate, 
                    Type, 
                    Hide, 
                    ToPrint
                 };
            }
        }
    }
}
