using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using TorvaTor.Cloud.API.ResourceModels.Parameters;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    /// <summary>
    /// One connection point of a product, with a type, a side, a 3D location and its parameters.
    /// Alternatives holds other Connection objects of the same type, so connections can nest, and
    /// ParentId optionally names a parent. HasAlternatives is a separate stored flag and is not
    /// computed from the Alternatives list.
    /// </summary>
    public class Connection
    {
        /// <summary>
        /// Both lists start empty, so a new connection serializes with empty arrays instead of
        /// nulls.
        /// </summary>
        public Connection()
        {
            Parameters = new List<ConnectionParameter>();
            Alternatives = new List<Connection>();
        }

        public long Id { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ConnectionType Type { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ConnectorSide Side { get; set; }
        public string Note { get; set; }
        public Location Location { get; set; }
        public List<ConnectionParameter> Parameters { get; set; }
        public long? ParentId { get; set; }
        public bool HasAlternatives { get; set; }
        public List<Connection> Alternatives { get; set; }
    }
}
