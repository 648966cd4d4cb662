using System;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Elvero.Stubs.CloudApiServer;
using TorvaTor.Cloud.API.Client;
using TorvaTor.Cloud.API.ResourceModels.Companies;
using TorvaTor.Cloud.API.ResourceModels.Licenses;
using TorvaTor.Cloud.API.ResourceModels.Products;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Users;
using Xunit;
using CloudOperatingSystem = TorvaTor.Cloud.API.ResourceModels.Licenses.OperatingSystem;

namespace Elvero.Tests
{
    /// <summary>
    /// The cloud API client against the stand-in server, started on a free loopback port for each
    /// test and stopped after it.
    /// </summary>
    public class CloudApiTests : IDisposable
    {
        private const string UserName = "jane@example.org";
        private const string Password = "secret12";

        private readonly CloudApiServer server;

        public CloudApiTests()
        {
            server = new CloudApiServer(WebTests.FreePort());
            // The user is added before Start, so it exists from the first request.
            server.Store.AddUser(UserName, Password);
            server.Start();
        }

        public void Dispose() => server.Dispose();

        /// <summary>
        /// Authenticates once and hands back the same client; the tests rely on it staying signed
        /// in for the calls that follow.
        /// </summary>
        private ElveroHttpClient SignedIn()
        {
            var client = new ElveroHttpClient(new ClientOptions(server.BaseUrl));
            new Users(client).Authenticate(new UserLogin { UserName = UserName, Password = Password });
            return client;
        }

        /// <summary>
        /// Creates a Gold supplier whose name is its code plus " Srl", and returns the local object
        /// so a test can change it and send it again.
        /// </summary>
        private static Supplier NewSupplier(ElveroHttpClient client, string code)
        {
            var supplier = new Supplier { Code = code, Name = code + " Srl", Certification = SupplierCertification.Gold };
            new Suppliers(client).Create(supplier);
            return supplier;
        }

        [Fact]
        public void SignInTakesTheRightPasswordThenTheRemindedOne()
        {
            var client = new ElveroHttpClient(new ClientOptions(server.BaseUrl));
            var users = new Users(client);

            // A wrong password is refused and leaves the client signed out.
            var refused = Assert.Throws<WebException>(() => users.Authenticate(new UserLogin { UserName = UserName, Password = "wrong-one" }));
            // A refused sign-in surfaces as a WebException with ProtocolError, meaning the server
            // answered with an error status rather than failing to connect.
            Assert.Equal(WebExceptionStatus.ProtocolError, refused.Status);
            // Get needs a signed-in user, so it fails too.
            Assert.Throws<WebException>(() => users.Get());

            UserToken token = users.Authenticate(new UserLogin { UserName = UserName, Password = Password });

            Assert.False(string.IsNullOrEmpty(token.Token));
            Assert.Equal(UserName, users.Get().UserName);

            // The password reminder replaces the password.
            var reply = users.RemindPassword(new UserForgotPassword { UserName = UserName, LoginUrl = "https://example.org/login" });
            // After the reminder the old password no longer works and the one returned in the
            // reply does.
            Assert.Throws<WebException>(() => users.Authenticate(new UserLogin { UserName = UserName, Password = Password }));
            Assert.Equal(UserName, users.Authenticate(new UserLogin { UserName = UserName, Password = reply.Password }).UserName);
        }

        [Fact]
        public void CallsNeedingAUserSignInWithTheOptionsCredentials()
        {
            // There is no Authenticate call here: the credentials in ClientOptions are enough for
            // a call that needs a user.
            var client = new ElveroHttpClient(new ClientOptions(server.BaseUrl, UserName, Password));

            Assert.Equal(UserName, new Users(client).Get().UserName);
        }

