/*
 * Defines an authorization linking one supplier and one company, with the pricelists it covers,
 * its state and its request, send and reply timestamps. Clone gives a copy whose pricelist list
 * can be changed without touching the source's list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using TorvaTor.Cloud.API.ResourceModels.Companies;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Users;

namespace TorvaTor.Cloud.API.ResourceModels.Authorizations
{
    public class Authorization : ICloneable
    {
        /// <summary>
        /// Pricelists starts as an empty list, so a new authorization can be enumerated and cloned
        /// without a null check.
        /// </summary>
        public Authorization() => Pricelists = new List<AuthorizationPricelist>();
        public long Id { get; set; }
        public long SupplierId { get; set; }
        public Supplier Supplier { get; set; }
        public long CompanyId { get; set; }
        public Company Company { get; set; }
        /// <summary>
        /// StringEnumConverter writes the state as its member name in JSON rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public AuthorizationState State { get; set; }
        public string SentTo { get; set; }
        public DateTime? RequestedOn { get; set; }
        public DateTime? SentOn { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public DateTime? InsertedOn { get; set; }
        public DateTime? RepliedOn { get; set; }
        public string Reply { get; set; }
        public long? UserId { get; set; }
        public User User { get; set; }
        public List<AuthorizationPricelist> Pricelists { get; set; }
        public long? AuthorizedBy { get; set; }

        public object Clone()
        {
            // MemberwiseClone shares Supplier, Company and User with the source. Only the
            // Pricelists list is rebuilt from per-entry clones, and a null list makes Select
            // throw. Each cloned entry keeps its Authorization reference, which still points at
            // the source.
            var shallowClone = this.MemberwiseClone();
            (shallowClone as Authorization).Pricelists = (shallowClone as Authorization).Pricelists
                                                                                     .Select(p => (AuthorizationPricelist)p.Clone())
                                                                                     .ToList();
            return shallowClone;
        }
    }
}
