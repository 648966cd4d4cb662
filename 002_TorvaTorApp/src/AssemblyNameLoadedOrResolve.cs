/*
 * Event arguments that carry one assembly name as a string, which stays settable after
 * construction.
 */
using System;
using System.Reflection;

namespace TorvaTor.App
{
    public class AssemblyNameLoadedOrResolve : EventArgs
    {
        public AssemblyNameLoadedOrResolve(string assemblyName)
        {
            AssemblyName = assemblyName;
        }

        public string AssemblyName { get; set; }
    }
}
