/*
 * A named and GUID-identified parameter on a connection, holding any number of values. Values
 * starts as an empty list.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    public class ConnectionParameter
    {
        public ConnectionParameter() => Values = new List<ParameterValue>();
        public string ParameterName { get; set; }
        public Guid ParameterGuid { get; set; }
        public Parameter Parameter { get; set; }
        public List<ParameterValue> Values { get; set; }
    }
}
