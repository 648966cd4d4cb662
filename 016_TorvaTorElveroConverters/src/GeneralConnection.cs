/*
 * Converts an equipment connection between three forms: a tab-separated text record of "KEY=value"
 * fields that starts with a "[TYPE_n]" header, a set of database slots (six numeric ConnR and six
 * text ConnS values), and nine positional display strings, Conn1 to Conn9. Every constructor
 * funnels into one of two initializers. initializeFromCAD fills the slots from the display
 * strings, and initializeFromDb fills the display strings from the slots; each picks its layout by
 * ConnectionType. The two switches mirror each other type by type, so a mapping changed in one
 * must be changed in the other or values will not survive a round trip. CreateConnectionString
 * writes the text record that the string constructor parses back, and ToDataRow exposes the values
 * as a DataRow whose column names the DataRow constructor reads. Electric volt and frequency
 * values and the gas type are stored as numeric codes and translated through the local provider's
 * connection constraints.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Brands.Entities;
using System;
using System.Data;
using System.Globalization;
using System.Linq;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// There is no parameterless constructor. Each constructor sets ConnectionType, the display
    /// strings and the database slots together, except that initializeFromDb leaves Conn1 to Conn8
    /// untouched for a type it does not recognize.
    /// </summary>
    public class GeneralConnection
    {
        /// <summary>
        /// Builds a throwaway table on every call and returns a row created by NewRow, which does
        /// not add the row to that table. Columns given only by name are string columns; the paired
        /// entries are typed double or bool. Several columns are aliases filled from one property,
        /// so a reader looking up any of the names gets the same value. Height and Z are separate
        /// columns, but both initializers set them to the same number.
        /// </summary>
        public DataRow ToDataRow()
        {
            DataRow r = new DataTable
            {
                Columns =
                {
                    "Conn1","Conn2","Conn3","Conn4","Conn5","Conn6","Conn7","Conn8","Conn9",
                    {"ConnR1", typeof(double)},
                    {"ConnR2", typeof(double)},
                    {"ConnR3", typeof(double)},
                    {"ConnR4", typeof(double)},
                    {"ConnR5", typeof(double)},
                    {"ConnR6", typeof(double)},
                    "ConnS1","ConnS2","ConnS3","ConnS4","ConnS5","ConnS6",
                    "ConnectionType","ConnType","Type",
                    {"Height", typeof(double)},
                    "Image","Note",
                    {"X", typeof(double)}, {"Y", typeof(double)}, {"Z", typeof(double)},
                    {"PosX", typeof(double)}, {"PosY", typeof(double)}, {"PosZ", typeof(double)},
                    {"HideCoordinates", typeof(bool)}, {"AreCoordinatesHidden", typeof(bool)}

                }

            }.NewRow();
            // The display strings are copied as they stand; the labels CreateConnectionString adds
            // are not part of them.
            r["Conn1"] = Conn1;
            r["Conn2"] = Conn2;
            r["Conn3"] = Conn3;
            r["Conn4"] = Conn4;
            r["Conn5"] = Conn5;
            r["Conn6"] = Conn6;
            r["Conn7"] = Conn7;
            r["Conn8"] = Conn8;
            r["Conn9"] = Conn9;
            r["ConnR1"] = ConnR1;
            r["ConnR2"] = ConnR2;
            r["ConnR3"] = ConnR3;
            r["ConnR4"] = ConnR4;
            r["ConnR5"] = ConnR5;
            r["ConnR6"] = ConnR6;
            r["ConnS1"] = ConnS1;
            r["ConnS2"] = ConnS2;
            r["ConnS3"] = ConnS3;
            r["ConnS4"] = ConnS4;
            r["ConnS5"] = ConnS5;
            r["ConnS6"] = ConnS6;
            r["ConnectionType"] = ConnectionType;
            // ConnType and Type repeat ConnectionType, so all three names give the same text.
            r["ConnType"] = ConnectionType;
            r["Type"] = ConnectionType;
            r["Height"] = Height;
            r["Image"] = Image;
            r["Note"] = Note;
            r["X"] = X;
            r["Y"] = Y;
            r["Z"] = Z;
            // PosX, PosY and PosZ repeat X, Y and Z. These, together with ConnectionType,
            // ConnR1-6, ConnS1-6 and Note, are the column names the DataRow constructor reads
            // back.
            r["PosX"] = X;
            r["PosY"] = Y;
            r["PosZ"] = Z;
            // Both flag columns carry HideCoordinates, but the DataRow constructor does not read
            // them. It treats coordinates as hidden only when PosX and PosY are null or DBNull,
            // and this method always writes numbers there, so a row from here reads back as not
            // hidden.
            r["HideCoordinates"] = HideCoordinates;
            r["AreCoordinatesHidden"] = HideCoordinates;

            return r;
        }

        /// <summary>
        /// Conn1 to Conn9 are the nine positional display values of the text record. Their setters
        /// are private, so only the initializers in this class change them.
        /// </summary>
        public string Conn1 { get; private set; }
        public string Conn2 { get; private set; }
        public string Conn3 { get; private set; }
        public string Conn4 { get; private set; }
        public string Conn5 { get; private set; }
        public string Conn6 { get; private set; }
        public string Conn7 { get; private set; }
        public string Conn8 { get; private set; }
        public string Conn9 { get; private set; }
        /// <summary>
        /// Selects the slot layout in both mapping switches and the header written by
        /// CreateConnectionString. Each initializer rewrites "SW" in any case to "CSW", but the
        /// public setter does not.
        /// </summary>
        public string ConnectionType { get; set; }
        /// <summary>
        /// Height and Z hold the same number after either initializer. CreateConnectionString
        /// writes Height, while ToDataRow's Z and PosZ columns come from Z.
        /// </summary>
        public double Height { get; set; }
        public string Image { get; set; }
        public string Note { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        /// <summary>
        /// ConnS1 to ConnS6 and ConnR1 to ConnR6 are the database slots, and which slot holds what
        /// depends on ConnectionType. ConnS5 carries Conn9 for every type. ConnS3, ConnS4 and
        /// ConnS6 are left empty by initializeFromCAD and are only filled when read from a database
        /// source.
        /// </summary>
        public string ConnS1 { get; set; }
        public string ConnS2 { get; set; }
        public string ConnS3 { get; set; }
        public string ConnS4 { get; set; }
        public string ConnS5 { get; set; }
        public string ConnS6 { get; set; }
        /// <summary>
        /// initializeFromCAD resets these to 0 before mapping, so slots a type does not use read as
        /// 0 afterwards.
        /// </summary>
        public double ConnR1 { get; set; }
        public double ConnR2 { get; set; }
        public double ConnR3 { get; set; }
        public double ConnR4 { get; set; }
        public double ConnR5 { get; set; }
        public double ConnR6 { get; set; }
        /// <summary>
        /// When true, CreateConnectionString writes POSX, POSY and POSZ with empty values, which is
        /// how the text parser recognizes hidden coordinates on the way back.
        /// </summary>
        public bool HideCoordinates { get; set; }

        /// <summary>
        /// Strips a "KEY=" prefix. "POWER=3.5" gives "3.5", a bare "3.5" gives "3.5", and "POWER="
        /// gives an empty string. Only the piece between the first and second '=' is kept, so
        /// "NOTE=a=b" gives "a", and a value containing '=' does not come back intact from
        /// CreateConnectionString's output.
        /// </summary>
        private string getValueConnectionField(string valueConnectionField)
        {
            string valueConn = string.Empty;

            string[] connField = valueConnectionField.Split('=');

            // More than one piece means a '=' was present. The key before it is discarded whatever
            // its text, so parsing depends on field position, not on key names.
            if (connField.Length > 1)
            {
                valueConn = connField[1];
            }
            else
            {
                valueConn = connField[0];
            }

            return valueConn;
        }

        /// <summary>
        /// Reads a tab-split record by position. Index 0 is the header, 1 to 9 are the display
        /// values, 10 the height, 11 the image, 12 the note, and 13 and 14 are X and Y. Anything
        /// past index 14 is ignored, including the POSZ field that CreateConnectionString writes at
        /// 15. The parsed strings then go to the value-based initializer, which fills the database
        /// slots.
        /// </summary>
        private void initializeFromCAD(string[] singleConnectionSplitted)
        {
            // Short records are padded to 15 entries by inserting blanks after the first eight
            // fields, which keeps the trailing fields aligned to the end. With 13 fields, 0-7 are
            // copied, two blanks go to 8 and 9 (Conn8 and Conn9), and 8-12 shift to 10-14 (height,
            // image, note, X, Y). The padding copies eight leading fields, so it expects at least
            // that many.
            if (singleConnectionSplitted.Length < 15)
            {
                string[] singleConnectionSplittedExtended = new string[15];
                // Any exception during the copy is swallowed. The extended array still replaces
                // the input afterwards, with any uncopied entries left null.
                try
                {
                    int j = 0;
                    for (int i = 0; i < 8; i++)
                    {
                        singleConnectionSplittedExtended[j++] = singleConnectionSplitted[i];
                    }

                    // The blank count is 15 minus the original length, so with all copies done the
                    // new array is filled exactly to its 15 entries.
                    for (int i = 0; i < (15 - singleConnectionSplitted.Length); i++)
                    {
                        singleConnectionSplittedExtended[j++] = "";
                    }

                    for (int i = 8; i < singleConnectionSplitted.Length; i++)
                    {
                        singleConnectionSplittedExtended[j++] = singleConnectionSplitted[i];
                    }
                }
                catch { }
                singleConnectionSplitted = singleConnectionSplittedExtended;
            }

            // Takes the type from the header: brackets are removed, then the text before the first
            // '_' is used, so "[HW_3]" gives "HW". A header without '_' is used whole.
            ConnectionType = singleConnectionSplitted[0].Replace("[", "").Replace("]", "").Split('_')[0];
            if (ConnectionType.Equals("SW", StringComparison.OrdinalIgnoreCase))
                ConnectionType = "CSW";

            // Each field passes through getValueConnectionField, so "POWER=3.5" stores "3.5" in
            // Conn1.
            Conn1 = getValueConnectionField(singleConnectionSplitted[1]);
            Conn2 = getValueConnectionField(singleConnectionSplitted[2]);
            Conn3 = getValueConnectionField(singleConnectionSplitted[3]);
            Conn4 = getValueConnectionField(singleConnectionSplitted[4]);
            Conn5 = getValueConnectionField(singleConnectionSplitted[5]);
            Conn6 = getValueConnectionField(singleConnectionSplitted[6]);
            Conn7 = getValueConnectionField(singleConnectionSplitted[7]);
            Conn8 = getValueConnectionField(singleConnectionSplitted[8]);
            Conn9 = getValueConnectionField(singleConnectionSplitted[9]);
            // Index 10 is the height. It becomes Z here and is passed on as the height argument,
            // which sets both Height and Z.
            Z = getValueConnectionField(singleConnectionSplitted[10]).ToDouble();
            Image = getValueConnectionField(singleConnectionSplitted[11]);
            Note = getValueConnectionField(singleConnectionSplitted[12]);
            X = getValueConnectionField(singleConnectionSplitted[13]).ToDouble();
            Y = getValueConnectionField(singleConnectionSplitted[14]).ToDouble();

            // The last argument marks coordinates as hidden only when both the X and Y fields are
            // empty or whitespace after their key is stripped, which is what
            // CreateConnectionString writes for a hidden connection. A blank Z field is not
            // checked.
            initializeFromCAD(ConnectionType, Conn1, Conn2, Conn3, Conn4, Conn5, Conn6, Conn7, Conn8, Conn9, Z, Image, Note, X, Y, 
                            string.IsNullOrWhiteSpace(getValueConnectionField(singleConnectionSplitted[13])) && string.IsNullOrWhiteSpace(getValueConnectionField(singleConnectionSplitted[14])));
        }

        /// <summary>
        /// Accepts one record in the layout CreateConnectionString writes, optionally wrapped in
        /// parentheses. TrimStart and TrimEnd remove every leading '(' and trailing ')', and the
        /// rest is split on tabs.
        /// </summary>
        public GeneralConnection(string singleConnectionString)
        {
            string connectionNoBrackets = singleConnectionString.TrimStart('(').TrimEnd(')');
            string[] singleConnectionSplitted = connectionNoBrackets.Split('\t');
            initializeFromCAD(singleConnectionSplitted);
        }

        /// <summary>
        /// Takes a record already split into fields, in the same positional layout as the string
        /// constructor.
        /// </summary>
        public GeneralConnection(string[] singleConnectionSplitted)
        {
            initializeFromCAD(singleConnectionSplitted);
        }

        /// <summary>
        /// Takes the display values directly. The height argument sets both Height and Z, and the
        /// slots are derived from the values by type.
        /// </summary>
        public GeneralConnection(string connectionType, string conn1, string conn2, string conn3, string conn4, string conn5, string conn6, string conn7, string conn8, string conn9,
                            double height, string image, string note, double x, double y, bool hideCoordinates)
        {
            initializeFromCAD(connectionType, conn1, conn2, conn3, conn4, conn5, conn6, conn7, conn8, conn9, height, image, note,
                            x, y, hideCoordinates);
        }

        /// <summary>
        /// Builds from a supplier connection record and keeps its note.
        /// </summary>
        public GeneralConnection(TblSupplierConnectionsEntity connection)
        {
            initializeFromDb(connection.ConnectionType, 
                        connection.ConnR1, connection.ConnR2, connection.ConnR3, connection.ConnR4, connection.ConnR5, connection.ConnR6, 
                        connection.ConnS1, connection.ConnS2, connection.ConnS3, connection.ConnS4, connection.ConnS5, connection.ConnS6, 
                        connection.PosX, connection.PosY, connection.PosZ, connection.AreCoordinatesHidden, connection.Note);
        }

        /// <summary>
        /// Builds from any connection entity. The interface supplies no note here, so Note is
        /// empty.
        /// </summary>
        public GeneralConnection(IConnectionEntity connection)
        {
            initializeFromDb(connection.ConnectionType,
                        connection.ConnR1, connection.ConnR2, connection.ConnR3, connection.ConnR4, connection.ConnR5, connection.ConnR6,
                        connection.ConnS1, connection.ConnS2, connection.ConnS3, connection.ConnS4, connection.ConnS5, connection.ConnS6,
                        connection.PosX, connection.PosY, connection.PosZ, connection.AreCoordinatesHidden, string.Empty);
        }

        /// <summary>
        /// Copies the database slots and positions, then rebuilds the nine display strings
        /// according to ConnectionType. ConnectionType must not be null, because Equals is called
        /// on it. Numbers are formatted with the invariant culture, so 2.5 becomes "2.5" in every
        /// locale.
        /// </summary>
        private void initializeFromDb(string connectionType, double connR1, double connR2, double connR3, double connR4, double connR5, double connR6,
                                    string connS1, string connS2, string connS3, string connS4, string connS5, string connS6,
                                    double posX, double posY, double posZ,  bool areCoordinatesHidden, string note)
        {

            ConnectionType = connectionType;

            // some sources send "SW" instead of the "CSW" connection type
            if (ConnectionType.Equals("SW", StringComparison.OrdinalIgnoreCase))
                ConnectionType = "CSW";

            // posZ feeds both Height and Z. Image has no database slot, so it is always empty
            // after this path.
            Height = posZ;
            Image = string.Empty;
            Note = note;
            X = posX;
            Y = posY;
            Z = posZ;
            ConnS1 = connS1;
            ConnS2 = connS2;
            ConnS3 = connS3;
            ConnS4 = connS4;
            ConnS5 = connS5;
            ConnS6 = connS6;
            ConnR1 = connR1;
            ConnR2 = connR2;
            ConnR3 = connR3;
            ConnR4 = connR4;
            ConnR5 = connR5;
            ConnR6 = connR6;
            HideCoordinates = areCoordinatesHidden;


            // Each case is the inverse of the matching case in initializeFromCAD. For "G", Conn1
            // comes from R1, Conn2 from S1, Conn3-6 from R2-R5, Conn7 is the gas type decoded from
            // S2, and Conn8 comes from R6. Keep both switches in step.
            switch (ConnectionType)
            {
                case "E":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    // The volt and frequency codes are truncated to int before lookup, so a stored
                    // 2.9 is looked up as 2. An unmatched code yields "220" or "50/60".
                    Conn2 = ConvertVoltDBValueToReadableValue(DefaultProviders.LocalProvider, (int)connR2);
                    Conn3 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn4 = ConvertFrequencyDBValueToReadableValue(DefaultProviders.LocalProvider, (int)connR4);
                    Conn5 = ConnS1;
                    Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;

                case "G":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = ConnS1;
                    Conn3 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn4 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn5 = ConnR4.ToString(CultureInfo.InvariantCulture);
                    Conn6 = ConnR5.ToString(CultureInfo.InvariantCulture);
                    // ConnS2 holds the gas type code as text. It is parsed to int and decoded,
                    // with "GPL" returned when no constraint matches.
                    Conn7 = ConvertGastypeDBValueToReadableValue(DefaultProviders.LocalProvider, ConnS2.ToInt());
                    Conn8 = ConnR6.ToString(CultureInfo.InvariantCulture);
                    Conn9 = "";
                    break;

                case "CA":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = ConnS1;
                    Conn3 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn4 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn5 = ConnR4.ToString(CultureInfo.InvariantCulture);
                    Conn6 = ConnR5.ToString(CultureInfo.InvariantCulture);
                    Conn7 = Conn8 = Conn9 = "";
                    break;

                case "C":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = ConnS1;
                    Conn3 = Conn4 = Conn5 = Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;

                // CLI uses its own layout: Conn7 and Conn8 come from R1 and R2, Conn3 from R3, and
                // Conn6 from ConnS2. Conn9 is not set here because the line after the switch sets
                // it for every type.
                case "CLI":
                    Conn2 = ConnS1;
                    Conn3 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn6 = ConnS2;
                    Conn7 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn8 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn1 = Conn4 = Conn5 = "";
                    break;

                case "CLO":
                    Conn1 = "";
                    Conn2 = ConnS1;
                    Conn3 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn4 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn5 = ConnR4.ToString(CultureInfo.InvariantCulture);
                    Conn6 = ConnR5.ToString(CultureInfo.InvariantCulture);
                    Conn7 = Conn8 = Conn9 = "";
                    break;

                case "D":
                    Conn2 = ConnS1;
                    Conn1 = Conn3 = Conn4 = Conn5 = Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;

                case "HE":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn3 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn4 = Conn5 = Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;

                // The water types share one layout that leaves Conn1 empty and starts the numbers
                // at R2. An "SW" input reaches this case because it was rewritten to "CSW" above.
                case "HSW":
                case "HW":
                case "CSW":
                case "CW":
                    Conn1 = "";
                    Conn2 = ConnS1;
                    Conn3 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn4 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn5 = ConnR4.ToString(CultureInfo.InvariantCulture);
                    Conn6 = ConnR5.ToString(CultureInfo.InvariantCulture);
                    Conn7 = Conn8 = Conn9 = "";
                    break;

                case "S":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = ConnS1;
                    Conn3 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn4 = ConnR3.ToString(CultureInfo.InvariantCulture);
                    Conn5 = ConnR4.ToString(CultureInfo.InvariantCulture);
                    Conn6 = ConnR5.ToString(CultureInfo.InvariantCulture);
                    Conn7 = Conn8 = Conn9 = "";
                    break;

                case "V":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = Conn3 = Conn4 = Conn5 = Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;

                case "SF":
                    Conn2 = ConnS1;
                    Conn1 = Conn3 = Conn4 = Conn5 = Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;

                case "B":
                    Conn1 = ConnR1.ToString(CultureInfo.InvariantCulture);
                    Conn2 = ConnR2.ToString(CultureInfo.InvariantCulture);
                    Conn3 = Conn4 = Conn5 = Conn6 = Conn7 = Conn8 = Conn9 = "";
                    break;
            }
            // Runs after the switch for every type and overwrites any Conn9 a case set, so Conn9
            // always equals ConnS5. This mirrors the last step of initializeFromCAD.
            Conn9 = ConnS5;

        }

        /// <summary>
        /// Stores the display values and derives the database slots from them. The SW check uses
        /// "SW".Equals, which returns false for a null type rather than throwing. A null or unknown
        /// type then matches no case, and only ConnS5 gets a value.
        /// </summary>
        private void initializeFromCAD(string connectionType, string conn1, string conn2, string conn3, string conn4, string conn5, string conn6, string conn7, string conn8, string conn9,
                            double height, string image, string note, double x, double y, bool hideCoordinates)
        {
            X = x;
            Y = y;
            Z = height;

            // All slots are cleared first, so each type fills only the slots it uses and the
            // others never keep values from an earlier state.
            ConnR1 = ConnR2 = ConnR3 = ConnR4 = ConnR5 = ConnR6 = 0;

            ConnS1 = ConnS2 = ConnS3 = ConnS4 = ConnS5 = ConnS6 = "";

            Image = image;
            Height = height;
            Note = note;
            HideCoordinates = hideCoordinates;

            ConnectionType = connectionType;
            
            if ("SW".Equals(ConnectionType, StringComparison.OrdinalIgnoreCase))
                ConnectionType = "CSW";

            Conn1 = conn1;
            Conn2 = conn2;
            Conn3 = conn3;
            Conn4 = conn4;
            Conn5 = conn5;
            Conn6 = conn6;
            Conn7 = conn7;
            Conn8 = conn8;
            Conn9 = conn9;


            // This switch tests the normalized ConnectionType, so an "SW" input follows the CSW
            // branch.
            switch (ConnectionType)
            {
                // The volt and frequency display texts become numeric codes through the provider's
                // constraints. An unmatched volt falls back to 2; frequency tries a "50/60" rule
                // before falling back to 1.
                case "E":
                    double voltageDBValue = ConvertVoltReadableValueToDBValue(DefaultProviders.LocalProvider, conn2);
                    double frequencyDBValue = ConvertFrequencyReadableValueToDBValue(DefaultProviders.LocalProvider, conn4);

                    ConnR1 = conn1.ToDouble();
                    ConnR2 = voltageDBValue;
                    ConnR3 = conn3.ToDouble();
                    ConnR4 = frequencyDBValue;
                    ConnS1 = conn5;
                    break;

                // The gas type text becomes a code stored as invariant text in ConnS2, where
                // initializeFromDb reads it back with ToInt. An unmatched type stores "1".
                case "G":
                    double gastypeDBValue = ConvertGastypeReadableValueToDBValue(DefaultProviders.LocalProvider, conn7);                   

                    ConnR1 = conn1.ToDouble();
                    ConnS1 = conn2;
                    ConnR2 = conn3.ToDouble();
                    ConnR3 = conn4.ToDouble();
                    ConnR4 = conn5.ToDouble();
                    ConnR5 = conn6.ToDouble();
                    ConnS2 = gastypeDBValue.ToString(CultureInfo.InvariantCulture);
                    ConnR6 = conn8.ToDouble();
                    break;

                // D and SF carry only the Conn2 value, written under DIAMETER by
                // CreateConnectionString.
                case "D":
                case "SF":
                    ConnS1 = conn2;
                    break;

                case "S":
                case "CA":
                    ConnR1 = conn1.ToDouble();
                    ConnS1 = conn2;
                    ConnR2 = conn3.ToDouble();
                    ConnR3 = conn4.ToDouble();
                    ConnR4 = conn5.ToDouble();
                    ConnR5 = conn6.ToDouble();
                    break;

                // The water types do not store conn1, and initializeFromDb returns Conn1 as empty
                // for them, so a value there does not survive a round trip.
                case "HW":
                case "CW":
                case "CSW":
                case "HSW":
                    ConnS1 = conn2;
                    ConnR2 = conn3.ToDouble();
                    ConnR3 = conn4.ToDouble();
                    ConnR4 = conn5.ToDouble();
                    ConnR5 = conn6.ToDouble();
                    break;

                case "C":
                    ConnR1 = conn1.ToDouble();
                    ConnS1 = conn2;
                    break;

                // Mirrors the CLI case of initializeFromDb: conn7 and conn8 go to R1 and R2, conn3
                // to R3, and conn6 to ConnS2.
                case "CLI":
                    ConnS1 = conn2;
                    ConnR1 = conn7.ToDouble();
                    ConnR2 = conn8.ToDouble();
                    ConnR3 = conn3.ToDouble();
                    ConnS2 = conn6;
                    break;

                case "CLO":
                    ConnS1 = conn2;
                    ConnR2 = conn3.ToDouble();
                    ConnR3 = conn4.ToDouble();
                    ConnR4 = conn5.ToDouble();
                    ConnR5 = conn6.ToDouble();
                    break;

                case "HE":
                    ConnR1 = conn1.ToDouble();
                    ConnR2 = conn2.ToDouble();
                    ConnR3 = conn3.ToDouble();
                    break;

                case "V":
                    ConnR1 = conn1.ToDouble();
                    break;

                case "B":
                    ConnR1 = conn1.ToDouble();
                    ConnR2 = conn2.ToDouble();
                    break;
            }            
            
            // Conn9 goes to ConnS5 for every type, including ones that matched no case.
            ConnS5 = conn9;
        }

        /// <summary>
        /// Decodes a stored volt code into its display text, or returns "220" when no constraint
        /// has that code.
        /// </summary>
        public static string ConvertVoltDBValueToReadableValue(DataBaseProvider provider, int dbValue)
        {
            return convertDBValueToReadableValue(provider, dbValue, "E", ConnectionFieldsUtility.ElectricConnectionFields.Volts, "220");                      
        }

        /// <summary>
        /// Decodes a stored frequency code, or returns "50/60" when no constraint has that code.
        /// </summary>
        public static string ConvertFrequencyDBValueToReadableValue(DataBaseProvider provider, int dbValue)
        {
            return convertDBValueToReadableValue(provider, dbValue, "E", ConnectionFieldsUtility.ElectricConnectionFields.Frequency, "50/60");
        }

        /// <summary>
        /// Decodes a stored gas type code, or returns "GPL" when no constraint has that code.
        /// </summary>
        public static string ConvertGastypeDBValueToReadableValue(DataBaseProvider provider, int dbValue)
        {
            return convertDBValueToReadableValue(provider, dbValue, "G", ConnectionFieldsUtility.GasConnectionFields.Type, "GPL");
        }

        /// <summary>
        /// Matches a frequency text in three steps. First it looks for an exact case-insensitive
        /// label. Next, any text containing both "50" and "60" is looked up as "50/60". Last, it
        /// takes the first label that contains the input. "50-60Hz", unless it is itself a label,
        /// is looked up as "50/60". With no match at all the result is 1.
        /// </summary>
        public static double ConvertFrequencyReadableValueToDBValue(DataBaseProvider provider, string readableValue)
        {
            var collectionOfValuesForField = provider.ConnectionConstraints.GetAllEntitiesForAField("E", ConnectionFieldsUtility.ElectricConnectionFields.Frequency);

            var foundConstraint = collectionOfValuesForField.FirstOrDefault(r => r.TextToShow.Equals(readableValue, StringComparison.OrdinalIgnoreCase));

            if (foundConstraint != null)
                return foundConstraint.Value;

            // This branch returns without searching the original text as a substring, because the
            // nested call already does exact and then substring matching on "50/60", with 1 as its
            // default.
            if (readableValue.Contains("50") && readableValue.Contains("60"))
            {
                return convertReadableValueToDBValue(provider, "50/60", "E", ConnectionFieldsUtility.ElectricConnectionFields.Frequency, 1);
            }

            // An empty input matches the first constraint here, since every string contains the
            // empty string.
            foundConstraint = collectionOfValuesForField.FirstOrDefault(r => r.TextToShow.Contains(readableValue, StringComparison.OrdinalIgnoreCase));

            if (foundConstraint != null)
                return foundConstraint.Value;

            return 1;
        }

        /// <summary>
        /// Encodes a gas type text into its code, with 1 when nothing matches.
        /// </summary>
        public static double ConvertGastypeReadableValueToDBValue(DataBaseProvider provider, string readableValue)
        {
            return convertReadableValueToDBValue(provider, readableValue, "G", ConnectionFieldsUtility.GasConnectionFields.Type, 1);
        }

        /// <summary>
        /// Encodes a volt text into its code, with 2 when nothing matches.
        /// </summary>
        public static double ConvertVoltReadableValueToDBValue(DataBaseProvider provider, string readableValue)
        {
            return convertReadableValueToDBValue(provider, readableValue, "E", ConnectionFieldsUtility.ElectricConnectionFields.Volts, 2);           
        }

        /// <summary>
        /// Finds the first constraint for the given type and field whose Value, truncated to int,
        /// equals the code; the provider's list order decides between equal codes. Returns its
        /// TextToShow, or the default when none matches.
        /// </summary>
        private static string convertDBValueToReadableValue(DataBaseProvider provider, int dbValue, string connectionType, string fieldName, string defaultValue)
        {            
            var frequencyValue = provider.ConnectionConstraints.GetAllEntitiesForAField(connectionType, fieldName).FirstOrDefault(r => (int)r.Value == dbValue);

            if (frequencyValue != null)
                return frequencyValue.TextToShow;

            return defaultValue;
        }

        /// <summary>
        /// Tries an exact case-insensitive label first, then the first label that contains the
        /// input, then the default. With labels "230V" and "400V", the input "400" gives the Value
        /// of "400V". The input "" gives the first label's Value, because every string contains the
        /// empty string.
        /// </summary>
        private static double convertReadableValueToDBValue(DataBaseProvider provider, string readableValue, string connectionType, string fieldName, double defaultValue)
        {
            var collectionOfValuesForField = provider.ConnectionConstraints.GetAllEntitiesForAField(connectionType, fieldName);

            var foundConstraint = collectionOfValuesForField.FirstOrDefault(r => r.TextToShow.Equals(readableValue, StringComparison.OrdinalIgnoreCase));

            if (foundConstraint != null)
                return foundConstraint.Value;

            foundConstraint = collectionOfValuesForField.FirstOrDefault(r => r.TextToShow.Contains(readableValue, StringComparison.OrdinalIgnoreCase));

            if (foundConstraint != null)
                return foundConstraint.Value;

            return defaultValue;
        }

        /// <summary>
        /// Writes the record in the positional layout the string constructor parses: the
        /// "[TYPE_index]" header, nine display slots, HEIGHT, an empty slot where the image is
        /// read, NOTE, POSX, POSY and POSZ. The fields are joined by tabs with no trailing tab,
        /// sixteen in all, and the parser reads the first fifteen. Key prefixes are only labels,
        /// since the parser discards whatever precedes '=', but each slot must keep its position.
        /// </summary>
        public string CreateConnectionString(int indexConn = 0)
        {
            string SConn = string.Empty;
            GeneralConnection g = this;

            // A type with no case writes nothing here, so the result then begins with "HEIGHT="
            // and has no header or display slots.
            switch (g.ConnectionType)
            {
                case "E":
                    // Slots without a key, such as Conn6 to Conn8 for E, are written bare even
                    // when empty, which keeps every later field at its index. With index 2 the
                    // record starts "[E_2]" followed by a tab and "POWER=".
                    SConn = "[E_" + indexConn.ToString() + "]\t";
                    SConn += "POWER=" + g.Conn1 + "\t";
                    SConn += "VOLTS=" + g.Conn2 + "\t";
                    SConn += "AMPERE=" + g.Conn3 + "\t";
                    SConn += "FREQUENCY=" + g.Conn4 + "\t";
                    SConn += "PHASE=" + g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "G":
                    SConn = "[G_" + indexConn.ToString() + "]\t";
                    SConn += "POWER=" + g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "NOMINAL PRESSURE=" + g.Conn3 + "\t";
                    SConn += "MIN PRESSURE=" + g.Conn4 + "\t";
                    SConn += "MAX PRESSURE=" + g.Conn5 + "\t";
                    SConn += "LOSS=" + g.Conn6 + "\t";
                    SConn += "TYPE=" + g.Conn7 + "\t";
                    SConn += "CONSUMPTION=" + g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "S":
                    SConn = "[S_" + indexConn.ToString() + "]\t";
                    SConn += "POWER=" + g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "NOMINAL PRESSURE=" + g.Conn3 + "\t";
                    SConn += "MIN PRESSURE=" + g.Conn4 + "\t";
                    SConn += "MAX PRESSURE=" + g.Conn5 + "\t";
                    SConn += "LOSS=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "HW":
                    SConn = "[HW_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "TEMPERATURE=" + g.Conn3 + "\t";
                    SConn += "PRESSURE=" + g.Conn4 + "\t";
                    SConn += "HEAVY=" + g.Conn5 + "\t";
                    SConn += "FLOW=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "CW":
                    SConn = "[CW_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "TEMPERATURE=" + g.Conn3 + "\t";
                    SConn += "PRESSURE=" + g.Conn4 + "\t";
                    SConn += "HEAVY=" + g.Conn5 + "\t";
                    SConn += "FLOW=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "HSW":
                    SConn = "[HSW_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "TEMPERATURE=" + g.Conn3 + "\t";
                    SConn += "PRESSURE=" + g.Conn4 + "\t";
                    SConn += "HEAVY=" + g.Conn5 + "\t";
                    SConn += "FLOW=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "CSW":
                    SConn = "[CSW_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "TEMPERATURE=" + g.Conn3 + "\t";
                    SConn += "PRESSURE=" + g.Conn4 + "\t";
                    SConn += "HEAVY=" + g.Conn5 + "\t";
                    SConn += "FLOW=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "D":
                    SConn = "[D_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "CLI":
                    SConn = "[CLI_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "FLOW=" + g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += "TYPE=" + g.Conn6 + "\t";
                    SConn += "REFRIGERATION CAPACITY=" + g.Conn7 + "\t";
                    SConn += "EVAP. TEMPERATURE=" + g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "CLO":
                    SConn = "[CLO_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "NOMINAL PRESSURE=" + g.Conn3 + "\t";
                    SConn += "MIN PRESSURE=" + g.Conn4 + "\t";
                    SConn += "MAX PRESSURE=" + g.Conn5 + "\t";
                    SConn += "LOSS=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "CA":
                    SConn = "[CA_" + indexConn.ToString() + "]\t";
                    SConn += "CONSUMPTION=" + g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += "NOMINAL PRESSURE=" + g.Conn3 + "\t";
                    SConn += "MIN PRESSURE=" + g.Conn4 + "\t";
                    SConn += "MAX PRESSURE=" + g.Conn5 + "\t";
                    SConn += "LOSS=" + g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "V":
                    SConn = "[V_" + indexConn.ToString() + "]\t";
                    SConn += "CONSUMPTION=" + g.Conn1 + "\t";
                    SConn += g.Conn2 + "\t";
                    SConn += g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTORSIDE=" + g.Conn9 + "\t";
                    break;
                case "C":
                    SConn = "[C_" + indexConn.ToString() + "]\t";
                    SConn += "CONSUMPTION=" + g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    // The label spelling differs between types, as with "CONNECTOR SIDE" below; it
                    // has no effect on parsing because only the text after '=' is kept.
                    SConn += "CONNECTORSIDE PRESSURE=" + g.Conn9 + "\t";
                    break;
                case "HE":
                    SConn = "[HE_" + indexConn.ToString() + "]\t";
                    SConn += "SENS. HE=" + g.Conn1 + "\t";
                    SConn += "LATENT HE=" + g.Conn2 + "\t";
                    SConn += "STEAM HE=" + g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTOR SIDE=" + g.Conn9 + "\t";
                    break;
                case "B":
                    SConn = "[B_" + indexConn.ToString() + "]\t";
                    SConn += "PRESSURE=" + g.Conn1 + "\t";
                    SConn += "FLOW=" + g.Conn2 + "\t";
                    SConn += g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTOR SIDE=" + g.Conn9 + "\t";
                    break;
                case "SF":
                    SConn = "[SF_" + indexConn.ToString() + "]\t";
                    SConn += g.Conn1 + "\t";
                    SConn += "DIAMETER=" + g.Conn2 + "\t";
                    SConn += g.Conn3 + "\t";
                    SConn += g.Conn4 + "\t";
                    SConn += g.Conn5 + "\t";
                    SConn += g.Conn6 + "\t";
                    SConn += g.Conn7 + "\t";
                    SConn += g.Conn8 + "\t";
                    SConn += "CONNECTOR SIDE=" + g.Conn9 + "\t";
                    break;
            }
            // Height is formatted with the current culture, unlike the invariant formatting in
            // initializeFromDb. The doubled tab leaves slot 11 empty; the parser reads that slot
            // as Image, so an Image value is not written out.
            SConn += "HEIGHT=" + g.Height.ToString() + "\t\t";
            SConn += "NOTE=" + g.Note + "\t";
            // Hidden coordinates are written as empty values. The parser treats empty POSX and
            // POSY as hidden, so the flag survives the round trip while the X and Y numbers do
            // not.
            SConn += "POSX=" + (g.HideCoordinates ? "" : g.X.ToString()) + "\t";
            SConn += "POSY=" + (g.HideCoordinates ? "" : g.Y.ToString()) + "\t";
            // POSZ is the sixteenth field and the parser does not read it, so Z comes back from
            // HEIGHT.
            SConn += "POSZ=" + (g.HideCoordinates ? "" : g.Z.ToString()) + "";
            return SConn;
        }

        /// <summary>
        /// Reads a row by column name. ConnectionType, every ConnR and ConnS column, and PosX, PosY
        /// and PosZ must exist, because the DataRow indexer throws for an unknown name. Null or
        /// DBNull positions become 0, and coordinates count as hidden only when both PosX and PosY
        /// are null or DBNull. The note comes from a "Note" column, else from "ConnectionNote",
        /// else it is empty. Slot values pass through ToString, and DBNull turns into an empty
        /// string there.
        /// </summary>
        public GeneralConnection(DataRow rowFromECatalogResultDataset)
        {
            initializeFromDb(rowFromECatalogResultDataset["ConnectionType"].ToString(),
                            rowFromECatalogResultDataset["ConnR1"].ToString().ToDouble(),
                            rowFromECatalogResultDataset["ConnR2"].ToString().ToDouble(),
                            rowFromECatalogResultDataset["ConnR3"].ToString().ToDouble(),
                            rowFromECatalogResultDataset["ConnR4"].ToString().ToDouble(),
                            rowFromECatalogResultDataset["ConnR5"].ToString().ToDouble(),
                            rowFromECatalogResultDataset["ConnR6"].ToString().ToDouble(),
                            rowFromECatalogResultDataset["ConnS1"].ToString(),
                            rowFromECatalogResultDataset["ConnS2"].ToString(),
                            rowFromECatalogResultDataset["ConnS3"].ToString(),
                            rowFromECatalogResultDataset["ConnS4"].ToString(),
                            rowFromECatalogResultDataset["ConnS5"].ToString(),
                            rowFromECatalogResultDataset["ConnS6"].ToString(),
                            (rowFromECatalogResultDataset["PosX"] == DBNull.Value || rowFromECatalogResultDataset["PosX"]==null ? 0: rowFromECatalogResultDataset["PosX"].ToString().ToDouble()),
                            (rowFromECatalogResultDataset["PosY"] == DBNull.Value || rowFromECatalogResultDataset["PosY"] == null ? 0 : rowFromECatalogResultDataset["PosY"].ToString().ToDouble()),
                            (rowFromECatalogResultDataset["PosZ"] == DBNull.Value || rowFromECatalogResultDataset["PosZ"] == null ? 0 : rowFromECatalogResultDataset["PosZ"].ToString().ToDouble()),
                            ((rowFromECatalogResultDataset["PosX"] == null || rowFromECatalogResultDataset["PosX"] == DBNull.Value) && (rowFromECatalogResultDataset["PosY"] == null || rowFromECatalogResultDataset["PosY"] == DBNull.Value)),
                            (rowFromECatalogResultDataset.Table.Columns.Contains("Note") ? rowFromECatalogResultDataset["Note"].ToString() : (rowFromECatalogResultDataset.Table.Columns.Contains("ConnectionNote") ? rowFromECatalogResultDataset["ConnectionNote"].ToString() : string.Empty))
                            );
        }
    }
}
