using System;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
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

        /// <summary>
        /// The first contact with this e-mail address (case ignored), or null.
        /// </summary>
        public ComContactsEntity GetFirstEntityByEMail(string email)
        {
            return First(c => string.Equals(c.EmailContact, email, StringComparison.OrdinalIgnoreCase));
        }

        public ComContactsEntity CreateNew(string name, string email, string phoneNumber, string mobileNumber, double cost)
        {
            return CreateNew(name, email, phoneNumber, mobileNumber, string.Empty, cost);
        }

        /// <summary>
        /// Saves a new contact; null when it cannot be saved.
        /// </summary>
        public ComContactsEntity CreateNew(string name, string email, string phoneNumber, string mobileNumber, string faxNumber, double cost)
        {
            var contact = new ComContactsEntity(Provider)
            {
                NameContact = name, EmailContact = email ?? string.Empty, PhoneNumber = phoneNumber ?? string.Empty,
                MobileNumber = mobileNumber ?? string.Empty, FaxNumber = faxNumber ?? string.Empty, Cost = cost
            };
            return contact.Save() == Persisting.OK ? contact : null;
        }

        /// <summary>
        /// Saves a new contact with the details of a person; only the name, the numbers, the
        /// e-mail address and the cost are kept.
        /// </summary>
        public ComContactsEntity CreateNew(string name, string email, string phoneNumber, string mobileNumber, string faxNumber,
            string skype, string backColor, string imageIcon, long cost, long position, string code, string photo, bool isLegalRepresentative,
            string address, string zipCode, string province, string city, string note)
        {
            return CreateNew(name, email, phoneNumber, mobileNumber, faxNumber, cost);
        }

        public void AddAssociatedLocationToContact(ComContactsEntity contact, ComCompanyLocationsEntity location, bool isDefault, bool isLegalRepresentative)
        {
            AddAssociatedLocationToContact(contact, location == null ? -1 : location.ID, isDefault, isLegalRepresentative);
        }

        /// <summary>
        /// Links the contact to the company location (or updates the link). Without a contact or
        /// a location nothing can be linked (logged).
        /// </summary>
        public void AddAssociatedLocationToContact(ComContactsEntity contact, long idLocation, bool isDefault, bool isLegalRepresentative)
        {
            if (contact == null || idLocation <= 0)
            {
                Logger.Warning("No contact or no location to associate.", "AddAssociatedLocationToContact, ComContactsProvider");
                return;
            }
            new ComCompanyLocationContactsEntity(Provider)
            {
                IdContact = contact.ID, IdCompanyLocation = idLocation, ISDefault = isDefault, IsLegalRepresentative = isLegalRepresentative
            }.Save();
        }
    }

    internal class ComCompanyLocationContactsProvider : TableProvider<ComCompanyLocationContactsEntity>
    {
        internal ComCompanyLocationContactsProvider(DataBaseProvider provider) : base(provider, TableNames.com_company_location_contacts)
        {
        }
    }
}
