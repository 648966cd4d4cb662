/*
 * Names the columns of the contact record as string constants, with AllFields returning a fresh
 * list of column names on each call for code that works on a contact row as a whole.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_contacts
    {
        public const string IDContact = "IDContact";
        public const string NameContact = "NameContact";
        public const string EMailContact = "EMailContact";
        public const string PhoneNumber = "PhoneNumber";
        public const string MobileNumber = "MobileNumber";
        public const string FaxNumber = "FaxNumber";
        public const string SkypeContact = "SkypeContact";
        public const string ContactBackColor = "ContactBackColor";
        public const string ContactImageIco = "ContactImageIco";
        public const string HashCode = "HashCode";
        public const string PhotoContact = "PhotoContact";
        public const string Cost = "Cost";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";
        /// <summary>
        /// Position and the seven constants after it, through Note, are not in AllFields, so a
        /// caller iterating that list never sees these eight columns and must name them directly.
        /// </summary>
        public const string Position = "Position";
        public const string Code = "Code";
        public const string IsLegalRapresentant = "IsLegalRapresentant";
        public const string Indirizzo = "Indirizzo";
        public const string Cap = "Cap";
        public const string Provincia = "Provincia";
        public const string Citta = "Citta";
        public const string Note = "Note";
        public static List<string> AllFields
        {
            get
            {
                // Holds fourteen names, in declaration order from IDContact to UserNameModify,
                // rebuilt on every read.
                return new List<string>(
                    new string[] { IDContact, NameContact, EMailContact, PhoneNumber, MobileNumber,
                        FaxNumber, SkypeContact, ContactBackColor, ContactImageIco, HashCode,
                        PhotoContact, Cost, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
