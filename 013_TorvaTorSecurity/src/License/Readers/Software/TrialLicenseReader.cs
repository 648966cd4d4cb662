using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Xml;
using TorvaTor.App;
using TorvaTor.Security;
using TorvaTor.Utils;
using TorvaTor.Utils.Crypt;
using FileTools = TorvaTor.Tools.FileTools;
using Logger = TorvaTor.Tools.Logger;

namespace TorvaTor.Security.License.Readers.Software
{
	/// <summary>
	/// Represents a universal trial license reader.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1064:ExceptionsShouldBePublic"), SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
	internal class TrialLicenseReader : SoftwareLicenseReader
	{
		#region Fields

		/// <summary>
		/// Static, so shared by every instance. GetFirstUsageDate records here which on-disk format
		/// it found, and SetFirstUsageDate picks its writer from it, so a read must come before
		/// each write.
		/// </summary>
		private static LicenseProvider.Version _version;
		private readonly TrialReader _baseReader;

		#endregion

		#region Constructors

		internal TrialLicenseReader(LicenseMonitor parent, LicenseReader fallbackReader)
			: base(parent, fallbackReader)
		{
			switch (Environment.OSVersion.Platform)
			{
				case PlatformID.Win32NT:
				case PlatformID.Unix:
				case PlatformID.MacOSX:
					{
						// The registry store of the Windows reader also works in Mono's registry.
						_baseReader = new TrialReaderWin();
						break;
					}
				// On these platforms _baseReader stays null.
				case PlatformID.Win32S:
				case PlatformID.Win32Windows:
				case PlatformID.WinCE:
				case PlatformID.Xbox:
					{
						break;
					}
			}
		}

		#endregion

		#region Properties
		/// <summary>
		/// Returns the type of device vendor.
		/// </summary>
		internal override LicenseReader.Vendor DeviceVendor
		{
			get{ return LicenseReader.Vendor.Trial; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Checks, if the key is available on this local host.
		/// </summary>
		/// <returns>True, if the key is available, otherwise false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
		internal override bool Probe()
		{
			try
			{
				// Both license folders must exist before any first-usage file is looked for;
				// otherwise the probe reports no key.
				if (!FileTools.PathExists(Constants.DefaultValues.LICENSE_APP_ROOT_DIR) ||
					!FileTools.PathExists(Constants.DefaultValues.LICENSE_FROM_DISK_DIR))
				{
					Logger.Error("Basic license-related folders do not exist!", "TrialLicenseReader, ValidateKey");
					return false;
				}

				// The probe succeeds if a first-usage file exists for the current package or for
				// any plugin; one is enough.
				var firstUsageDateFiles = new List<string> { Configuration.Packages.Current.ToFeature().GetFirstUsageInfoFilePath() };
				firstUsageDateFiles.AddRange(Configuration.Plugins.All.Select(p => p.ToFeature().GetFirstUsageInfoFilePath()));

				return firstUsageDateFiles.Any(FileTools.PathExists);
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "TrialLicenseReader, Probe");
			}

			return false;
		}

		/// <summary>
		/// Checks if the version key is correct.
		/// </summary>
		/// <returns>True, if the key is correct, otherwise false.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes"), SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed")]
		internal override bool ValidateKey()
		{
			try
			{
				// It'll just return true for trial keys
				return true;
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "TrialLicenseReader, Probe");
			}

			return false;
		}

