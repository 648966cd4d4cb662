/*
 * Shared fixed codes for the database layer, plus a helper that fills empty DataRow cells. The
 * string constants are two-digit type and category codes, code prefixes and small text pieces;
 * because they are const, their values are built into every caller at compile time.
 * ClearNullValues walks a row's columns and writes a default chosen by column type into null or
 * DBNull cells. It also resets date cells whose text does not parse, and calls IsNumericType to
 * decide which columns get zero, all between BeginEdit and EndEdit on the row.
 */
using System;
using System.Data;
using NpgsqlTypes;

namespace TorvaTor.Databases.Constants
{
    public static class Misc
    {
        public const string UserLevelCodePrefix = "USR";
        public const string MSCCodePrefix = "MSC";
        /// <summary>
        /// UserSupplierCodePrefix and UserDictSubCategoryCodePrefix are defined as this constant,
        /// so all three equal "U" and changing this value changes all of them.
        /// </summary>
        public const string UserLanguageCodePrefix = "U";
        public const string UserSupplierCodePrefix = UserLanguageCodePrefix;
        public const string UserDictSubCategoryCodePrefix = UserLanguageCodePrefix;
        public const string TableSupplierStringCode = "code";

        /// <summary>
        /// Codes are zero-padded strings, so a string comparison with "1" does not match "01".
        /// </summary>
        public const string DocumentTypeOfferCode = "01";
        public const string DocumentTypeDWGCode = "02";
        public const string DocumentTypeSketchCode = "03";
        public const string DocumentTypeOrderCode = "04";
        public const string DocumentTypeServiceContractCode = "05";
        public const string DocumentTypeRevitCode = "06";

        /// <summary>
        /// These reuse the same "01" to "04" strings as the document and ticket type codes, so a
        /// code means nothing without knowing which set it belongs to.
        /// </summary>
        public const string ContactCategorySupplier = "01";
        public const string ContactCategoryCustomer = "02";
        public const string ContactCategoryUser = "03";
        public const string ContactCategoryTechicians = "04";

        public const char TagSplitter = ';';

        /// <summary>
        /// The leading space is part of the value.
        /// </summary>
        public const string CopyString = " - Copy";

        public const string CompanyCodePrefixWhenCreatingFromOffer = "Off-";
        public const string CompanyCodePrefixWhenCreatingFromOrder = "Ord-";

        public const string TicketTypeMaintenance = "01";
        public const string TicketTypeAssistance = "02";
        public const string TicketTypeContactRequest = "03";
        public const string TicketTypeCall = "04";

        /// <summary>
        /// Replaces null and DBNull cells with a default for the column type: an empty string,
        /// DateTime.MinValue, false, 0 or an empty byte array. It also resets date cells that do
        /// not parse as dates. Returns true if any cell was changed and false for a null row. Every
        /// column it writes is given back its previous ReadOnly state afterwards.
        /// </summary>
        public static bool ClearNullValues(DataRow r)
        {

            // Returning before BeginEdit means a null row never opens an edit.
            if (r == null)
                return false;
            r.BeginEdit();

            bool hasNullValues = false;
            for (var index = 0; index < r.Table.Columns.Count; index++)
            {
                var type = r.Table.Columns[index].DataType;
                // ReadOnly is read before any write, so the restore below puts back the column's
                // own setting even when the column was already writable.
                var wasReadOnly = r.Table.Columns[index].ReadOnly;
                if (r[index] == null || r[index] == DBNull.Value)
                {
                    // Branches are tried in this order. A null cell whose column type matches none
                    // of them reaches the throw below: Guid reports TypeCode Object and char
                    // reports Char, and IsNumericType rejects both.
                    if (type.Equals(typeof(string)))
                    {
                        // The column is unlocked only for this one write and then given back its
                        // previous ReadOnly state, so other columns keep their state.
                        r.Table.Columns[index].ReadOnly = false;
                        r[index] = string.Empty;
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                    }
                    else if (type.Equals(typeof(DateTime)))
                    {
                        r.Table.Columns[index].ReadOnly = false;
                        r[index] = DateTime.MinValue;
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                    }
                    else if (type.Equals(typeof(NpgsqlDate)))
                    {
                        r.Table.Columns[index].ReadOnly = false;
                        r[index] = new NpgsqlDate(DateTime.MinValue);
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                    }
                    else if (type.Equals(typeof(bool)))
                    {
                        r.Table.Columns[index].ReadOnly = false;
                        r[index] = false;
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                    }
                    else if (IsNumericType(type))
                    {
                        // Enum columns also land here, since IsNumericType goes by the underlying
                        // type code.
                        r.Table.Columns[index].ReadOnly = false;
                        r[index] = 0;
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                    }
                    else if (type.Equals(typeof(byte[])))
                    {
                        r.Table.Columns[index].ReadOnly = false;
                        r[index] = new byte[]{};
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                    }
                    else
                    {
                        throw new NotImplementedException("Column type not parsed");
                    }

                    // The flag is only ever set to true, so one replaced cell makes the method
                    // return true.
                    hasNullValues = true;
                }
                else if (type.Equals(typeof(DateTime)) || type.Equals(typeof(NpgsqlDate)))
                {
                    try
                    {
                        DateTime date;
                        // A cell whose text does not parse is reset to DateTime.MinValue, wrapped
                        // in NpgsqlDate for NpgsqlDate columns, and counts as a change.
                        if (!DateTime.TryParse(r[index].ToString(), out date))
                        {
                            r.Table.Columns[index].ReadOnly = false;
                            if (type.Equals(typeof(NpgsqlDate)))
                            {
                                r[index] = new NpgsqlDate(DateTime.MinValue);
                            }
                            else
                            {
                                r[index] = DateTime.MinValue;
                            }
                            r.Table.Columns[index].ReadOnly = wasReadOnly;
                            hasNullValues = true;
                        }
                    }
                    catch (Exception)
                    {
                        r.Table.Columns[index].ReadOnly = false;
                        if (type.Equals(typeof(NpgsqlDate)))
                        {
                            r[index] = new NpgsqlDate(DateTime.MinValue);
                        }
                        else
                        {
                            r[index] = DateTime.MinValue;
                        }
                        r.Table.Columns[index].ReadOnly = wasReadOnly;
                        hasNullValues = true;
                    }

                }
            }

            // EndEdit commits the proposed values collected since BeginEdit.
            r.EndEdit();
            return hasNullValues;
        }

        /// <summary>
        /// Decides by TypeCode: the integer types, Decimal, Double and Single count, while Boolean,
        /// Char, DateTime, String and Object do not, and null returns false. An enum resolves to
        /// its underlying integer type code and counts as numeric, while Nullable&lt;int&gt;
        /// reports Object and does not.
        /// </summary>
        public static bool IsNumericType(Type type)
        {
            if (type == null)
            {
                return false;
            }
            var typeCode = Type.GetTypeCode(type);
            switch (typeCode)
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.UInt16:
                case TypeCode.UInt32:
                case TypeCode.UInt64:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Single:
                    return true;
                default:
                    return false;
            }
        }
    }
}
