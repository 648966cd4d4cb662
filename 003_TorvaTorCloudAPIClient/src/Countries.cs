using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Companies;
using System.Collections.Generic;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Class for handling Country information from the API
    /// </summary>
    public class Countries
    {
        private const string COUNTRIES_URL = "countries";

        protected ElveroHttpClient Client { get; }

        public Countries(ElveroHttpClient client)
        {
            this.Client = client;
        }

        /// <summary>
        /// Returns a country list
        /// </summary>
        /// <returns>List of countries</returns>
        public IEnumerable<Country> GetAll()
        {

            // The trailing slash is part of the request path.
            IRestRequest request = Client.CreateRequest($"{COUNTRIES_URL}/");

            return Client.Execute<List<Country>>(request);
        }
    }
}
