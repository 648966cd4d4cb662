/*
 * How a parameter value is represented, from decimal to plain string.
 */
using System;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    public enum ParameterValueType
    {
        Decimal     = 10,
        Fractional  = 20,
        Bit         = 30,
        String      = 40
    }
}
