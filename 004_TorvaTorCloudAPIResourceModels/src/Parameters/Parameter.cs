using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    /// <summary>
    /// Parameter definition made of a GUID, a name and a ParameterType. Type carries no converter
    /// attribute, so it is written as a number.
    /// </summary>
    public class Parameter
    {
        public Guid Guid { get; set; }
        public string Name { get; set; }
        public ParameterType Type { get; set; }
    }
}
