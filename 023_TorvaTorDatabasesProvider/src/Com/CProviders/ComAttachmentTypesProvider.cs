using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComAttachmentTypesProvider : TableProvider<ComAttachmentTypesEntity>
    {
        /// <summary>
        /// The type an attachment gets when its own is not known.
        /// </summary>
        private const long GenericType = 1;

        internal ComAttachmentTypesProvider(DataBaseProvider provider) : base(provider, TableNames.tbl_attachments)
        {
        }

        /// <summary>
        /// The type with this legacy code, or null.
        /// </summary>
        public ComAttachmentTypesEntity GetRowByMSC3Code(string code)
        {
            return First(t => t.MSC3Code == code);
        }

        /// <summary>
        /// The first type, or type 1 when there is none.
        /// </summary>
        public long GetDefaultAttachmentTypeId()
        {
            return Entities.Select(t => t.ID).DefaultIfEmpty(GenericType).Min();
        }
    }
}
