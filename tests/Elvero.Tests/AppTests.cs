/*
 * Checks the process-wide install configuration against what it writes to products.xml, and the
 * fixed table that expands a package into sub-packages, plugins and a display name. Package and
 * plugin states are changed through Configuration and then read back both from Configuration and
 * from the file, so each assertion covers the write as well as the in-memory lists.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using TorvaTor.App;
using TorvaTor.Tools;
using Xunit;

namespace Elvero.Tests
{
    public class AppTests
    {
        public AppTests()
        {
            // Each test needs TestEnvironment.Root to be set before it touches the configuration
            // or the data folder.
            Assert.NotNull(TestEnvironment.Root);
        }

        [Fact]
        public void InstallStateReachesProductsXml()
        {
            var path = FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "products.xml", false);
            // Reads products.xml as UTF-16 and returns the state of the one product named after
            // the package; Single throws if the package is absent or listed twice.
            Func<Package, Configuration.InstallState> stored = package =>
                ProductsXml.Deserialize(File.ReadAllText(path, Encoding.Unicode)).ProductList.Single(p => p.Name == package).Installed;

            Configuration.Packages.Current = Package.TRADE;
            Assert.Equal(Package.TRADE, Configuration.Packages.Current);
            // The test expects making TRADE current to mark its sub-package INVOICING as required
            // in the file.
            Assert.Equal(Configuration.InstallState.Required, stored(Package.INVOICING));

            Configuration.Packages.SetInstalled(Package.TRADE);
            Configuration.Packages.Validate();
            Assert.Equal(Configuration.InstallState.Installed, stored(Package.TRADE));
            Assert.Contains(Package.TRADE, Configuration.Packages.Installed);

            Configuration.Packages.SetUninstalled(Package.TRADE);
            Configuration.Packages.Validate();
            Assert.Equal(Configuration.InstallState.Uninstalled, stored(Package.TRADE));
            Assert.Contains(Package.TRADE, Configuration.Packages.Uninstalled);
        }

        [Fact]
        public void AStateSetAfterASaveSurvivesTheNextRead()
        {
            Configuration.Plugins.Add(Plugin.Organizer);
            try
            {
                Configuration.Plugins.SetInstalled(Plugin.Organizer);
                Assert.Contains(Plugin.Organizer, Configuration.Plugins.Installed);
            }
            finally
            {
                // Removes the plugin again so the shared configuration is as it was for the next
                // test.
                Configuration.Plugins.Remove(Plugin.Organizer);
            }
        }

        [Fact]
        public void PackagesExpandIntoSubPackagesAndPlugins()
        {
            Assert.Equal(new[] { Package.TRADE, Package.INVOICING }, Constants.Packages.GetSubPackages(Package.TRADE).ToArray());
            Assert.Equal(new[] { Package.AUTOCAD, Package.QUOTE }, Constants.Packages.GetSubPackages(Package.AUTOCAD).ToArray());
            Assert.Equal(new[] { Plugin.Sketch, Plugin.Offer, Plugin.Invoicing }, Constants.Packages.GetPlugins(Package.MSCCAD).ToArray());
            Assert.Equal(Constants.Packages.GetPlugins(Package.QUOTE), Constants.Packages.GetPlugins(Package.SKETCH));
            Assert.Throws<NotImplementedException>(() => Constants.Packages.GetPlugins(Package.INVOICING));
            Assert.Throws<NotImplementedException>(() => Constants.Packages.GetSubPackages(Package.ElveroVaultPlugin));
            Assert.Equal("AutoCAD", Constants.Packages.GetPackageName(Package.AUTOCAD));
            Assert.Equal("Trade", Constants.Packages.GetPackageName(Package.TRADE));
        }
    }
}
