namespace TorvaTor.Web
{
    /// <summary>
    /// The kind of proxy the requests go through; the SOCKS kinds use SocksHttpWebRequest.
    /// </summary>
    public enum ProxyTypes
    {
        None,
        Http,
        Socks4,
        Socks5
    }
}
