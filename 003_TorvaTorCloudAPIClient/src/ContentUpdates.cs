/*
 * Manages a supplier's content updates at suppliers/{supplierCode}/contents. GetAllUpdates,
 * GetProgressive, Create, Update and Delete each send one request through the shared
 * ElveroHttpClient. The pricelist and database helpers call GetAllUpdates and filter by
 * ContentType in memory, so every helper call fetches the full list again. Disable,
 * UpdatePricelistDescription and DisableOldPricelist change fetched objects locally and send them
 * back through Update.
 */
using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TorvaTor.Cloud.API.Client
{
    // POST suppliers/{sCode}/contents
    // format: JSON
    // sample calls:
    //      POST suppliers/ABCD/contents -> insert a new content update for supplier
    //      PUT  suppliers/ABCD/contents -> update a content update for a supplier
    //
    //   where sCode is the content's supplier code 


    public class ContentUpdates
    {
        /// <summary>
        /// The {supplierCode} placeholder is filled by plain string replacement, not by RestSharp
        /// URL segments; for supplier ABCD the path becomes suppliers/ABCD/contents.
        /// </summary>
        private const string SUPPLIER_CONTENT_URL = "suppliers/{supplierCode}/contents";
        protected ElveroHttpClient Client { get; }

        public ContentUpdates(ElveroHttpClient client)
        {
            this.Client = client;
        }

        public IEnumerable<ContentUpdate> GetAllUpdates(string supplierCode)
        {
            IRestRequest request = Client.CreateRequest(SUPPLIER_CONTENT_URL.Replace("{supplierCode}", supplierCode));

            return Client.Execute<List<ContentUpdate>>(request);
        }

        public int GetProgressive(string supplierCode)
        {
            // Appends /progressive to the supplier path, giving
            // suppliers/ABCD/contents/progressive, and reads the reply as an int.
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_CONTENT_URL.Replace("{supplierCode}", supplierCode)}/progressive");

            return Client.Execute<int>(request);
        }

        public bool Create(ContentUpdate contentUpdate)
        {
            // The URL's supplier code is taken from the update's own Supplier, so Supplier must be
            // set before calling.
            string supplierCode = contentUpdate?.Supplier.Code;
            IRestRequest request = Client.CreateRequest(SUPPLIER_CONTENT_URL.Replace("{supplierCode}", supplierCode), method: Method.POST)
                                         .AddJsonBody(contentUpdate);

            return Client.Execute<bool>(request);
        }

        public bool Update(ContentUpdate contentUpdate)
        {
            string supplierCode = contentUpdate?.Supplier.Code;
            IRestRequest request = Client.CreateRequest(SUPPLIER_CONTENT_URL.Replace("{supplierCode}", supplierCode), method: Method.PUT)
                                         .AddJsonBody(contentUpdate);

            return Client.Execute<bool>(request);
        }

        public bool Delete(string supplierCode, long id)
        {
            // The id goes in the query string, formatted with the invariant culture so the number
            // carries no culture-specific characters.
            IRestRequest request = Client.CreateRequest(SUPPLIER_CONTENT_URL.Replace("{supplierCode}", supplierCode), method: Method.DELETE)
                                         .AddQueryParameter("id", id.ToString(CultureInfo.InvariantCulture));

            return Client.Execute<bool>(request);
        }

        /// <summary>
        /// Marks the update hidden and, when no minimum updater version is set, picks one from the
        /// release date before sending the object with Update.
        /// </summary>
        public void Disable(ContentUpdate contentUpdate)
        {
            contentUpdate.IsHidden = true;
            if (string.IsNullOrEmpty(contentUpdate.UpdaterMinVersion))
            {
                // Releases strictly after the fixed cutoff date get 5.3; all others, including one
                // on that exact date, get 5.0.
                if (contentUpdate.ReleaseDate > new DateTime(2015, 4, 1)) contentUpdate.UpdaterMinVersion = "5.3";
                else contentUpdate.UpdaterMinVersion = "5.0";
            }
            Update(contentUpdate);
        }

        public IEnumerable<ContentUpdate> GetAllPricelist(string supplierCode)
        {
            var result = GetAllUpdates(supplierCode);
            // A null list from GetAllUpdates is passed on as null rather than as an empty
            // sequence.
            if( result == null ) return null;
            return result.Where(cu => cu.ContentType == ContentType.Pricelist);
        }

        public DateTime GetLatestDateForDatabase(string supplierCode)
        {
            // Picks the newest database release date; with no database entries, FirstOrDefault
            // yields default(DateTime), which is DateTime.MinValue.
            return this.GetAllUpdates(supplierCode)
                        .Where(cu => cu.ContentType == ContentType.Database)
                        .OrderByDescending(pl => pl.ReleaseDate)
                        .Select(pl => pl.ReleaseDate)
                        .FirstOrDefault();
        }

        public DateTime GetLatestDateForPricelist(string supplierCode)
        {
            // Same approach for pricelists, returning DateTime.MinValue when none exist.
            return this.GetAllPricelist(supplierCode)
                    .OrderByDescending(pl => pl.ReleaseDate)
                    .Select(pl => pl.ReleaseDate)
                    .FirstOrDefault();
        }

        public bool ExistPricelist(string supplierCode, string pricelistDescription)
        {
            // The name match ignores case here, unlike the exact match used by
            // UpdatePricelistDescription and DisableOldPricelist.
            return this.GetAllPricelist(supplierCode)
                        .Any(pl => pl.Name.Equals(pricelistDescription, StringComparison.OrdinalIgnoreCase));
        }

        public void UpdatePricelistDescription(string supplierCode, int progressive, string oldPricelistDescription, string newPricelistDescription, string newFilePath)
        {
            // Every pricelist whose name exactly equals the old description is renamed, newest
            // first, and each one gets the same progressive and file path.
            foreach (var pl in this.GetAllPricelist(supplierCode).Where(pl => pl.Name.Equals(oldPricelistDescription))
                                                                 .OrderByDescending(pl => pl.ReleaseDate))
            {
                pl.Name = newPricelistDescription;
                pl.Progressive = progressive;
                pl.FilePath = newFilePath;
                // Same minimum-version defaulting as Disable, applied before Update sends the
                // entry.
                if (string.IsNullOrEmpty(pl.UpdaterMinVersion))
                {
                    if (pl.ReleaseDate > new DateTime(2015, 4, 1)) pl.UpdaterMinVersion = "5.3";
                    else pl.UpdaterMinVersion = "5.0";
                }
                this.Update(pl);
            }
        }

        public void DisableOldPricelist(string supplierCode, string pricelistDescription)
        {
            foreach (var pl in this.GetAllPricelist(supplierCode).Where(pl => pl.Name.Equals(pricelistDescription))
                                                                 .OrderByDescending(pl => pl.ReleaseDate))
            {
                // Fills in the minimum version before calling Disable, which then finds it set and
                // skips its own check.
                if (string.IsNullOrEmpty(pl.UpdaterMinVersion))
                {
                    if (pl.ReleaseDate > new DateTime(2015, 4, 1)) pl.UpdaterMinVersion = "5.3";
                    else pl.UpdaterMinVersion = "5.0";
                }
                this.Disable(pl);
            }
        }

        public IEnumerable<ContentUpdate> GetAllDatabases(string supplierCode)
        {
            var result = GetAllUpdates(supplierCode);
            if (result == null) return null;
            return result.Where(cu => cu.ContentType == ContentType.Database);
        }
    }
}
