/*
 * Keeps a static, lazily filled cache of installed CAD editors keyed by ID and maps them onto user
 * INI settings. The plain CAD_EDITOR section holds the mode and pointers such as
 * ClassicModeEditor, which name numbered CAD_EDITOR_n sections, each describing one editor.
 * Subclasses fill the cache through Retrieve when CadEditors is first read. OperatingMode decides
 * whether the default editor is a single path under PATHS (Legacy) or a section pointer (Normal,
 * Newest). Migrate moves settings forward one mode at a time, and several lookups write corrected
 * IDs or new sections back to the INI as they go.
 */
namespace TorvaTor.Info.Software.CAD
{
	using TorvaTor.Tools;
	using TorvaTor.Elvero.Constants;
	using System;
	using System.Collections.Generic;
	using System.Linq;

	public abstract class CadEditorManager
	{
		#region Fields

		/// <summary>
		/// Shared by every manager instance and subclass; stays null until the first CadEditors
		/// read and is never reset here.
		/// </summary>
		protected static Dictionary<string, CadEditorInfo> cadEditorsList; 
		#endregion

		#region Properties
		/// <summary>
		/// Stored as an int under CAD_EDITOR/CadEditorManagerMode; when the key is absent it reads
		/// as Newest, so a fresh profile skips migration.
		/// </summary>
		internal static CadEditorManagerMode OperatingMode
		{
			get { return (CadEditorManagerMode)SettingsProvider.User.Ini.GetValue("CAD_EDITOR", "CadEditorManagerMode", (int)CadEditorManagerMode.Newest); }
			set
			{
				// Only forward moves are accepted; any attempt to store Legacy throws before the
				// INI is touched.
				if (value == CadEditorManagerMode.Legacy)
				{
					throw new NotImplementedException(String.Format("{0} downgrade has been implemented yet", typeof(CadEditorManagerMode).Name));
				}

				SettingsProvider.User.Ini.SetValue("CAD_EDITOR", "CadEditorManagerMode", (int)value);
			}
		}

		public Dictionary<string, CadEditorInfo> CadEditors
		{
			get
			{
				// Once set, the cache is returned as is, even if Retrieve found nothing, so later
				// installs are not picked up through this getter.
				if (cadEditorsList != null)
				{
					return cadEditorsList;
				}

				// The field is assigned before Retrieve runs and Retrieve's return value is
				// ignored, so only entries Retrieve adds to this static field are seen; a nested
				// CadEditors read from inside Retrieve gets this dictionary instead of recursing.
				cadEditorsList = new Dictionary<string, CadEditorInfo>();

				this.Retrieve(true);
				return cadEditorsList;
			}
		}

		public CadEditorInfo DefaultCadEditor
		{
			get
			{
				switch (OperatingMode)
				{
					case CadEditorManagerMode.Legacy:
						if (CadEditors.Any())
						{
							// Legacy mode matches the stored path against ExecutableFilePath,
							// ignoring case; with no match the result is null.
							var path = SettingsProvider.User.Ini.GetValue("PATHS", "CadEditorPath", string.Empty, true);
							return CadEditors.Select(x => x.Value).FirstOrDefault(x => path.Equals(x.ExecutableFilePath, StringComparison.InvariantCultureIgnoreCase));
						}
						break;

					case CadEditorManagerMode.Normal:
					case CadEditorManagerMode.Newest:
						CadEditorModes cadMode;
						// A missing or unparsable DefaultMode value falls back to Classic rather
						// than failing.
						if (!Enum.TryParse<CadEditorModes>(SettingsProvider.User.Ini.GetValue("CAD_EDITOR", "DefaultMode", CadEditorModes.Classic.ToString(), true), out cadMode))
						{
							cadMode = CadEditorModes.Classic;
						}
						return this.GetDefaultCadByMode(cadMode, fallBackToClassic: true);
					default:
						throw new NotImplementedException();
				}

				// Reached only in Legacy mode when no editors were retrieved.
				return null;
			}

			set
			{
				if (value == null)
				{
					throw new NullReferenceException(nameof(value));
				}

				int actualId;
				switch (OperatingMode)
				{
					case CadEditorManagerMode.Legacy:
						// Legacy stores the file name only when it is non-blank and exists on
						// disk; otherwise the setter silently does nothing.
						if (!String.IsNullOrWhiteSpace(value.ExecutableFileName) && FileTools.PathExists(value.ExecutableFileName))
						{
							SettingsProvider.User.Ini.SetValue("PATHS", "CadEditorPath", value.ExecutableFileName);
						}
						break;
					case CadEditorManagerMode.Normal:
					case CadEditorManagerMode.Newest:
						// Reuses the editor's existing section or takes the next free number, and
						// makes it the Classic default; the chosen number is discarded.
						CadEditorManager.SetCadEditorWithSectionId(value, out actualId);
						break;

					default:
						throw new NotImplementedException();
				}
			}
		}
		#endregion

