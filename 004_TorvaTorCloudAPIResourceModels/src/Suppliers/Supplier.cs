/*
 * Supplier record with code, name, owning company, certification and visibility and configuration
 * flags.
 */
using System;

using TorvaTor.Cloud.API.ResourceModels.Companies;

namespace TorvaTor.Cloud.API.ResourceModels.Suppliers
{
    public class Supplier
    {
        public long Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public Company Company { get; set; }
        public bool IsHidden { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public SupplierCertification Certification { get; set; }
        public bool IsAlwaysConfigurable { get; set; }
        public bool IsWip { get; set; }

        /// <summary>
        /// All flags default to false, so a new supplier starts visible and with automatic
        /// authorizations allowed.
        /// </summary>
        public bool DisableAutoAuthorizations { get; set; }
    }
}
