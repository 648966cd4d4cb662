/*
 * Exercises license checking end to end. Each test picks the current package, runs one monitor
 * pass, and then queries the static license state that the pass leaves behind. A trial created
 * through a monitor only shows in those queries after a further pass, so every CreateTrial is
 * followed by another ReadOnce. The tamper test edits a stored copy in the software ini and the
 * stored last-use date, then checks what the next pass accepts. The plugin test records the Enable
 * and Disable calls of a minimal plugin, to see a pass switch it as its feature gains or loses a
 * license.
 */
using System;
using System.Collections.Generic;
using TorvaTor.App;
using TorvaTor.Plugins;
using TorvaTor.Security;
using TorvaTor.Security.License;
using TorvaTor.Security.License.Readers;
using TorvaTor.Tools;
using Xunit;

namespace Elvero.Tests
{
    public class SecurityTests
    {
        private readonly string _folder = TestEnvironment.NewFolder();

        /// <summary>
        /// One synchronous pass of a new monitor over the dongle readers and the trial reader.
        /// </summary>
        private static LicenseMonitor ReadOnce()
        {
            var monitor = new LicenseMonitor(LicenseProvider.Mode.Normal, LicenseProvider.PollingFrequency.Frequent, LicenseProvider.Merge.Unknown, LicenseProvider.EvalLicenses.Diabled);
            // Start performs the pass; asserting its result makes a failed read fail the test here
            // instead of at a later license query.
            Assert.True(monitor.Start());
            return monitor;
        }

        [Fact]
        public void WithoutDongleOrTrialNothingButNoneIsLicensed()
        {
            // No trial is created in this test, so even the current package's own feature must
            // come out unlicensed.
            Configuration.Packages.Current = Package.VAULT;
            ReadOnce();

            LicenseInfo license;
            Assert.False(LicenseMonitor.IsFeatureLicensed(FeatureInfo.Feautures.ElveroVault, out license));
            // The None feature counts as licensed even when nothing at all is found.
            Assert.True(LicenseMonitor.IsFeatureLicensed(FeatureInfo.Feautures.None, out license));
            // With no language pack licensed the list is null, not an empty array.
            Assert.Null(LicenseMonitor.GetLicensedLanguages());
            Assert.False(new LicenseProviderInstance().IsLicenseFound(out license));
            // Without any license the serial number reads as three dashes.
            Assert.Equal("---", LicenseProvider.GetSerialNumber(Package.VAULT));
        }

        [Fact]
        public void CreateTrialLicensesTheCurrentPackageForItsPeriod()
        {
            Configuration.Packages.Current = Package.SERVICE;
            // A null feature starts the trial for the current package's feature (SERVICE here);
            // the queries below only see it after the second pass.
            Assert.True(ReadOnce().CreateTrial(null, TrialPeriods.Days30));
            ReadOnce();

            LicenseInfo license;
            Assert.True(LicenseMonitor.IsFeatureLicensed(FeatureInfo.Feautures.ElveroService, out license));
            Assert.Equal(LicenseReader.Vendor.Trial, license.Vendor);
            Assert.Contains(license.Features, f => f.Feature == FeatureInfo.Feautures.ElveroService);
            // The trial covers that package's feature only, not the features of other packages.
            Assert.False(LicenseMonitor.IsFeatureLicensed(FeatureInfo.Feautures.ElveroDesignEnt, out license));

            // The days left count down from the first use.
            Assert.Equal(30, new ExpirationInfo(new List<TrialPeriods> { TrialPeriods.Days30 }).RemainingDays);
            // A trial that started ten days ago: 30 - 10 = 20 days left.
            Assert.Equal(20, new ExpirationInfo(new List<TrialPeriods> { TrialPeriods.Days30 }, DateTime.Now.AddDays(-10).Ticks).RemainingDays);
            // Thirty-one days into a 30-day trial gives 30 - 31 = -1, so the count goes below zero
            // instead of stopping there.
            Assert.Equal(-1, new ExpirationInfo(new List<TrialPeriods> { TrialPeriods.Days30 }, DateTime.Now.AddDays(-31).Ticks).RemainingDays);
        }

