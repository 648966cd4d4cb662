/*
 * Names the four columns of the connection constraint table, ConnType, Field, Value and
 * TextToShow, and returns them through AllFields as a new list in that order on each call.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_connection_constraints
    {
        public const string ConnType = "ConnType";
        public const string Field = "Field";
        public const string Value = "Value";
        public const string TextToShow = "TextToShow";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { ConnType, Field, Value, TextToShow }
                    );
            }
        }
    }
}
