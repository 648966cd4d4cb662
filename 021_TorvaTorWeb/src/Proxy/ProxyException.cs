using System;

namespace TorvaTor.Web.Proxy
{
    /// <summary>
    /// The proxy refused the request or broke off the handshake.
    /// </summary>
    public class ProxyException : Exception
    {
        public ProxyException(string message) : base(message)
        {
        }

        public ProxyException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
