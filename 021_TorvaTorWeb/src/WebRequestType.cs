namespace TorvaTor.Web
{
    /// <summary>
    /// The names are sent as the HTTP method.
    /// </summary>
    public enum WebRequestType
    {
        GET,
        POST
    }
}