        [Fact]
        public void LicensedLanguagesComeFromLanguagePackTrials()
        {
            Configuration.Packages.Current = Package.SERVICE;
            // Configuration is shared by all tests, so the finally block marks the plugin
            // uninstalled again whatever happens.
            Configuration.Plugins.Add(Plugin.LanguagePackItalian);
            try
            {
                // Here the trial names the language pack feature itself and lasts 10 days.
                Assert.True(ReadOnce().CreateTrial(FeatureInfo.Feautures.LanguagePackItalian, TrialPeriods.Days10));
                ReadOnce();
                // Languages come back as language codes, so the Italian pack yields just "it".
                Assert.Equal(new[] { "it" }, LicenseMonitor.GetLicensedLanguages());
            }
            finally
            {
                Configuration.Plugins.SetUninstalled(Plugin.LanguagePackItalian);
            }
        }

        [Fact]
        public void TamperedLastUseDatesAreCaught()
        {
            Configuration.Packages.Current = Package.DESIGN_PRO;
            var monitor = ReadOnce();
            // The trial must exist before one of its stored copies can be altered below.
            Assert.True(monitor.CreateTrial(null, TrialPeriods.Days15));
            LicenseInfo license;

            // One stored copy that disagrees is outvoted and rewritten.
            SettingsProvider.Software.Ini.SetValue("LICENSE", "MCHASH" + FeatureInfo.Feautures.ElveroDesignPro, "changed");
            // This pass meets the altered entry; the asserts below show the trial is still
            // accepted and the entry is written over.
            ReadOnce();
            Assert.True(LicenseMonitor.IsFeatureLicensed(FeatureInfo.Feautures.ElveroDesignPro, out license));
            Assert.NotEqual("changed", SettingsProvider.Software.Ini.GetValue("LICENSE", "MCHASH" + FeatureInfo.Feautures.ElveroDesignPro, string.Empty));

            // A last use later than today means the clock was set back.
            Assert.True(monitor.SoftwareLicenseSetLastUsage(FeatureInfo.Feautures.ElveroDesignPro, DateTime.Now.AddDays(2)));
            ReadOnce();
            // The next pass refuses the feature altogether.
            Assert.False(LicenseMonitor.IsFeatureLicensed(FeatureInfo.Feautures.ElveroDesignPro, out license));
        }

        /// <summary>
        /// Enabled stays null until the monitor calls Enable or Disable, so the asserts can tell a
        /// call from no call at all.
        /// </summary>
        private class QuotePlugin : RenderImagePlugin<string>
        {
            public bool? Enabled;
            public override void Enable() => Enabled = true;
            public override void Disable() => Enabled = false;
            public override FeatureInfo.Feautures Feature => FeatureInfo.Feautures.ElveroTradePlugin;
            public override List<string> ResourceAssemblyToBeCheckedForLanguagePackLicense => null;
            public override void RefreshPluginContent() { }
            public override string PlugInName => "Quote";
            public override bool Initialize(string parameters) => true;
        }

        [Fact]
        public void PluginFollowsTheLicencesInTheHub()
        {
            var plugin = new QuotePlugin();
            Configuration.Packages.Current = Package.QUOTE;
            // A QUOTE trial licenses the feature the plugin is tied to, and the pass that follows
            // enables the plugin.
            Assert.True(ReadOnce().CreateTrial(null, TrialPeriods.Days5));
            ReadOnce();
            Assert.True(plugin.Enabled);

            // No VAULT trial exists, so the next pass finds the plugin's feature unlicensed and
            // disables it.
            Configuration.Packages.Current = Package.VAULT;
            ReadOnce();
            Assert.False(plugin.Enabled);
        }
    }
}