		/// <summary>
		/// Tries to read the license information from the first available source.
		/// This function must be implemented in the inherited classes.
		/// </summary>
		/// <param name="licenseInfo">The incoming license information will be added to this container.</param>
		/// <returns>True, if appropriate license has been succesfully found, otherwise false.</returns>
		internal override bool TryGetLicenseInfo(out LicenseInfo licenseInfo)
		{
			licenseInfo = null;

			Package mainProduct;
			List<FeatureInfo.Feautures> mainProductLicenses;
			List<FeatureInfo.Feautures> packages;

			LicenseMonitor.GetProductAndPackageLicenses(out mainProduct, out mainProductLicenses, out packages);

			var result = false;
			// Last() throws on an empty list, so GetProductAndPackageLicenses must yield at least
			// one main product license. Only the last one is checked, followed by every package.
			var licenses = new List<FeatureInfo.Feautures>(new[] { mainProductLicenses.Last() });
			licenses.AddRange(packages);

			foreach (var license in licenses)
			{
				// Compound license value
				var keyId = string.Format("{0}-{1}", license, license.GetId());
				// And a basis for license as its set of features
				var isTheMostImportant = mainProduct.ToFeature() == license;
				var lsc = new List<FeatureInfo>();
				string firstUsageHash;
				FeatureInfo featureInfo = null;

				// Firstly, if we already have some valid license info cached, just return the cached one
				if (LicenseMonitor.Hub.Licenses.ContainsKey(keyId) && keyCache.ContainsKey(keyId) && TryGetHashForFirstUsageFile(license, out firstUsageHash) && (!string.IsNullOrWhiteSpace(firstUsageHash) && firstUsageHash.Equals(keyCache[keyId])))
				{
					try
					{
						licenseInfo = LicenseMonitor.Hub.Licenses[keyId];
						return true;
					}
					catch (Exception e)
					{
						Logger.Error(e, "TryGetLicenseInfo, TrialLicenseProvider");
					}
				}

				if (TryGetLicenseInfo(license, out featureInfo))
				{
					lsc.Add(featureInfo);

					if (isTheMostImportant)
					{
						// Add the completing features too, in case the main product doesn't have trial by itself
						var features = mainProduct.GetFeatures().ToList();

						if (features.Any())
						{
							features.Remove(license);
							lsc.AddRange(features.Select(ftr => new FeatureInfo(featureInfo, ftr)));     // Means that these features are linked to the base feature
						}

						// Add remaining packages in case they doesn't have dependent license states
						lsc.AddRange(packages.Where(fea => TryGetLicenseInfo(fea, out featureInfo)).Select(fea => featureInfo));
					}
				}
				else
				{
					// A failed read also detaches any license previously plugged into the hub
					// under this key.
					if (LicenseMonitor.Hub.Licenses.ContainsKey(keyId))
					{
						LicenseMonitor.Hub.Unplug(keyId);
					}
				}

				// This product (or package) has no valid trial state, just skip them
				if (!lsc.Any())
				{
					Logger.Warning(string.Format("Haven't managed to retrieve a valid trial license for the following product: {0}", mainProduct), "TrialLicenseReader, TryGetLicenseInfo");
				}
				else
				{
					// The first license with features creates the result. Later ones only merge in
					// features not already present, as judged by FeatureInfo's equality in Except.
					if (licenseInfo == null)
					{
						licenseInfo = new LicenseInfoTrial(keyId, this) { Features = lsc };
					}
					else
					{
						// Again, check, if it's in our collection exists reason
						var rs = lsc.Except(licenseInfo.Features);
						licenseInfo.Features.AddRange(rs);
					}

					keyCurrentId = keyId;

					// Check, if we need to reset our internal cache
					if (keyCache.ContainsKey(keyCurrentId))
					{
						result = true;
					}
					else
					{
						if (TryGetHashForFirstUsageFile(license, out firstUsageHash))
						{
							keyCache.Add(keyCurrentId, firstUsageHash);

							if (!result)
							{
								result = true;
							}
						}
					}
				}
			}

			// True once any license yielded features and has a cache entry. licenseInfo can hold
			// features even when this is false, if the first-usage file vanished meanwhile.
			return result;
		}

