using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// One allowed value of a coded connection field (e.g. the volts of an electric connection):
    /// the stored number and the text shown for it.
    /// </summary>
    [DBTable(TableNames.com_connections_constraint)]
    public class ComConnectionConstraintsEntity : DBEntity
    {
        public ComConnectionConstraintsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_connection_constraints.ConnType)]
        public string ConnectionType { get; set; }

        [DBColumn(com_connection_constraints.Field)]
        public string Field { get; set; }

        [DBColumn(com_connection_constraints.Value)]
        public double Value { get; set; }

        [DBColumn(com_connection_constraints.TextToShow)]
        public string TextToShow { get; set; }
    }
}
