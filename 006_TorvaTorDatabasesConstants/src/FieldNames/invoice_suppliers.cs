namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Denominazioni dei campi della tabella fornitori.
    /// </summary>
    public static class invoice_suppliers
    {
        /// <summary>
        /// Campo contenente il nome del fornitore.
        /// </summary>
        public const string Supplier = "SupplierCorporateName1";

        /// <summary>
        /// Campo contenente il nome del produttore fornito dal fornitore.
        /// </summary>
        public const string Producer = "Producer";

        /// <summary>
        /// Campo contenente la descrizione del listino di costo.
        /// </summary>
        public const string CostPriceListDescr = "CostPriceListDescr";

        /// <summary>
        /// Campo contenente la descrizione del listino di vendita.
        /// </summary>
        public const string SellPriceListDescr = "SellPriceListDescr";

        /// <summary>
        /// Campo contenente l'indicazione se gli sconti sul listino di vendita sono dati come coefficiente o come somma.
        /// </summary>
        public const string SellIncreaseAsCoefficient = "SellIncreaseAsCoefficient";

        /// <summary>
        /// Campo contenente l'indicazione se gli sconti sul listino di costo sono dati come coefficiente o come somma.
        /// </summary>
        public const string CostDiscountAsCoefficient = "CostDiscountAsCoefficient";

        /// <summary>
        /// Campo contenente l'indicazione se le maggiorazioni sul listino di costo sono incrementali o scalari.
        /// </summary>
        public const string CostTaxesAreIncremental = "CostTaxesAreIncremental";

        /// <summary>
        /// Campo contenente l'indicazione se la maggiorazione fissa è indicata su base listino o su base prezzo.
        /// </summary>
        public const string FixedPricelistIncrease = "FixedPricelistIncrease";

        /// <summary>
        /// Campi contenenti gli sconti/sovrasconti successivi da applicare sul prezzo di costo
        /// </summary>
        public const string CostDisc1 = "CostDisc1";
        /// <summary>
        /// This set matches contract_suppliers and order_suppliers name for name; keep the three in
        /// step.
        /// </summary>
        public const string CostDisc2 = "CostDisc2";
        public const string CostDisc3 = "CostDisc3";
        public const string CostDisc4 = "CostDisc4";
        public const string CostDisc5 = "CostDisc5";
        /// <summary>
        /// The cost increases are in CostInc1 to CostInc5.
        /// </summary>
        public const string CostInc1 = "CostInc1";
        public const string CostInc2 = "CostInc2";
        public const string CostInc3 = "CostInc3";
        public const string CostInc4 = "CostInc4";
        public const string CostInc5 = "CostInc5";

        /// <summary>
        /// Campi contenenti gli sconti/sovrasconti successivi da applicare sul prezzo di vendita
        /// </summary>
        public const string SellDisc1 = "SellDisc1";
        /// <summary>
        /// These columns parallel the cost discounts, on the sell side.
        /// </summary>
        public const string SellDisc2 = "SellDisc2";
        public const string SellDisc3 = "SellDisc3";
        public const string SellDisc4 = "SellDisc4";
        public const string SellDisc5 = "SellDisc5";
        /// <summary>
        /// The sell increases are in SellInc1 to SellInc5.
        /// </summary>
        public const string SellInc1 = "SellInc1";
        public const string SellInc2 = "SellInc2";
        public const string SellInc3 = "SellInc3";
        public const string SellInc4 = "SellInc4";
        public const string SellInc5 = "SellInc5";

        /// <summary>
        /// Campo contenente il sistema di calcolo del prezzo di costo per i listini provenienti dai fornitori.
        /// </summary>
        public const string CostSet = "CostSet";

        /// <summary>
        /// Campo contenente il sistema di calcolo del prezzo di vendita per i listini provenienti dai fornitori.
        /// </summary>
        public const string SellSet = "SellSet";

        /// <summary>
        /// Campo contenente la tipo di ordinativo verso il fornitore.
        /// </summary>
        public const string OrderType = "OrderType";

        /// <summary>
        /// Campo contenente il testo da inviare in caso di ordinativo telematico.
        /// </summary>
        public const string OrderText = "OrderText";

        /// <summary>
        /// Campo contenente il numero di fax da invare in caso di ordinativo via fax.
        /// </summary>
        public const string OrderFax = "OrderFax";

        /// <summary>
        /// Campo contenente l'indirizzo email da invare in caso di ordinativo telematico.
        /// </summary>
        public const string OrderEmail = "OrderEmail";

        /// <summary>
        /// Campo contenente il moltiplicatore da applicare sui prezzi di vendita per i listini provenienti dai fornitori.
        /// </summary>
        public const string SellKFactor = "SellKFactor";

        /// <summary>
        /// Campo contenente il moltiplicatore da applicare sui prezzi di costo per i listini provenienti dai fornitori.
        /// </summary>
        public const string CostKFactor = "CostKFactor";
    }
}
