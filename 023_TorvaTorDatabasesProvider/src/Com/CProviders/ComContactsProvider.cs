using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComContactsProvider : TableProvider<ComContactsEntity>
    {
        internal ComContactsProvider(DataBaseProvider provider) : base(provider, TableNames.com_contacts)
        {
        }

        public ComContactsEntity GetRowById(long idContact)
        {
            return First(c => c.ID == idContact);
        }

        public ComContactsEntity GetRowByHashCode(string hashCode)
        {
            return First(c => c.HashCode == hashCode);
        }

        /// <summary>
        /// The first contact with exactly this name, or null.
        /// </summary>
        public ComContactsEntity GetEntityByName(string nameContact)
        {
            return First(c => c.NameContact == nameContact);
        }

        /// <summary>
        /// Puts the contact in the category; nothing changes when it is there already. Without a
        /// contact or a category nothing can be linked (logged).
        /// </summary>
        public void AddAssociatedCategoryToContact(ComContactsEntity contact, ComCategoriesEntity category)
        {
            if (contact == null || category == null)
            {
                Logger.Warning("No contact or no category to associate.", "AddAssociatedCategoryToContact, ComContactsProvider");
                return;
            }
            new ComContactCategoriesEntity(Provider) { IdContact = contact.ID, IdCategory = category.ID }.Save();
        }
    }
}
