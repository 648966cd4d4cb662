namespace TorvaTor.Plugins
{
    using Mono.Addins;

    using Security;
    using Security.License;

    using TorvaTor.App;

    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Generics based implementation of render image plugin
    /// </summary>
    [TypeExtensionPoint()]
    public abstract class RenderImagePlugin<TInitParamsType>
    {
        protected TorvaTor.Security.License.LicenseInfo license;


        // Subclass must implement this emthod to do anything required to
        // enable the plugin.
        public abstract void Enable();      

        // Subclass, implement this emthod to do anything required to disable 
        // the plugin.
        public abstract void Disable();


        // Express the feature of this plugin
        public abstract TorvaTor.Security.License.FeatureInfo.Feautures Feature { get; }

        // Declare your assembly which should be localized in order to avail this feature
        public abstract List<string> ResourceAssemblyToBeCheckedForLanguagePackLicense { get; }

        public abstract void RefreshPluginContent();

        // Name of the plugin
        public abstract string PlugInName { get; }

        // Need to provide the initialization parameters of type TInitParamsType 
        public abstract bool Initialize(TInitParamsType parameters);

        protected RenderImagePlugin()
        {
            // Handlers run on every license change and invoke the abstract Enable or Disable, so a
            // subclass must tolerate being enabled or disabled more than once.
            LicenseProvider.Monitor.OnLicenseTypeChanged += new LicenseMonitor.LicenseStateChangedHandler(Monitor_OnLicenseTypeChanged);

            // The constructor reads this abstract property before the subclass constructor has
            // run, so an override must not depend on fields the subclass sets in its own
            // constructor.
            var assembliesToCheckForLanguagePackLicense = ResourceAssemblyToBeCheckedForLanguagePackLicense;

            if (assembliesToCheckForLanguagePackLicense != null)
            {
                // The list is replaced rather than modified, so every constructed plugin appends
                // its names; two plugins naming the same assembly add it twice.
                Loader.AssemblyNamesToCheckForLanguagePackIntegrity = Loader.AssemblyNamesToCheckForLanguagePackIntegrity
                    .Concat(assembliesToCheckForLanguagePackLicense)
                    .ToList();

                // Subscribed only when there are assemblies to check, because only then can a
                // later assembly load change the language result.
                Loader.SubscribedAssemblyLoaded += Loader_SubscribedAssemblyLoaded;
            }
        }

        void Loader_SubscribedAssemblyLoaded(object sender, AssemblyNameLoadedOrResolve assemblyNameLoadedOrResolve)
        {
            // A newly loaded resource assembly can flip the language check, so the same
            // enable-or-disable decision as a license change is rerun; the handler does not use
            // its arguments.
            Monitor_OnLicenseTypeChanged(null, null);
        }

        void Monitor_OnLicenseTypeChanged(object sender, TorvaTor.Security.LicenseChangeEventArgs args)
        {
            if (IsPluginLicensed)
            {
                Enable();
            }
            else
            {
                Disable();
            }
        }

        public virtual bool IsPluginLicensed
        {
            get
            {
                return this.defaultIsPluginLicenseImplementation;
            }
        }

        private bool defaultIsPluginLicenseImplementation
        {
            get
            {
                // The language check comes first, so the feature lookup and its write to the
                // license field happen only when the language passes.
                return this.IsLanguageLicensed &&
                    TorvaTor.Security.LicenseMonitor.IsFeatureLicensed(this.Feature, out license);
            }
        }

        public virtual bool IsLanguageLicensed
        {
            get
            {
                var assembliesToCheckForLanguagePackLicense = ResourceAssemblyToBeCheckedForLanguagePackLicense;

                if (assembliesToCheckForLanguagePackLicense == null)
                {
                    return true;
                }


                // If language licensing is disabled then
                // ignore the following checks
                if (TorvaTor.Security.LicenseMonitor.GetLicensedLanguages() == null)
                {
                    // A null list of licensed languages means language licensing is off, so every
                    // language is accepted.
                    return true;
                }

                // Or if any of these assemblies is loaded in a language
                // other than the current UI language
                if (Loader.LoadedAssemblies
                    .Where(
                        r => assembliesToCheckForLanguagePackLicense.Any(
                                f => r.Key.FullName.Contains(f, StringComparison.OrdinalIgnoreCase)))
                      .Any(
                        assembly =>
                            !assembly.Value.Equals(Loader.UI_LANGUAGE_CURRENT.TwoLetterISOLanguageName)))
                {
                    // A matching assembly loaded in any language other than the current interface
                    // language makes the plugin unlicensed.
                    return false;
                }

                // If any of these assemblies (not even loaded) was tried to have been loaded
                // in current thread ui culture then
                // Assemblies is not localized
                if (Loader.AssemblyNotLoaded.Any(
                        r => assembliesToCheckForLanguagePackLicense.Any(
                                f => r.Key.Contains(f, StringComparison.OrdinalIgnoreCase)) &&
                                r.Value.Equals(Loader.UI_LANGUAGE_CURRENT.TwoLetterISOLanguageName,
                                    StringComparison.OrdinalIgnoreCase)))
                {
                    // A matching assembly that failed to load in the current interface language
                    // means no language pack exists for it.
                    return false;
                }

                return true;
            }
        }
    }

    /// <summary>
    /// Interface defining a pluginable class which contains this function
    /// </summary>
    public interface IPluginnable<TInitParamsType>
    {
        RenderImagePlugin<TInitParamsType> Plugin { get; }
    }

    /// <summary>
    /// Interface defining a pluginable host.
    /// </summary>
    public interface IRenderImagePluginHost<in PluginSpecalizedType>
    {
        // Method will be called to do the actual embedding
        void EmbedPlugin(PluginSpecalizedType plugin);

        // Method will be called what ever it takes to find the plugins
        void LoadPlugins();
    }
}
