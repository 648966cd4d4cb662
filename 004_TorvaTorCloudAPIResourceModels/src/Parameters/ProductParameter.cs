/*
 * A parameter attached to a product with an id and its list of values. Values starts empty, never
 * null.
 */
using System.Collections.Generic;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    public class ProductParameter
    {
        public ProductParameter() => Values = new List<ParameterValue>();
        public long Id { get; set; }
        public Parameter Parameter { get; set; }
        public List<ParameterValue> Values { get; set; }
    }
}
