/*
 * Keeps the install state of each package and plugin in two in-memory maps mirrored to
 * products.xml, a UTF-16 XML file. ReadAll reparses the file only when its XXHash64 differs from
 * the last hash recorded. WriteAll rebuilds a ProductsXml from both maps, writes it and records
 * the new hash, so a read right after a write skips parsing. The nested Packages and Plugins
 * classes reread the file before every list query. Their Add and Remove write at once, while the
 * Set methods change memory only and need a later WriteAll to persist. The chosen package itself
 * lives in the ini file's LICENSE section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Tools = TorvaTor.Tools;
using Utils = TorvaTor.Utils;

namespace TorvaTor.App
{
    public static class Configuration
    {
	    /// <summary>
	    /// The two sections ReadAll loads; it walks the keys of elements and, for each, replaces
	    /// the whole matching map.
	    /// </summary>
	    private enum XmlSections
	    {
		    products,
		    plugins,
	    }

	    private static readonly Dictionary<XmlSections, string[]> elements = new Dictionary<XmlSections, string[]>
	    {
		    {XmlSections.products, new[] { "product" }},
            {XmlSections.plugins, new[] { "plugin" }},
	    };

        /// <summary>
        /// These numbers are the file format, stored as a plain int in each element's installed
        /// attribute. All lists every state but Uninstalled, so Required entries appear alongside
        /// Installed ones.
        /// </summary>
        public enum InstallState
        {
            Required = 0,
            Installed = 1,
            Uninstalled = -1
        }

        /// <summary>
        /// Keyed by enum value, so each plugin has one entry; ReadAll swaps in a new dictionary
        /// rather than merging into this one.
        /// </summary>
        private static Dictionary<Plugin, InstallState> _plugins = new Dictionary<Plugin, InstallState>();
		private static Dictionary<Package, InstallState> _packages = new Dictionary<Package, InstallState>();
        private static readonly string _definitionPath =
            Tools.FileTools.PathsCombine(Tools.FileTools.PublicApplicationDataPath, "products.xml", false);
        /// <summary>
        /// Seeded with the current tick count instead of a file hash, so the first ReadAll compares
        /// against a value that is not a hash and goes on to parse; afterwards it holds the hash of
        /// the last file read or written.
        /// </summary>
        private static string _productXmlFileHash = DateTime.Now.Ticks.ToString();

	    /// <summary>
	    /// Runs once before Configuration is first used. If no package came out of the read
	    /// (missing, empty or unparsable file, or an empty products section), it creates the file
	    /// if needed and writes the current maps, so an unparsable file is replaced by what is in
	    /// memory. Failures are only logged.
	    /// </summary>
	    static Configuration()
	    {
	        ReadAll();

		    if ((_packages != null) && (!_packages.Any()))
		    {
			    try
			    {
				    if (!Tools.FileTools.PathExists(_definitionPath))
				    {
                        Tools.FileTools.FileCreateAnEmptyOne(_definitionPath, true, false);
				    }

				    WriteAll();
			    }
			    catch (Exception exception)
			    {
				    Tools.Logger.Error(exception, "Configuration, constructor");
			    }
		    }
	    }

        /// <summary>
        /// Builds a fresh ProductsXml on each call, so nothing from earlier writes carries over,
        /// and writes it as UTF-16 over the whole file. Returns whether the write succeeded; any
        /// exception is logged and yields false.
        /// </summary>
        internal static bool WriteAll()
        {
            try
            {
                var product = new ProductsXml();

	            foreach (var key in _packages.Keys)
	            {
		            product.ProductList.Add(key, _packages[key]);
	            }

	            foreach (var key in _plugins.Keys)
	            {
		            product.PluginList.Add(key, _plugins[key]);
	            }

                var written = Tools.FileTools.FileSetText(_definitionPath, Encoding.Unicode, product.Serialize(), false);
                if (written)
                {
                    // Recording the hash of what was just written lets the next ReadAll treat the
                    // file as unchanged instead of reparsing data already in memory. After a
                    // failed write the old hash stays in place.
                    _productXmlFileHash = Tools.FileTools.FileGetHash(_definitionPath, Utils.HashTypes.XXHash64);
                }

                return written;
            }
            catch (Exception exception)
            {
                Tools.Logger.Error(exception, "Configuration, WriteAll");
                return false;
            }
        }

        /// <summary>
        /// Returns true when the maps reflect the file, either because the hash is unchanged or
        /// because the parse succeeded. A blank file or a document the serializer rejects returns
        /// false before either map is touched.
        /// </summary>
        internal static bool ReadAll()
        {
            try
            {
	            var currentHash = Tools.FileTools.FileGetHash(_definitionPath, Utils.HashTypes.XXHash64);
                // The shortcut needs a non-blank hash as well as a match; otherwise the code falls
                // through to a full read.
                if ((_packages != null) && (!string.IsNullOrWhiteSpace(currentHash))
                    && (currentHash.Equals(_productXmlFileHash, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return true;
                }
                _productXmlFileHash = currentHash;

                var xmlText = Tools.FileTools.FileGetPlainText(_definitionPath, Encoding.Unicode);
                if (string.IsNullOrWhiteSpace(xmlText))
                {
                    return false;
                }

                var container = ProductsXml.Deserialize(xmlText);

                if (container == null)
                {
		            return false;
                }

	            foreach (var section in elements.Keys)
	            {
		            switch (section)
		            {
			            case XmlSections.products:
			            {
				            // ToDictionary throws on a repeated name, e.g. two product elements
				            // both named TRADE, and the catch below then returns false. If only
				            // the plugins section repeats a name, _packages has already been
				            // replaced by then.
				            _packages =
					            container.ProductList.ToDictionary(x => x.Name, x => x.Installed);
				            break;
			            }
			            case XmlSections.plugins:
			            {
				            _plugins = container.PluginList.ToDictionary(x => x.Name, x => x.Installed);
				            break;
			            }
		            }
	            }
            }
            catch (Exception exception)
            {
                Tools.Logger.Error(exception, "Configuration, ReadAll");
                return false;
            }

	        return true;
        }


        /// <summary>
        /// Section and key names for the settings ini file; LICENSE/CurrentSoftwarePackage holds
        /// the current package.
        /// </summary>
        internal static class IniSections
        {
            internal const string USERDATA = "USERDATA";
            internal const string LICENSE = "LICENSE";
        }

        internal static class IniKeys
        {
            internal const string UI_LANGUAGE = "UILanguage";
            internal const string UI_LANGUAGE_WAS_SET_BY_USER = "UILanguageWasSetByUser";

            internal const string CURRENT_PACKAGE = "CurrentSoftwarePackage";
        }

        /// <summary>
        /// Package view of the shared _packages map. Each list query calls ReadAll first and
        /// returns a new list, so callers may change the result without touching the map.
        /// </summary>
        public static class Packages
        {
	        
	        /// <summary>
	        /// Reads the chosen package from the LICENSE section of the ini file, falling back to
	        /// TRADE when it is blank or unparsable. The setter stores the name in upper case, so
	        /// it is parsed ignoring case.
	        /// </summary>
	        public static Package Current
            {
                get
                {
                    Package package;
                    var text = Tools.SettingsProvider.Software.Ini.GetValue(IniSections.LICENSE, IniKeys.CURRENT_PACKAGE, string.Empty, true);
                    if (string.IsNullOrWhiteSpace(text) || !Enum.TryParse(text, true, out package))
                    {
                        package = Package.TRADE;
                    }

                    // Ensure package is in the xml
                    if (_packages != null && !_packages.ContainsKey(package))
                    {
                        // Added as Required in memory only; it reaches the file with the next
                        // WriteAll, for example from Add, Remove or Validate.
                        _packages.Add(package, InstallState.Required);
                    }

                    return package;
                }
                set
                {
                    // First drops every Required package, each Remove writing the file, while
                    // Installed and Uninstalled entries stay. It then saves the upper-case name,
                    // and Add records the new package with its sub-packages. Setting AUTOCAD, for
                    // example, adds AUTOCAD and QUOTE as Required if they are absent.
                    foreach (var package in NotInstalled)
                    {
                        Remove(package);
                    }

                    Tools.SettingsProvider.Software.Ini.SetValue(IniSections.LICENSE, IniKeys.CURRENT_PACKAGE, value.ToString().ToUpperInvariant());

                    Add(value);                    
                }

            }

            

            public static List<Package> All
            {
                get
                {
                    ReadAll();
                    return new List<Package>(
                        (from x in _packages where x.Value != InstallState.Uninstalled select x.Key));
                }
            }

            public static List<Package> Installed
            {
                get
                {
                    ReadAll();
                    return new List<Package>(
                        (from x in _packages where x.Value == InstallState.Installed select x.Key));
                }
            }

            public static List<Package> Uninstalled
            {
                get
                {
                    ReadAll();
                    return new List<Package>(
                        (from x in _packages where x.Value == InstallState.Uninstalled select x.Key));
                }
            }

            /// <summary>
            /// Required means recorded but not yet marked Installed.
            /// </summary>
            public static List<Package> NotInstalled
            {
                get
                {
                    ReadAll();
                    return new List<Package>(
                        (from x in _packages where x.Value == InstallState.Required select x.Key));
                }
            }

            /// <summary>
            /// Expands the package through Constants.Packages.GetSubPackages, which throws for a
            /// package it has no case for, and adds each missing entry as Required; entries already
            /// present keep their state. The file is written even when nothing was added. TRADE,
            /// for example, adds TRADE and INVOICING.
            /// </summary>
            public static bool Add(Package package)
            {
                var packages = Constants.Packages.GetSubPackages(package);
                foreach (var pack in packages)
                {
                    if (!_packages.ContainsKey(pack))
                    {
                        _packages.Add(pack, InstallState.Required);
                    }
                }

                return WriteAll();
            }

            /// <summary>
            /// Removes only the given entry, not its sub-packages; an absent package returns true
            /// without writing.
            /// </summary>
            public static bool Remove(Package package)
            {
                if (!_packages.ContainsKey(package))
                {
                    return true;
                }

                _packages.Remove(package);
                return WriteAll();
            }

            public static void Validate()
            {
                // Ensure current user package is in xml
                // This might have been changed on another pc
                if (_packages != null && !_packages.ContainsKey(Current))
                {
                    _packages.Add(Current, InstallState.Installed);
                }

                // Written unconditionally, so any entry the Current getter added in memory reaches
                // the file.
                WriteAll();
            }

            /// <summary>
            /// Marks the package Installed, adding it if absent, and always returns true. Like
            /// every Set method it changes memory only, so the change is lost if ReadAll reloads a
            /// changed file before a WriteAll.
            /// </summary>
            public static bool SetInstalled(Package package)
            {
                if (_packages.ContainsKey(package))
                {
                    _packages[package] = InstallState.Installed;
                    return true;
                }

                _packages.Add(package, InstallState.Installed);
                return true;
            }

            /// <summary>
            /// Returns false and adds nothing when the package is not recorded. An Uninstalled
            /// entry stays in the map and the file, but drops out of All.
            /// </summary>
            public static bool SetUninstalled(Package package)
            {
                if (_packages.ContainsKey(package))
                {
                    _packages[package] = InstallState.Uninstalled;
                    return true;
                }

                return false;
            }

            public static bool SetRequired(Package package)
            {
                if (_packages.ContainsKey(package))
                {
                    _packages[package] = InstallState.Required;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Plugin counterpart of Packages over _plugins, with the same reread-then-copy list
        /// queries; plugins have no sub-entries and no current value.
        /// </summary>
        public static class Plugins
        {
            public static List<Plugin> All
            {
                get
                {
                    ReadAll();
                    return new List<Plugin>(
                        (from x in _plugins where x.Value != InstallState.Uninstalled select x.Key));
                }
            }

            public static List<Plugin> Installed
            {
                get
                {
                    ReadAll();
                    return new List<Plugin>(
                        (from x in _plugins where x.Value == InstallState.Installed select x.Key));
                }
            }

            public static List<Plugin> Uninstalled
            {
                get
                {
                    ReadAll();
                    return new List<Plugin>(
                        (from x in _plugins where x.Value == InstallState.Uninstalled select x.Key));
                }
            }

            public static List<Plugin> NotInstalled
            {
                get
                {
                    ReadAll();
                    return new List<Plugin>(
                        (from x in _plugins where x.Value == InstallState.Required select x.Key));
                }
            }

            /// <summary>
            /// Returns true without writing when the plugin is already recorded, whatever its
            /// state; otherwise adds it as Required and returns WriteAll's result.
            /// </summary>
            public static bool Add(Plugin plugin)
            {
                if (_plugins.ContainsKey(plugin))
                {
                    return true;
                }

                _plugins.Add(plugin, InstallState.Required);
                return WriteAll();
            }

            public static bool Remove(Plugin plugin)
            {
                if (!_plugins.ContainsKey(plugin))
                {
                    return true;
                }

                _plugins.Remove(plugin);
                return WriteAll();
            }

            /// <summary>
            /// Unlike Packages.SetInstalled, this returns false and adds nothing for an unrecorded
            /// plugin.
            /// </summary>
            public static bool SetInstalled(Plugin plugin)
            {
                if (_plugins.ContainsKey(plugin))
                {
                    _plugins[plugin] = InstallState.Installed;
                    return true;
                }

                return false;
            }

            public static bool SetUninstalled(Plugin plugin)
            {
                if (_plugins.ContainsKey(plugin))
                {
                    _plugins[plugin] = InstallState.Uninstalled;
                    return true;
                }

                return false;
            }

            public static bool SetRequired(Plugin plugin)
            {
                if (_plugins.ContainsKey(plugin))
                {
                    _plugins[plugin] = InstallState.Required;
                    return true;
                }

                return false;
            }
        }
	}

	/// <summary>
	/// XML shape of products.xml: a root element holding a products list and a plugins list, with
	/// each item written as a product or plugin element.
	/// </summary>
	[XmlRoot("root")]
	public class ProductsXml
	{
        /// <summary>
        /// Both lists start empty and non-null, so WriteAll can add to them and an empty map still
        /// serializes as an empty section.
        /// </summary>
        public ProductsXml()
        {
            ProductList = new ProductRoot();
            PluginList = new PluginRoot();
        }

        [XmlArray("products")]
        [XmlArrayItem("product")]
        public ProductRoot ProductList { get; set; }

        [XmlArray("plugins")]
        [XmlArrayItem("plugin")]
        public PluginRoot PluginList { get; set; }


		public string Serialize()
	    {
		    return Serialize(this);
	    }

	    /// <summary>
	    /// Writes indented UTF-16 XML into memory and decodes those bytes back into a string with
	    /// the same encoding, which WriteAll then saves with Encoding.Unicode.
	    /// </summary>
	    public static string Serialize(ProductsXml item)
	    {
		    using (var stream = new MemoryStream())
		    {
			    using (var writer = new XmlTextWriter(stream, Encoding.Unicode) { Formatting = Formatting.Indented })
			    {
				    // The true argument writes standalone="yes" in the XML declaration.
				    writer.WriteStartDocument(true);
				    var sz = new XmlSerializer(typeof(ProductsXml));
				    sz.Serialize(writer, item);
				    var memoryStream = writer.BaseStream as MemoryStream;
				    if (memoryStream != null)
				    {
					    return Encoding.Unicode.GetString(memoryStream.ToArray());
				    }
			    }
		    }

		    return string.Empty;
	    }

	    /// <summary>
	    /// Returns null for blank input or rejected text, so ReadAll needs only a null check. The
	    /// string is turned back into UTF-16 bytes and read through a StreamReader for the
	    /// serializer.
	    /// </summary>
	    public static ProductsXml Deserialize(string xmlString)
	    {
		    if (string.IsNullOrWhiteSpace(xmlString))
		    {
			    return null;
		    }

		    var serializer = new XmlSerializer(typeof(ProductsXml));
		    var byteArray = Encoding.Unicode.GetBytes(xmlString);

		    using (var fileStream = new MemoryStream(byteArray))
		    using (var reader = new StreamReader(fileStream))
		    {
			    try
			    {
				    return (ProductsXml) serializer.Deserialize(reader);
			    }
			    catch (Exception exception)
			    {
				    // XmlSerializer wraps parse errors in an InvalidOperationException with the
				    // detail in its inner exceptions, so each message in the chain is logged.
				    for (var current = exception; current != null; current = current.InnerException)
				    {
					    Tools.Logger.Error(current.Message, "ProductsXml, Deserialize");
				    }
			    }
		    }

		    return null;
	    }
    }

    /// <summary>
    /// The extra Add overload builds an element from a package and a state, which is what WriteAll
    /// passes.
    /// </summary>
    public class ProductRoot : List<ProductElement>
    {
        public void Add(Package package, Configuration.InstallState installed)
        {
            Add(new ProductElement()
            {
                Name = package,
                Installed = installed
            });
        }
    }

    public class PluginRoot : List<PluginElement>
    {
        public void Add(Plugin plugin, Configuration.InstallState installed)
        {
            Add(new PluginElement()
            {
                Name = plugin,
                Installed = installed
            });
        }
    }

    public class ProductElement
    {
        [XmlAttribute("name")]
        public string PackageName
        {
            // Written in upper case and parsed ignoring case, so "trade" and "TRADE" load the
            // same. A name that is not a Package makes Enum.Parse throw, which fails the whole
            // Deserialize and so the whole ReadAll.
            get { return Name.ToString().ToUpperInvariant(); }
            set { Name = (Package)Enum.Parse(typeof (Package), value, true); }
        }

        [XmlIgnore]
        public Package Name { get; set; }

        /// <summary>
        /// Raw int as stored. Any value other than 0, 1 or -1 casts to an undefined InstallState,
        /// which All still lists because it is not Uninstalled, but Installed and NotInstalled do
        /// not.
        /// </summary>
        [XmlAttribute("installed")]
        public int InstalledInt32 { get; set; }

        [XmlIgnore]
        public Configuration.InstallState Installed
        {
            get { return (Configuration.InstallState)InstalledInt32; }
            set { InstalledInt32 = (int) value; }
        }
    }

    /// <summary>
    /// Same layout as ProductElement, with the same case-insensitive name parse and the same raw
    /// int state.
    /// </summary>
    public class PluginElement
    {
        [XmlAttribute("name")]
        public string PluginName
        {
            get { return Name.ToString().ToUpperInvariant(); }
            set { Name = (Plugin) Enum.Parse(typeof (Plugin), value, true); }
        }

        [XmlIgnore]
        public Plugin Name { get; set; }

        [XmlAttribute("installed")]
        public int InstalledInt32 { get; set; }

        [XmlIgnore]
        public Configuration.InstallState Installed
        {
            get { return (Configuration.InstallState)InstalledInt32; }
            set { InstalledInt32 = (int) value; }
        }
    }
}
