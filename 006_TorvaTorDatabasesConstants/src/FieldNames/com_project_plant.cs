/*
 * Declares thirty field-name strings for com_project_plant as constants and returns all of them
 * from AllFields. The list keeps declaration order except that RealTotalValue and
 * ExtimatedTotalValue trade places. Every read builds a new list, so a caller that removes or
 * reorders entries leaves the next read intact.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_project_plant
    {
        /// <summary>
        /// IDPlant and IDProject are the same strings as in com_plant_documents, com_plant_contacts
        /// and com_projects.
        /// </summary>
        public const string IDPlant = "IDPlant";

        public const string IDProject = "IDProject";

        /// <summary>
        /// Same string as IDCompanyLocation in com_location_annotations and com_suppliers.
        /// </summary>
        public const string IDCompanyLocation = "IDCompanyLocation";

        /// <summary>
        /// Plant Id inside the customerplant
        /// </summary>
        public const string PlantCode = "PlantCode";

        public const string PlantTitle = "PlantTitle";

        public const string PlantNotes = "PlantNotes";

        public const string DateCreation = "DateCreation";

        /// <summary>
        /// GasUM and GasType sit at indices 7 and 8, followed by ElectricityFrequency and
        /// ElectricityVolts at 9 and 10.
        /// </summary>
        public const string GasUM = "GasUM";

        public const string GasType = "GasType";

        public const string ElectricityFrequency = "ElectricityFrequency";

        public const string ElectricityVolts = "ElectricityVolts";

        /// <summary>
        /// The nine PosFormula names are declared together and occupy indices 11 through 19 of
        /// AllFields, from PosFormulaPrefix to PosFormulaFirstAlternative.
        /// </summary>
        public const string PosFormulaPrefix = "PosFormulaPrefix";

        public const string PosFormulaSubfix = "PosFormulaSubfix";

        public const string PosFormulaAccSeparator = "PosFormulaAccSeparator";

        public const string PosFormulaFatProgrLenght = "PosFormulaFatProgrLenght";

        public const string PosFormulaAccProgrLenght = "PosFormulaAccProgrLenght";

        public const string PosFormulaAltProgrAlpha = "PosFormulaAltProgrAlpha";

        public const string PosFormulaFatProgrAlpha = "PosFormulaFatProgrAlpha";

        public const string PosFormulaAccProgrAlpha = "PosFormulaAccProgrAlpha";

        public const string PosFormulaFirstAlternative = "PosFormulaFirstAlternative";

        /// <summary>
        /// DocumentChecksum and FileChecksum are the same strings as in com_projects.
        /// </summary>
        public const string DocumentChecksum = "DocumentChecksum";

        public const string FileChecksum = "FileChecksum";

        public const string ExtimatedTotalValue = "ExtimatedTotalValue";

        public const string RealTotalValue = "RealTotalValue";

        public const string LastAccessedTime = "LastAccessedTime";

        public const string State = "State";

        /// <summary>
        /// Same string as com_plant_documents.IsDeleted.
        /// </summary>
        public const string IsDeleted = "IsDeleted";

        /// <summary>
        /// OfferCurrencyCode differs from the CurrencyCode string used by com_orders and
        /// com_plant_documents.
        /// </summary>
        public const string OfferCurrencyCode = "OfferCurrencyCode";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Positions in the list: DocumentChecksum 20, FileChecksum 21, RealTotalValue 22 and
        /// ExtimatedTotalValue 23. LastAccessedTime, State, IsDeleted and OfferCurrencyCode take 24
        /// to 27, and DateLastModify and UserNameModify come last at 28 and 29.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDPlant,
                            IDProject,
                            IDCompanyLocation,
                            PlantCode,
                            PlantTitle,
                            PlantNotes,
                            DateCreation,
                            GasUM,
                            GasType,
                            ElectricityFrequency,
                            ElectricityVolts,
                            PosFormulaPrefix,
                            PosFormulaSubfix,
                            PosFormulaAccSeparator,
                            PosFormulaFatProgrLenght,
                            PosFormulaAccProgrLenght,
                            PosFormulaAltProgrAlpha,
                            PosFormulaFatProgrAlpha,
                            PosFormulaAccProgrAlpha,
                            PosFormulaFirstAlternative,
                            DocumentChecksum,
                            FileChecksum,
                            RealTotalValue,
                            ExtimatedTotalValue,
                            LastAccessedTime,
                            State,
                            IsDeleted,
                            OfferCurrencyCode,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
