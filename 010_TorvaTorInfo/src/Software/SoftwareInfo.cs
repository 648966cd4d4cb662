/*
 * Holds name, path, version and culture data for a software product. Most setters are internal, so
 * outside callers can only read these values, except the version string, the parsed version and
 * the culture. The parsed version is built from the version string on first read and cached in a
 * protected field that subclasses share.
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace TorvaTor.Info.Software
{
    public class SoftwareInfo
    {
        protected Version _productVersion;
        protected AssemblyType _assemblyType;
        protected string _binaryPath;
        protected string _supportFolder;
        protected string _productVersionString;
        protected string _productName;
        protected string _defaultParameters;

        public string GUID { get; internal set; }

        public AssemblyType AssemblyType
        {
            get { return _assemblyType; }
            internal set { _assemblyType = value; }
        }

        public string BinaryPath
        {
            get { return _binaryPath; }
            internal set { _binaryPath = value; }
        }

        public string SupportFolder
        {
            get { return _supportFolder; }
            internal set { _supportFolder = value; }
        }

        public string DefaultParameters
        {
            get { return _defaultParameters; }
            internal set { _defaultParameters = value; }
        }

        public FileVersionInfo BinaryVersion { get; internal set; }

        public string ProductName
        {
            get { return _productName; }
            internal set { _productName = value; }
        }

        public string ProductShortName
        {
            get
            {
                // Returns the text before the first space, so "Alpha Beta 7" gives "Alpha"; a name
                // with no space, or one that is null or blank, comes back unchanged.
                if (!string.IsNullOrWhiteSpace(ProductName))
                {
                    int e = ProductName.IndexOf(' ');
                    if (e > -1)
                    {
                        return ProductName.Substring(0, e);
                    }
                }
                return ProductName;
            }
        }

        public string ProductVersionString
        {
            get { return _productVersionString; }
            set { _productVersionString = value; }
        }

        public Version ProductVersion
        {
            get
            {
                // A string that fails to parse leaves the cache null, so each later read tries
                // again. Setting ProductVersionString does not clear a version that is already
                // cached.
                if (_productVersion == null)
                {
                    try
                    {
                        _productVersion = new Version(ProductVersionString);
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (FormatException)
                    {
                    }
                }
                return _productVersion;
            }
            // Assigning null here makes the next read parse ProductVersionString again.
            set { _productVersion = value; }
        }

        public CultureInfo Localization { get; set; }
    }
}