		/// <summary>
		/// Tries to read the first trial usage info.
		/// </summary>
		/// <param name="feature">Product or feature to query for first trial usage.</param>
		/// <param name="featureInfo">Resulted feature info. If no info exists, default one will be instantiated automatically.</param>
		/// <returns>true if we've succesfully read the date, otherwise false.</returns>
		internal override bool GetFirstUsageDate(FeatureInfo.Feautures feature, out FeatureInfo featureInfo)
		{
			// Callers get this Unknown info if the file is missing or a block fails to decrypt.
			featureInfo = new FeatureInfo(this, FeatureInfo.Releases.ELVERO, feature, FeatureInfo.ExpirationType.Unknown);
			var filePath = feature.GetFirstUsageInfoFilePath();

			if (FileTools.PathExists(filePath))
			{
				// Time to read our buddy license file
				var sb = new StringBuilder();

				//Open file
				var text = FileTools.FileGetPlainText(filePath);

				// Decrypt file contents
				while (text.Length >= 44)
				{
					// The file is read in 44-character blocks, one per symbol written by
					// writeOurFileData. A trailing remainder shorter than 44 is ignored, and any
					// block that fails to decrypt fails the whole read.
					var str = CryptProvider.Decrypt(text.Substring(0, 44), CryptAlgorithm.Msdn);

					if (str == null)
					{
						return false;
					}

					sb.Append(str);
					text = text.Substring(44);
				}

				// Set file version
				text = sb.ToString();
				// Well-formed XML means the DataContract format; anything else is parsed as the
				// legacy layout.
				_version = text.IsValidXml() ? LicenseProvider.Version.New : LicenseProvider.Version.Legacy;

				return _version == LicenseProvider.Version.Legacy ? GetFirstUsageDateLegacy(text, feature, out featureInfo) : GetFirstUsageDateNew(text, feature, out featureInfo);
			}
			// With no file, the next SetFirstUsageDate writes the XML format.
			_version = LicenseProvider.Version.New;

			Logger.Warning("Failed to read the license for the following module, because it does not exists: " + feature, "GetFirstUsageDate, TrialReader");
			return false;
		}

		/// <summary>
		/// Saves the FeatureInfo to the medium. Please note that only a valid bunch of FeatureInfo members will be persisted (e.g. number of days left, hash will be removed).
		/// </summary>
		/// <param name="featureInfo">Object to save.</param>
		/// <param name="clearExisting">Set to true if you want to rewrite existing file.</param>
		/// <returns>True, if operation succeeded, otherwise false.</returns>
		public override bool Save(FeatureInfo featureInfo, bool clearExisting = false)
		{
			if (featureInfo == null)
			{
				throw new ArgumentNullException();
			}

			// The last-usage date is stamped only if the first-usage file was written; both must
			// succeed for true.
			return SetFirstUsageDate(featureInfo, clearExisting) && SetLastUsageDate(featureInfo.Feature, DateTime.Now);
		}

		/// <summary>
		/// Deletes previously saved file.
		/// </summary>
		/// <param name="featureInfo">Object to delete.</param>
		/// <returns>True, if operation succeeded, otherwise false.</returns>
		public override bool Remove(FeatureInfo featureInfo)
		{
			if (featureInfo == null)
			{
				throw new ArgumentNullException();
			}

			return FileTools.FileRemove(featureInfo.Feature.GetFirstUsageInfoFilePath());
		}

		/// <summary>
		/// Tries to get license info from specified data.
		/// </summary>
		/// <param name="fileData">Data to read license info from.</param>
		/// <param name="feature">ID of the license to read from.</param>
		/// <param name="featureInfo">Resulted license info.</param>
		/// <returns>True if succeeded, other don't usually indicate an error.</returns>
		internal bool GetFirstUsageDateLegacy(string fileData, FeatureInfo.Feautures feature, out FeatureInfo featureInfo)
		{
			if (string.IsNullOrWhiteSpace(fileData))
			{
				throw new ArgumentNullException("fileData");
			}

			featureInfo = new FeatureInfo(this, FeatureInfo.Releases.ELVERO, feature, FeatureInfo.ExpirationType.Unknown);

			long dates;
			// Legacy layout after decoding: 32-character id, one separator, 44-character encrypted
			// start ticks, another separator, then the encrypted period. 32 + 1 + 44 + 1 + 44 =
			// 122, which is why the period starts at 78.
			var str = fileData.Length == 122 ? CryptProvider.Decrypt(fileData.Substring(33, 44), CryptAlgorithm.Msdn) : null;

			if (fileData.Length == 122 && long.TryParse(str, out dates) && fileData.Substring(0, 32).Equals(feature.GetId(), StringComparison.OrdinalIgnoreCase))
			{
				str = CryptProvider.Decrypt(fileData.Substring(78), CryptAlgorithm.Msdn);

				TrialPeriods tp;
				if (Enum.TryParse(str, out tp))
				{
					featureInfo = new FeatureInfo(this, FeatureInfo.Releases.ELVERO, feature, FeatureInfo.ExpirationType.TimeLimited);
					featureInfo.Add(new ExpirationInfo(new List<TrialPeriods> { tp }, dates, false));
					Logger.Debug("Successfully parsed a license", "GetFirstUsageDateLegacy, TrialReader");
				}
			}
			else
			{
				Logger.Error("Data block has the wrong size", "GetFirstUsageDateLegacy, TrialReader");
			}

			// Returns true even when parsing fails. The info then stays Unknown, which
			// TryGetLicenseInfo rejects.
			return true;
		}

