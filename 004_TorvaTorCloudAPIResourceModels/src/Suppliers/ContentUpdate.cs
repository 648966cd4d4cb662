/*
 * Describes one downloadable content package for a supplier: name, file path, size, sequence
 * number, product line, minimum updater version and release date.
 */
using System;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Suppliers
{
    public class ContentUpdate
    {
        public long Id { get; set; }
        /// <summary>
        /// Required only rejects null or empty values, so on Size, Progressive, SupplierId and
        /// ReleaseDate, which are value types, it never fails.
        /// </summary>
        [Required]
        public string Name { get; set; }
        [Required]
        public string FilePath { get; set; }
        [Required]
        public long SupplierId { get; set; }
        public Supplier Supplier { get; set; }
        /// <summary>
        /// ContentType and Product are written to JSON by member name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ContentType ContentType { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ProductLine Product { get; set; }
        [Required]
        public long Size { get; set; }
        [Required]
        public int Progressive { get; set; }
        public bool IsHidden { get; set; }
        [Required]
        public string UpdaterMinVersion { get; set; }
        [Required]
        public DateTime ReleaseDate { get; set; }
    }
}
