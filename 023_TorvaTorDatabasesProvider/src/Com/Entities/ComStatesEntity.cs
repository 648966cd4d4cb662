/*
 * Maps one row of com_states: an ISO code and a description, with the language and currency ids it
 * refers to. The row is stored through DBEntity.Save with the given provider.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    [DBTable(TableNames.com_states)]
    public class ComStatesEntity : EntityWithID
    {
        public ComStatesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Stored as given; nothing here checks its length or case.
        /// </summary>
        [DBColumn(com_states.ISOStateCode)]
        public string ISOStateCode { get; set; }

        [DBColumn(com_states.StateDescr)]
        public string StateDescription { get; set; }

        /// <summary>
        /// -1: none.
        /// </summary>
        [DBColumn(com_states.IDLanguage)]
        public long IdLanguage { get; set; }

        /// <summary>
        /// -1: none.
        /// </summary>
        [DBColumn(com_states.IDCurrency)]
        public long IdCurrency { get; set; }
    }
}
