/*
 * Single-bit certification levels, with higher tiers on higher bits: Uncertified 1, Invite 2,
 * Share 8, Gold 64, Platinum 512.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace TorvaTor.Cloud.API.ResourceModels.Suppliers
{
	[JsonConverter(typeof(StringEnumConverter))]
	[Flags]
	public enum SupplierCertification
	{
		Platinum = 1 << 9,
		Gold = 1 << 6,
		Share = 1 << 3,
		Invite = 1 << 1,
		Uncertified = 1
	}
}
