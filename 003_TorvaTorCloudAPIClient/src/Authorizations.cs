/*
 * Wraps the authorizations endpoint of the API: the request is built and executed through the
 * shared ElveroHttpClient, which also turns the reply into a list of suppliers.
 */
using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using System.Collections.Generic;

namespace TorvaTor.Cloud.API.Client
{
    public class Authorizations
    {
        const string AUTHORIZATIONS_URL = "authorizations";

        protected ElveroHttpClient Client { get; }

        public Authorizations(ElveroHttpClient client)
        {
            this.Client = client;
        }

        public IEnumerable<Supplier> GetAllAuthorizableSuppliers()
        {
            // The resulting relative path is authorizations/authorizable/suppliers.
            IRestRequest request = Client.CreateRequest($"{AUTHORIZATIONS_URL}/authorizable/suppliers");

            return Client.Execute<List<Supplier>>(request);
        }
    }
}
