// Stand-in for the cloud API service's own database: the in-memory store that CloudApiServer
// reads and changes. Tests and the console program put their starting data straight into it.
using System;
using System.Collections.Generic;
using System.Linq;
using TorvaTor.Cloud.API.ResourceModels.Companies;
using TorvaTor.Cloud.API.ResourceModels.Licenses;
using TorvaTor.Cloud.API.ResourceModels.Products;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace Elvero.Stubs.CloudApiServer
{
    public class CloudStore
    {
        private long lastId;

        public List<Account> Accounts { get; } = new List<Account>();
        public Dictionary<string, Account> Sessions { get; } = new Dictionary<string, Account>();
        public List<Supplier> Suppliers { get; } = new List<Supplier>();
        public Dictionary<string, byte[]> Logos { get; } = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        public Dictionary<string, string[]> Languages { get; } = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        public List<ContentUpdate> Contents { get; } = new List<ContentUpdate>();
        public List<StoredProduct> Products { get; } = new List<StoredProduct>();
        public List<Installation> Installations { get; } = new List<Installation>();
        public List<Country> Countries { get; } = new List<Country>();
        public List<Company> Companies { get; } = new List<Company>();

        /// <summary>
        /// Company records of the CRM that registration looks up.
        /// </summary>
        public List<CompanyFromDraleto> CrmCompanies { get; } = new List<CompanyFromDraleto>();

        public long NextId() => ++lastId;

        /// <summary>
        /// Adds an active user who can sign in at once.
        /// </summary>
        public Account AddUser(string userName, string password)
        {
            var account = new Account
            {
                User = new User { Id = NextId(), UserName = userName, Email = userName },
                Password = password,
                Active = true
            };
            Accounts.Add(account);
            return account;
        }

        public Account FindAccount(string userName) =>
            Accounts.FirstOrDefault(a => string.Equals(a.User.UserName, userName, StringComparison.OrdinalIgnoreCase));

        public Supplier FindSupplier(string code) =>
            Suppliers.FirstOrDefault(s => string.Equals(s.Code, code, StringComparison.OrdinalIgnoreCase));
    }

    public class Account
    {
        public User User { get; set; }
        public string Password { get; set; }
        public bool Active { get; set; }
    }

    public class StoredProduct
    {
        public Product Product { get; set; }
        public byte[] Dwg { get; set; }
        public byte[] Rfa { get; set; }
        public byte[] Image { get; set; }
    }
}
