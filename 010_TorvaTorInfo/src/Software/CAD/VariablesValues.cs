/*
 * Maps the CAD family fixed at construction to the name of its secure-load variable; a family with
 * no known name makes the property throw instead of returning a value.
 */
using System;

namespace TorvaTor.Info.Software.CAD
{
    public class VariablesValues
    {
        private readonly CadFamily _family;

        public VariablesValues(CadFamily family)
        {
            _family = family;
        }

        public string SecureLoad
        {
            get
            {
                switch (_family)
                {
                    case CadFamily.AutoCAD:
                    case CadFamily.MscCAD:
                        return "SECURELOAD";
                    // Revit falls through to the default branch, so reading SecureLoad for it
                    // throws just like an unrecognised value.
                    case CadFamily.Revit:
                    default:
                        {
                            throw new NotImplementedException("Unknown value of CadFamily");
                        }
                }
            }
        }
    }
}
