/*
 * Reads the HTTP status from a WebResponse that is either a standard HttpWebResponse or a
 * SocksHttpWebResponse. GetResponseType classifies the object, and GetStatusCode casts it to that
 * class and returns its StatusCode. A null response throws ArgumentNullException, and any other
 * type throws NotImplementedException inside GetResponseType.
 */
using TorvaTor.Web.Socks;
using System;
using System.Net;

namespace TorvaTor.Web
{
    public static class WebResponseExtensions
    {
        public static HttpStatusCode GetStatusCode(this WebResponse response)
        {
            if (response == null)
                throw new ArgumentNullException("response");
            switch (response.GetResponseType())
            {
                case WebCommunicationTypes.Http:
                    return ((HttpWebResponse)response).StatusCode;
                case WebCommunicationTypes.SocksHttp:
                    return ((SocksHttpWebResponse)response).StatusCode;
            }
            // This line is reached only if the enum gains a value the switch lacks, because
            // GetResponseType already throws for unknown response types.
            throw new NotImplementedException("Unknown type of <response>");
        }

        public static WebCommunicationTypes GetResponseType(this WebResponse response)
        {
            if (response is HttpWebResponse)
                return WebCommunicationTypes.Http;
            if (response is SocksHttpWebResponse)
                return WebCommunicationTypes.SocksHttp;
            throw new NotImplementedException("Unknown type of <response>");
        }
    }
}
