/*
 * Sends form-encoded GET or POST requests through the request class UniversalWebRequest picks,
 * after ProxyProvider applies its proxy. It returns the response body as a string together with a
 * success flag and a status. Every request carries a privateKey field from SecretKeys ahead of the
 * caller's fields. The file also provides prefix-based content-type checks, a status-line parser
 * and a case-insensitive header lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using System.Web;
using TorvaTor.Web.Universal;
using TorvaTor.Security;
using TorvaTor.Web.Proxy;
using TorvaTor.Web.Socks;
using TorvaTor.Tools;

namespace TorvaTor.Web
{
    public static class Utils
    {
        public static bool SendPostRequestToWebPage(string pageUrl, Dictionary<string, string> varsAndValues, out string response, out HttpStatusCode status, Encoding encoding = null)
        {
            return SendRequestToWebPage(WebRequestType.POST, pageUrl, varsAndValues, out response, out status, encoding);
        }

        public static bool SendGetRequestToWebPage(string pageUrl, Dictionary<string, string> varsAndValues, out string response, out HttpStatusCode status, Encoding encoding = null)
        {
            return SendRequestToWebPage(WebRequestType.GET, pageUrl, varsAndValues, out response, out status, encoding);
        }

        /// <summary>
        /// Matches by prefix and ignores case, so a Content-Type with parameters such as "TEXT/XML;
        /// charset=utf-8" passes, while null gives false.
        /// </summary>
        public static bool IsXmlContent(string content)
        {
            return content != null && (
                   content.StartsWith("text/xml", StringComparison.OrdinalIgnoreCase)
                || content.StartsWith("<xml", StringComparison.OrdinalIgnoreCase)
                || content.StartsWith("application/xml", StringComparison.OrdinalIgnoreCase)
                );
        }

        public static bool IsPdfContent(string content)
        {
            return content != null && content.StartsWith("application/pdf", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This check is also prefix-based, so a body must begin exactly with the doctype text;
        /// leading whitespace makes it return false.
        /// </summary>
        public static bool IsHtmlContent(string content)
        {
            return content != null && (
                    content.StartsWith("text/html", StringComparison.OrdinalIgnoreCase)
                 || content.StartsWith("<!DOCTYPE html>", StringComparison.OrdinalIgnoreCase)
                );
        }

        /// <summary>
        /// Returns true only when a response body was read and is not blank, and then status is OK.
        /// On failure, status is NoContent, ProxyAuthenticationRequired for a proxy error, or a
        /// code taken from the response.
        /// </summary>
        public static bool SendRequestToWebPage(WebRequestType type, string pageUrl, Dictionary<string, string> varsAndValues, out string response, out HttpStatusCode status, Encoding encoding = null)
        {
            WebRequest webReq = null;
            WebResponse webResp = null;
            // Expect100Continue is a process-wide ServicePointManager setting. It is turned off so
            // a POST body is sent without waiting for a 100 Continue reply, and the finally block
            // restores the earlier value.
            bool oldExpect100Continue = ServicePointManager.Expect100Continue;
            ServicePointManager.Expect100Continue = false;
            response = null;
            pageUrl = FileTools.WebFixHttpUrl(pageUrl);
            if (encoding == null)
                encoding = new UTF8Encoding();

            // The data always starts with privateKey, and each caller pair is appended as
            // &key=value. For example, {"a":"b c"} gives "privateKey=…&a=b%20c". Values must not
            // be null, because Uri.EscapeDataString throws on null and this runs before the try
            // block.
            string reqData = string.Format("{0}={1}", "privateKey", SecretKeys.ENCRYPTION_WEB_API);
            if (varsAndValues != null)
                reqData = varsAndValues.Aggregate(reqData,
                    (current, varSet) => current + string.Format("&{0}={1}", HttpUtility.UrlPathEncode(varSet.Key), Uri.EscapeDataString(varSet.Value)));

            // This starting value means a SocketException thrown before any response arrives still
            // reports NoContent.
            status = HttpStatusCode.NoContent;
            try
            {
                if (WebRequestType.GET == type)
                {
                    // GET appends the data to the URL; a URL that already has a query gets the
                    // data joined with '&'.
                    if (!pageUrl.Contains("?"))
                        pageUrl += "?";
                    else if (!pageUrl.EndsWith("?") && !pageUrl.EndsWith("&"))
                        pageUrl += "&";
                    pageUrl = string.Format("{0}{1}", pageUrl, reqData);
                }

                webReq = UniversalWebRequest.Create(pageUrl);
                // The request is passed by reference, so every later step uses whatever request
                // ApplyProxy leaves in webReq.
                ProxyProvider.ApplyProxy(ref webReq);

                // Only POST writes a body and sets Method. GET relies on the created request's
                // default method.
                if (WebRequestType.POST == type)
                    _sendPostData(ref webReq, reqData, encoding);
                
                webResp = webReq.GetResponse();
                // If the body stream turns out to be null, the method returns false with this
                // status still set.
                status = webResp.GetStatusCode();
                using (var dataStream = webResp.GetResponseStream())
                {
                    if (dataStream == null)
                        return false;
                    using (StreamReader reader = new StreamReader(dataStream))
                    {
                        response = reader.ReadToEnd();
                    }
                }
                // Continue is only an interim value; the blank-body check after the try block
                // always replaces it with NoContent or OK.
                status = HttpStatusCode.Continue;
            }
            catch (WebException ex) when (ex.InnerException is ProxyException)
            {
                // A WebException that wraps a ProxyException is reported without logging. The
                // filter lets every other WebException fall through to the next handler.
                status = HttpStatusCode.ProxyAuthenticationRequired;
                return false;
            }
            catch (WebException ex)
            {
                Logger.Error("WebException inside SendRequestToWebPage", "");
                Logger.Error(ex, "");
                Logger.Error(ex.Response == null? "Null ex.Response" : ex.Response.ToString(), "");
                Logger.Error(webResp == null? "Null webResp": webResp.GetStatusCode().ToString(), "");
                // Only a SOCKS error response is used for its status; an HttpWebResponse error
                // gives NoContent. Either is closed in finally.
                webResp = ex.Response;
                status = webResp is SocksHttpWebResponse ? webResp.GetStatusCode() : HttpStatusCode.NoContent;
                return false;
            }
            catch (System.Net.Sockets.SocketException)
            {
                // Socket failures return false without logging and keep the status set earlier:
                // NoContent, or the response's code if one had already arrived.
                return false;
            }
            catch (Exception ex)
            {
                Logger.Error("Generic exception inside SendRequestToWebPage", "");
                Logger.Error(ex, "");
                status = HttpStatusCode.NoContent;
                return false;
            }
            finally
            {
                // This close covers both a normal response and an error response taken from a
                // WebException.
                if (webResp != null) 
                    webResp.Close();
                webReq = null;
                webResp = null;
                ServicePointManager.Expect100Continue = oldExpect100Continue;
            }

            // A blank body counts as a failure even when the server replied with a success code.
            if (string.IsNullOrWhiteSpace(response))
            {
                status = HttpStatusCode.NoContent;
                return false;
            }

            status = HttpStatusCode.OK;
            return true;
        }

        /// <summary>
        /// ContentLength comes from the encoded byte count rather than the string length, so
        /// multi-byte characters are counted correctly. The returned bool is always true and the
        /// caller ignores it.
        /// </summary>
        private static bool _sendPostData(ref WebRequest webReq, string reqData, Encoding enc)
        {
            webReq.ContentType = "application/x-www-form-urlencoded";
            webReq.Method = WebRequestType.POST.ToString();
            Byte[] postArray = enc.GetBytes(reqData);
            webReq.ContentLength = postArray.Length;
            using (var postStream = webReq.GetRequestStream())
            {
                postStream.Write(postArray, 0, postArray.Length);
                postStream.Close();
            }
            return true;
        }

        /// <summary>
        /// Expects a status line such as "HTTP/1.1 404 Not Found". After CR and LF are removed and
        /// the line is trimmed, the text after the first space is cut at its next space, giving
        /// "404" and NotFound. "HTTP/1.1 200" has no reason phrase and yields PartialContent. A
        /// line with no space makes Substring throw, and a non-numeric code makes Int32.Parse
        /// throw.
        /// </summary>
        public static HttpStatusCode ParseHttpStatusString(string value)
        {
            value = value.Replace("\r", null);
            value = value.Replace("\n", null);
            value = value.Trim();

            string response = null;
            string httpStatusCodeString = null;

            int spacePos = value.IndexOf(' ');
            var httpProtocol = value.Substring(0, spacePos);

            response = value.Substring(spacePos = spacePos + 1);
            if(response.Length > 0 && response.Contains(" "))
            { 
                httpStatusCodeString = response.Substring(0, response.IndexOf(" ", StringComparison.InvariantCultureIgnoreCase));
            }
            if (httpStatusCodeString == null)
                return HttpStatusCode.PartialContent;
            
            return (HttpStatusCode)Int32.Parse(httpStatusCodeString);
        }

        /// <summary>
        /// Matches a key case-insensitively, either as stored or with its hyphens removed, so
        /// looking up "ContentType" finds "Content-Type". headerKeyFound receives the stored
        /// spelling, or an empty string when nothing matches. headers must not be null.
        /// </summary>
        public static bool HeadersContainKey(System.Net.WebHeaderCollection headers, string headerKey, out string headerKeyFound)
        {
            if (headers.HasKeys())
            {
                foreach (string key in headers.Keys)
                {
                    if (!string.IsNullOrWhiteSpace(key) && key.Equals(headerKey, StringComparison.InvariantCultureIgnoreCase)
                     || key!=null && key.Replace("-", string.Empty).Equals(headerKey, StringComparison.InvariantCultureIgnoreCase))
                    {
                        headerKeyFound = key;
                        return true;
                    }
                }
            }
            headerKeyFound = string.Empty;
            return false;
        }
    }
}
