using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComConnectionConstraintsProvider : TableProvider<ComConnectionConstraintsEntity>
    {
        internal ComConnectionConstraintsProvider(DataBaseProvider provider) : base(provider, TableNames.com_connections_constraint)
        {
        }

        /// <summary>
        /// The allowed values of the field (a ConnR*/ConnS* column) of the connection type.
        /// </summary>
        public Collection<ComConnectionConstraintsEntity> GetAllEntitiesForAField(string connectionType, string field)
        {
            return Where(c => c.ConnectionType == connectionType && c.Field == field);
        }
    }
}
