/*
 * Picks the request class for outgoing requests from the proxy type that ProxyProvider prefers.
 * SOCKS4 or SOCKS5 yields a SocksHttpWebRequest, and any other type gets a standard
 * WebRequest.Create result. The preference is read again on each Create call, so changing the
 * preferred proxy type affects only requests created afterwards.
 */
using TorvaTor.Web.Proxy;
using TorvaTor.Web.Socks;
using System;
using System.Net;

namespace TorvaTor.Web.Universal
{
    public static class UniversalWebRequest
    {
        #region Members

        public static WebCommunicationTypes PreferedCommunicationType
        {
            get
            {
                var proxyType = ProxyProvider.PreferedProxyType;
                switch (proxyType)
                {
                    case ProxyTypes.Socks4:
                    case ProxyTypes.Socks5:
                        return WebCommunicationTypes.SocksHttp;
                    default:
                        return WebCommunicationTypes.Http;
                }

            }
        }

        public static WebRequest Create(string requestUri)
        {
            return Create(new Uri(requestUri));
        }

        /// <summary>
        /// The default branch behaves like Http, so an enum value outside the two named ones still
        /// gets a standard request.
        /// </summary>
        public static WebRequest Create(Uri requestUri)
        {
            switch(PreferedCommunicationType)
            {
                case WebCommunicationTypes.Http:
                    return WebRequest.Create(requestUri);
                case WebCommunicationTypes.SocksHttp:
                    return SocksHttpWebRequest.Create(requestUri);
                default: 
                    return WebRequest.Create(requestUri);
            }

        }

        #endregion
    }
}
