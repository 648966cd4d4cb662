/*
 * Names the columns of a product connection record: its id, the owning product and connection
 * type, the numbered ConnR, ConnS and ConnB columns, an X/Y/Z position, a note and the
 * last-modification stamp. AllFields builds a new list on each access from the names written in
 * its initializer, in that order.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class order_connection
    {
        public const string IDConnection = "IDConnection";
        public const string IDProduct = "IDProduct";
        public const string ConnectionType = "ConnectionType";
        /// <summary>
        /// ConnR1 to ConnR10 are ten separate constants. Their numbering exists only in the text,
        /// so code that needs them as a group has to name each one.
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
        /// There is one position column per axis, and the three names differ only in their last
        /// letter.
        /// </summary>
        public const string PosX = "PosX";
        public const string PosY = "PosY";
        public const string PosZ = "PosZ";
        public const string ConnectionNote = "ConnectionNote";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Each get allocates a new List, so callers can change their copy freely. Reading it
        /// repeatedly in a loop repeats that allocation.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                // The entries are typed out by hand, so a name declared above appears in AllFields
                // only once it is also written here.
                return new List<string>(new string[]
                {
                    IDConnection, IDProduct, ConnectionType, ConnR1, ConnR2, ConnR3, ConnR4, ConnR5, ConnR6, ConnS1, ConnS2, ConnS3,
                    ConnS4, ConnS5, ConnS6, PosX, PosY, PosZ, ConnectionNote, DateLastModify, UserNameModify
                });
            }
        }
    }
}
