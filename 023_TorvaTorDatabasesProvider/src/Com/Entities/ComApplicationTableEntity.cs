using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A row of one of the program's small code tables (TablePrefix names the table).
    /// </summary>
    [DBTable(TableNames.com_applicationtable)]
    public class ComApplicationTableEntity : DBEntity
    {
        public ComApplicationTableEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_applicationtable.TablePrefix)]
        public string TablePrefix { get; set; }

        [DBColumn(com_applicationtable.TableCode)]
        public string TableCode { get; set; }

        [DBColumn(com_applicationtable.TableAddField1)]
        public string TableAddField1 { get; set; }
    }
}
