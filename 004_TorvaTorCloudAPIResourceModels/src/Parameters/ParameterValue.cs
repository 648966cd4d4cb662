/*
 * One parameter value kept as text, with an optional unit and an optional value type. ValueAsBool
 * reads and writes that text as a boolean, but only when the type is Bit.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    public class ParameterValue
    {
        public string Value { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ParameterUnitOfMeasure? UnitOfMeasure { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ParameterValueType? Type { get; set; }
        /// <summary>
        /// JsonIgnore keeps this view out of JSON, so only the Value text is sent.
        /// </summary>
        [JsonIgnore]
        public bool ValueAsBool
        {
            get
            {
                // A null Type also differs from Bit and throws.
                if (Type != ParameterValueType.Bit) throw new InvalidOperationException("Value is not Bit!");
                // TryParse ignores case and accepts only "true" or "false", so text like "1" or an
                // empty Value yields false.
                bool.TryParse(Value, out bool result);
                return result;
            }
            set
            {
                if (Type != ParameterValueType.Bit) throw new InvalidOperationException("Value is not Bit!");
                // bool.ToString stores "True" or "False", which the getter parses back.
                Value = value.ToString();
            }
        }
    }
}
