/*
 * Looks up companies, their locations, the contacts linked to those locations and the supplier row
 * of a location, and creates companies together with their main location. Company rows come from
 * this provider's own table, while locations, location-contact links, contacts and suppliers are
 * read through the matching tables on Provider. CreateNew has to run in a fixed order: it saves
 * the company first to get its ID, then creates the location with that ID, then stores the
 * location's ID as the company's default and saves the company again. If the location cannot be
 * saved, the company row is already stored and has no default location.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The companies and their locations.
    /// </summary>
    public class ComCompaniesProvider : TableProvider<ComCompaniesEntity>
    {
        internal ComCompaniesProvider(DataBaseProvider provider) : base(provider, TableNames.com_companies)
        {
        }

        /// <summary>
        /// Gives the first company with this ID, or null when there is none.
        /// </summary>
        public ComCompaniesEntity GetRowById(long idCompany)
        {
            return First(c => c.ID == idCompany);
        }

        public ComCompaniesEntity GetRowByCompanyInternalMscCode(string code)
        {
            return First(c => c.CompanyInternalMscCode == code);
        }

        public ComCompaniesEntity GetCompanyByCorporateName(string corporateName)
        {
            return First(c => c.CorporateName1 == corporateName);
        }

        public ComCompanyLocationsEntity GetLocationById(long idLocation)
        {
            // Locations are a separate table reached through Provider.CompanyLocations, not this
            // provider's own company table.
            return Provider.CompanyLocations.First(l => l.ID == idLocation);
        }

        public Collection<ComCompanyLocationsEntity> GetAllLocationsEntityForACompany(long idCompany)
        {
            // Returns every location row of the company, the main one included, straight from the
            // location table's filter.
            return Provider.CompanyLocations.Where(l => l.IdCompany == idCompany);
        }

        /// <summary>
        /// The company whose main location has the code of the business system, or null.
        /// </summary>
        public ComCompaniesEntity GetRowByCompanyErpCode(string erpCode)
        {
            // A location matches only when it has this code and is its company's main location,
            // and each candidate costs a company lookup. Example: code "X" on location 7 of
            // company 3, whose default is 9, does not match.
            var location = Provider.CompanyLocations.First(l => l.LocationErpCode == erpCode && l.ID == IdDefaultLocationOf(l.IdCompany));
            // When no location matches, the result is null without a company lookup. When the
            // location's company row is missing, GetRowById returns null.
            return location == null ? null : GetRowById(location.IdCompany);
        }

        /// <summary>
        /// The location with the code of the business system, or null.
        /// </summary>
        public ComCompanyLocationsEntity GetLocationByErpCode(string erpCode)
        {
            // Any location can match here, not only a company's main one, and the first match is
            // returned.
            return Provider.CompanyLocations.First(l => l.LocationErpCode == erpCode);
        }

        /// <summary>
        /// The location named corporateName2 of the company named corporateName1, or null.
        /// </summary>
        public ComCompanyLocationsEntity GetLocationByCorporates(string corporateName1, string corporateName2)
        {
            // The name2 test runs first, so the company lookup happens only for locations with
            // that name. The type pattern also rejects locations whose company row is missing.
            return Provider.CompanyLocations.First(l => l.CorporateName == corporateName2
                && GetRowById(l.IdCompany) is ComCompaniesEntity company && company.CorporateName1 == corporateName1);
        }

        public Collection<ComContactsEntity> GetAssociatedContactsForALocation(long idLocation)
        {
            // Maps each link row of the location to its contact and drops links whose contact no
            // longer exists. A contact linked twice to the location appears twice.
            return new Collection<ComContactsEntity>(Provider.LocationContacts.Where(link => link.IdCompanyLocation == idLocation)
                .Select(link => Provider.Contacts.GetRowById(link.IdContact)).Where(c => c != null).ToList());
        }

        public Collection<ComContactsEntity> GetAssociatedContactsForACompany(long idCompany)
        {
            // Joins the per-location lists in location order. A contact linked to two locations of
            // the company appears once for each of them.
            return new Collection<ComContactsEntity>(GetAllLocationsEntityForACompany(idCompany)
                .SelectMany(l => GetAssociatedContactsForALocation(l.ID)).ToList());
        }

        /// <summary>
        /// The supplier the location is, or null.
        /// </summary>
        public ComSuppliersEntity IsSupplier(long idLocation)
        {
            // Despite the name, this returns the first supplier row tied to the location rather
            // than a bool.
            return Provider.Suppliers.First(s => s.IdCompanyLocation == idLocation);
        }

        /// <summary>
        /// Saves a new company (code is its internal code) with its main location, which gets the
        /// names, the address and the rest; the location's code of the business system is erpCode,
        /// or the internal code, or else its own number. Null when it cannot be saved.
        /// </summary>
        public ComCompaniesEntity CreateNew(string code, string corporateName1, string corporateName2, string fiscalCode, string taxNumber,
            string vat, string address, string zipCode, string city, string province, long idState, string phoneNumber, string faxNumber,
            string email, string website, string iban, string swift, long idCurrency, bool isMaintenance, string openingMorning,
            string closingMorning, string openingAfternoon, string closingAfternoon, string closingDay, double distanceKm,
            double distanceHours, string erpCode)
        {
            // Only name1 and the internal code are set here. The save is needed so that company.ID
            // exists before the location refers to it.
            var company = new ComCompaniesEntity(Provider) { CorporateName1 = corporateName1, CompanyInternalMscCode = code };
            if (company.Save() != Persisting.OK)
            {
                return null;
            }
            // When erpCode is blank the internal code is used. Example: erpCode " " and code "C01"
            // give "C01", and if both are blank the location falls back to its own ID. Logo,
            // status and discounts get empty, null and 0.
            var location = CreateNewLocationForACompany(company.ID, string.IsNullOrWhiteSpace(erpCode) ? code : erpCode, corporateName2,
                fiscalCode, taxNumber, vat, address, zipCode, city, province, idState, phoneNumber, faxNumber, email, website, iban, swift,
                idCurrency, openingMorning, closingMorning, openingAfternoon, closingAfternoon, closingDay, string.Empty, null,
                distanceKm, distanceHours, 0, 0, code);
            // On this path the company row saved above stays in the table without a default
            // location.
            if (location == null)
            {
                return null;
            }
            // The second save records the main location. If it fails the method returns null,
            // although both rows are already saved.
            company.IDDefaultLocation = location.ID;
            return company.Save() == Persisting.OK ? company : null;
        }

        /// <summary>
        /// Saves a new location of the company, named name; without a code of the business system
        /// it gets its own number as one. Null when it cannot be saved.
        /// </summary>
        public ComCompanyLocationsEntity CreateNewLocationForACompany(long idCompany, string erpCode, string name, string fiscalCode,
            string taxNumber, string vat, string address, string zipCode, string city, string province, long idState, string phoneNumber,
            string faxNumber, string email, string website, string iban, string swift, long idCurrency, string openingMorning,
            string closingMorning, string openingAfternoon, string closingAfternoon, string closingDay, string logo,
            ComApplicationTableEntity status, double distanceKm, double distanceHours, double finalDiscount1, double finalDiscount2,
            string internalCode)
        {
            // A null status leaves StatusLocation null; otherwise the status row's TableCode is
            // stored.
            var location = new ComCompanyLocationsEntity(Provider)
            {
                IdCompany = idCompany, LocationErpCode = erpCode, CorporateName = name, FiscalCode = fiscalCode, TaxNumber = taxNumber,
                VAT = vat, Address = address, ZipCode = zipCode, City = city, Province = province, IdState = idState,
                PhoneNumber = phoneNumber, FaxNumber = faxNumber, EMailLocation = email, WebsiteLocation = website, IBANCode = iban,
                SwiftCode = swift, IdCurrency = idCurrency, OpeningMorning = openingMorning, ClosingMorning = closingMorning,
                OpeningAfternoon = openingAfternoon, ClosingAfternoon = closingAfternoon, ClosingDay = closingDay, LogoLocation = logo,
                StatusLocation = status == null ? null : status.TableCode, DistanceHeadquarterKm = distanceKm,
                DistanceHeadquarterHours = distanceHours, FinalDiscount1 = finalDiscount1, FinalDiscount2 = finalDiscount2,
                InternalMSCCode = internalCode
            };
            if (location.Save() != Persisting.OK)
            {
                return null;
            }
            // The ID exists only after the first save, so this fallback needs a second save.
            // Example: a new location with ID 42 and no code gets "42".
            if (string.IsNullOrWhiteSpace(location.LocationErpCode))
            {
                location.LocationErpCode = location.ID.ToString(CultureInfo.InvariantCulture);
                location.Save();
            }
            return location;
        }

        /// <summary>
        /// Used inside the query predicate of GetRowByCompanyErpCode, once for every location it
        /// tests.
        /// </summary>
        private long IdDefaultLocationOf(long idCompany)
        {
            var company = GetRowById(idCompany);
            // -1 stands for a missing company, so its locations never count as a main location.
            return company == null ? -1 : company.IDDefaultLocation;
        }
    }

    /// <summary>
    /// Plain table access to the company locations table, adding nothing to TableProvider.
    /// </summary>
    internal class ComCompanyLocationsProvider : TableProvider<ComCompanyLocationsEntity>
    {
        internal ComCompanyLocationsProvider(DataBaseProvider provider) : base(provider, TableNames.com_company_locations)
        {
        }
    }
}
