/*
 * Static entry point for project and document work. Initialize builds one ProjectManager over a
 * filesystem storage provider, rooted at the given path or at the PROJECTS_PATH ini value.
 * Documents are opened by type through a DocumentOpener and a CadEditorManager, each created on
 * first use for the running platform and then reused. One copied document is kept between
 * SaveDocumentAsCopied and PasteDocumentIntoPlan. The ProjectManager property and FixProjects
 * initialize on demand, but StorageProvider, GetAllProjects, RootPath and ProjectBackupPath read
 * the manager field directly and need Initialize to have run first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Documents;
using TorvaTor.Documents.Storage;
using TorvaTor.Info;
using TorvaTor.Info.Software;
using TorvaTor.Info.Software.CAD;
using TorvaTor.Info.ThirdPartyApplications;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.Resources.Properties;
using TorvaTor.Tools;


namespace TorvaTor.Elvero.Documents
{
	/// <summary>
	/// This class is a singleton which allows to open and browser projects in an easy way. There is only one instance running actually.
	/// </summary>
	public static class ProjectProvider
	{
		static DocumentOpener _documentOpener = null;
		/// <summary>
		/// Created on first read: Unix and MacOSX get DocumentOpenerUnix, and every other platform
		/// value gets DocumentOpenerWin.
		/// </summary>
		static internal DocumentOpener DocumentOpener
		{
			get
			{
				if (_documentOpener == null)
				{
					switch (Environment.OSVersion.Platform)
					{
						case PlatformID.Unix:
						case PlatformID.MacOSX:
							_documentOpener = new DocumentOpenerUnix();
							break;
						case PlatformID.Win32NT:
						case PlatformID.WinCE:
						default:
							_documentOpener = new DocumentOpenerWin();
							break;
					}
				}

				return _documentOpener;
			}
		}

		/// <summary>
		/// Created lazily on first use, as DocumentOpener: macOS gets its own manager, every other
		/// platform the Windows one. The macOS manager cannot look for editors (its first scan
		/// throws NotImplementedException): it lists none.
		/// </summary>
		static CadEditorManager _cadEditorManager = null;
		static internal CadEditorManager CadEditorManager
		{
			get
			{
				if (_cadEditorManager == null)
				{
					switch (Environment.OSVersion.Platform)
					{
						case PlatformID.Unix:
							// The registry lookup of the Windows manager also works in Mono's registry.
							_cadEditorManager = new CadEditorManagerWin();
							break;
						case PlatformID.MacOSX:
							_cadEditorManager = new CadEditorManagerMac();
							break;
						default:
							_cadEditorManager = new CadEditorManagerWin();
							break;
					}

					// The catch keeps a manager whose editor list cannot be read; it is still
					// stored and returned, and only the log line differs.
					try
					{
						Logger.Info(_cadEditorManager.CadEditors.Count + " CAD editors found.", "CadEditorManager, ProjectProvider");
					}
					catch (NotImplementedException)
					{
						Logger.Info("No CAD editor can be found on this platform.", "CadEditorManager, ProjectProvider");
					}
				}

				return _cadEditorManager;
			}
		}

		private static readonly Collection<ProjectInfo> _projects = new Collection<ProjectInfo>();

		private static List<char> _invalidFolderNameChars = null;
		/// <summary>
		/// The platform's invalid path characters plus wildcards, quote, both slashes and colon.
		/// The list is built once and the same instance is handed to every caller; a character
		/// already in the platform list appears twice, which does not affect Contains checks.
		/// </summary>
		public static List<char> InvalidFolderNameChars
		{
			get
			{
				if (_invalidFolderNameChars == null)
				{
					_invalidFolderNameChars = new List<char> ( Path.GetInvalidPathChars() );
					_invalidFolderNameChars.AddRange ( new[] { '*', '?', '"', '/', '\\', ':' } );
				}

				return _invalidFolderNameChars;
			}
		}

		/// <summary>
		/// One dispatcher shared by all callers, so a path registered anywhere can be refreshed
		/// from anywhere.
		/// </summary>
		public static ProjectEventDispatcher ProjectEventDispatcher = new ProjectEventDispatcher();

		public delegate void ProjectReloadRequestEvent(object sender, ProjectReloadRequestEventArgs args);

		private static ProjectManager _projectManager = null;
		/// <summary>
		/// Reading this runs Initialize with default settings when nothing is initialized yet, so
		/// it is the safe way to reach the manager before an explicit Initialize.
		/// </summary>
		public static ProjectManager ProjectManager
		{
			get { if (_projectManager == null || IsInitialized == false) Initialize();
				return _projectManager; }
		}
		/// <summary>
		/// Set by Initialize once the manager exists; while it is true, further Initialize calls do
		/// nothing.
		/// </summary>
		public static bool IsInitialized = false;
		/// <summary>
		/// Reads the manager field without initializing, so before Initialize or a first
		/// ProjectManager read the field is still null.
		/// </summary>
		public static StorageProvider StorageProvider 
		{ 
			get
			{
				return _projectManager.StorageProvider;
			}
		}

		/// <summary>
		/// Holds at most one document; SaveDocumentAsCopied replaces it and pasting leaves it in
		/// place, so one copy can be pasted into several plans.
		/// </summary>
		private static DocumentInfo _copiedDocument = null;

		/// <summary>
		/// A second call logs a warning and returns false, leaving the first manager, root path and
		/// settings in place. An empty or whitespace root falls back to the PROJECTS_PATH software
		/// ini value, and a null settings argument gets the defaults below.
		/// </summary>
		public static bool Initialize(ProjectManagerSettings settings = null, string projectRootPath = "")
		{
			//This method should be called only once
			if (IsInitialized == true)
			{
				Logger.Warning("", "Initialize, ProjectProvider");
				return false;
			}

			//Check the project root path is empty or not. If empty, get the project root path from software configration file
			if ( string.IsNullOrWhiteSpace(projectRootPath) )
				projectRootPath = SettingsProvider.Software.Ini.GetValue ( SoftwareIniValues.PROJECTS_PATH );

			//Define settings
			if (settings == null)
				settings = new ProjectManagerSettings(
					ProjectManagerSettings.ProjectFetchMode.Lazy,
					ProjectManagerSettings.PlanFetchMode.JustAfterParentProject,
					ProjectManagerSettings.RevisionFetchMode.FetchAll,
					ProjectManagerSettings.ProjectOperatingMode.Local,
					ProjectManagerSettings.ProjectVisibilityOfBrokenItems.HideBroken,
					ProjectManagerSettings.ProjectFilterContentByPrivileges.Always,
					ProjectManagerSettings.ProjectFilterDeletedItems.SkipDeletedItems,
					ProjectManagerSettings.ProjectListeningMode.Misc,
					ProjectManagerSettings.ProjectSortMode.ByDate,
					ProjectManagerSettings.FetchBaksAndTmpsOption.Enabled,
					false);

			//Define storage provider
			StorageProvider storageProvider;
			// The backup path always comes from the software ini, even when a root path was passed
			// in.
			storageProvider = new StorageProviderFilesystem(projectRootPath) {BackupPath = SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.PROJECTS_PATH_BACKUP) };

			//Initialize internal ProjectManager.
			_projectManager = new ProjectManager ( storageProvider, ContextManager.LocalPermissions, settings );

			//Set status to initialized
			IsInitialized = true;

			return true;
		}

		/// <summary>
		/// Updates the general dictionary of ProjectInfo objects (all projects), builds the dictionary at the first time and returns it.
		/// </summary>
		public static Dictionary<string, ProjectInfo> GetAllProjects(bool force = true)
		{
			// With force false no fetch is made and the manager's current Projects dictionary is
			// returned as is.
			if (force)
				_projectManager.GetAllProjects( false, false, -1, -1 );
				
			return _projectManager.Projects;
		}
		
		public static bool HasSomeDocumentCopied 
		{ 
			get { return _copiedDocument != null; } 
		}

		public static void SaveDocumentAsCopied ( DocumentInfo di ) 
		{
			_copiedDocument = di;
		}

		public static void ExportDocument(DocumentInfo di)
		{
			if (di == null || FileTools.PathExists(di.FullPath) == false)
				return;

			SaveFileDialog saveFileDialog = new SaveFileDialog();
			ComPlantDocumentsEntity de = di.DatabaseEntity;
			// Appends the revision, zero-padded below 10: "plan.dwg" at revision 3 becomes
			// "plan-03.dwg" and at revision 12 "plan-12.dwg"; without a database entity the name
			// stays "plan.dwg".
			saveFileDialog.FileName = Path.GetFileNameWithoutExtension( di.Name ) + ( de == null ? "" :  de.DocumentRevision < 10? "-0" + de.DocumentRevision : "-" + de.DocumentRevision ) + Path.GetExtension( di.Name );
			// For "plan.dwg" this gives the filter ".dwg File|*.dwg", so only the document's own
			// extension is offered.
			saveFileDialog.Filter = Path.GetExtension( di.Name ) + " File|*" + Path.GetExtension( di.Name );

			if ( saveFileDialog.ShowDialog() != DialogResult.OK )
				return;

			// Overwrites an existing target; copy errors are not caught here and reach the caller,
			// while only the folder opening below is guarded.
			File.Copy(di.FullPath,saveFileDialog.FileName, true);
			try
			{
				string path = Path.GetDirectoryName(saveFileDialog.FileName);
				// Shows the target folder after a successful copy; any failure to open it is
				// ignored.
				if (path != null) DocumentOpener.ShellOpen(path);
			}
			catch { }
		}

		public static void PasteDocumentIntoPlan(PlanInfo currentPlan)
		{
			// Nothing happens without a plan that has a database record or without a copied
			// document.
			if (currentPlan == null ||  currentPlan.DatabaseEntity == null || _copiedDocument == null)
				return;

			var fullDestinationCopiedFilePath = FileTools.PathsCombine(currentPlan.FullPath, _copiedDocument.Name);
			if (FileTools.PathExists(fullDestinationCopiedFilePath))
			{
				if ( MessageBox.Show(string.Format("File {0} alread exists! Do you want to overwrite it?", fullDestinationCopiedFilePath), TorvaTor.Elvero.Resources.Properties.Resources.GENERIC_WARNING, MessageBoxButtons.YesNo) != DialogResult.Yes )
					return;
			}

			try
			{
				// File copy failures are reported and end the paste, so no database record is
				// created for a file that did not arrive.
				File.Copy(_copiedDocument.FullPath, fullDestinationCopiedFilePath, true);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, TorvaTor.Elvero.Resources.Properties.Resources.GENERIC_WARNING);
				return;
			}


			// A source without a database record is copied as a file only, with no new record and
			// nothing queued.
			if (_copiedDocument.DatabaseEntity == null)
				return;

			ComPlantDocumentsEntity cpde = _copiedDocument.DatabaseEntity;
			// The new record takes project, plan ID and top revision number from the target plan,
			// and owner, file name, title, template, customer and document type from the source,
			// stamped with the current UTC time.
			ComPlantDocumentsEntity d = DefaultProviders.LocalProvider.Projects.CreateNewDocumentForAPlant(currentPlan.DatabaseEntity.IdProject, currentPlan.DatabaseEntity.ID, cpde.IdUserOwner, cpde.DocumentFileName, cpde.DocumentTitle, currentPlan.TopRevision.Number,
				false, cpde.Template, cpde.IdCustomer, cpde.IdDocumentType, new DBDateTime(DateTime.UtcNow), "", -1L, -1L);

			// The new document is queued through the ProjectManager property, which initializes
			// the manager if needed.
			ProjectManager.AddDocumentToQueue(new DocumentInfo(ProjectManager, d, currentPlan.Code, currentPlan.ProjectCode));
		}

		/// <summary>
		/// Goes through the ProjectManager property, so it initializes the manager on demand, then
		/// fixes each loaded project.
		/// </summary>
		public static void FixProjects ( bool applyToPlans = true )
		{
			foreach (ProjectInfo p in ProjectManager.Projects.Values)
				p.FixIssues ( applyToPlans );
		}

		/// <summary>
		/// Flag values combine, so 0x03 means both not in the database and without a folder.
		/// </summary>
		[Flags]
		public enum DocumentRelatedIssue
		{
			None			= 0x00,
			NotInDatabase	= 0x01,
			HasNoFolder		= 0x02
		}

		#region Project root path logic
		static bool _projectRootPathChecked = false;
		static bool _projectBackupPathChecked = false;
		public static string RootPath
		{
			get
			{
				// The flag takes DirectoryCreateStructure's result, so a failed creation leaves it
				// false and the next read tries again.
				if (!_projectRootPathChecked) _projectRootPathChecked = FileTools.DirectoryCreateStructure(new DirectoryInfo(_projectManager.StorageProvider.BasePath));
                return _projectManager.StorageProvider.BasePath;
			}
		}

		public static string ProjectBackupPath
		{
			get
			{
				// Same retry rule as RootPath, but the folder is created through the storage
				// provider.
				if (!_projectBackupPathChecked) _projectBackupPathChecked = _projectManager.StorageProvider.DirectoryCreateStructure(_projectManager.StorageProvider.BackupPath);
				return _projectManager.StorageProvider.BackupPath;
			}

			set
			{
				// Clearing the flag makes the next get create the new backup folder.
				_projectBackupPathChecked = false;
				_projectManager.StorageProvider.BackupPath = value;
			}
		}
		#endregion
		
		public static bool OpenCADDocument(string filePath)
		{
            if (string.IsNullOrWhiteSpace(filePath))
				return false;

			// get CadEditor based on staff in user config and software settings...
			CadEditorInfo editor = null;
			String editorId = String.Empty;

			// User ini sections whose names start with CAD_EDITOR in any letter case are tried in
			// order.
			foreach ( string cadEditor in SettingsProvider.User.Ini.Sections.Keys.Where( s => s.StartsWith ( "CAD_EDITOR", StringComparison.InvariantCultureIgnoreCase ) ) )
			{
				 editorId = SettingsProvider.User.Ini.GetValue(cadEditor, "EidtorID_New", string.Empty);
				 // The first section with a non-empty value ends the search, even when GetCadByID
				 // finds no editor for that ID, and then false is returned.
				 if ( !string.IsNullOrEmpty( editorId ))
				 {
					  editor = CadEditorManager.GetCadByID ( editorId );
					  break;
				 }
			}

			if(editor != null)
            {
				if ( FileTools.PathExists ( filePath ) )
					return DocumentOpener.CadOpenFile(editor.ExecutableFilePath, null, filePath, editor.Family == CadFamily.Dwf ? null : editor.Profiles.DefaultProfile.Name, null, editor.GetCommandLineParams());
			}

			return false;
		}
		
		public static bool RunRevit()
		{
			// Starts the Revit-family editor from the ini with no file; false when none is
			// configured or the start fails.
			CadEditorInfo editor = CadEditorManager.GetCadFromIniByFamily ( CadFamily.Revit );
			return editor != null && DocumentOpener.CadOpenFile(editor.ExecutableFilePath, null, null, null, null, null);
		}

		public static bool CheckIfDocumentIsAlreadyOpened(DocumentInfo document )
		{
			// Only darchive documents are checked by the opener; every other type reports false.
			return document.DocumentType == DocumentTools.DocumentType.darchive && DocumentOpener.CheckIfFileIsOpen ( document );
		}

		/// <summary>
		/// ConvertionNeeded comes only from the dwg branch of OpenDocument, when the drawing is
		/// newer than the configured editor can read.
		/// </summary>
		public enum DocumentOpeningResult
		{
			OK,
			Failed,
			ConvertionNeeded
		}
		public static DocumentOpeningResult OpenDocument(DocumentInfo document,bool checkForConversion = true )
		{
			if (document == null)
				return DocumentOpeningResult.Failed;

			// When the file is missing, editors are started without a file path; for dwg the
			// template path is passed instead.
			bool docExists = document.FullPath != null && File.Exists ( document.FullPath );

			if ( document.DatabaseEntity != null )
				DefaultProviders.LocalProvider.Projects.SetLastAccessedTimeToNowForADocument ( document.DatabaseEntity.ID );

			// The lock is taken before the type-specific checks, so it is also held when opening
			// later fails or needs conversion.
			if (document.IsLockable) 
				document.CreateLock();

			switch ( document.DocumentType )
			{
				case DocumentTools.DocumentType.cad:
					CadEditorInfo cadEditor = CadEditorManager.GetCadFromIniByFamily ( CadFamily.Revit );
					
					// Backup is attempted before the editor check; a BACKUP_DWG_FILES value of 0
					// passes false, any other value passes true.
					DocumentTools.BackupFile(document.FullPath, 5, SettingsProvider.User.Ini.GetValue(Elvero.Constants.UserIniValues.BACKUP_DWG_FILES) == 0 ? false : true);
					// The cad type opens with the Revit-family editor, not the default editor from
					// the ini.
					if ( cadEditor == null || !DocumentOpener.CadOpenFile ( cadEditor.ExecutableFilePath, docExists ? document.FullPath : null, null, null, null, null ) )
						return DocumentOpeningResult.Failed;

					return DocumentOpeningResult.OK;
				case DocumentTools.DocumentType.dwg:
					// Without write access the user is warned and the editor is started only if
					// the user chooses to proceed.
					if (ProjectManager.PermissionProvider.IsContentManagmenEnabled)
					{
						if (document.WritePermission == WritePermission.Denied || document.WritePermission == WritePermission.Unknown)
						{
							if (MessageBox.Show
								(
									 TorvaTor.Elvero.Resources.Properties.Resources.DWG_NO_WRITE_ACCESS_PROCEED_ANYWAY,
									 TorvaTor.Elvero.Resources.Properties.Resources.GENERIC_WARNING,
									 MessageBoxButtons.YesNo, MessageBoxIcon.Warning
								) != DialogResult.Yes)
								return DocumentOpeningResult.Failed;
						}
					}

					// The dwg branch uses the default editor from the ini; when it is null the
					// branch skips the conversion check and returns Failed below.
					CadEditorInfo cadFromIni = CadEditorManager.GetCadFromIni();

					if (checkForConversion && cadFromIni != null)
					{
						// Only an ini value of exactly 1 enables the check; the version test also
						// needs an existing file whose version can be read.
						bool attemptToConvertBeforeOpening = SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.ATTEMPT_TO_CONVERT_DRAWINGS) == 1;
						DxfFileFormat oldVersion;
						var cadMaxDwgVersion = cadFromIni.MaxFormat;
						
						if (docExists && attemptToConvertBeforeOpening && DrawingConverter.TryGetDrawingVersion(document.FullPath, out oldVersion))
						{
							// If the editor's highest format is lower than the file's version,
							// ConvertionNeeded is returned before any backup or editor start.
							// Calling again with checkForConversion false skips this check and
							// opens directly.
							if (cadMaxDwgVersion < oldVersion)
							{
								return DocumentOpeningResult.ConvertionNeeded;
							}
						}
					}

					DocumentTools.BackupFile(document.FullPath, 5, SettingsProvider.User.Ini.GetValue(Elvero.Constants.UserIniValues.BACKUP_DWG_FILES) == 0 ? false : true);
					// A missing file opens the document's template instead; DWF-family editors get
					// no profile name.
					if ( cadFromIni == null || !DocumentOpener.CadOpenFile ( cadFromIni.ExecutableFilePath, docExists ? document.FullPath : null, docExists ? null : document.TemplateFullPath,
					                                                         cadFromIni.Family == CadFamily.Dwf ? null : cadFromIni.Profiles.DefaultProfile.Name, null, cadFromIni.GetCommandLineParams() ) )
						return DocumentOpeningResult.Failed;

					return DocumentOpeningResult.OK;
				case DocumentTools.DocumentType.darchive:
					// The remaining known types are handed to dedicated opener methods whose
					// result is returned unchanged.
					return DocumentOpener.OfferOpenFile(document);
				case DocumentTools.DocumentType.pdf:
					return DocumentOpener.PdfOpenFile(document.FullPath);
				case DocumentTools.DocumentType.img:
					return DocumentOpener.ImageOpenFile(document.FullPath);
				case DocumentTools.DocumentType.serviceContract:
					return DocumentOpener.ServiceContractOpenFile(document);
				case DocumentTools.DocumentType.orders:
					return DocumentOpener.OrderOpenFile(document);
				default:
					// Other types are handed to the shell (xdg-open on Unix); the result is Failed
					// even when the shell opens the file.
					try { if (document.FullPath != null) DocumentOpener.ShellOpen ( document.FullPath ); } catch { }
					break;
			}

			return DocumentOpeningResult.Failed;
		}

		public static bool OpenFolder(DocumentInfo document)
		{
			// Opens the folder that contains the document; false when the document is null or that
			// folder does not exist.
			if (document == null || !FileTools.PathExists(document.ParentFolder))
				return false;

			return DocumentOpener.OpenFolder(document.ParentFolder);
		}

		public static bool OpenFolder(PlanInfo plan)
		{
			// Opens the plan's own folder; false when the plan is null or its folder does not
			// exist.
			if (plan == null || !FileTools.PathExists(plan.FullPath))
				return false;

			return DocumentOpener.OpenFolder(plan.FullPath);
		}

		public static bool OpenFolder(ProjectInfo project)
		{
			// Opens the project's own folder; false when the project is null or its folder does
			// not exist.
			if (project == null || !FileTools.PathExists(project.FullPath))
				return false;

			return DocumentOpener.OpenFolder(project.FullPath);
		}
	}
}
