/*
 * Adds Range helpers to WebRequest that work whether the object is a standard HttpWebRequest or a
 * SocksHttpWebRequest. Code holding the base type returned by UniversalWebRequest.Create can
 * therefore ask for partial content. Each overload checks the concrete type and forwards its
 * arguments unchanged to that class's matching AddRange. Any other request type throws
 * NotImplementedException.
 */
using TorvaTor.Web.Socks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace TorvaTor.Web
{
    public static class WebRequestExtensions
    {
        /// <summary>
        /// For HttpWebRequest, a positive value requests from that byte to the end and a negative
        /// one requests the last bytes. For example, 500 gives "bytes=500-" and -500 gives
        /// "bytes=-500".
        /// </summary>
        public static void AddRange(this WebRequest request, int range)
        {
            if (request is HttpWebRequest)
                ((HttpWebRequest)request).AddRange(range);
            else
                if (request is SocksHttpWebRequest)
                    ((SocksHttpWebRequest)request).AddRange(range);
                else throw new NotImplementedException("Unknown type of <request>");
        }

        public static void AddRange(this WebRequest request, int from, int to)
        {
            if (request is HttpWebRequest)
                ((HttpWebRequest)request).AddRange(from, to);
            else if (request is SocksHttpWebRequest)
                ((SocksHttpWebRequest)request).AddRange(from, to);
            else throw new NotImplementedException("Unknown type of <request>");
        }

        /// <summary>
        /// For HttpWebRequest, rangeSpecifier names the unit written in place of "bytes" in the
        /// Range header.
        /// </summary>
        public static void AddRange(this WebRequest request, string rangeSpecifier, int range)
        {
            if (request is HttpWebRequest)
                ((HttpWebRequest)request).AddRange(rangeSpecifier, range);
            else if (request is SocksHttpWebRequest)
                ((SocksHttpWebRequest)request).AddRange(rangeSpecifier, range);
            else throw new NotImplementedException("Unknown type of <request>");
        }

        public static void AddRange(this WebRequest request, string rangeSpecifier, int from, int to)
        {
            if (request is HttpWebRequest)
                ((HttpWebRequest)request).AddRange(rangeSpecifier, from, to);
            else if (request is SocksHttpWebRequest)
                ((SocksHttpWebRequest)request).AddRange(rangeSpecifier, from, to);
            else throw new NotImplementedException("Unknown type of <request>");
        }
    }
}
