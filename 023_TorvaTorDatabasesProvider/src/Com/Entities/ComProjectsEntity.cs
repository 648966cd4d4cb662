/*
 * Maps one row of com_projects to properties through [DBColumn], stored by DBEntity.Save with the
 * DataBaseProvider given at construction. Besides the plain columns, it holds the owner and
 * customer references, with -1 for none. It also holds the audit date that Save replaces in the
 * values it writes.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A project: its code is the name of its folder under the projects path.
    /// </summary>
    [DBTable(TableNames.com_projects)]
    public class ComProjectsEntity : EntityWithID
    {
        /// <summary>
        /// A null provider makes the base constructor throw ArgumentNullException.
        /// </summary>
        public ComProjectsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_projects.IDCompany)]
        public long IdCompany { get; set; }

        [DBColumn(com_projects.ProjectCode)]
        public string ProjectCode { get; set; }

        [DBColumn(com_projects.ProjectTitle)]
        public string Title { get; set; }

        [DBColumn(com_projects.ProjectDescr)]
        public string Description { get; set; }

        [DBColumn(com_projects.DateCreation)]
        public DBDateTime DateCreation { get; set; }

        [DBColumn(com_projects.DateStart)]
        public DBDateTime DateStart { get; set; }

        [DBColumn(com_projects.DateActualStart)]
        public DBDateTime DateActualStart { get; set; }

        [DBColumn(com_projects.DateEnd)]
        public DBDateTime DateEnd { get; set; }

        [DBColumn(com_projects.DateActualEnd)]
        public DBDateTime DateActualEnd { get; set; }

        /// <summary>
        /// -1: nobody owns the project.
        /// </summary>
        [DBColumn(com_projects.IDUserOwner)]
        public long IdUserOwner { get; set; }

        /// <summary>
        /// -1: no customer.
        /// </summary>
        [DBColumn(com_projects.IDCustomer)]
        public long IdCustomer { get; set; }

        [DBColumn(com_projects.IDCurrency)]
        public long IdCurrency { get; set; }

        [DBColumn(com_projects.IDLanguage)]
        public long IdLanguage { get; set; }

        /// <summary>
        /// IsDeleted only marks the row; Save writes it like any other column and removes nothing.
        /// </summary>
        [DBColumn(com_projects.FlagDeleted)]
        public bool IsDeleted { get; set; }

        [DBColumn(com_projects.FlagSync)]
        public bool IsSync { get; set; }

        [DBColumn(com_projects.FlagLocationCreation)]
        public bool IsLocationCreation { get; set; }

        [DBColumn(com_projects.ProgressState)]
        public int ProgressState { get; set; }

        [DBColumn(com_projects.TotalAmount)]
        public double TotalAmount { get; set; }

        [DBColumn(com_projects.ProjectNotes)]
        public string ProjectNotes { get; set; }

        [DBColumn(com_projects.FileChecksum)]
        public string FileChecksum { get; set; }

        [DBColumn(com_projects.DocumentChecksum)]
        public string DocumentChecksum { get; set; }

        [DBColumn(com_projects.LastAccessedTime)]
        public DBDateTime LastAccessedTime { get; set; }

        /// <summary>
        /// State and ProgressState are stored as plain ints, with no check on their range here.
        /// </summary>
        [DBColumn(com_projects.State)]
        public int State { get; set; }

        [DBColumn(com_projects.CommercialManager)]
        public string CommercialManager { get; set; }

        [DBColumn(com_projects.Designer)]
        public string Designer { get; set; }

        /// <summary>
        /// When the table has this column, Save writes the current UTC time at whole seconds in its
        /// place. Setting the property before saving therefore does not change what is stored.
        /// </summary>
        [DBColumn(com_projects.DateLastModify)]
        public DBDateTime DateLastModify { get; set; }

        /// <summary>
        /// Moves the project to another company (the synchronisation translates the company).
        /// </summary>
        public void ForceSetIdCompany(long idCompany)
        {
            // This has the same effect as the public IdCompany setter; nothing reaches the
            // database until Save is called.
            IdCompany = idCompany;
        }
    }
}
