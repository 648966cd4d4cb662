/*
 * Extends Authorization with flat contact, brand, account, shipping address and authorizer fields,
 * all plain strings, so a single object carries an authorization together with its related
 * details.
 */
using Newtonsoft.Json;

namespace TorvaTor.Cloud.API.ResourceModels.Authorizations
{
	public class AuthorizationWithCountry : Authorization
	{
		public string ContactFirstName { get; set; }
		public string ContactLastName { get; set; }
		public string ContactEmail { get; set; }
		public string ContactPhone { get; set; }
		public string BrandsCode { get; set; }
		public string BrandsName { get; set; }
		public string AccountName { get; set; }
		public string AccountId { get; set; }
		/// <summary>
		/// Shipping address parts are separate strings, and the country comes both as ShipCountry
		/// and as ShipCountryName.
		/// </summary>
		public string ShipCity { get; set; }
		public string ShipCode { get; set; }
		public string ShipState { get; set; }
		public string ShipPobox { get; set; }
		public string ShipStreet { get; set; }
		public string ShipCountry { get; set; }
		public string ShipCountryName { get; set; }
		public string AuthorizerFirstName { get; set; }
		public string AuthorizerLastName { get; set; }
		public string AuthorizerEmail { get; set; }
	}
}