		#region Methods
		// returns list of installed CAD Editors
		public abstract Dictionary<string, CadEditorInfo> Retrieve(bool forceRescan = true);

		/// <summary>
		/// Returns true only when every step of the path from the current mode up to Newest
		/// succeeded; any exception is logged and gives false.
		/// </summary>
		public bool Migrate()
		{
			try
			{
				var mode = CadEditorManager.OperatingMode;

				#region temporary for testing purposes
				// Runs for every mode except Newest, before the mode switch below.
				if (mode != CadEditorManagerMode.Newest)
				{
					foreach (var section in SettingsProvider.User.Ini.Sections.Keys.Where(s => s.StartsWith("CAD_EDITOR_")))
					{
						var id = SettingsProvider.User.Ini.GetValue(section, "EidtorID", String.Empty, true);
						if (String.IsNullOrWhiteSpace(id))
						{
							Logger.Warning($"The following CAD_EDITOR id key is empty WTF? {section}",
								$"{nameof(Migrate)}, {nameof(CadEditorManager)}");

							continue;
						}
						
						// Keeps only the first three colon-separated parts, for example "a:b:c:d"
						// becomes "a:b:c", and writes that to both ID keys; an ID with three or
						// fewer parts is rewritten unchanged.
						id = String.Join(":", id.Split(new[] { ':' }).Take(3));
						SettingsProvider.User.Ini.SetValue(section, "EidtorID", id);
						SettingsProvider.User.Ini.SetValue(section, "EidtorID_New", id);
					}
				}
				#endregion

				bool allStepsSucceeded = true;
				switch (mode)
				{
					case CadEditorManagerMode.Legacy:
						string defaultCadEditorPath = SettingsProvider.User.Ini.GetValue(
							"PATHS", "CadEditorPath",
							String.Empty, true);

						// Needs both a stored legacy path and at least one installed editor;
						// otherwise this step counts as failed.
						if (!String.IsNullOrWhiteSpace(defaultCadEditorPath) && this.CadEditors.Any())
						{
							var cadEditor = CadEditors.Where(x => x.Value.ExecutableFilePath.Equals(
								defaultCadEditorPath, FileTools.PathComparison))
								.Select(x => x.Value).FirstOrDefault();

							if (cadEditor != null)
							{
								// The old scattered keys are removed before the editor is written
								// into section CAD_EDITOR_0.
								SettingsProvider.User.Ini.RemoveKeyAndValue("PATHS", "CadEditorPath");
								SettingsProvider.User.Ini.RemoveKeyAndValue("CAD_EDITOR", "Language");
								SettingsProvider.User.Ini.RemoveKeyAndValue("CAD_EDITOR", "Version");
								SettingsProvider.User.Ini.RemoveKeyAndValue("CAD_EDITOR", "InstallationPath");
								SettingsProvider.User.Ini.RemoveKeyAndValue("PATHS", "CadEditorInitialProfile");
								SettingsProvider.User.Ini.RemoveKeyAndValue("CAD_EDITOR", "CadEditorProfile");

								int actualId;
								// Passing 0 skips the search for an existing or free section and
								// always writes CAD_EDITOR_0.
								if (!CadEditorManager.SetCadEditorWithSectionId(cadEditor, out actualId, 0))
								{
									if (actualId >= 0)
									{
										Logger.Error($"Failed to {nameof(CadEditorManager.SetCadEditorWithSectionId)} during migration from {typeof(CadEditorManagerMode).Name}.{CadEditorManagerMode.Legacy}",
											$"{typeof(CadEditorManager).Name}, {nameof(Migrate)}");

										allStepsSucceeded = false;
									}
								}
							}
							else
							{
								allStepsSucceeded = false;
								Logger.Warning($"{nameof(cadEditor)} is null, migration from {typeof(CadEditorManagerMode).Name}.{CadEditorManagerMode.Legacy} mode failed!",
									$"{typeof(CadEditorManager).Name}, {nameof(Migrate)}");
							}
						}
						else
						{
							allStepsSucceeded = false;
							Logger.Warning($"Failed to initiate {typeof(CadEditorManagerMode).Name}.{CadEditorManagerMode.Legacy} mode migration!",
								$"{typeof(CadEditorManager).Name}, {nameof(Migrate)}");
						}

						// The mode advances to Normal even when the Legacy step failed, and goto
						// runs the Normal step in this same call.
						CadEditorManager.OperatingMode = CadEditorManagerMode.Normal;
						goto case CadEditorManagerMode.Normal;

					case CadEditorManagerMode.Normal:

						var cadKeys = this.CadEditors != null && this.CadEditors.Any() ? this.CadEditors.Keys : null;

						if (cadKeys != null)
						{
							// we need to check all installed CAD Editors and if IDs were modifed apply hack in settings 
							foreach (var section in SettingsProvider.User.Ini.Sections.Keys.Where(s => s.StartsWith("CAD_EDITOR_", StringComparison.InvariantCultureIgnoreCase)))
							{
								var cadId = SettingsProvider.User.Ini.GetValue(section, "EidtorID_New", String.Empty, true);
								var cadInfoVersion = SettingsProvider.User.Ini.GetValue(section, TorvaTor.Constants.UserIniKeys.CAD_EDITOR_INFO_VER, String.Empty, true).ToInt();
								// Only sections below info version 2 whose new ID has fewer than
								// four non-empty parts are patched; for example a stored "a:b:c"
								// is replaced by the first installed key starting with it, such as
								// "a:b:c:x", and marked version 2.
								if (cadInfoVersion < 2 && cadId.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries).Length < 4)
								{
									Logger.Warning("Applying a CAD EDITOR legacy fix (hack)",
										$"{nameof(CadEditorManager)}, {nameof(Migrate)}");

									var key = cadKeys.FirstOrDefault(k => k.StartsWith(cadId));

									SettingsProvider.User.Ini.SetValue(section, "EidtorID_New", key);
									SettingsProvider.User.Ini.SetValue(section, TorvaTor.Constants.UserIniKeys.CAD_EDITOR_INFO_VER, 2);
								}
							}
						}
						else
						{
							allStepsSucceeded = false;
							Logger.Warning("Not cad retrieved! Not applying CAD EDITOR legacy fix (hack)",
								$"{nameof(CadEditorManager)}, {nameof(Migrate)}");
						}

						// Newest is stored whatever allStepsSucceeded says, so a later call will
						// not retry these steps.
						CadEditorManager.OperatingMode = CadEditorManagerMode.Newest;

						goto case CadEditorManagerMode.Newest;

					// Nothing to migrate; a call that starts here returns true.
					case CadEditorManagerMode.Newest:
						break;

					default:
						return false;
				}

				return allStepsSucceeded;
			}
			catch (Exception e)
			{
				Logger.Error(e, "CadEditorManager, constructor");
			}

