using System;
using System.Data.OleDb;
using System.IO;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Tools;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// Converts the suppliers (brands) listed in the legacy suppliers.mc, one at a time: the
    /// supplier with its company, its price lists, its pictures and, when asked, its catalogue
    /// (ProductsConverter over the supplier's files, which lie beside suppliers.mc).
    /// </summary>
    public class SuppliersMigration
    {
        /// <summary>
        /// The description of the price list of a file named after the supplier code alone.
        /// </summary>
        private const string DefaultPriceList = "DEFAULT";

        private readonly DataBaseProvider _provider;
        private readonly string _suppliersFile;
        private readonly string _picturesPath;
        private readonly string _imageLibraryPath;
        private readonly string _connectionString;

        public event ProgressChangeEventHandler ProgressChanged;
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        public SuppliersMigration(DataBaseProvider provider, string suppliersMcFile, string picturesPath, string imageLibraryPath, string connectionString)
        {
            _provider = provider;
            _suppliersFile = suppliersMcFile;
            _picturesPath = picturesPath;
            _imageLibraryPath = imageLibraryPath;
            _connectionString = connectionString;
        }

        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            DescriptionUpdated?.Invoke(this, new DescriptionUpdatedEventArgs(msg, sev));
        }

        /// <summary>
        /// Converts the supplier of the code. Without alsoMscBrand only users' suppliers (codes
        /// with the user prefix) are converted; the others are skipped as done. False when the
        /// code is blank or unknown, or something failed (logged).
        /// </summary>
        public bool Convert(string supplierCode, bool alsoMscBrand, bool alsoProducts, bool withPriceLists)
        {
            if (string.IsNullOrWhiteSpace(supplierCode))
            {
                log("Supplier without a code, not converted", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }
            if (!alsoMscBrand && !supplierCode.StartsWith(Misc.UserSupplierCodePrefix, StringComparison.OrdinalIgnoreCase))
            {
                log("Supplier " + supplierCode + " is not a user's supplier, skipped", DescriptionUpdatedEventArgs.Severity.Log);
                return true;
            }
            try
            {
                var supplier = _provider.Suppliers.GetRowBySupplierCode(supplierCode) ?? CreateSupplier(supplierCode);
                if (supplier == null)
                {
                    return false;
                }

                string folder = Path.GetDirectoryName(_suppliersFile);
                foreach (string file in ProductsConverter.GetListPriceListBySupplierCode(supplierCode, folder))
                {
                    string description = GetDescriptionPriceList(supplierCode, file, folder, _connectionString);
                    if (_provider.Pricelists.GetPricelistByDescription(supplierCode, description) == null)
                    {
                        var currency = _provider.Currencies.GetDefaultCurrency();
                        _provider.Pricelists.CreateNew(supplier.CodeSupplier, description, currency == null ? -1 : currency.ID, supplier.ISUser);
                    }
                }

                string pictures = FileTools.PathsCombine(_picturesPath, supplierCode, false);
                if (Directory.Exists(pictures) && !string.IsNullOrWhiteSpace(_imageLibraryPath))
                {
                    FileTools.FolderCopyToFolder(pictures, FileTools.PathsCombine(_imageLibraryPath, supplierCode, false), true, true, false, true);
                }

                if (!alsoProducts)
                {
                    return true;
                }
                var products = new ProductsConverter(_provider, folder, supplier.CodeSupplier, _connectionString);
                products.ProgressChanged += (sender, e) => ProgressChanged?.Invoke(sender, e);
                products.DescriptionUpdated += (sender, e) => DescriptionUpdated?.Invoke(sender, e);
                return products.ConvertAll(withPriceLists);
            }
            catch (Exception ex)
            {
                log("Exception occurred while converting supplier " + supplierCode + ": " + ex.Message, DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }
        }

        /// <summary>
        /// The supplier of the code as the row of tbl_Suppliers describes it, with a company of
        /// its name (found or new); null when no row has the code.
        /// </summary>
        private ComSuppliersEntity CreateSupplier(string supplierCode)
        {
            string name = null;
            string plate = null;
            using (var connection = new OleDbConnection(_connectionString.Replace("?", _suppliersFile)))
            {
                connection.Open();
                using (var command = new OleDbCommand("SELECT * FROM tbl_Suppliers WHERE [SupplierCode] = ?", connection))
                {
                    command.Parameters.AddWithValue("@SupplierCode", supplierCode);
                    using (var reader = command.ExecuteReader())
                    {
                        if (!reader.Read())
                        {
                            log("Supplier " + supplierCode + " not found in " + _suppliersFile, DescriptionUpdatedEventArgs.Severity.Warning);
                            return null;
                        }
                        try { name = reader["CorporateName1"].ToString(); } catch (Exception) { }
                        try { plate = reader["PlateLang"].ToString(); } catch (Exception) { }
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(name))
            {
                name = supplierCode;
            }

            var company = _provider.Companies.GetCompanyByCorporateName(name);
            if (company == null)
            {
                var state = _provider.States.GetDefaultState();
                company = _provider.Companies.CreateNew(supplierCode, name, name, "", "", "", "", "", "", "", state == null ? -1 : state.ID,
                    "", "", "", "", "", "", state == null ? -1 : state.IdCurrency, false, "", "", "", "", "", 0, 0, supplierCode);
            }
            var language = string.IsNullOrWhiteSpace(plate) ? null : _provider.Languages.GetLanguageByPlate(plate);
            return _provider.Suppliers.CreateNew(supplierCode, company == null ? -1 : company.IDDefaultLocation, name, name,
                language == null ? -1 : language.ID);
        }

        /// <summary>
        /// The description of the price list a supplier's price file (one that ProductsConverter
        /// lists) holds: the file's name without the supplier code, its separator and ".mc"
        /// ("S01-PL2021.mc" gives "PL2021"), or DEFAULT for the file named after the code alone
        /// ("S01.mc"), as OfferConverter reads it back.
        /// </summary>
        public static string GetDescriptionPriceList(string supplierCode, string priceListFile, string dbFilesPath, string connectionString)
        {
            string name = Path.GetFileNameWithoutExtension(priceListFile);
            if (name.Equals(supplierCode, StringComparison.OrdinalIgnoreCase))
            {
                return DefaultPriceList;
            }
            return name.Substring(supplierCode.Length).TrimStart('-');
        }
    }
}
