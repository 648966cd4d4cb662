/*
 * Finds product tags in tbl_tags by their legacy number, using the generic TableProvider's First
 * lookup.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Brands.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class TblTagsProvider : TableProvider<TblTagsEntity>
    {
        /// <summary>
        /// Internal, so only this assembly and its tests can create the provider.
        /// </summary>
        internal TblTagsProvider(DataBaseProvider provider) : base(provider, TableNames.tbl_tags)
        {
        }

        /// <summary>
        /// The tag with the legacy number, or null.
        /// </summary>
        public TblTagsEntity GetRowByCode(long tagCode)
        {
            return First(t => t.TagCode == tagCode);
        }
    }
}