			return false;
		}

		// actualId stays -1 when no section id could be set
		public static bool SetCadEditorWithSectionId(CadEditorInfo cadEditor, out int actualId, int id = -1)
		{
			// A null editor throws, and any id below -1 throws; -1 asks the method to pick the
			// section number itself.
			if (cadEditor == null)
			{
				throw new ArgumentNullException(nameof(cadEditor));
			}

			if (id < -1)
			{
				throw new ArgumentNullException(nameof(id));
			}

			actualId = -1;
			// Looks for a section (including the plain CAD_EDITOR one) whose EidtorID_New equals
			// this editor's ID, ignoring case, and reuses its number; every other section with a
			// non-blank new ID is collected as used.
			if (id == -1)
			{
				List<string> usedCadEditorIDs = new List<string>();
				foreach (var section in SettingsProvider.User.Ini.Sections.Keys)
				{
					if (section.StartsWith("CAD_EDITOR", StringComparison.InvariantCultureIgnoreCase))
					{
						var cadEditorIdNew = SettingsProvider.User.Ini.GetValue(section, "EidtorID_New", String.Empty, true);
						if (!String.IsNullOrWhiteSpace(cadEditorIdNew))
						{
							if (cadEditorIdNew.Equals(cadEditor.ID, StringComparison.InvariantCultureIgnoreCase)
								&& int.TryParse(section.Replace("CAD_EDITOR_", String.Empty), out id))
							{
								break;
							}
							else
							{
								usedCadEditorIDs.Add(section);
							}
						}
					}
				}

				// With no match, the next number comes from the last used name after a string
				// sort; for example CAD_EDITOR_0 and CAD_EDITOR_1 give 2.
				if (id < 0)
				{
					if (usedCadEditorIDs.Any())
					{
						usedCadEditorIDs.Sort();
						if (int.TryParse(usedCadEditorIDs.Last().Replace("CAD_EDITOR_", String.Empty), out id))
						{
							++id;
						}
						else
						{
							// If the last sorted name has no numeric suffix, numbering restarts at
							// 0.
							id = 0;
						}
					}
					else
					{
						id = 0;
					}
				}
			}

			if (id < 0)
			{
				return false;
			}

			var sectionName = String.Format("{0}_{1}", "CAD_EDITOR", id);

			// This variant always makes the written section the Classic default, unlike
			// SetCadEditor, which does so only when asked.
			SettingsProvider.User.Ini.SetValue("CAD_EDITOR", "ClassicModeEditor", sectionName);

			// Both the legacy and the new ID are written, and info version 1 marks the entry as
			// current for Migrate's version check.
			SettingsProvider.User.Ini.SetValue(sectionName, "EidtorID", cadEditor.LegacyID);
			SettingsProvider.User.Ini.SetValue(sectionName, "EidtorID_New", cadEditor.ID);
			SettingsProvider.User.Ini.SetValue(sectionName, TorvaTor.Constants.UserIniKeys.CAD_EDITOR_INFO_VER, 1);

			SettingsProvider.User.Ini.SetValue(sectionName, "InstallationPath", cadEditor.InstallationPath);
			SettingsProvider.User.Ini.SetValue(sectionName, "ExecutableFilePath", cadEditor.ExecutableFilePath);
			SettingsProvider.User.Ini.SetValue(sectionName, "Version", cadEditor.ReleaseString);
			SettingsProvider.User.Ini.SetValue(sectionName, "AssemblyType", cadEditor.AssemblyType.ToString());
			SettingsProvider.User.Ini.SetValue(sectionName, "Language", cadEditor.Localization.ThreeLetterWindowsLanguageName);
			SettingsProvider.User.Ini.SetValue(sectionName, "DefaultMode", cadEditor.DefaultMode.ToString());

			SettingsProvider.User.Ini.SetValue(sectionName, "FactoryProfile", cadEditor.Profiles.FactorySettingsProfile.Name);
			SettingsProvider.User.Ini.SetValue(sectionName, "ClassicModeProfile", cadEditor.Profiles.GetDefaultProfileName(CadEditorModes.Classic));
			SettingsProvider.User.Ini.SetValue(sectionName, "SketchModeProfile", cadEditor.Profiles.GetDefaultProfileName(CadEditorModes.Sketch));

			actualId = id;
			return true;
		}

