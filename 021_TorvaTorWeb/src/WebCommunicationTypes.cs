namespace TorvaTor.Web
{
    /// <summary>
    /// Plain .NET HTTP requests, or HTTP spoken over a SOCKS connection.
    /// </summary>
    public enum WebCommunicationTypes
    {
        Http,
        SocksHttp
    }
}
