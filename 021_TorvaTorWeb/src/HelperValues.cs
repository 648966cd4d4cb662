/*
 * Holds shared constants for web requests: seven HTTP method names in a string collection, plus
 * default content types for POST and for other requests.
 */
using System.Collections.Specialized;


namespace TorvaTor.Web {
    public struct HelperValues {

        public static readonly StringCollection VALID_HTTP_VERBS
            = new StringCollection { "GET", "HEAD", "POST", "PUT", "DELETE", "TRACE", "OPTIONS" };
        public const string DEFAULT_CONTENT_TYPE_FOR_POST_REQUEST = "application/x-www-form-urlencoded";
        public const string DEFAULT_CONTENT_TYPE = "text/html";
    }
}