		/// <summary>
		/// Picks the section number the same way as SetCadEditorWithSectionId; the default pointer,
		/// the copy of the ID in the plain CAD_EDITOR section and the Specifi.ini change happen
		/// only when isDefault is true.
		/// </summary>
		public bool SetCadEditor(CadEditorInfo cadEditor, out int actualId, bool isDefault, int id = -1)
		{
			if (cadEditor == null)
			{
				throw new ArgumentNullException(nameof(cadEditor));
			}

			if (id < -1)
			{
				throw new ArgumentNullException(nameof(id));
			}

			actualId = -1;
			if (id == -1)
			{
				List<string> usedCadEditorIDs = new List<string>();
				foreach (var section in SettingsProvider.User.Ini.Sections.Keys)
				{
					if (section.StartsWith("CAD_EDITOR", StringComparison.InvariantCultureIgnoreCase))
					{
						var cadEditorIdNew = SettingsProvider.User.Ini.GetValue(section, "EidtorID_New", String.Empty, true);
						if (!String.IsNullOrWhiteSpace(cadEditorIdNew))
						{
							if (cadEditorIdNew.Equals(cadEditor.ID, StringComparison.InvariantCultureIgnoreCase)
								&& int.TryParse(section.Replace("CAD_EDITOR_", String.Empty), out id))
							{
								break;
							}
							else
							{
								usedCadEditorIDs.Add(section);
							}
						}
					}
				}

				if (id < 0)
				{
					if (usedCadEditorIDs.Any())
					{
						usedCadEditorIDs.Sort();
						if (int.TryParse(usedCadEditorIDs.Last().Replace("CAD_EDITOR_", String.Empty), out id))
						{
							++id;
						}
						else
						{
							id = 0;
						}
					}
					else
					{
						id = 0;
					}
				}
			}

			if (id < 0)
			{
				return false;
			}

			var sectionName = String.Format("{0}_{1}", "CAD_EDITOR", id);

			if (isDefault)
			{
				SettingsProvider.User.Ini.SetValue("CAD_EDITOR", "ClassicModeEditor", sectionName);
				SettingsProvider.User.Ini.SetValue("CAD_EDITOR", "EidtorID_New", cadEditor.ID);

				// Only for editors whose two-letter language is DE, and only if Specifi.ini
				// already exists under the public application data CAD folder; both selection
				// flags are set to 1 there.
				if (cadEditor.Localization.TwoLetterISOLanguageName.ToUpper().Equals("DE")) //Applying a hack
				{
					// fix for is german 
					var specifiIni = FileTools.PathsCombine(FileTools.PublicApplicationDataPath, "CAD", "Specifi.ini", false);
					if (FileTools.PathExists(specifiIni))
					{
						using (ConfigFileProvider configFile = new ConfigFileProvider(specifiIni, System.Text.Encoding.Default, readOnly: false))
						{
							configFile.SetValue(UserIniValues.CAD_DISABLE_SINGLE_SELECTION, 1);
							configFile.SetValue(UserIniValues.CAD_DISABLE_SINGLE_SELECTION2, 1);
						}
					}
				}
			}
			
			SettingsProvider.User.Ini.SetValue(sectionName, "EidtorID", cadEditor.LegacyID);
			SettingsProvider.User.Ini.SetValue(sectionName, "EidtorID_New", cadEditor.ID);
			SettingsProvider.User.Ini.SetValue(sectionName, TorvaTor.Constants.UserIniKeys.CAD_EDITOR_INFO_VER, 1);

			SettingsProvider.User.Ini.SetValue(sectionName, "InstallationPath", cadEditor.InstallationPath);
			SettingsProvider.User.Ini.SetValue(sectionName, "ExecutableFilePath", cadEditor.ExecutableFilePath);
			SettingsProvider.User.Ini.SetValue(sectionName, "Version", cadEditor.ReleaseString);
			SettingsProvider.User.Ini.SetValue(sectionName, "AssemblyType", cadEditor.AssemblyType.ToString());

			SettingsProvider.User.Ini.SetValue(sectionName, "Language", cadEditor.Localization.ThreeLetterWindowsLanguageName);
			SettingsProvider.User.Ini.SetValue(sectionName, "DefaultMode", cadEditor.DefaultMode.ToString());

			SettingsProvider.User.Ini.SetValue(sectionName, "FactoryProfile", cadEditor.Profiles.FactorySettingsProfile.Name);
			SettingsProvider.User.Ini.SetValue(sectionName, "ClassicModeProfile", cadEditor.Profiles.GetDefaultProfileName(CadEditorModes.Classic));
			SettingsProvider.User.Ini.SetValue(sectionName, "SketchModeProfile", cadEditor.Profiles.GetDefaultProfileName(CadEditorModes.Sketch));

			actualId = id;
			return true;
		}

