using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Class for handling Supplier information from the API
    /// </summary>
    public class Suppliers
    {
        private const string SUPPLIER_URL = "suppliers";

        protected ElveroHttpClient Client { get; }

        /// <summary>
        /// Class for handling supplier items on the API
        /// </summary>
        public Suppliers(ElveroHttpClient client)
        {
            this.Client = client;
        }

        /// <summary>
        /// Returns a supplier with its unique identifier
        /// </summary>
        /// <param name="code">The supplier's unique identifier</param>
        /// <returns></returns>
        public Supplier Get(string code)
        {
            // The code is already in the path, so AddUrlSegment matches no {code} placeholder and
            // does nothing.
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/{code}", useToken: true)
                                         .AddUrlSegment("code", code);

            // Any exception returns null, so callers cannot tell "not found" from a failed call.
            try
            {
                return Client.Execute<Supplier>(request);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the Logo of a Supplier (Partner)
        /// </summary>
        /// <param name="code">The supplier's code</param>
        /// <returns>Image as a byte array</returns>
        public byte[] Logo(string code)
        {
            // The reply is returned as raw bytes; a missing logo is not reported separately.
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/{code}/logo", useToken: true)
                                         .AddUrlSegment("code", code);

            return Client.Execute(request);
        }

        /// <summary>
        /// Returns a list of suppliers
        /// </summary>
        /// <param name="query">Filter</param>
        /// <param name="pageSize">Page Size</param>
        /// <param name="pageNumber">Page number</param>
        /// <param name="showHidden">Show hidden suppliers</param>
        /// <returns></returns>
        public IEnumerable<Supplier> Get(string query = null, int pageSize = 25, int pageNumber = 1, bool showHidden = false)
        {
            // Paging starts at 1. A null query is still added as a parameter, and the boolean is
            // sent as "True" or "False".
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/", useToken: true)
                                         .AddQueryParameter("query", query)
                                         .AddQueryParameter("pageSize", pageSize.ToString())
                                         .AddQueryParameter("pageNumber", pageNumber.ToString())
                                         .AddQueryParameter("showHidden", showHidden.ToString());

            return Client.Execute<List<Supplier>>(request);
        }

        public IEnumerable<Supplier> GetAll(bool showHidden = false)
        {
            // Uses int.MaxValue as the page size to get every supplier in a single page.
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/", useToken: true)
                                         .AddQueryParameter("pageSize", int.MaxValue.ToString())
                                         .AddQueryParameter("pageNumber", "1")
                                         .AddQueryParameter("showHidden", showHidden.ToString());

            return Client.Execute<List<Supplier>>(request);
        }

        /// <summary>
        /// Adds a new supplier
        /// </summary>
        /// <param name="supplier">Supplier</param>
        public void Create(Supplier supplier)
        {
            IRestRequest request = Client.CreateRequest(SUPPLIER_URL, method:Method.POST)
                                         .AddJsonBody(supplier);

            // The boolean reply is thrown away, so a false from the service goes unnoticed.
            Client.Execute<bool>(request);
        }

        /// <summary>
        /// Updates the supplier
        /// </summary>
        /// <param name="supplier">Supplier</param>
        public void Update(string code, Supplier supplier)
        {
            // The URL has no {code} placeholder, so the code segment is not sent and the supplier
            // is identified by the body only.
            IRestRequest request = Client.CreateRequest(SUPPLIER_URL, method: Method.PUT)
                                         .AddUrlSegment("code", code)
                                         .AddJsonBody(supplier);

            Client.Execute<bool>(request);
        }

        /// <summary>
        /// Deletes a supplier
        /// </summary>
        /// <param name="code">The supplier's code</param>
        public void Delete(string code)
        {
            // As with Create, the boolean result is discarded.
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/{code}", method: Method.DELETE )
                                         .AddUrlSegment("code", code);

            Client.Execute<bool>(request);
        }

        /// <summary>
        /// Sent without useToken, unlike Get, and fetches the whole supplier to read only its Name.
        /// </summary>
        public string GetBrandName(string code)
        {
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/{code}" )
                                         .AddUrlSegment("code", code);

            return Client.Execute<Supplier>(request)?.Name;
        }

        public bool UpdateLanguages(string code, string[] isoCodes)
        {
            // The ISO codes are sent as a JSON array body and replace the supplier's language
            // list.
            IRestRequest request = Client.CreateRequest($"{SUPPLIER_URL}/{code}/languages", method: Method.PUT)
                                         .AddUrlSegment("code", code)
                                         .AddJsonBody(isoCodes);

            return Client.Execute<bool>(request);
        }

        /// <summary>
        /// Since SUPPLIER_URL is relative, the result depends on BaseUrl ending in '/'; without it
        /// the last path segment is replaced.
        /// </summary>
        public Uri Url => new Uri(Client.BaseUrl, SUPPLIER_URL);
    }
}
