using System.Net;
using TorvaTor.Constants;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using TorvaTor.Web.Socks;

namespace TorvaTor.Web.Proxy
{
    /// <summary>
    /// The proxy the program's requests go through, kept in the [PROXY] section of the software
    /// settings (global.ini). With ProxyTypes.None requests keep the system's default proxy.
    /// </summary>
    public static class ProxyProvider
    {
        private static readonly IniValue<ProxyTypes> PROXY_TYPE = new IniValue<ProxyTypes>(IniSections.PROXY, SoftwareIniKeys.PROXY_TYPE, ProxyTypes.None);

        private static ConfigFileProvider Ini => SettingsProvider.Software.Ini;

        public static ProxyTypes PreferedProxyType => Ini.GetValue(PROXY_TYPE);

        /// <summary>
        /// Points the request at the saved proxy. A plain request is replaced by a SOCKS one, with
        /// the same address, method, headers and timeout, when the proxy is a SOCKS proxy.
        /// </summary>
        public static void ApplyProxy(ref WebRequest request)
        {
            if (request == null)
                return;
            var type = PreferedProxyType;
            if (type == ProxyTypes.None)
            {
                if (request is SocksHttpWebRequest)
                    request.Proxy = null;
                return;
            }

            var proxy = new WebProxy(Ini.GetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_HOSTNAME, string.Empty),
                                     Ini.GetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_PORT_NUMBER, 0));
            var user = Ini.GetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_USERNAME, string.Empty);
            if (!string.IsNullOrEmpty(user))
                proxy.Credentials = new NetworkCredential(user, Ini.GetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_PASSWORD, string.Empty));

            if (type == ProxyTypes.Socks4 || type == ProxyTypes.Socks5)
            {
                if (!(request is SocksHttpWebRequest))
                    request = _toSocksRequest(request);
                ((SocksHttpWebRequest)request).ProxyType = type;
            }
            else if (request is SocksHttpWebRequest)
            {
                // A SOCKS request speaks to SOCKS proxies only; it goes direct.
                request.Proxy = null;
                return;
            }
            request.Proxy = proxy;
        }

        /// <summary>
        /// Forgets the saved proxy and gives the request back its default way out.
        /// </summary>
        public static void RemoveProxy(ref WebRequest request)
        {
            Ini.SetValue(PROXY_TYPE, ProxyTypes.None);
            if (request != null)
                request.Proxy = request is SocksHttpWebRequest ? null : WebRequest.DefaultWebProxy;
        }

        /// <summary>
        /// Saves the proxy as the one every later request uses, and applies it to this request.
        /// </summary>
        public static void CreateNewProxyAndApply(ref WebRequest request, string host, int port, string username, string password, ProxyTypes type)
        {
            Ini.SetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_HOSTNAME, host);
            Ini.SetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_PORT_NUMBER, port);
            Ini.SetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_USERNAME, username);
            Ini.SetValue(IniSections.PROXY, SoftwareIniKeys.PROXY_PASSWORD, password);
            Ini.SetValue(PROXY_TYPE, type);
            ApplyProxy(ref request);
        }

        private static WebRequest _toSocksRequest(WebRequest request)
        {
            var socks = SocksHttpWebRequest.Create(request.RequestUri);
            socks.Method = request.Method;
            socks.Timeout = request.Timeout;
            foreach (string key in request.Headers)
                socks.Headers[key] = request.Headers[key];
            return socks;
        }
    }
}