        [Fact]
        public void RegisteredUserSignsInOnceActivated()
        {
            // Seeds a CRM company and a country so pre-registration can suggest the company and
            // registration can map the country code to an ID.
            server.Store.CrmCompanies.Add(new CompanyFromDraleto { Id = "crm-7", Name = "Rossi Cucine Srl" });
            server.Store.Countries.Add(new Country { Id = 39, Name = "Italy", Code = "IT" });
            var client = new ElveroHttpClient(new ClientOptions(server.BaseUrl));
            var users = new Users(client);
            const string newUser = "mario@example.org";

            Assert.False(users.Exists(newUser));
            var suggested = users.PreRegister(new UserPreRegistration { UserName = newUser, CompanyName = "rossi" }).SuggestedCompanyNames;
            // The lowercase partial name matches the CRM company, and the suggestions are keyed by
            // CRM ID.
            Assert.Equal("Rossi Cucine Srl", suggested["crm-7"]);

            var registration = new UserRegistration
            {
                UserName = newUser, CompanyName = "Rossi Cucine Srl", CompanyId = "crm-7", FirstName = "Mario", LastName = "Rossi",
                Password = "pasta123", PasswordConfirm = "pasta123", Country = "IT", ActivationUrl = "https://example.org/activate"
            };
            Assert.True(users.Register(registration).WasSucessful);
            // Registering the same user a second time fails.
            Assert.False(users.Register(registration).WasSucessful);
            var login = new UserLogin { UserName = newUser, Password = "pasta123" };
            // A registered user who is not yet activated cannot sign in.
            Assert.Throws<WebException>(() => users.Authenticate(login));

            Assert.True(users.Activate(newUser));
            users.Authenticate(login);

            User user = users.Get();
            Assert.Equal("Rossi Cucine Srl", user.Company.Name);
            // The country code given at registration comes back as the seeded country's ID, 39.
            Assert.Equal(39, user.CountryId);
        }

        [Fact]
        public void SupplierCreatedReadUpdatedAndDeleted()
        {
            var client = SignedIn();
            var suppliers = new Suppliers(client);
            Supplier supplier = NewSupplier(client, "ACME");
            NewSupplier(client, "ZETA");

            Assert.Equal(SupplierCertification.Gold, suppliers.Get("ACME").Certification);
            // The query matches by part of the text, ignoring case: "acm" finds ACME but not ZETA.
            Assert.Equal(new[] { "ACME" }, suppliers.Get(query: "acm").Select(s => s.Code));

            supplier.Name = "Acme Kitchens";
            supplier.IsHidden = true;
            suppliers.Update("ACME", supplier);
            Assert.Equal("Acme Kitchens", suppliers.GetBrandName("ACME"));
            // Hidden suppliers are left out of GetAll unless showHidden is set, which brings the
            // count back to two.
            Assert.Equal(new[] { "ZETA" }, suppliers.GetAll().Select(s => s.Code));
            Assert.Equal(2, suppliers.GetAll(showHidden: true).Count());
            Assert.True(suppliers.UpdateLanguages("ACME", new[] { "en-US", "it-IT" }));

            suppliers.Delete("ACME");
            // A deleted supplier reads as null rather than throwing.
            Assert.Null(suppliers.Get("ACME"));
        }

        [Fact]
        public void ContentUpdateTakesTheProgressiveNumber()
        {
            var client = SignedIn();
            var contents = new ContentUpdates(client);
            Supplier supplier = NewSupplier(client, "ACME");
            var released = new DateTime(2024, 6, 1, 10, 30, 0);

            // The progressive is read before the update is created; creating one with that value
            // moves the next value on by one.
            int progressive = contents.GetProgressive("ACME");
            Assert.True(contents.Create(new ContentUpdate
            {
                Name = "PL 2024", FilePath = "/f/pl.zip", Supplier = supplier, ContentType = ContentType.Pricelist,
                Product = ProductLine.ElveroSuite, Progressive = progressive, UpdaterMinVersion = "5.3", ReleaseDate = released
            }));

            Assert.Equal(progressive + 1, contents.GetProgressive("ACME"));
            ContentUpdate stored = contents.GetAllPricelist("ACME").Single();
            Assert.Equal(progressive, stored.Progressive);
            Assert.Equal(ProductLine.ElveroSuite, stored.Product);
            Assert.Equal(released, contents.GetLatestDateForPricelist("ACME"));
            // With no database update for the supplier, the latest database date is
            // DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, contents.GetLatestDateForDatabase("ACME"));
            Assert.True(contents.Delete("ACME", stored.Id));
            Assert.Empty(contents.GetAllUpdates("ACME"));
        }

