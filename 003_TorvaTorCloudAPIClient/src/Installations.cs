/*
 * Manages installation records at the installations endpoint through the shared ElveroHttpClient:
 * it lists all records or those for one contact, and creates, updates and deletes records one at a
 * time. Create and Update send the object as a JSON body to the same path with POST and PUT, while
 * Delete identifies the record only by an id query parameter.
 */
using System.Collections.Generic;
using TorvaTor.Cloud.API.ResourceModels.Licenses;
using RestSharp;
using System.Globalization;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Class for handling installed of Elvero Desktop Access on the client's local machine
    /// </summary>
    public class Installations
    {
        private const string INSTALLATIONS_URL = "installations";

        protected ElveroHttpClient Client { get; }

        public Installations(ElveroHttpClient client)
        {
            this.Client = client;
        }

        public IEnumerable<Installation> GetAllInstallations()
        {
            IRestRequest request = Client.CreateRequest($"{INSTALLATIONS_URL}");

            return Client.Execute<List<Installation>>(request);
        }

        public IEnumerable<Installation> GetAllInstallations(long contact)
        {
            // The contact filter goes in the query string, so contact 42 gives
            // installations?contact=42; the invariant culture keeps the number culture-neutral.
            IRestRequest request = Client.CreateRequest($"{INSTALLATIONS_URL}")
                                         .AddQueryParameter("contact", contact.ToString(CultureInfo.InvariantCulture));

            return Client.Execute<List<Installation>>(request);
        }

        public bool Create(Installation installation)
        {
            IRestRequest request = Client.CreateRequest($"{INSTALLATIONS_URL}", method: Method.POST)
                                         .AddJsonBody(installation);

            return Client.Execute<bool>(request);
        }

        public bool Update(Installation installation)
        {
            IRestRequest request = Client.CreateRequest(INSTALLATIONS_URL, method: Method.PUT)
                                         .AddJsonBody(installation);

            return Client.Execute<bool>(request);
        }

        public bool Delete(long id)
        {
            // Unlike Update, the id travels in the query string rather than in a body.
            IRestRequest request = Client.CreateRequest(INSTALLATIONS_URL, method: Method.DELETE)
                                         .AddQueryParameter("id", id.ToString(CultureInfo.InvariantCulture));

            return Client.Execute<bool>(request);
        }
    }
}
