/*
 * Holds one service connection of a supplier product as a plain property bag behind
 * IConnectionEntity. Unlike the catalogue entities it has no DBTable or DBColumn attributes and
 * takes no provider, so whatever fills it maps the columns itself.
 */
namespace TorvaTor.Databases.Provider.Brands.Entities
{
    /// <summary>
    /// A service connection of a supplier's product, as its tbl_CODE_connections row holds it.
    /// </summary>
    public class TblSupplierConnectionsEntity : IConnectionEntity
    {
        public string ConnectionType { get; set; }

        /// <summary>
        /// Numeric slots 1 to 6; the text slots below use the same numbering.
        /// </summary>
        public double ConnR1 { get; set; }
        public double ConnR2 { get; set; }
        public double ConnR3 { get; set; }
        public double ConnR4 { get; set; }
        public double ConnR5 { get; set; }
        public double ConnR6 { get; set; }

        public string ConnS1 { get; set; }
        public string ConnS2 { get; set; }
        public string ConnS3 { get; set; }
        public string ConnS4 { get; set; }
        public string ConnS5 { get; set; }
        public string ConnS6 { get; set; }

        public double PosX { get; set; }
        public double PosY { get; set; }
        public double PosZ { get; set; }
        public bool AreCoordinatesHidden { get; set; }

        public string Note { get; set; }
    }
}
