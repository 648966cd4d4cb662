/*
 * Adds a bearer token header to RestSharp requests.
 */
using RestSharp;
using System;

namespace TorvaTor.Cloud.API.Client
{
    public static class IRequestExtensions
    {
        public static IRestRequest AddToken(this IRestRequest request, string token)
        {
            if (string.IsNullOrWhiteSpace(token))
                throw new ArgumentException(nameof(token));

            // Sends the header as Authorization: Bearer followed by the token; an empty or
            // whitespace token throws before any header is added.
            return request.AddHeader("Authorization", string.Format("Bearer " + token));
        }
    }
}
