/*
 * Names the fields of contract_connections as constants: two identifier fields, a connection type,
 * the numbered ConnR, ConnS and ConnB series, three position fields and a note. Every value equals
 * its member name. AllFields builds a new list on each read and keeps the declared order among the
 * entries it holds.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_connections
    {
        public const string IDConnection = "IDConnection";
        /// <summary>
        /// The value "IDProduct" is also used by contract_boolean_connections, contract_attachments
        /// and offer_products, so one field string carries the product identifier across these
        /// classes.
        /// </summary>
        public const string IDProduct = "IDProduct";
        public const string ConnectionType = "ConnectionType";
        /// <summary>
        /// The numbered series build their values as prefix plus number: "ConnR" + 3 gives
        /// "ConnR3", the value of ConnR3. ConnR runs from 1 to 10, while ConnS and ConnB each run
        /// from 1 to 6.
        /// </summary>
        public const string ConnR1 = "ConnR1";
        public const string ConnR2 = "ConnR2";
        public const string ConnR3 = "ConnR3";
        public const string ConnR4 = "ConnR4";
        public const string ConnR5 = "ConnR5";
        public const string ConnR6 = "ConnR6";
        public const string ConnR7 = "ConnR7";
        public const string ConnR8 = "ConnR8";
        public const string ConnR9 = "ConnR9";
        public const string ConnR10 = "ConnR10";
        public const string ConnS1 = "ConnS1";
        public const string ConnS2 = "ConnS2";
        public const string ConnS3 = "ConnS3";
        public const string ConnS4 = "ConnS4";
        public const string ConnS5 = "ConnS5";
        public const string ConnS6 = "ConnS6";
        public const string ConnB1 = "ConnB1";
        public const string ConnB2 = "ConnB2";
        public const string ConnB3 = "ConnB3";
        public const string ConnB4 = "ConnB4";
        public const string ConnB5 = "ConnB5";
        public const string ConnB6 = "ConnB6";
        /// <summary>
        /// PosX, PosY and PosZ are three separate fields rather than one combined value, so a
        /// position is read or written as three entries.
        /// </summary>
        public const string PosX = "PosX";
        public const string PosY = "PosY";
        public const string PosZ = "PosZ";
        public const string ConnectionNote = "ConnectionNote";

        /// <summary>
        /// Because each read returns a new list, a caller may sort or trim it without changing what
        /// other callers receive.
        /// </summary>
        public static List<string> AllFields => new List<string>
                                                    {
                                                        IDConnection,
                                                        IDProduct,
                                                        ConnectionType,
                                                        ConnR1,
                                                        ConnR2,
                                                        ConnR3,
                                                        ConnR4,
                                                        ConnR5,
                                                        ConnR6,
                                                        ConnS1,
                                                        ConnS2,
                                                        ConnS3,
                                                        ConnS4,
                                                        ConnS5,
                                                        ConnS6,
                                                        PosX,
                                                        PosY,
                                                        PosZ,
                                                        ConnectionNote
                                                    };
    }
}