		/// <summary>
		/// Tries an exact key match, ignoring case, then the first editor whose ID starts with the
		/// key; blank keys and an empty cache give null.
		/// </summary>
		public CadEditorInfo GetCadByID(string key)
		{
			if (String.IsNullOrWhiteSpace(key))
			{
				return null;
			}

			if (!CadEditors.Any())
			{
				return null;
			}

			// first lookup for full key
			var cadEditor = CadEditors
				.Where(x => x.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase))
				.Select(x => x.Value).FirstOrDefault();

			if (cadEditor != null)
			{
				return cadEditor;
			}
			else
			{
				// lookup by key prefix
				cadEditor = CadEditors
					.Select(x => x.Value)
					.FirstOrDefault(k => k.ID.StartsWith(key));

				// When a prefix match succeeds, a section that stores exactly the short key is
				// rewritten to the full ID, so the next lookup hits the exact match; for example a
				// section holding "a:b:c" becomes "a:b:c:d".
				var sectionName = CadEditorManager.GetCadSectionForIniByID(key);
				if (cadEditor != null && sectionName != null)
				{
					SettingsProvider.User.Ini.SetValue(sectionName, "EidtorID_New", cadEditor.ID);
					SettingsProvider.User.Ini.SetValue(sectionName, TorvaTor.Constants.UserIniKeys.CAD_EDITOR_INFO_VER, 1);
				}
			}

