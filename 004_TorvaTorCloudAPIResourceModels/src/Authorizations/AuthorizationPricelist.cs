/*
 * Join entry tying one pricelist to one authorization by object and by id. Clone is shallow, so
 * both referenced objects stay shared.
 */
using System;
using TorvaTor.Cloud.API.ResourceModels.Pricelists;

namespace TorvaTor.Cloud.API.ResourceModels.Authorizations
{
    public class AuthorizationPricelist : ICloneable
    {
        public long Id { get; set; }
        public Pricelist Pricelist { get; set; }
        public Authorization Authorization { get; set; }
        public long PricelistId { get; set; }
        public long AuthorizationId { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