        [Fact]
        public void DisablingOldPricelistsFillsTheUpdaterVersionByReleaseDate()
        {
            var client = SignedIn();
            // Reads the supplier back from the server so that its copy supplies the SupplierId for
            // the seeded rows.
            Supplier supplier = new Suppliers(client).Get(NewSupplier(client, "ACME").Code);
            foreach (var released in new[] { new DateTime(2014, 1, 1), new DateTime(2015, 4, 1), new DateTime(2015, 4, 2) })
            {
                // Three pricelists named EU are put straight into the store, with no updater
                // version set.
                server.Store.Contents.Add(new ContentUpdate
                {
                    Id = server.Store.NextId(), Name = "EU", FilePath = "/f", SupplierId = supplier.Id, Supplier = supplier,
                    ContentType = ContentType.Pricelist, ReleaseDate = released
                });
            }

            new ContentUpdates(client).DisableOldPricelist("ACME", "EU");

            Assert.All(server.Store.Contents, c => Assert.True(c.IsHidden));
            // Ordered by release day, the two earlier pricelists get 5.0 and the last one gets
            // 5.3, so the version cut falls between the second and third day.
            Assert.Equal(new[] { "5.0", "5.0", "5.3" }, server.Store.Contents.OrderBy(c => c.ReleaseDate).Select(c => c.UpdaterMinVersion));
        }

        [Fact]
        public void ProductFileBytesAreReturnedAsStored()
        {
            var product = new Product { Id = 42, Code = "P-1", Supplier = new Supplier { Code = "ACME" } };
            byte[] dwg = { 0x41, 0x43, 0x31, 0x30, 0x33, 0x32, 0x00, 0xFF };
            server.Store.Products.Add(new StoredProduct { Product = product, Dwg = dwg, Rfa = new byte[] { 1, 2, 3 } });
            var products = new Products(SignedIn());

            // The file bytes come back exactly as stored.
            Assert.Equal(dwg, products.GetDWG(42));
            Assert.Equal(new byte[] { 1, 2, 3 }, products.GetRFA(42));
            Assert.Equal(42, products.GetByCode("ACME", "P-1").Id);
            Assert.Null(products.Get(43));
            // A missing product reads as null, but asking for its DWG file throws.
            Assert.Throws<WebException>(() => products.GetDWG(43));
        }

        [Fact]
        public void InstallationRegisteredUpdatedAndRemoved()
        {
            var installations = new Installations(SignedIn());
            var installation = new Installation
            {
                SerialNumber = "SN-1", HardwareInfo = "HW-1", Product = "ElveroSuite", ContactId = 9, RamInMb = 8192,
                OperatingSystem = new CloudOperatingSystem { Version = new Version(10, 0, 19045), Architecture = Architecture.X64, Name = "Windows 10" }
            };

            Assert.True(installations.Create(installation));
            // Installations are filtered by contact ID: 8 matches none, and 9 matches the one just
            // created.
            Assert.Empty(installations.GetAllInstallations(8));
            Installation stored = installations.GetAllInstallations(9).Single();
            Assert.Equal(new Version(10, 0, 19045), stored.OperatingSystem.Version);
            // The operating system's version and architecture survive the round trip.
            Assert.Equal(Architecture.X64, stored.OperatingSystem.Architecture);

            stored.Notes = "moved to the office PC";
            Assert.True(installations.Update(stored));
            // Without a contact ID every installation is returned, here the one just updated.
            Assert.Equal("moved to the office PC", installations.GetAllInstallations().Single().Notes);
            Assert.True(installations.Delete(stored.Id));
            // A second delete of the same ID reports false.
            Assert.False(installations.Delete(stored.Id));
        }
    }
}
