using System;
using System.Reflection;
using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Class for handling User information from the API
    /// </summary>
    public class Users
    {
        private const string USERS_URL = "user";

        protected ElveroHttpClient Client { get; }

        /// <summary>
        /// Class for handling user items on the API
        /// </summary>
        public Users(ElveroHttpClient client)
        {
            this.Client = client;
        }

        /// <summary>
        /// Logs in the user using his/her login information
        /// </summary>
        /// <param name="userLogin">Username, Password</param>
        /// <returns></returns>
        public UserToken Authenticate(UserLogin userLogin)
        {
            // Uses the plain "user/authenticate" path instead of USERS_URL.
            IRestRequest request = Client.CreateRequest("user/authenticate", Method.POST, useToken: true)
                                         .AddJsonBody(userLogin);

            UserToken token = Client.Execute<UserToken>(request);

            try
            {
                // Stores the token in ElveroHttpClient's private field "userToken" through
                // reflection. Renaming that field makes GetField return null, which causes a
                // NullReferenceException.
                typeof(ElveroHttpClient)
                    .GetField("userToken", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(Client, token);
            }
            catch (Exception ex)
            {
                // "throw ex" resets the stack trace to this line.
                throw ex;
            }
            return token;
        }

        public User Get()
        {
            IRestRequest request = Client.CreateRequest($"{USERS_URL}/");

            return Client.Execute<User>(request);
        }

        /// <summary>
        /// userName is sent as a query parameter on a GET request.
        /// </summary>
        public bool Exists(string userName)
        {
            IRestRequest request = Client.CreateRequest($"{USERS_URL}/exists", useToken: true);

            request.AddParameter("userName", userName);

            return Client.Execute<bool>(request);
        }

        /// <summary>
        /// Activates the user with the API
        /// </summary>
        /// <param name="userName">Username</param>
        /// <returns>Returns boolean if successful</returns>
        public bool Activate(string userName)
        {
            IRestRequest request = Client.CreateRequest($"{USERS_URL}/activate", useToken: true);

            request.AddParameter("userName", userName);

            return Client.Execute<bool>(request);
        }

        /// <summary>
        /// Updates the user
        /// </summary>
        /// <returns>Returns boolean if successful</returns>
        public bool Update( User user )
        {
            IRestRequest request = Client.CreateRequest(USERS_URL, Method.PUT)
                                         .AddJsonBody(user);

            return Client.Execute<bool>(request);
        }

        /// <summary>
        /// Asks to remind password for the email address
        /// </summary>
        public UserForgotPassword RemindPassword(UserForgotPassword forgotPassword)
        {
            // The reply replaces the object passed in, so callers must use the return value.
            IRestRequest request = Client.CreateRequest("user/password/remind", Method.POST, useToken: true)
                                         .AddJsonBody(forgotPassword);

            forgotPassword = Client.Execute<UserForgotPassword>(request);

            return forgotPassword;
        }

        /// <summary>
        /// Request a pre registration given the user email address.
        /// </summary>
        public UserPreRegistration PreRegister(UserPreRegistration preRegistration)
        {
            IRestRequest request = Client.CreateRequest("user/pre-register", Method.POST, useToken: true)
                                         .AddJsonBody(preRegistration);

            preRegistration = Client.Execute<UserPreRegistration>(request);

            return preRegistration;
        }

        /// <summary>
        /// Request a confirmation given the user registration info.
        /// </summary>
        public UserRegistration Register(UserRegistration userRegistration)
        {
            IRestRequest request = Client.CreateRequest("user/register", Method.POST, useToken: true)
                                         .AddJsonBody(userRegistration);

            userRegistration = Client.Execute<UserRegistration>(request);

            return userRegistration;
        }
    }
}
