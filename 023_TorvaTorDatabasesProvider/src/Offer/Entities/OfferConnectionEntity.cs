/*
 * Binds rows of the offer file's connection table to properties through DBColumn attributes.
 * OfferSchema registers the table with the identity flag on and derives the column types from
 * these property types.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// A service connection of an offer row.
    /// </summary>
    [DBTable(TableNames.offer_connection, InOfferFile = true)]
    internal class OfferConnectionEntity : EntityWithID
    {
        public OfferConnectionEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// A long, which OfferSchema.TypeOf turns into an Integer column.
        /// </summary>
        [DBColumn(offer_connection.IDProduct)]
        public long IdProduct { get; set; }

        [DBColumn(offer_connection.ConnectionType)]
        public string ConnectionType { get; set; }

        /// <summary>
        /// ConnR1 to ConnR6 are six doubles, each typed Double in the offer schema.
        /// </summary>
        [DBColumn(offer_connection.ConnR1)]
        public double ConnR1 { get; set; }

        [DBColumn(offer_connection.ConnR2)]
        public double ConnR2 { get; set; }

        [DBColumn(offer_connection.ConnR3)]
        public double ConnR3 { get; set; }

        [DBColumn(offer_connection.ConnR4)]
        public double ConnR4 { get; set; }

        [DBColumn(offer_connection.ConnR5)]
        public double ConnR5 { get; set; }

        [DBColumn(offer_connection.ConnR6)]
        public double ConnR6 { get; set; }

        /// <summary>
        /// ConnS1 to ConnS6 are strings, which OfferSchema leaves out of its type list because
        /// TypeOf returns Text for them.
        /// </summary>
        [DBColumn(offer_connection.ConnS1)]
        public string ConnS1 { get; set; }

        [DBColumn(offer_connection.ConnS2)]
        public string ConnS2 { get; set; }

        [DBColumn(offer_connection.ConnS3)]
        public string ConnS3 { get; set; }

        [DBColumn(offer_connection.ConnS4)]
        public string ConnS4 { get; set; }

        [DBColumn(offer_connection.ConnS5)]
        public string ConnS5 { get; set; }

        [DBColumn(offer_connection.ConnS6)]
        public string ConnS6 { get; set; }

        /// <summary>
        /// PosX, PosY and PosZ are doubles and get Double columns, like the ConnR values.
        /// </summary>
        [DBColumn(offer_connection.PosX)]
        public double PosX { get; set; }

        [DBColumn(offer_connection.PosY)]
        public double PosY { get; set; }

        [DBColumn(offer_connection.PosZ)]
        public double PosZ { get; set; }

        /// <summary>
        /// The property is Note while the bound column is ConnectionNote; the attribute alone
        /// decides which column is used.
        /// </summary>
        [DBColumn(offer_connection.ConnectionNote)]
        public string Note { get; set; }
    }
}
