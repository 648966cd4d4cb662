using System;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Connection settings for the client. Credentials are set only by the three-argument
    /// constructor and stay null otherwise.
    /// </summary>
    public class ClientOptions
    {
        /// <summary>
        /// Login credentials of the client
        /// </summary>
        public UserLogin Credentials { get; }

        /// <summary>
        /// Uri of Service entry point
        /// </summary>
        public Uri BaseUrl { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientOptions"/> class.
        /// </summary>
        public ClientOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientOptions"/> class.
        /// </summary>
        /// <param name="baseUrl">The url of Service entry point</param>
        public ClientOptions(Uri baseUrl)
        {
            if (baseUrl == null)
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }

            this.BaseUrl = baseUrl;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientOptions"/> class.
        /// </summary>
        /// <param name="baseUrl">The url of Service entry point</param>
        /// <param name="username">The client's username</param>
        /// <param name="password">The client's password</param>
        public ClientOptions(Uri baseUrl, string username, string password)
        {
            // Username and password are checked before the base URL, so a call with all three
            // invalid reports the username first.
            if (string.IsNullOrWhiteSpace(username))
            {
                throw new ArgumentException("Must be a non-empty string", nameof(username));
            }

            if (string.IsNullOrWhiteSpace(password))
            {
                throw new ArgumentException("Must be a non-empty string", nameof(password));
            }

            if (baseUrl == null)
            {
                throw new ArgumentNullException(nameof(baseUrl));
            }

            this.BaseUrl = baseUrl;

            // Credentials have no setter, so they are fixed at construction time.
            this.Credentials = new UserLogin() { UserName = username, Password = password };
        }
    }
}
