// Stand-in for the cloud API web service that 003 (TorvaTor.Cloud.API.Client) talks to: an
// HttpListener on 127.0.0.1 serving the routes and verbs the client calls, in the JSON shapes of
// the 004 models, over a CloudStore. Sign-in hands out Bearer tokens; the user's own data,
// installations, authorizations and every change need one, catalogue reads do not.
using System;
using System.Collections.Specialized;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using TorvaTor.Cloud.API.ResourceModels.Companies;
using TorvaTor.Cloud.API.ResourceModels.Licenses;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace Elvero.Stubs.CloudApiServer
{
    public class CloudApiServer : IDisposable
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() }
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly Random random = new Random();
        private Thread thread;

        public CloudApiServer(int port)
        {
            BaseUrl = new Uri($"http://127.0.0.1:{port}/");
            listener.Prefixes.Add(BaseUrl.ToString());
        }

        public Uri BaseUrl { get; }

        public CloudStore Store { get; } = new CloudStore();

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
            thread?.Join();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Handle(context);
            }
        }

        private void Handle(HttpListenerContext context)
        {
            int status = 200;
            object result = null;
            try
            {
                var call = new Call(context.Request, Store);
                result = Route(call) ?? throw new Refusal(HttpStatusCode.NotFound);
            }
            catch (Refusal refusal)
            {
                status = (int)refusal.Status;
            }
            catch (JsonException)
            {
                status = (int)HttpStatusCode.BadRequest;
            }
            catch (Exception)
            {
                status = (int)HttpStatusCode.InternalServerError;
            }

            byte[] bytes = result as byte[] ?? Encoding.UTF8.GetBytes(result == null ? "" : JsonConvert.SerializeObject(result, settings));
            context.Response.StatusCode = status;
            context.Response.ContentType = result is byte[] ? "application/octet-stream" : "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Route(Call c)
        {
            // Every change outside user/, the installations and the user's own data need a caller.
            if ((c.Method != "GET" && c.Path[0] != "user") || c.Path[0] == "installations")
            {
                c.Need();
            }

            if (c.Is("POST", "user", "authenticate")) return SignIn(c.Read<UserLogin>());
            if (c.Is("GET", "user")) return c.User.User;
            if (c.Is("PUT", "user")) return UpdateUser(c.User, c.Read<User>());
            if (c.Is("GET", "user", "exists")) return Store.FindAccount(c.Query["userName"]) != null;
            if (c.Is("GET", "user", "activate")) return Activate(Store.FindAccount(c.Query["userName"]));
            if (c.Is("POST", "user", "password", "remind")) return RemindPassword(c.Read<UserForgotPassword>());
            if (c.Is("POST", "user", "pre-register")) return PreRegister(c.Read<UserPreRegistration>());
            if (c.Is("POST", "user", "register")) return Register(c.Read<UserRegistration>());

            if (c.Is("GET", "suppliers")) return ListSuppliers(c.Query);
            if (c.Is("POST", "suppliers")) return CreateSupplier(c.Read<Supplier>());
            if (c.Is("PUT", "suppliers")) return UpdateSupplier(c);
            if (c.Is("GET", "suppliers", "*")) return Store.FindSupplier(c.Path[1]);
            if (c.Is("DELETE", "suppliers", "*")) return Store.Suppliers.Remove(Store.FindSupplier(c.Path[1]));
            if (c.Is("GET", "suppliers", "*", "logo")) return Store.Logos.TryGetValue(c.Path[1], out byte[] logo) ? logo : null;
            if (c.Is("PUT", "suppliers", "*", "languages")) return UpdateLanguages(c.Path[1], c.Read<string[]>());

            if (c.Is("*", "suppliers", "*", "contents") || c.Is("GET", "suppliers", "*", "contents", "progressive")) return Contents(c);

            if (c.Is("GET", "products", "*", "random", "image")) return RandomImage(c.Path[1]);
            if (c.Is("GET", "products", "*") && long.TryParse(c.Path[1], out long id)) return FindProduct(id)?.Product;
            if (c.Is("GET", "products", "*", "dwg") && long.TryParse(c.Path[1], out id)) return FindProduct(id)?.Dwg;
            if (c.Is("GET", "products", "*", "rfa") && long.TryParse(c.Path[1], out id)) return FindProduct(id)?.Rfa;
            if (c.Is("GET", "products", "*", "accessories") && long.TryParse(c.Path[1], out id)) return FindProduct(id)?.Product.Accessories;
            if (c.Is("GET", "products", "*", "*")) return Store.Products.Select(p => p.Product).FirstOrDefault(p => p.Code == c.Path[2]
                && string.Equals(p.Supplier?.Code, c.Path[1], StringComparison.OrdinalIgnoreCase));

            if (c.Path[0] == "installations") return Installations(c);

            if (c.Is("GET", "countries")) return Store.Countries;
            if (c.Is("GET", "companies", "search")) return Store.CrmCompanies.Where(m => Matches(m.Name, c.Query["partialName"])).ToList();
            if (c.Is("GET", "companies", "*") && long.TryParse(c.Path[1], out id)) return Store.Companies.FirstOrDefault(m => m.Id == id);

            if (c.Is("GET", "authorizations", "authorizable", "suppliers")) return AuthorizableSuppliers(c.User.User);
            return null;
        }

        private UserToken SignIn(UserLogin login)
        {
            Account account = Store.FindAccount(login.UserName);
            if (account == null || !account.Active || account.Password != login.Password)
            {
                throw new Refusal(HttpStatusCode.Unauthorized);
            }

            string token = Guid.NewGuid().ToString("N");
            Store.Sessions[token] = account;
            User user = account.User;
            return new UserToken
            {
                Id = user.Id, UserName = user.UserName, FirstName = user.FirstName, LastName = user.LastName, Email = user.Email,
                Token = token, CompanyId = user.CompanyId, CountryId = user.CountryId, TermsAndConditionsSignedOn = user.TermsAndConditionsSignedOn
            };
        }

        private bool UpdateUser(Account account, User user)
        {
            if (user.Id != account.User.Id)
            {
                return false;
            }
            if (!string.IsNullOrEmpty(user.Password))
            {
                account.Password = user.Password;
            }
            user.Password = null;
            user.UserName = account.User.UserName;
            user.Country = Store.Countries.FirstOrDefault(m => m.Id == user.CountryId);
            user.Company = Store.Companies.FirstOrDefault(m => m.Id == user.CompanyId);
            account.User = user;
            return true;
        }

        private static bool Activate(Account account)
        {
            if (account == null || account.Active)
            {
                return false;
            }
            account.Active = true;
            return true;
        }

        /// <summary>
        /// The real service mails a new password to the user; the stand-in sets one and returns it.
        /// </summary>
        private UserForgotPassword RemindPassword(UserForgotPassword forgotPassword)
        {
            Account account = Store.FindAccount(forgotPassword.UserName) ?? throw new Refusal(HttpStatusCode.NotFound);
            account.Password = Guid.NewGuid().ToString("N").Substring(0, 10);
            forgotPassword.Password = account.Password;
            return forgotPassword;
        }

        private UserPreRegistration PreRegister(UserPreRegistration preRegistration)
        {
            preRegistration.SuggestedCompanyNames = Store.CrmCompanies
                .Where(m => !string.IsNullOrWhiteSpace(preRegistration.CompanyName) && Matches(m.Name, preRegistration.CompanyName))
                .ToDictionary(m => m.Id, m => m.Name);
            return preRegistration;
        }

        /// <summary>
        /// Makes an inactive user (Activate turns it on) in the CRM company chosen, or in a new
        /// company of that name.
        /// </summary>
        private UserRegistration Register(UserRegistration registration)
        {
            registration.WasSucessful = Store.FindAccount(registration.UserName) == null;
            if (!registration.WasSucessful)
            {
                return registration;
            }

            Country country = Store.Countries.FirstOrDefault(m => string.Equals(m.Name, registration.Country, StringComparison.OrdinalIgnoreCase)
                                                                || string.Equals(m.Code, registration.Country, StringComparison.OrdinalIgnoreCase));
            Company company = Store.Companies.FirstOrDefault(m => registration.CompanyId != null && m.ExternalId == registration.CompanyId);
            if (company == null)
            {
                company = new Company
                {
                    Id = Store.NextId(), Name = registration.CompanyName, ExternalId = registration.CompanyId, Address = registration.Address,
                    City = registration.CityTown, StateOrRegion = registration.StateProvince, Country = country, CountryId = country?.Id
                };
                Store.Companies.Add(company);
            }

            var user = new User
            {
                Id = Store.NextId(), UserName = registration.UserName, Email = registration.UserName, FirstName = registration.FirstName,
                LastName = registration.LastName, PhoneNumber = registration.Phone, Company = company, CompanyId = company.Id,
                Country = country, CountryId = country?.Id
            };
            Store.Accounts.Add(new Account { User = user, Password = registration.Password });
            registration.Password = registration.PasswordConfirm = null;
            return registration;
        }

        private object ListSuppliers(NameValueCollection query)
        {
            bool.TryParse(query["showHidden"], out bool showHidden);
            int.TryParse(query["pageSize"], out int pageSize);
            int.TryParse(query["pageNumber"], out int pageNumber);
            return Store.Suppliers.Where(s => (showHidden || !s.IsHidden) && (Matches(s.Name, query["query"]) || Matches(s.Code, query["query"])))
                                  .OrderBy(s => s.Name)
                                  .Skip((int)Math.Min(int.MaxValue, (long)pageSize * Math.Max(0, pageNumber - 1)))
                                  .Take(pageSize)
                                  .ToList();
        }

        private bool CreateSupplier(Supplier supplier)
        {
            if (string.IsNullOrWhiteSpace(supplier.Code) || Store.FindSupplier(supplier.Code) != null)
            {
                return false;
            }
            supplier.Id = Store.NextId();
            supplier.LastModifiedOn = DateTime.Now;
            Store.Suppliers.Add(supplier);
            return true;
        }

        /// <summary>
        /// The PUT carries no code in its path: the supplier is the one with the body's code.
        /// </summary>
        private bool UpdateSupplier(Call c)
        {
            Supplier supplier = Store.FindSupplier(c.Read<Supplier>().Code);
            if (supplier == null)
            {
                return false;
            }
            long id = supplier.Id;
            c.Populate(supplier);
            supplier.Id = id;
            supplier.LastModifiedOn = DateTime.Now;
            return true;
        }

        private bool UpdateLanguages(string code, string[] isoCodes)
        {
            if (Store.FindSupplier(code) == null)
            {
                return false;
            }
            Store.Languages[code] = isoCodes;
            return true;
        }

        private object Contents(Call c)
        {
            Supplier supplier = Store.FindSupplier(c.Path[1]) ?? throw new Refusal(HttpStatusCode.NotFound);
            var contents = Store.Contents.Where(m => m.SupplierId == supplier.Id).ToList();
            if (c.Path.Length == 4)
            {
                return contents.Select(m => m.Progressive).DefaultIfEmpty(0).Max() + 1;
            }
            switch (c.Method)
            {
                case "GET":
                    return contents;
                case "POST":
                    ContentUpdate content = c.Read<ContentUpdate>();
                    content.Id = Store.NextId();
                    content.SupplierId = supplier.Id;
                    content.Supplier = supplier;
                    Store.Contents.Add(content);
                    return true;
                case "PUT":
                    content = contents.FirstOrDefault(m => m.Id == c.Read<ContentUpdate>().Id);
                    if (content == null)
                    {
                        return false;
                    }
                    c.Populate(content);
                    content.SupplierId = supplier.Id;
                    content.Supplier = supplier;
                    return true;
                case "DELETE":
                    return long.TryParse(c.Query["id"], out long id) && Store.Contents.Remove(contents.FirstOrDefault(m => m.Id == id));
            }
            return null;
        }

        private StoredProduct FindProduct(long id) => Store.Products.FirstOrDefault(p => p.Product.Id == id);

        private byte[] RandomImage(string supplierCode)
        {
            var images = Store.Products.Where(p => p.Image != null && string.Equals(p.Product.Supplier?.Code, supplierCode, StringComparison.OrdinalIgnoreCase))
                                       .Select(p => p.Image)
                                       .ToList();
            return images.Count == 0 ? null : images[random.Next(images.Count)];
        }

        private object Installations(Call c)
        {
            long.TryParse(c.Query["contact"] ?? c.Query["id"], out long id);
            switch (c.Method)
            {
                case "GET":
                    return Store.Installations.Where(m => c.Query["contact"] == null || m.ContactId == id).ToList();
                case "POST":
                    Installation installation = c.Read<Installation>();
                    installation.Id = Store.NextId();
                    Store.Installations.Add(installation);
                    return true;
                case "PUT":
                    installation = Store.Installations.FirstOrDefault(m => m.Id == c.Read<Installation>().Id);
                    if (installation == null)
                    {
                        return false;
                    }
                    c.Populate(installation);
                    return true;
                case "DELETE":
                    return Store.Installations.Remove(Store.Installations.FirstOrDefault(m => m.Id == id));
            }
            return null;
        }

        /// <summary>
        /// Visible suppliers the user's company holds no authorization for yet.
        /// </summary>
        private object AuthorizableSuppliers(User user)
        {
            var company = Store.Companies.FirstOrDefault(m => m.Id == user.CompanyId);
            var held = company?.Authorizations?.Select(a => a.SupplierId).ToList();
            return Store.Suppliers.Where(s => !s.IsHidden && (held == null || !held.Contains(s.Id))).ToList();
        }

        private static bool Matches(string value, string part) =>
            string.IsNullOrEmpty(part) || (value ?? "").IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0;

        /// <summary>
        /// One request: its method, path segments, query, body and the signed-in caller.
        /// </summary>
        private class Call
        {
            private readonly Account caller;

            public Call(HttpListenerRequest request, CloudStore store)
            {
                Method = request.HttpMethod;
                Path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
                Query = request.QueryString;
                using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
                {
                    Body = reader.ReadToEnd();
                }

                // An unknown token counts as none: open routes still answer, the others refuse.
                string authorization = request.Headers["Authorization"] ?? "";
                if (authorization.StartsWith("Bearer "))
                {
                    store.Sessions.TryGetValue(authorization.Substring(7), out caller);
                }
            }

            public string Method { get; }
            public string[] Path { get; }
            public NameValueCollection Query { get; }
            public string Body { get; }

            /// <summary>
            /// The signed-in caller; a request without a token is refused here.
            /// </summary>
            public Account User => caller ?? throw new Refusal(HttpStatusCode.Unauthorized);

            public void Need() => _ = User;

            public bool Is(string method, params string[] path) =>
                (method == "*" || method == Method) && path.Length == Path.Length && path.Select((p, i) => p == "*" || p == Path[i]).All(m => m);

            /// <summary>
            /// Reads the body and checks the model's validation attributes, as the service does.
            /// </summary>
            public T Read<T>()
            {
                T body = JsonConvert.DeserializeObject<T>(Body, settings);
                if (body == null || !Validator.TryValidateObject(body, new ValidationContext(body), null, true))
                {
                    throw new Refusal(HttpStatusCode.BadRequest);
                }
                return body;
            }

            /// <summary>
            /// Copies the body's values onto a stored object, replacing its nested objects.
            /// </summary>
            public void Populate(object target) =>
                JsonConvert.PopulateObject(Body, target, new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
        }

        private class Refusal : Exception
        {
            public Refusal(HttpStatusCode status) => Status = status;

            public HttpStatusCode Status { get; }
        }
    }
}
