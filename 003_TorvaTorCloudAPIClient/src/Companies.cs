/*
 * Reads companies through the shared ElveroHttpClient: Get fetches one company by id from
 * companies/{id}, and LookupSearch queries companies/search with a partial name.
 */
using System.Collections.Generic;
using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Companies;

namespace TorvaTor.Cloud.API.Client
{
    public class Companies
    {
        private const string COMPANIES_URL = "companies";

        protected ElveroHttpClient Client { get; }

        public Companies(ElveroHttpClient client)
        {
            this.Client = client;
        }

        public Company Get(long id)
        {
            IRestRequest request = Client.CreateRequest($"{COMPANIES_URL}/{id}");

            return Client.Execute<Company>(request);
        }

        public ICollection<CompanyFromDraleto> LookupSearch(string partialName)
        {
            // Null, empty or whitespace input returns an empty array and sends no request.
            if(string.IsNullOrWhiteSpace(partialName))
                return new CompanyFromDraleto[] { };

            // Unlike Get, this request is built with useToken: true.
            IRestRequest request = Client.CreateRequest($"{COMPANIES_URL}/search", useToken: true);

            request.AddParameter("partialName", partialName );

            return Client.Execute<List<CompanyFromDraleto>>(request);
        }
    }
}
