using System;

using TorvaTor.Cloud.API.ResourceModels.Currencies;

namespace TorvaTor.Cloud.API.ResourceModels.Pricelists
{
    /// <summary>
    /// Pricelist with a description, a currency and an IsZero flag. Clone is shallow, so the copy
    /// shares the same Currency object.
    /// </summary>
    public class Pricelist : ICloneable
    {
        public long Id { get; set; }
        public string Description { get; set; }
        public bool IsZero { get; set; }
        public Currency Currency { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
