/*
 * Maps one row of com_project_plant: each [DBColumn] property is read from and written to the
 * named column, and the plant is stored through DBEntity.Save with the DataBaseProvider given at
 * construction. The properties without [DBColumn] are held only in memory next to the row.
 * AssociatedContacts is not a column but a lookup through the provider, keyed by this entity's ID.
 */
using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A plant (a "plan" in 017) of a project: its code is the name of its folder in the project's
    /// folder.
    /// </summary>
    [DBTable(TableNames.com_project_plant)]
    public class ComProjectPlantEntity : EntityWithID
    {
        /// <summary>
        /// The provider must not be null, because the DBEntity base constructor throws
        /// ArgumentNullException; every later Save and contacts lookup goes through it.
        /// </summary>
        public ComProjectPlantEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_project_plant.IDProject)]
        public long IdProject { get; set; }

        [DBColumn(com_project_plant.IDCompanyLocation)]
        public long IdCompanyLocation { get; set; }

        [DBColumn(com_project_plant.PlantCode)]
        public string PlantCode { get; set; }

        [DBColumn(com_project_plant.PlantTitle)]
        public string PlantTitle { get; set; }

        [DBColumn(com_project_plant.PlantNotes)]
        public string PlantNotes { get; set; }

        /// <summary>
        /// Save fills only DateLastModify and UserNameModify itself, so CreationDate holds whatever
        /// the caller set before saving.
        /// </summary>
        [DBColumn(com_project_plant.DateCreation)]
        public DBDateTime CreationDate { get; set; }

        [DBColumn(com_project_plant.GasUM)]
        public int GasUM { get; set; }

        [DBColumn(com_project_plant.GasType)]
        public int GasType { get; set; }

        [DBColumn(com_project_plant.ElectricityFrequency)]
        public int ElectricityFrequency { get; set; }

        [DBColumn(com_project_plant.ElectricityVolts)]
        public int ElectricityVolts { get; set; }

        [DBColumn(com_project_plant.PosFormulaPrefix)]
        public string PosFormulaPrefix { get; set; }

        [DBColumn(com_project_plant.PosFormulaSubfix)]
        public string PosFormulaSubfix { get; set; }

        [DBColumn(com_project_plant.PosFormulaAccSeparator)]
        public string PosFormulaAccSeparator { get; set; }

        [DBColumn(com_project_plant.PosFormulaFatProgrLenght)]
        public int PosFormulaFatProgrLenght { get; set; }

        [DBColumn(com_project_plant.PosFormulaAccProgrLenght)]
        public int PosFormulaAccProgrLenght { get; set; }

        [DBColumn(com_project_plant.PosFormulaAltProgrAlpha)]
        public bool PosFormulaAltProgrAlpha { get; set; }

        [DBColumn(com_project_plant.PosFormulaFatProgrAlpha)]
        public bool PosFormulaFatProgrAlpha { get; set; }

        [DBColumn(com_project_plant.PosFormulaAccProgrAlpha)]
        public bool PosFormulaAccProgrAlpha { get; set; }

        [DBColumn(com_project_plant.PosFormulaFirstAlternative)]
        public bool PosFormulaFirstAlternativeRowWithAlternativeCode { get; set; }

        [DBColumn(com_project_plant.DocumentChecksum)]
        public string DocumentChecksum { get; set; }

        [DBColumn(com_project_plant.FileChecksum)]
        public string FileChecksum { get; set; }

        [DBColumn(com_project_plant.ExtimatedTotalValue)]
        public double ExtimatedTotalValue { get; set; }

        [DBColumn(com_project_plant.RealTotalValue)]
        public double RealTotalValue { get; set; }

        [DBColumn(com_project_plant.LastAccessedTime)]
        public DBDateTime LastAccessedTime { get; set; }

        [DBColumn(com_project_plant.State)]
        public int State { get; set; }

        [DBColumn(com_project_plant.IsDeleted)]
        public bool IsDeleted { get; set; }

        [DBColumn(com_project_plant.OfferCurrencyCode)]
        public string OfferCurrencyCode { get; set; }

        /// <summary>
        /// When the table's columns include this audit name, Save writes the current UTC time cut
        /// to whole seconds in its place (e.g. 14:03:27.850 is stored as 14:03:27), while this
        /// property keeps the value it had.
        /// </summary>
        [DBColumn(com_project_plant.DateLastModify)]
        public DBDateTime DateLastModify { get; set; }

        /// <summary>
        /// Units of measure the synchronisation passes on; the table has no column for them.
        /// </summary>
        public int LenghtUM { get; set; }

        /// <summary>
        /// Like LenghtUM, it has no [DBColumn]; only code holding this same instance sets and reads
        /// it.
        /// </summary>
        public int WeightUM { get; set; }

        public int VolumeUM { get; set; }

        /// <summary>
        /// The contacts linked to the plant (com_plant_contacts), read on each use.
        /// </summary>
        public Collection<ComContactsEntity> AssociatedContacts
        {
            // Uses ID as it stands. Before the first Save of a new plant, ID is still unsaved,
            // because Save assigns the generated key only when ID <= 0 and the table has an
            // identity. Look up contacts only after saving.
            get { return Provider.Projects.GetAllContactsForAPlant(ID); }
        }
    }
}
