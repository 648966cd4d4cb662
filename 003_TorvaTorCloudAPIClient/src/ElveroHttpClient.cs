using System;
using System.Net;
using System.Runtime.ExceptionServices;
using RestSharp;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace TorvaTor.Cloud.API.Client
{
    /// <summary>
    /// Sends the requests of the API classes to ClientOptions.BaseUrl, with JSON bodies and replies
    /// through CustomJsonSerializerDeserializer. A held token (set by Users.Authenticate) goes out
    /// as a Bearer token; a call without useToken needs a signed-in user, so the client first signs
    /// in with the options' Credentials when it holds no token yet.
    /// </summary>
    public class ElveroHttpClient
    {
        private readonly RestClient restClient;
        private readonly CustomJsonSerializerDeserializer json = new CustomJsonSerializerDeserializer();
        private readonly ClientOptions options;

        // Written by Users.Authenticate through reflection.
        private UserToken userToken;

        public ElveroHttpClient(ClientOptions options)
        {
            this.options = options;
            this.restClient = new RestClient(options.BaseUrl);
            foreach (string contentType in new[] { "application/json", "text/json", "text/x-json", "text/javascript", "*+json" })
            {
                this.restClient.AddHandler(contentType, () => json);
            }
        }

        public Uri BaseUrl => restClient.BaseUrl;

        public IRestRequest CreateRequest(string resource, Method method = Method.GET, bool useToken = false)
        {
            if (!useToken && string.IsNullOrWhiteSpace(userToken?.Token) && options.Credentials != null)
            {
                new Users(this).Authenticate(options.Credentials);
            }

            IRestRequest request = new RestRequest(resource, method) { JsonSerializer = json };
            if (!string.IsNullOrWhiteSpace(userToken?.Token))
            {
                request.AddToken(userToken.Token);
            }
            return request;
        }

        /// <summary>
        /// Returns the deserialized reply; throws a WebException when the service answers with an
        /// error status, and the underlying exception when the call or the deserialization fails.
        /// </summary>
        public T Execute<T>(IRestRequest request)
        {
            IRestResponse<T> response = restClient.Execute<T>(request);
            Check(response);
            return response.Data;
        }

        /// <summary>
        /// Returns the raw body of the reply, with the same error rule as Execute&lt;T&gt;.
        /// </summary>
        public byte[] Execute(IRestRequest request)
        {
            IRestResponse response = restClient.Execute(request);
            Check(response);
            return response.RawBytes;
        }

        private static void Check(IRestResponse response)
        {
            int status = (int)response.StatusCode;
            if (status != 0 && (status < 200 || status > 299))
            {
                throw new WebException($"{status} {response.StatusDescription}", WebExceptionStatus.ProtocolError);
            }
            if (response.ErrorException != null)
            {
                ExceptionDispatchInfo.Capture(response.ErrorException).Throw();
            }
        }
    }
}
