/*
 * Declares twenty-nine field-name strings for com_projects as constants and returns all of them,
 * in declaration order, from AllFields. Every read builds a new list. One member stores a string
 * that differs from its own name, and callers receive only that stored string.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_projects
    {
        public const string IDProject = "IDProject";

        public const string IDCompany = "IDCompany";

        public const string ProjectCode = "ProjectCode";

        public const string ProjectTitle = "ProjectTitle";

        public const string ProjectDescr = "ProjectDescr";

        public const string DateCreation = "DateCreation";

        /// <summary>
        /// DateStart, DateActualStart, DateEnd and DateActualEnd are four separate strings, at
        /// indices 6 through 9 of AllFields.
        /// </summary>
        public const string DateStart = "DateStart";

        public const string DateActualStart = "DateActualStart";

        public const string DateEnd = "DateEnd";

        public const string DateActualEnd = "DateActualEnd";

        public const string IDUserOwner = "IDUserOwner";

        public const string IDCustomer = "IDCustomer";

        /// <summary>
        /// IDCurrency and IDLanguage reuse the strings found in com_pricelists, com_states and
        /// com_languages.
        /// </summary>
        public const string IDCurrency = "IDCurrency";

        public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// The three Flag names sit together at indices 14, 15 and 16.
        /// </summary>
        public const string FlagDeleted = "FlagDeleted";

        public const string FlagSync = "FlagSync";

        public const string FlagLocationCreation = "FlagLocationCreation";

        /// <summary>
        /// ProgressState and State are different strings; State, which com_project_plant also uses,
        /// is at index 24.
        /// </summary>
        public const string ProgressState = "ProgressState";

        public const string TotalAmount = "TotalAmount";

        public const string ProjectNotes = "ProjectNotes";

        public const string FileChecksum = "FileChecksum";

        public const string DocumentChecksum = "DocumentChecksum";

        /// <summary>
        /// Only ExtimatedTotalValue appears here; TotalAmount, at index 18, is a separate string.
        /// </summary>
        public const string ExtimatedTotalValue = "ExtimatedTotalValue";

        public const string LastAccessedTime = "LastAccessedTime";

        public const string State = "State";

        /// <summary>
        /// The stored string is CommerciaManager, not the member's name; queries and lookups
        /// receive exactly CommerciaManager, at index 25.
        /// </summary>
        public const string CommercialManager = "CommerciaManager";

        public const string Designer = "Designer";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns a new list on each read; with twenty-nine entries the last index is 28, which
        /// holds UserNameModify.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDProject,
                            IDCompany,
                            ProjectCode,
                            ProjectTitle,
                            ProjectDescr,
                            DateCreation,
                            DateStart,
                            DateActualStart,
                            DateEnd,
                            DateActualEnd,
                            IDUserOwner,
                            IDCustomer,
                            IDCurrency,
                            IDLanguage,
                            FlagDeleted,
                            FlagSync,
                            FlagLocationCreation,
                            ProgressState,
                            TotalAmount,
                            ProjectNotes,
                            FileChecksum,
                            DocumentChecksum,                            
                            ExtimatedTotalValue,
                            LastAccessedTime,
                            State,
                            CommercialManager,
                            Designer,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
