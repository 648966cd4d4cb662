/*
 * Holds shared constants: the UI language fallback and list, two handlers that log an exception
 * and every inner exception in its chain, and the package tables. The nested Packages class sorts
 * packages into groups and maps each package to the packages and plugins that come with it.
 * Configuration.Packages.Add uses GetSubPackages to decide which entries to record. Both mapping
 * methods throw NotImplementedException for a package they have no case for, and each call returns
 * a new list the caller may change.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Tools = TorvaTor.Tools;

namespace TorvaTor.App
{
    public static class Constants
    {
        /// <summary>
        /// A neutral name, whereas the list below holds specific cultures only:
        /// CultureInfo.CreateSpecificCulture turns "en" into en-US, "it" into it-IT and so on, so
        /// en-GB and en-US are separate entries.
        /// </summary>
        public const string UI_LANGUAGE_FALLBACK = "en";

        /// <summary>
        /// Order matters to any caller that picks the first match: the specific "en-GB" comes
        /// before the neutral "en".
        /// </summary>
        public static readonly List<CultureInfo> UI_LANGUAGES= new List<CultureInfo>
        {
            CultureInfo.CreateSpecificCulture("en-GB"),
            CultureInfo.CreateSpecificCulture("en"),
            CultureInfo.CreateSpecificCulture("it"),
            CultureInfo.CreateSpecificCulture("fr"),
            CultureInfo.CreateSpecificCulture("de"),
            CultureInfo.CreateSpecificCulture("ru"),
            CultureInfo.CreateSpecificCulture("es")
        };

        /// <summary>
        /// Logs the event arguments once, then walks e.Exception through each InnerException. Every
        /// message is logged as an error and its stack trace as a warning, so each layer of a
        /// wrapped failure shows up.
        /// </summary>
        public static readonly ThreadExceptionEventHandler ThreadExceptionEventHandler =
            new ThreadExceptionEventHandler((sender, e) =>
            {
                Tools.Logger.Error(string.Format("ThreadException: {0}", e), "Elvero, Runner");
                for (Exception exc = e.Exception; exc != null; exc = exc.InnerException)
                {
                    Tools.Logger.Error(string.Format("ThreadException: {0}", exc.Message), "Elvero, Runner");
                    Tools.Logger.Warning(string.Format("StackTrace: {0}", exc.StackTrace), "Elvero, Runner");
                }
            });

        /// <summary>
        /// Logs under the sender's text, or under a fixed label when sender is null.
        /// ExceptionObject is typed object; if it is not an Exception, the as-cast gives null and
        /// only the first line is logged. Otherwise each exception in the inner chain is logged
        /// with its stack trace.
        /// </summary>
        public static readonly UnhandledExceptionEventHandler UnhandledException =
            new UnhandledExceptionEventHandler((sender, e) =>
            {
                var source = sender != null ? sender.ToString() : "MSC, Runner";
                Tools.Logger.Error(string.Format("UnhandledException: {0}", e), source);

                for (Exception exc = e.ExceptionObject as Exception; exc != null; exc = exc.InnerException)
                {
                    Tools.Logger.Error(exc, source);
                    Tools.Logger.Warning(exc.StackTrace, source);
                }
            });

        /// <summary>
        /// Package groupings, and the per-package expansions used when recording packages and
        /// plugins.
        /// </summary>
        public static class Packages
        {
            /// <summary>
            /// PDM, which Invalid and NonUser also contain.
            /// </summary>
            public static Package Default { get { return Package.PDM; } }

            /// <summary>
            /// The CAD group includes the three DESIGN editions and SKETCH; REVIT is kept
            /// separately in BIM.
            /// </summary>
            public static readonly List<Package> CAD = new List<Package>()
            {
                Package.DESIGN_PRO,
                Package.DESIGN_ENT,
                Package.DESIGN_EXP,
                Package.BRICSCAD,
                Package.AUTOCAD,
                Package.MSCCAD,
                Package.SKETCH
            };

            public static readonly List<Package> BIM = new List<Package>()
            {
                Package.REVIT
            };

            public static readonly List<Package> Server = new List<Package> { Package.SERVER };
            public static readonly List<Package> Invalid = new List<Package> { Package.PDM };
            // Packages that cannot let users to log into PDM
            public static readonly List<Package> NonUser = new List<Package> { Package.PDM, Package.SERVER };

            #region Subpackages & Plugins
            /// <summary>
            /// Returns the package first, followed by the packages it brings along; DESIGN_EXP, for
            /// example, gives DESIGN_EXP, DESIGN_AUTOCAD_PLUGIN and DESIGN_BIM_PLUGIN. The result
            /// is one level deep: AUTOCAD yields AUTOCAD and QUOTE, and QUOTE's own case lists only
            /// itself.
            /// </summary>
            public static List<Package> GetSubPackages(Package package)
            {
                switch (package)
                {
                    case Package.PDM:
                    case Package.SERVER:
                    case Package.VAULT:
                    case Package.QUOTE:
                    {
                        return new List<Package>()
                        {
                            package
                        };
                    }
                    case Package.BRICSCAD:
                    case Package.AUTOCAD:
                    case Package.MSCCAD:
                    case Package.SKETCH:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.QUOTE
                        };
                    }
                    case Package.REVIT:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.QUOTE
                        };
                    }
                    case Package.TRADE:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.INVOICING
                        };
                    }
                    case Package.SERVICE:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.SERVICE_PLUGIN
                        };
                    }
                    case Package.DESIGN_ENT:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.DESIGN_AUTOCAD_PLUGIN,
                            Package.DESIGN_BRICSCAD_PLUGIN,
                            Package.DESIGN_BIM_PLUGIN
                        };
                    }
                    case Package.DESIGN_EXP:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.DESIGN_AUTOCAD_PLUGIN,
                            Package.DESIGN_BIM_PLUGIN
                        };
                    }
                    case Package.DESIGN_PRO:
                    {
                        return new List<Package>()
                        {
                            package,
                            Package.DESIGN_SCK_PLUGIN
                        };
                    }
                    // Values that appear only as sub-packages, such as INVOICING, SERVICE_PLUGIN
                    // or DESIGN_AUTOCAD_PLUGIN, land here and throw, so passing them to
                    // Configuration.Packages.Add throws too.
                    default : throw new NotImplementedException("Unknown package");
                }
            }

            /// <summary>
            /// AUTOCAD and MSCCAD get fixed spellings. Every other package is lower-cased and then
            /// title-cased with Loader.DEFAULT_CULTURE, so TRADE gives "Trade". Lower-casing comes
            /// first because ToTitleCase leaves words written entirely in capitals unchanged.
            /// </summary>
            public static string GetPackageName(Package package)
            {
                switch (package)
                {
                    case Package.AUTOCAD:
                    {
                        return "AutoCAD";                        
                    }
                    case Package.MSCCAD:
                    {
                        return "MscCAD";
                    }
                    default:
                    {
                        return Loader.DEFAULT_CULTURE.TextInfo.ToTitleCase(package.ToString().ToLowerInvariant());
                    }
                }
            }

            /// <summary>
            /// Builds a fresh list on each call, and some cases reuse others: AUTOCAD, BRICSCAD and
            /// MSCCAD give Sketch followed by TRADE's Offer and Invoicing, and SKETCH gives QUOTE's
            /// five plugins. These lists are separate from GetSubPackages; AUTOCAD's sub-packages
            /// name QUOTE, while its plugins come from TRADE.
            /// </summary>
            public static List<Plugin> GetPlugins(Package package)
            {
                switch (package)
                {
                    case Package.PDM:
                    case Package.SERVER:
                    case Package.VAULT:
                    case Package.DESIGN_PRO:
                    {
                        return new List<Plugin>();
                    }
                    case Package.SERVICE:
                    {
                        return new List<Plugin>()
                        {
                            Plugin.Organizer
                        };
                    }
                    case Package.QUOTE:
                    {
                        return new List<Plugin>()
                        {
                            Plugin.Organizer,
                            Plugin.Offer,
                            Plugin.Wharehouse,
                            Plugin.Maintenance,
                            Plugin.ECatalog
                        };
                    }
                    case Package.BRICSCAD:
                    case Package.AUTOCAD:
                    case Package.MSCCAD:
                    {
                        var plugins = new List<Plugin>()
                        {
                            Plugin.Sketch,
                        };
                        plugins.AddRange(GetPlugins(Package.TRADE));

                        return plugins;
                    }
                    case Package.SKETCH:
                    {
                        var plugins = new List<Plugin>();
                        plugins.AddRange(GetPlugins(Package.QUOTE));
                        return plugins;
                    }
                    case Package.TRADE:
                    {
                        return new List<Plugin>()
                        {
                            Plugin.Offer,
                            Plugin.Invoicing
                        };
                    }
                    case Package.DESIGN_ENT:
                    {
                        return new List<Plugin>()
                        {
                            Plugin.AutoCAD,
                            Plugin.Bricscad,
                            Plugin.Revit
                        };
                    }
                    case Package.DESIGN_EXP:
                    {
                        return new List<Plugin>()
                        {
                            Plugin.AutoCAD,
                            Plugin.Revit
                        };
                    }
                    case Package.REVIT:
                    {
                        return new List<Plugin>();
                    }
                    // INVOICING and the other values that appear only as sub-packages also reach
                    // this throw.
                    default : throw new NotImplementedException("Unknown package");
                }
            }
            #endregion
        }
    }
}
