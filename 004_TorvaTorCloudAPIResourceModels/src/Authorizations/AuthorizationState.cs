/*
 * Single-bit authorization states; JSON writes names, so Pending|Authorized (2+4=6) becomes
 * "Pending, Authorized".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace TorvaTor.Cloud.API.ResourceModels.Authorizations
{
	[JsonConverter(typeof(StringEnumConverter))]
	[Flags]
	public enum AuthorizationState
	{
		New = 1 << 0,
		Pending = 1 << 1,
		Authorized = 1 << 2,
		Denied = 1 << 3
	}
}