		internal bool GetFirstUsageDateNew(string fileData, FeatureInfo.Feautures feature, out FeatureInfo featureInfo)
		{
			if (string.IsNullOrWhiteSpace(fileData))
			{
				throw new ArgumentNullException("fileData");
			}

			featureInfo = new FeatureInfo(this, FeatureInfo.Releases.ELVERO, feature, FeatureInfo.ExpirationType.Unknown);

			try
			{
				// Deserialize our license info
				var xs = new DataContractSerializer(typeof(FeatureInfo));

				using (var sr = new StringReader(fileData))
				{
					// With DTD processing prohibited, a file carrying a DTD fails to deserialize
					// instead of being expanded.
					using (var xr = new XmlTextReader(sr) { DtdProcessing = DtdProcessing.Prohibit })
					{
						var reader = xs.ReadObject(xr);

						if (!(reader is FeatureInfo))
						{
							return false;
						}

						// Set up the parent link
						featureInfo = reader as FeatureInfo;
						featureInfo.Parent = this;

						// Periods read without a parent are linked to this info; existing links
						// are kept.
						foreach (var key in featureInfo.TrialPeriods.Where(x => x.Value.Parent == null).Select(x => x.Key))
						{
							featureInfo.TrialPeriods[key].Parent = featureInfo;
						}

						switch (featureInfo.Expiration)
						{
							case FeatureInfo.ExpirationType.Perpetual:
								{
									return true;
								}
							case FeatureInfo.ExpirationType.TimeLimited:
								{
									return true;
								}
							// The exception is caught below, so Unknown ends as a logged false.
							// Values not listed in the switch also return false.
							case FeatureInfo.ExpirationType.Unknown:
								{
									// Unknown state means that we're in trouble here, so might be a patch/update that is not supported by this module version
									throw new NotImplementedException("Unknown ExpirationType value");
								}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "SetFirstUsageDate, TrialLicenseReader");
			}

			return false;
		}

		/// <summary>
		/// Sets the first evaluation usage date for the specific type of feature.
		/// </summary>
		/// <param name="featureInfo">Feature to use and to flag usage date to.</param>
		/// <param name="clearExisting">If true, old record will be deleted and new one will be set.</param>
		/// <returns>True, if date has succesfully been set, otherwise false.</returns>
		internal override bool SetFirstUsageDate(FeatureInfo featureInfo, bool clearExisting)
		{
			if (featureInfo == null)
			{
				throw new ArgumentNullException("featureInfo");
			}

			var licenseInfoPath = featureInfo.Feature.GetFirstUsageInfoFilePath();

			// Removing first lets the existence check below pass, and the read that follows then
			// finds no file and selects the new format.
			if (clearExisting)
			{
				FileTools.FileRemove(licenseInfoPath);
			}

			// There is a problem with the multi-thread execution, because two usages of the SetFirstUsageDate (from the two parallel licenses)
			// can lead to the creation of the one license file, but making it appear as if it was created in the two separate calls.
			if (!FileTools.PathExists(licenseInfoPath))
			{
				string str = null;
				var b = false;
				// Let's inform what's the latest date we used
				FeatureInfo fi;
				// Besides fetching the old info, this call sets _version, which the switch below
				// depends on.
				GetFirstUsageDate(featureInfo.Feature, out fi);

				switch (_version)
				{
					case LicenseProvider.Version.Legacy:
						{
							b = SetFirstUsageDateLegacy(featureInfo, out str);
							break;
						}
					case LicenseProvider.Version.New:
						{
							// Here we need to serialize our FeatureInfo object to be able to store it in the file
							if (fi != null && fi.TrialPeriods != null)
							{
								ExpirationInfo previousExpiration;

								if (featureInfo.TryGetExpiration(out previousExpiration))
								{
									// Let's strip out unnecessary data (like expired periods, because we already know, that none of them can be extended in the same way, as TrialPeriods.Forever can)
									// And we need this data to be cleared, in the case if the user will uninstall the product and will reinstall it again permissively
									foreach (var expiredPeriod in fi.TrialPeriods.Where(x => x.Value.IsExpired))
									{
										if (expiredPeriod.Value.EvaluationPeriod.Count == 1 && expiredPeriod.Value.EvaluationPeriod[0] == TrialPeriods.Forever)
										{
											continue;
										}
										featureInfo.Add(expiredPeriod.Value);
									}
									// The last one record is always the most important
									featureInfo.Add(previousExpiration);
								}
							}
							b = SetFirstUsageDateNew(featureInfo, out str);
							break;
						}
				}

				if (!b || !writeOurFileData(featureInfo, licenseInfoPath, str))
				{
					Logger.Warning("Error to create a license file for the following module: " + featureInfo.Feature, "SetFirstUsageDate, TrialLicenseReader");
					return false;
				}

				_version = LicenseProvider.Version.New;
				Logger.Debug("Have just created a license file for the following module: " + featureInfo.Feature, "SetFirstUsageDate, TrialLicenseReader");
				return true;
			}
			Logger.Warning("Failed to create a license file for the following module (because it's already exists): " + featureInfo.Feature, "SetFirstUsageDate, TrialLicenseReader");
			return false;
		}

		private bool writeOurFileData(FeatureInfo featureInfo, string filePath, string fileData)
		{
			if (featureInfo == null)
			{
				throw new ArgumentNullException("featureInfo");
			}

			if (string.IsNullOrWhiteSpace(filePath))
			{
				throw new ArgumentNullException("filePath");
			}

			if (string.IsNullOrWhiteSpace(fileData))
			{
				throw new ArgumentNullException("fileData");
			}

			// And we're encrypting symbol by symbol, because we don't know what's the length of the fileData
			var source = new StringBuilder();

			// Each character is encrypted on its own. The readers take each 44-character block as
			// one encrypted symbol, so they can split the file without knowing the plain length.
			foreach (var symbol in fileData)
			{
				source.Append(CryptProvider.Encrypt(symbol.ToString(CultureInfo.InvariantCulture), CryptAlgorithm.Msdn));
			}

			// Write file
			if (FileTools.FileSetText(filePath, null, source, false))
			{
				// The write counts as failed if the file cannot be made readable, even though its
				// contents are already on disk.
				if (!FileTools.FileSetReadable(filePath))
				{
					return false;
				}

				Logger.Debug("License file for the following module has been created successfully: " + featureInfo.Feature, "writeOurFileData, TrialLicenseReader");

				return true;
			}

			return false;
		}

		internal bool SetFirstUsageDateLegacy(FeatureInfo featureInfo, out string fileData)
		{
			try
			{
				// Legacy license writing
				var expirationInfo = featureInfo.TrialPeriods.Last().Value;

				// Prepare file contents
				fileData = string.Format("{0}°{1}~{2}", featureInfo.Feature.GetId(),
					CryptProvider.Encrypt(expirationInfo.Start.ToString(CultureInfo.InvariantCulture),
						CryptAlgorithm.Msdn), CryptProvider.Encrypt(expirationInfo.EvaluationPeriodInDays.ToString(CultureInfo.InvariantCulture), CryptAlgorithm.Msdn));
			}
			catch
			{
				fileData = null;
				return false;
			}
			return true;
		}

		internal bool SetFirstUsageDateNew(FeatureInfo featureInfo, out string fileData)
		{
			fileData = null;

			try
			{
				// Serialize our license info
				var xs = new DataContractSerializer(typeof(FeatureInfo));

				using (var sw = new StringWriter())
				{
					using (var xw = new XmlTextWriter(sw)
					{
						Formatting = Formatting.Indented
					})
					{
						xs.WriteObject(xw, featureInfo);
						xw.Flush();
						fileData = sw.ToString();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "TrialLicenseReader, SetFirstUsageDateNew");
				return false;
			}

			return true;
		}

		/// <summary>
		/// Gets the last usage date for the specific type of feature.
		/// </summary>
		/// <param name="feature">Feature to get date for.</param>
		/// <param name="lastUsageDate">Resulted date, will be set to DateTime.MinValue on error.</param>
		/// <returns>True, if date has succesfully been got, otherwise false.</returns>
		internal override bool GetLastUsageDate(FeatureInfo.Feautures feature, out DateTime lastUsageDate)
		{
			lastUsageDate = DateTime.MinValue;
			var d = new[]
			{
				_baseReader.GetFromFirstSource(feature),
				_baseReader.GetFromSecondSource(feature),
				_baseReader.GetFromThirdSource(feature)
			};

			// Majority vote over three copies: when two agree, the third is overwritten with their
			// value. E.g. first and third hold T, second holds U: second is rewritten to T and T
			// is returned. If no two agree the date stays MinValue, yet true is still returned.
			// Two missing sources agree on MinValue, which then fails the date order check in
			// TryGetLicenseInfo.
			if (d[0] == d[1])
			{
				if (d[0] != d[2])
				{
					_baseReader.SetToThirdSource(feature, d[0]);
				}

				lastUsageDate = d[0];
			}
			else if (d[0] == d[2])
			{
				if (d[0] != d[1])
				{
					_baseReader.SetToSecondSource(feature, d[0]);
				}

				lastUsageDate = d[0];
			}
			else if (d[1] == d[2])
			{
				if (d[1] != d[0])
				{
					_baseReader.SetToFirstSource(feature, d[1]);
				}

				lastUsageDate = d[1];
			}

			return true;
		}

		/// <summary>
		/// Sets the last evaluation date for the specific type of feature.
		/// </summary>
		/// <param name="feature">Feature to use and to flag usage date to.</param>
		/// <param name="date">Date to write.</param>
		/// <returns>True, if date has succesfully been set, otherwise false.</returns>
		internal override bool SetLastUsageDate(FeatureInfo.Feautures feature, DateTime date)
		{
			// Writing stops at the first failure, leaving later sources stale until a majority
			// read repairs them.
			return _baseReader.SetToFirstSource(feature, date) && _baseReader.SetToSecondSource(feature, date) && _baseReader.SetToThirdSource(feature, date);
		}

		/// <summary>
		/// Tries to get the hash for the last usage file.
		/// </summary>
		/// <param name="feature">Product or feature to query for.</param>
		/// <param name="hash">Hash if exists, otherwise the current time in ticks.</param>
		/// <returns>True if succeeded, false if file is not found.</returns>
		internal static bool TryGetHashForLastUsageFile(FeatureInfo.Feautures feature, out string hash)
		{
			var filepath = feature.GetLastUsageInfoFilePath();
			// On a missing file the hash is the current tick count, not a file hash.
			hash = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);

			if (!FileTools.PathExists(filepath))
			{
				return false;
			}

			hash = FileTools.FileGetHash(filepath);

			return true;
		}

		/// <summary>
		/// Tries to get the hash for the first usage file.
		/// </summary>
		/// <param name="feature">Product or feature to query for.</param>
		/// <param name="hash">Hash if exists, otherwise the current time in ticks.</param>
		/// <returns>True if succeeded, false if file is not found.</returns>
		internal static bool TryGetHashForFirstUsageFile(FeatureInfo.Feautures feature, out string hash)
		{
			var filepath = feature.GetFirstUsageInfoFilePath();
			// As above, a missing file yields the current tick count instead of a hash.
			hash = DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture);

			if (!FileTools.PathExists(filepath))
			{
				return false;
			}

			hash = FileTools.FileGetHash(filepath);

			return true;
		}

		/// <summary>
		/// Tries to get the license info of the specified feature.
		/// </summary>
		/// <param name="feature">Product or feature to query for license information.</param>
		/// <param name="featureInfo">Found feature info, if the operation succeeded.</param>
		/// <returns>True, if the method succeded, otherwise false.</returns>
		internal bool TryGetLicenseInfo(FeatureInfo.Feautures feature, out FeatureInfo featureInfo)
		{
			DateTime lasuse;

			// Both the first-usage info and the last-usage date must be readable.
			if (!GetFirstUsageDate(feature, out featureInfo) || !GetLastUsageDate(feature, out lasuse))
			{
				return false;
			}

			// A file whose content names another feature is rejected.
			if (featureInfo == null || featureInfo.Feature != feature)
			{
				return false;
			}

			var validPeriods = featureInfo.TrialPeriods.Where(x => !x.Value.IsExpired).Select(x => x.Value).ToList();
			ExpirationInfo expirationInfo = null;

			// Perpetual licenses succeed without any date check. Time-limited ones need exactly
			// one unexpired period.
			switch (featureInfo.Expiration)
			{
				case FeatureInfo.ExpirationType.TimeLimited:
					{
						if (featureInfo.Expiration != FeatureInfo.ExpirationType.Perpetual)
						{
							if (!validPeriods.Any() || validPeriods.Count() > 1)
							{
								// This license is broken and needs to be reissued
								return false;
							}
							expirationInfo = validPeriods.FirstOrDefault();
						}
						break;
					}
				case FeatureInfo.ExpirationType.Perpetual:
					{
						return true;
					}

				default:
					{
						return false;
					}
			}

			if (expirationInfo == null)
			{
				return false;
			}
			var firstUseAsDate = new DateTime(expirationInfo.Start);

			var result = -1;

			// Dates must run in order: first use, then last use, then now. A clock set back before
			// the last recorded use fails this and disables the feature.
			if (firstUseAsDate > DateTime.MinValue && firstUseAsDate > DateTime.MinValue && firstUseAsDate <= lasuse && lasuse <= DateTime.Now)
			{
				result = expirationInfo.RemainingDays;
				// Negative remainders clamp to -1, so zero remaining days still counts as valid
				// below.
				result = result < 0 ? -1 : result;

				// Okay, this is a dirty trick, but problem is that after first usage, the client can end up with waiting for full 30 days
				// before trial section is hidden, because all cypher computations are based on numerical representation of the trial expiration date
				if (result > 35000)
				{
					string tmpStr;
					var filePath = feature.GetFirstUsageInfoFilePath();

					featureInfo.Clear();
					featureInfo.Expiration = FeatureInfo.ExpirationType.Perpetual;
					featureInfo.Add(new ExpirationInfo { EvaluationPeriod = new List<TrialPeriods> { TrialPeriods.Days30 } });

					// We write only in .NET format now
					if (SetFirstUsageDateNew(featureInfo, out tmpStr) && writeOurFileData(featureInfo, filePath, tmpStr))
					{
						_version = LicenseProvider.Version.New;
					}
				}

				Logger.Debug("The following feature has " + result + " days remaining for evaluation: " + feature, "TrialLicenseReader, TryGetLicenseInfo");
			}
			else
			{
				Logger.Warning("Trial counters dates or system date are messed up. The following feature will be disabled: " + feature, "TrialLicenseReader, TryGetLicenseInfo");
			}

			return result >= 0;
		}

		#endregion
	}
}
