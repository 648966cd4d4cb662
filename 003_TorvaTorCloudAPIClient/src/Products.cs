using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Products;
using System.Collections.Generic;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Class for handling Product information from the API
    /// </summary>
    public class Products
    {
        private const string PRODUCTS_URL = "products";

        protected ElveroHttpClient Client { get; }

        /// <summary>
        /// Class for handling Products on the API
        /// </summary>
        public Products(ElveroHttpClient client)
        {
            this.Client = client;
        }

        /// <summary>
        /// Returns the image of a random product for a particular supplier
        /// </summary>
        /// <param name="supplierCode">The supplier's unique identifier</param>
        /// <returns>Array of bytes</returns>
        public byte[] GetRandomImage(string supplierCode)
        {
            // The supplier code goes into the path without escaping, and the reply is the raw
            // response bytes.
            IRestRequest request = Client.CreateRequest($"{PRODUCTS_URL}/{supplierCode}/random/image", useToken: true);

            return Client.Execute(request);
        }

        /// <summary>
        /// Returns a product with its internal value
        /// </summary>
        /// <param name="id">The product's internal value</param>
        /// <returns>Product</returns>
        public Product Get(long id)
        {
            // Any failure, including a network error or a deserialization error, returns null, so
            // a missing product and a broken call look the same.
            try
            {
                IRestRequest request = Client.CreateRequest($"{PRODUCTS_URL}/{id}");
                return Client.Execute<Product>(request);
            }
            catch { return null; }
        }

        /// <summary>
        /// Returns the product databse in .dwg format
        /// </summary>
        /// <param name="id">The product's internal value</param>
        /// <returns>Array of bytes</returns>
        public byte[] GetDWG(long id)
        {
            // Returns the raw body bytes; nothing checks the content type.
            IRestRequest request = Client.CreateRequest($"{PRODUCTS_URL}/{id}/dwg");

            return Client.Execute(request);
        }

        /// <summary>
        /// Returns the product databse in .rfa format
        /// </summary>
        /// <param name="id">The product's internal value</param>
        /// <returns>Array of bytes</returns>
        public byte[] GetRFA(long id)
        {
            IRestRequest request = Client.CreateRequest($"{PRODUCTS_URL}/{id}/rfa");

            return Client.Execute(request);
            
        }

        /// <summary>
        /// Returns the product info from a supplier
        /// </summary>
        /// <param name="supplierCode">The supplier's unique identifier</param>
        /// <param name="code">The supplier's unique identifier of the product</param>
        /// <returns>Product</returns>
        public Product GetByCode(string supplierCode, string code)
        {
            // Both codes go into the path, so a code containing '/' changes the route.
            IRestRequest request = Client.CreateRequest($"{PRODUCTS_URL}/{supplierCode}/{code}");

            return Client.Execute<Product>(request);
        }

        /// <summary>
        /// The product id is placed in the path to list the accessories linked to that product.
        /// </summary>
        public IEnumerable<Accessory> GetAccessories(long id)
        {
            IRestRequest request = Client.CreateRequest($"{PRODUCTS_URL}/{id}/accessories");

            return Client.Execute<List<Accessory>>(request);
        }
    }
}
