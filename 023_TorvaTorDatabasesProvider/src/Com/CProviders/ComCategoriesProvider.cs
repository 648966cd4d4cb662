using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComCategoriesProvider : TableProvider<ComCategoriesEntity>
    {
        internal ComCategoriesProvider(DataBaseProvider provider) : base(provider, TableNames.com_categories)
        {
        }

        /// <summary>
        /// The category of the contacts that are users of the program, or null.
        /// </summary>
        public ComCategoriesEntity GetUserCategory()
        {
            return First(c => c.CategoryCode == Misc.ContactCategoryUser);
        }

        /// <summary>
        /// The category of the customers' contacts, or null.
        /// </summary>
        public ComCategoriesEntity GetCustomersCategory()
        {
            return First(c => c.CategoryCode == Misc.ContactCategoryCustomer);
        }
    }
}
