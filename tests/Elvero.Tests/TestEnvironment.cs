using System;
using System.IO;

namespace Elvero.Tests
{
    /// <summary>
    /// Points the per-user and machine-wide folders of the program at a temporary home before any
    /// test touches the settings, so tests never write into the real ones.
    /// </summary>
    public static class TestEnvironment
    {
        /// <summary>
        /// One root for the whole test process: the runner may load the tests in more than one
        /// application domain, and the environment is shared by all of them.
        /// </summary>
        public static readonly string Root = Environment.GetEnvironmentVariable("ELVERO_TESTS_ROOT")
            ?? Path.Combine(Path.GetTempPath(), "elvero-tests-" + Guid.NewGuid().ToString("N"));

        static TestEnvironment()
        {
            Environment.SetEnvironmentVariable("ELVERO_TESTS_ROOT", Root);
            foreach (var variable in new[] { "HOME", "XDG_DATA_HOME", "XDG_CONFIG_HOME" })
            {
                var folder = Path.Combine(Root, variable.ToLowerInvariant());
                Directory.CreateDirectory(folder);
                Environment.SetEnvironmentVariable(variable, folder);
            }
        }

        /// <summary>
        /// Runs as the test assembly loads, before any test can touch the settings.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Prepare()
        {
            Directory.CreateDirectory(Root);
        }

        public static string NewFolder()
        {
            var folder = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// The attribute the compiler looks for; net48 does not have it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