			return cadEditor;
		}

		public CadEditorInfo GetDefaultCadByMode(CadEditorModes cadMode, bool fallBackToClassic = true)
		{
			if (CadEditors != null && !CadEditors.Any())
			{
				return null;
			}

			// A null ID from the INI lookup falls through to GetCadByID, which returns null for
			// it.
			return this.GetCadByID(CadEditorManager.GetDefaultCadIdByMode(cadMode, fallBackToClassic));
		}

		/// <summary>
		/// Unknown is treated as Classic, and any other unlisted mode throws.
		/// </summary>
		public static string GetDefaultCadIdByMode(CadEditorModes cadMode, bool fallBackToClassic = true)
		{
			string idKey;
			switch (cadMode)
			{
				case CadEditorModes.Classic:
				case CadEditorModes.Unknown:
					idKey = "ClassicModeEditor";
					break;

				case CadEditorModes.Sketch:
					idKey = "SketchModeEditor";
					break;

				default:
					throw new NotImplementedException("Unknown cad editor mode");
			}

			var iniKey = SettingsProvider.User.Ini.GetValue("CAD_EDITOR", idKey, String.Empty, true);
			// For example Sketch with an empty SketchModeEditor reads ClassicModeEditor instead,
			// but only when fallBackToClassic is true.
			if (String.IsNullOrWhiteSpace(iniKey) && fallBackToClassic)
			{
				// try fallback to Classic mode
				idKey = "ClassicModeEditor";
				iniKey = SettingsProvider.User.Ini.GetValue("CAD_EDITOR", idKey, String.Empty, true);
			}

			if (String.IsNullOrWhiteSpace(iniKey))
			{
				// no installation found in particular mode or in general
				return null;
			}

			// Follows the pointer to its section and returns that section's new ID, which can be
			// empty if the section lacks it.
			return SettingsProvider.User.Ini.GetValue(iniKey, "EidtorID_New", String.Empty, true);
		}

		/// <summary>
		/// Returns the first numbered section whose new ID equals Id, ignoring case, or null; a
		/// blank Id throws.
		/// </summary>
		public static string GetCadSectionForIniByID(string Id)
		{
			if (String.IsNullOrWhiteSpace(Id))
			{
				throw new ArgumentNullException(nameof(Id));
			}

			var sections = SettingsProvider.User.Ini.Sections.Keys
				.Where(s => s.StartsWith("CAD_EDITOR_", StringComparison.InvariantCultureIgnoreCase));

			foreach (var section in sections)
			{
				var idValue = SettingsProvider.User.Ini.GetValue(section, "EidtorID_New", String.Empty, true);
				if (!String.IsNullOrWhiteSpace(idValue) && idValue.Equals(Id, StringComparison.InvariantCultureIgnoreCase))
				{
					return section;
				}
			}

			return null;
		}

		/// <summary>
		/// Also scans the plain CAD_EDITOR section, so the default ID written there by SetCadEditor
		/// counts; the first matching section in dictionary order wins.
		/// </summary>
		public CadEditorInfo GetCadFromIniByFamily(CadFamily family)
		{
			if (CadEditors == null || !CadEditors.Any())
			{
				return null;
			}

			var sections = SettingsProvider.User.Ini.Sections.Keys
				.Where(s => s.StartsWith("CAD_EDITOR", StringComparison.InvariantCultureIgnoreCase));

			foreach (var section in sections)
			{
				var cadId = SettingsProvider.User.Ini.GetValue(section, "EidtorID_New", String.Empty, true);
				switch (family)
				{
					case CadFamily.Revit:
						// Revit requests require an exact family match.
						if (CadEditors.ContainsKey(cadId) && CadEditors[cadId].Family == family)
						{
							return CadEditors[cadId];
						}

						break;
					default:
						// For any other family an editor flagged IsDefault also matches, so a
						// default editor of another family can be returned.
						if (CadEditors.ContainsKey(cadId) && (CadEditors[cadId].Family == family || CadEditors[cadId].IsDefault))
						{
							return CadEditors[cadId];
						}

						break;
				}

			}

			#region Fall back
			// if nothing was found, sets default CAD Editor for this CAD family

			var requestedCad = CadEditors
				.Select(x => x.Value)
				.FirstOrDefault(cad => cad.Family == family);

			if (requestedCad != null)
			{
				int actualId;
				// On a miss the first editor of the family is written to settings, without
				// changing the Classic default, and returned; the next call finds it.
				this.SetCadEditor(requestedCad, out actualId, false);
				return requestedCad;
			}

			#endregion

			return null;
		}

		public CadEditorInfo GetCadFromIni()
		{
			// Families are tried in enum order and the query is lazy, so families after the first
			// hit are never queried and cannot trigger the fallback write.
			return Enum.GetValues(typeof(CadFamily)).Cast<CadFamily>()
				.Where(family => CadEditorInfo.CAD.HasFlag(family))
				.Select(family => GetCadFromIniByFamily(family))
				.FirstOrDefault(cad => cad != null);
		}

		public CadEditorInfo GetCadFromIniDefault()
		{
			// LastOrDefault runs the lookup for every CAD family, so each one without a stored
			// section gets one written by the fallback before the last hit is returned.
			return Enum.GetValues(typeof(CadFamily)).Cast<CadFamily>()
				.Where(family => CadEditorInfo.CAD.HasFlag(family))
				.Select(family => GetCadFromIniByFamily(family))
				.LastOrDefault(cad => cad != null);
		}

		public CadEditorInfo GetBimFromIni()
		{
			// AutoCAD's value 0 is a flag of every set, so the CAD families are left out.
			return Enum.GetValues(typeof(CadFamily)).Cast<CadFamily>()
				.Where(family => CadEditorInfo.BIM.HasFlag(family) && !CadEditorInfo.CAD.HasFlag(family))
				.Select(family => GetCadFromIniByFamily(family))
				.FirstOrDefault(cad => cad != null);
		}
		#endregion
	}
}
