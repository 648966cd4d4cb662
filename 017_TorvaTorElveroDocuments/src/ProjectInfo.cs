/*
 * Represents one project as a pairing of a storage folder, resolved through the manager's storage
 * provider, and a project row from the database provider, and records which side is missing as an
 * issue type. The constructors differ in which side they start from: a row, a code, a folder,
 * creation of a new row, or a known issue. Most database-backed properties re-read the row on each
 * access and save changes at once. Delete, FixIssues and Refresh act on the folder and row
 * together, and the child document and attachment collections are filled and reset from outside.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Databases.Provider.Entities;
using TorvaTor.Databases.Provider.Tools;
using TorvaTor.Gui.Tools.ApplicationLauncher;
using TorvaTor.Gui.Tools.Launcher;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Resources.Properties;
using TorvaTor.Tools;
using TorvaTor.Utils.Helpers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WW.Cad.IO;

namespace TorvaTor.Elvero.Documents
{
	public class ProjectInfo : ProjectElementInfo
	{
		#region local variables
		#region projectProperties
		/// <summary>
		/// Folder of the project; it can stay null when built from a row alone, and FullPath and
		/// Refresh rebuild it from the code.
		/// </summary>
		FileSystemInfo		_projectDirectory		= null;
		string				_companyName			= null;
		string				_companyCode			= null;
		string				_contactName			= null;
		string				_contactCode			= null;
		string				_title					= null;
		string				_notes					= null;
		/// <summary>
		/// Returned by reference from GetChildDocuments, so callers and the Reset methods share one
		/// live instance.
		/// </summary>
		Collection<DocumentInfo> _childDocuments = new Collection<DocumentInfo>();
		Collection<DocumentInfo> _childAttachments = new Collection<DocumentInfo>();
		/// <summary>
		/// Plans keyed by plant code; only the row-based constructor and _getAllPlans fill it.
		/// </summary>
		Dictionary<string, PlanInfo> _plans = new Dictionary<string, PlanInfo>();
		/// <summary>
		/// Static means "resolve from the current user's module rights"; any other value is
		/// returned by WritePermission unchanged.
		/// </summary>
		WritePermission _writePermission;
		#endregion projectProperties
		#endregion local variables

		#region Constructors

		/// <summary>
		/// A null entity leaves the object almost empty: only the permission is set, and no
		/// exception is thrown. A non-null entity with an empty code throws. Any failure inside the
		/// try is logged and swallowed, leaving the object partly set up.
		/// </summary>
		public ProjectInfo(ProjectManager projectManager, ComProjectsEntity projectEntity, WritePermission writeAccess)
		{
            _writePermission = writeAccess;

            if (projectEntity != null)
            {
                _projectCode = projectEntity.ProjectCode;
                if (!string.IsNullOrEmpty(projectEntity.ProjectCode))
                {
                    _parentManager = projectManager;
                    try
                    {
                        this._projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPath(_projectCode, false));


                        // Setting DatabaseEntity only fills the cached field; its getter queries
                        // again by Code whenever the Projects provider is present.
                        this.DatabaseEntity = projectEntity;

                        // Must come after the folder and row are assigned, since LastWriteTime
                        // combines both.
                        _lastKnownWriteTime = LastWriteTime;

                        if (DatabaseEntity != null)
                        {
                            // DirectoryCreateStructure both checks and creates the folder layout,
                            // so a false result is recorded as HasNoFolder.
                            if (_projectDirectory != null && _parentManager.StorageProvider.DirectoryCreateStructure(_projectDirectory.FullName))
                            {
                                _issueType = ProjectProvider.DocumentRelatedIssue.None;

                                Logger.Info(
                                    "The following project has been loaded successfully: [" + this._projectCode + "]",
                                    "ProjectInfo, ProjectInfo(code)");
                            }
                            else
                            {
                                _issueType = ProjectProvider.DocumentRelatedIssue.HasNoFolder;
                            }
                        }
                        else
                        {
                            _issueType = ProjectProvider.DocumentRelatedIssue.NotInDatabase;
                            Logger.Error("Failed on loading the following project: [" + (this._projectCode ?? string.Empty) + "]",
                                "ProjectInfo, ProjectInfo(code)");
                        }

                        // Runs only when no exception came earlier; it needs a row, because it
                        // reads DatabaseEntity.ID.
                        _getAllPlans();

                    }
                    catch (Exception ex)
                    {
                        Logger.Error(ex, "ProjectInfo, ProjectInfo(code)");
                    }
                }
                else
                {
                    throw new NullFolderInstanceException();
                }
            }
        }

		public ProjectInfo(ProjectManager projectManager, string projectCode)
		{
			// The code is stored before the empty check, so Code still returns it when the
			// constructor throws.
			_projectCode = projectCode;

			if (!string.IsNullOrEmpty(projectCode))
			{
				_parentManager = projectManager;
				try
				{


					this._projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPath(_projectCode, false));

					// Looks the row up by the last segment of the combined path, not by the raw
					// code passed in.
					this.DatabaseEntity = _parentManager.DatabaseProvider.Projects.GetRowByCode(this._projectDirectory.Name);

					_lastKnownWriteTime = LastWriteTime;

					if (DatabaseEntity != null)
					{
						if (_projectDirectory != null && _parentManager.StorageProvider.DirectoryCreateStructure(_projectDirectory.FullName))
						{
							_issueType = ProjectProvider.DocumentRelatedIssue.None;

							Logger.Info(
								"The following project has been loaded successfully: [" + this._projectCode + "]",
								"ProjectInfo, ProjectInfo(code)");
						}
						else
						{
							_issueType = ProjectProvider.DocumentRelatedIssue.HasNoFolder;
						}
					}
					else
					{
						_issueType = ProjectProvider.DocumentRelatedIssue.NotInDatabase;
						Logger.Error("Failed on loading the following project: [" + (this._projectCode ?? string.Empty) + "]",
							"ProjectInfo, ProjectInfo(code)");
					}



				}
				catch (Exception ex)
				{
					Logger.Error(ex, "ProjectInfo, ProjectInfo(code)");
				}
			}
			else
			{
				throw new NullFolderInstanceException();
			}
		}

		/// <summary>
		/// This constructor should be used only when directory or entity are non-null!
		/// </summary>
		/// <param name="projectManager"></param>
		/// <param name="directory">directory information</param>
		/// <param name="entity">associated database entity or Null if no entity is associated or is undecided</param>
		/// <param name="writeAccess"></param>
		public ProjectInfo(ProjectManager projectManager, DirectoryInfo directory, ComProjectsEntity entity, WritePermission writeAccess)
		{
			_writePermission = writeAccess;
			_parentManager = projectManager;

			if (entity != null)
			{
				// The entity's code wins over the folder name when both are given.
				_projectCode = entity.ProjectCode;
			}
			else if (directory != null)
			{
				// Keeps only the text after the last backslash; a DirectoryInfo name normally has
				// none, and then the whole name is kept.
				_projectCode = directory.Name.Substring(directory.Name.LastIndexOf("\\") + 1).Replace("\\", "");
			}
			else
			{
				throw new NullFolderInstanceException();
			}

			try
			{
				_projectDirectory = directory;

				this.DatabaseEntity = entity;

                _lastKnownWriteTime = LastWriteTime;

				// With an entity but no directory, the result is HasNoFolder. With a directory but
				// no entity, it is NotInDatabase.
				if (DatabaseEntity != null)
				{
					if (_projectDirectory != null && _parentManager.StorageProvider.DirectoryCreateStructure(_projectDirectory.FullName))
					{
						_issueType = ProjectProvider.DocumentRelatedIssue.None;

						Logger.Info(
							"The following project has been loaded successfully: [" + this.DatabaseEntity.ProjectCode + "]",
							"ProjectInfo, ProjectInfo(code)");
					}
					else
					{
						_issueType = ProjectProvider.DocumentRelatedIssue.HasNoFolder;
					}
				}
				else
				{
					if (_projectDirectory != null)
					{
						_issueType = ProjectProvider.DocumentRelatedIssue.NotInDatabase;
						Logger.Error("Failed on loading the following project: [" + _projectDirectory.Name + "]",
							"ProjectInfo, ProjectInfo(projectCode)");
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Error(ex, "ProjectInfo, ProjectInfo(code)");
			}
		}

		/// <summary>
		/// Builds the project and creates its row when none exists yet. An existing row with the
		/// same code is reused, not replaced. _issueType is not set here.
		/// </summary>
		public ProjectInfo(ProjectManager projectManager, string projectCode,	ComContactsEntity customer, 
			long idLocation, DateTime dateEnd, string title = "")
		{
			if (!string.IsNullOrEmpty(projectCode))
			{
				_parentManager = projectManager;
				_projectCode = projectCode;
				try
				{
					this._projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPath(projectCode, false));

					// The first lookup fills DatabaseEntity before LastWriteTime is read; a fresh
					// row created below does not affect _lastKnownWriteTime.
					DatabaseEntity = _parentManager.DatabaseProvider.Projects.GetRowByCode(projectCode);

					_lastKnownWriteTime = LastWriteTime;

					if (DatabaseEntity == null)
					{
						// A missing customer is stored as -1. ContactName and ContactUID skip
						// lookup for any id that is not above zero.
						this.DatabaseEntity =
							_parentManager.DatabaseProvider.Projects.CreateNew(_projectDirectory.Name, idLocation, title, dateEnd, customer != null ? customer.ID : -1);
					}

					if (DatabaseEntity != null)
					{
						if (_projectDirectory != null && _parentManager.StorageProvider.DirectoryCreateStructure(_projectDirectory.FullName))
						{
							// The message is written for an existing row as well as a new one, as
							// long as the folder structure could be made.
							Logger.Info(
								"The following project has been created successfully: [" + projectCode + "]",
								"ProjectInfo, ProjectInfo(code, title, dateEnd, customer)");
						}
					}
					else
					{
						Logger.Error(
							"Failed to create the following project: [" + projectCode + "]",
							"ProjectInfo, ProjectInfo(code, title, dateEnd, customer)");
					}
				}
				catch (Exception ex)
				{
					Logger.Error(ex, "ProjectInfo, ProjectInfo(code)");
				}
			}
			else
			{
				throw new NullFolderInstanceException();
			}
		}

        // ReSharper disable once SuggestBaseTypeForParameter
        public ProjectInfo(ProjectManager projectManager, string projectCode, ProjectProvider.DocumentRelatedIssue issue)
        {
            // Set before the code check, unlike the other constructors; an empty code throws
            // ArgumentNullException here instead of NullFolderInstanceException.
            _parentManager = projectManager;

			if (!string.IsNullOrEmpty(projectCode))
			{
				_projectCode = projectCode;
				bool issueFixed = false;

				// Only the side that exists is loaded: for NotInDatabase the folder, for
				// HasNoFolder the row. Any other issue value loads neither.
				switch (issue)
				{
					case ProjectProvider.DocumentRelatedIssue.NotInDatabase:
						this._projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPath(projectCode, false));

						issueFixed = (_projectDirectory != null && _parentManager.StorageProvider.DirectoryCreateStructure(_projectDirectory.FullName));

						break;
					case ProjectProvider.DocumentRelatedIssue.HasNoFolder:
						DatabaseEntity = _parentManager.DatabaseProvider.Projects.GetRowByCode(projectCode);

						if (DatabaseEntity != null)
						{
							issueFixed = true;
						}
						break;
				}


				_lastKnownWriteTime = LastWriteTime;

				// issueFixed only decides whether the warning is written; it does not change the
				// stored issue.
				if (issueFixed)
				{
					Logger.Warning(
                            "The following projectCode has been loaded partially: [" + projectCode + "]",
						"ProjectInfo, ProjectInfo(directory, issue)");
				}

				// The passed issue is stored as given, even when the missing side turned out to
				// exist.
				_issueType = issue;
			}
			else
			{
				throw new ArgumentNullException("projectCode");
			}
        }
		#endregion constructors

		#region public properties
		public override FieldConstrains.UsersOwnageItemType UsersOwnageItemType
		{
			// Returns the enum's zero value.
			get { return 0; }
		}

		public override string Code
		{
			get
			{
				// A stored code with non-whitespace text is used first.
				if (!string.IsNullOrWhiteSpace(_projectCode))
				{
					return _projectCode;
				}

				if (DatabaseEntity != null)
				{
					return DatabaseEntity.ProjectCode;
				}

				return _projectDirectory != null ? _projectDirectory.Name : null;
			}
		}

		/// <summary>
		/// redirect from Code
		/// </summary>
		public override string ProjectCode { get { return Code; } }

		/// <summary>
		/// from database property
		/// </summary>
		public override string Notes
		{
			get
			{
				// Re-read from the row on every access. Without a row the result is string.Empty,
				// even after a value was set.
				_notes = DatabaseEntity != null ? DatabaseEntity.ProjectNotes : string.Empty;
				return _notes;
			}
			internal set
			{
				// With no row, only the cached field changes, and the next get overwrites it.
				_notes = value;
				if (DatabaseEntity != null)
				{
					DatabaseEntity.ProjectNotes = _notes;
					DatabaseEntityUnsafe.Save();
				}
			}
		}

		/// <summary>
		///  from database property
		/// </summary>
		public override string Title
		{
			get
			{
				_title = DatabaseEntity != null ? DatabaseEntity.Title : string.Empty;
				return _title;
			}
			internal set
			{
				_title = value;
				if (DatabaseEntity != null)
				{
					DatabaseEntity.Title = _title;
					DatabaseEntityUnsafe.Save();
				}
			}
		}

		/// <summary>
		/// from database property
		/// </summary>
		public override string CompanyName
		{
			get
			{
				// When the row or company is missing, the previously cached name is returned,
				// which is null until one was found.
				if (DatabaseEntity != null)
				{
					var comCompaniesEntity =
						_parentManager.DatabaseProvider.Companies.GetRowById(DatabaseEntity.IdCompany);

					if (comCompaniesEntity != null)
					{
						_companyName = comCompaniesEntity.CorporateName1;
					}
				}


				return _companyName;
			}
			internal set
			{
				// Whitespace values are ignored. A name that matches no company changes only the
				// cached field, not the row.
				if (!string.IsNullOrWhiteSpace(value))
				{
					_companyName = value;
					if (DatabaseEntity != null)
					{
						var company =
						   _parentManager.DatabaseProvider.Companies.
							GetCompanyByCorporateName(_companyName);

						if (company != null)
						{
							this.DatabaseEntity.IdCompany = company.ID;
							// Plant locations are reset to the company's default location only
							// when Save reports the row as New.
							if (DatabaseEntityUnsafe.Save() == Flags.Persisting.New)
							{
								var plantsEntity = _parentManager.DatabaseProvider.Projects.GetAllPlantsForAProject(DatabaseEntity.ID);
								if (plantsEntity != null)
								{
									foreach (var plantEntity in plantsEntity)
									{
										plantEntity.IdCompanyLocation = company.IDDefaultLocation;

										plantEntity.Save();
									}
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// From Database property
		/// </summary>
		public override string CompanyUID
		{
			get
			{
				if (DatabaseEntity != null)
				{
					var comCompaniesEntity =
						_parentManager.DatabaseProvider.Companies.GetRowById(DatabaseEntity.IdCompany);

					if (comCompaniesEntity != null)
					{
						// Like CompanyName, a failed lookup keeps the last cached hash.
						_companyCode = comCompaniesEntity.HashCode;
					}
				}


				return _companyCode;
			}
		}

		/// <summary>
		/// from database property
		/// </summary>
		public string ContactName
		{
			get
			{
				// Ids of zero or below, such as the -1 used for "no customer", are not looked up.
				if (this.DatabaseEntity != null && DatabaseEntity.IdCustomer > 0)
				{
					var customersEntity = _parentManager.DatabaseProvider.Contacts.GetRowById(DatabaseEntity.IdCustomer);
					if (customersEntity != null)
					{
						_contactName = customersEntity.NameContact;
					}
				}

				return _contactName;
			}
			internal set
			{
				if (!string.IsNullOrWhiteSpace(value))
				{
					_contactName = value;
					if (DatabaseEntity != null)
					{
						// The contact is matched by name; with no match the row keeps its old
						// customer.
						var contact = _parentManager.DatabaseProvider.Contacts.GetEntityByName(_contactName);
						if (contact != null)
						{
							DatabaseEntity.IdCustomer = contact.ID;
							DatabaseEntityUnsafe.Save();
						}
					}
				}
			}
		}

		/// <summary>
		/// from database property
		/// </summary>
		public override string ContactUID
		{
			get
			{
				if (this.DatabaseEntity != null && DatabaseEntity.IdCustomer > 0)
				{
					var customersEntity = _parentManager.DatabaseProvider.Contacts.GetRowById(DatabaseEntity.IdCustomer);
					if (customersEntity != null)
					{
						_contactCode = customersEntity.HashCode;
					}
				}

				return _contactCode;
			}
		}

		/// <summary>
		/// Associated database entity
		/// set is used by LoadFrom function to push direct selections of ComProjectsEntity rows
		/// </summary>
		public ComProjectsEntity DatabaseEntity
		{
			get
			{
				// Goes through DatabaseEntitySafe, so each read may be a database query.
				return (ComProjectsEntity)DatabaseEntitySafe;
			}
			internal set
			{

				// Writes the cache only; see DatabaseEntitySafe for when this value survives the
				// next read.
				DatabaseEntityUnsafe = value;
			}
		}

		/// <summary>
		/// Each get replaces the cached row with a fresh lookup by Code, when the Projects provider
		/// is present. Without it, the last value set is returned.
		/// </summary>
		internal override EntityWithID DatabaseEntitySafe
		{
			get
			{
                if (_parentManager.DatabaseProvider.Projects != null)
                {
                    _dbEntity =
                        _parentManager.DatabaseProvider.Projects.GetRowByCode(
                            Code);
                }

				return _dbEntity;
			}
			set
			{
				_dbEntity = value;
			}
		}

		/// <summary>
		/// The cached row without any database round trip; the setters call it right after a
		/// DatabaseEntity null check, so it holds the row just fetched.
		/// </summary>
		internal ComProjectsEntity DatabaseEntityUnsafe { get { return (ComProjectsEntity)_dbEntity; } set { _dbEntity = value; } }

		/// <summary>
		/// Path to directory holing the project
		/// </summary>
		public override string FullPath
		{
			get
			{
				// Built lazily from Code when no folder was set. It is kept for later calls and
				// also used by the time properties.
				if (_projectDirectory == null)
				{
					_projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPath(this.Code, false));
				}

				return _projectDirectory == null ? null : _projectDirectory.FullName;
			}
		}

		/// <summary>
		/// last known access time
		/// </summary>
		public override DateTime? LastAccessTime
		{
			get
			{
				// The row's access time takes priority over the folder's, the reverse of
				// CreationTime.
				if (DatabaseEntity != null)
				{
					return DatabaseEntity.LastAccessedTime.SystemValue;
				}

				return _projectDirectory != null ? _projectDirectory.LastAccessTimeUtc : new DateTime?();
			}
		}

		/// <summary>
		/// Creation time
		/// </summary>
		public override DateTime? CreationTime
		{
			get
			{
				// The folder's creation time is preferred, and the row is only a fallback.
				if (_projectDirectory != null)
				{
					return _projectDirectory.CreationTimeUtc;
				}

				return DatabaseEntity != null ? DatabaseEntity.DateCreation.SystemValue : new DateTime?();
			}
		}

		public override DateTime? LastWriteTime
		{
			get
			{
				// Returns the later of the two times. For example, folder 10:00 and row 10:05 give
				// 10:05. A folder missing on disk reports the framework's fixed early default
				// time, so the row usually wins then.
				if (_projectDirectory != null && DatabaseEntity != null)
				{
					// The later of the folder's UTC time and the row's time.
					return _projectDirectory.LastWriteTimeUtc >
						DatabaseEntity.DateLastModify.SystemValue
						? _projectDirectory.LastWriteTimeUtc
						: DatabaseEntity.DateLastModify.SystemValue;
				}
				if (_projectDirectory != null)
				{
					return _projectDirectory.LastWriteTimeUtc;
				}


				return DatabaseEntity != null ? DatabaseEntity.DateLastModify.SystemValue : new DateTime?();
			}
		}

		#endregion public properties

		#region local methods
		internal void _getAllPlans()
		{
			// A new dictionary is built each time, so references to the old one keep the previous
			// plans.
			_plans = new Dictionary<string, PlanInfo>();
			foreach (var plan in _parentManager.DatabaseProvider.Projects.GetAllPlantsForAProject(DatabaseEntity.ID))
			{
				// Dictionary.Add throws on a repeated plant code, which ends the loop.
				_plans.Add(plan.PlantCode, new PlanInfo(_parentManager, _projectCode, plan));
			}
		}

		/// <summary>
		/// Deletes project while optionally making a backup of the project directory
		/// </summary>
		/// <param name="makeBackup">when true, all project contents will be backuped</param>
		/// <returns>true, if deleting/backup is successfull, false otherwise (for example missing rights or opened file)</returns>
		internal bool Delete(bool makeBackup = false)
		{
			// && binds tighter than ||: a project marked NotInDatabase skips the row deletion.
			// Otherwise the database must be reachable and DeleteRow must report Deleted before
			// the folder is touched.
			if (ProjectProvider.DocumentRelatedIssue.NotInDatabase == _issueType ||
				_parentManager.DatabaseProvider.CanConnect && _parentManager.DatabaseProvider.Projects.DeleteRow(this.DatabaseEntity) == Flags.Persisting.Deleted)
			{
				if (_projectDirectory != null)
				{
					// A backup is attempted only when asked for and when the folder exists. A
					// failed backup returns false after the row has already been deleted.
					if (makeBackup && _projectDirectory.Exists && !_parentManager.StorageProvider.FolderBackup(_projectDirectory.FullName, _parentManager.StorageProvider.BackupPath, false))
					{
						Logger.Error("Attempt to backup the following project failed: " + _projectDirectory.FullName,
							"ProjectInfo, Delete");
						return false;
					}

					Logger.Info("The following project has been backuped successfully: " + _projectDirectory.FullName,
									"ProjectInfo, Delete");

					// Returns true only if the folder removal succeeds; otherwise control falls to
					// the final false.
					if (_parentManager.StorageProvider.FolderRemove(this._projectDirectory.FullName, false, false))
					{
						Logger.Error(
							"The following project has been completely removed: [" + _projectDirectory.Name + "]",
							"ProjectInfo, Delete");
						return true;
					}

					Logger.Info("The following project removal failed: " + _projectDirectory.FullName,
									"ProjectInfo, Delete");
				}
				else // no folder: removing the row completed the deletion
					return true;
			}
			else
			{
				Logger.Warning("Attempt to remove project [" + this._projectDirectory.Name + "] from the database failed! Please try again later.",
					"ProjectInfo, Delete");
			}

			return false;
		}
		#region Project Operations

		public bool FixIssues(bool applyToPlans = false)
		{

			// Only HasNoFolder gets a repair here; NotInDatabase only writes to the console.
			switch (_issueType)
			{
				case ProjectProvider.DocumentRelatedIssue.NotInDatabase:
					{
						Console.WriteLine("Not Implemented yet");

						break;
					}
				case ProjectProvider.DocumentRelatedIssue.HasNoFolder:
					{
						// The folder path comes from the row's code, so this case needs a row.
						this._projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPath(this.DatabaseEntity.ProjectCode, false));

						if (_projectDirectory != null)
						{
							_parentManager.StorageProvider.DirectoryCreateStructure(this._projectDirectory.FullName);
						}

						break;
					}
			}

			// Plan repairs run no matter whether the project's own repair worked, and they use the
			// plans already loaded.
			if (applyToPlans)
			{
				// we need to load all plans separately and then fix the issues on them, too...
				foreach (var plan in _plans)
				{
					plan.Value.FixIssues();
				}
			}


			// Success is judged by the current state: a row exists and the folder is on disk.
			// _issueType is left unchanged; Refresh recomputes it.
			if ((DatabaseEntity != null) && this._projectDirectory.Exists)
			{
				Logger.Info("The following project has been successfully fixed: " + Code,
					"ProjectInfo, FixIssues");

				return true;
			}

			Logger.Warning("Failed to fix the following project: " + Code,
				"ProjectInfo, FixIssues");

			return false;
		}

		internal bool Refresh()
        {
            try
            {
                // When the database cannot be reached, the current DatabaseEntity value is used.
                if (_parentManager.DatabaseProvider.CanConnect)
                {
                    DatabaseEntity = _parentManager.DatabaseProvider.Projects.GetRowByCode(_projectCode);
                }

                _issueType = (DatabaseEntity != null ? ProjectProvider.DocumentRelatedIssue.None : ProjectProvider.DocumentRelatedIssue.NotInDatabase);

                if (_parentManager != null)
                {
                    // The folder path is rebuilt from the base path and the stored code, replacing
                    // any folder given to a constructor.
                    _projectDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BasePath, _projectCode, false));
                }

                // A folder missing on disk (or never set) gives HasNoFolder.
                _issueType = (_projectDirectory != null && _projectDirectory.Exists ? _issueType : ProjectProvider.DocumentRelatedIssue.HasNoFolder);

                // True means only that no exception occurred; the outcome is in _issueType.
                return true;
            }
            catch
            {

            }

            return false;
        }
		#endregion Project Operations

		#region item access

		/// <summary>
		/// The setter replaces the whole dictionary, and PlanExists handles a null value.
		/// </summary>
		public Dictionary<string, PlanInfo> Plans { get { return _plans; } set { _plans = value; } }
		public bool PlanExists(string planCode)
		{
			// Null or whitespace codes count as missing, so GetPlanByCode returns null for them.
			if (string.IsNullOrWhiteSpace(planCode))
			{
				return false;
			}

			return (_plans != null) && _plans.ContainsKey(planCode);
		}

		public PlanInfo GetPlanByCode(string planCode)
		{
			if (this.PlanExists(planCode))
			{
				return _plans[planCode];
			}

			return null;
		}

		/// <summary>
		/// Returns the live collection, not a copy.
		/// </summary>
		public Collection<DocumentInfo> GetChildDocuments()
		{
			return _childDocuments;
		}

		public Collection<DocumentInfo> GetChildAttachments()
		{
			return _childAttachments;
		}

		public Collection<DocumentInfo> ChildDocumentsAll
		{
			get
			{
				// A new collection each call: documents first, then attachments, with no duplicate
				// check.
				var allAttachmentsAndDocuments = new Collection<DocumentInfo>();
				foreach (var doc in GetChildDocuments())
				{
					allAttachmentsAndDocuments.Add(doc);
				}

				foreach (var doc in GetChildAttachments())
				{
					allAttachmentsAndDocuments.Add(doc);
				}

				return allAttachmentsAndDocuments;
			}
		}

		#endregion item access

		/// <summary>
		/// Write Permissions
		/// </summary>
		public override WritePermission WritePermission
		{
			get
			{
                // Any value other than Static set by the constructor overrides the user's module
                // rights.
                if (_writePermission != WritePermission.Static)
                {
                    return _writePermission;
                }

				var modulePermission
					= _parentManager.PermissionProvider.CurrentUserPerModuleAccessLevels[FieldConstrains.ModuleTypes.ProjectsLocal];

				// check user's access level for module permissions
				switch (modulePermission.Write)
				{
					case FieldConstrains.WritePermissions.NoWrite:
						// restrict access
						return WritePermission.Denied;
					case FieldConstrains.WritePermissions.EditEverything:
						return WritePermission.Allowed;

					case FieldConstrains.WritePermissions.EditOwnData:
					case FieldConstrains.WritePermissions.EditGroupMembersData:
						var currUser = _parentManager.PermissionProvider.CurrentUser;

						if (_dbEntity != null && currUser != null)
						{
							// An owner id of -1 counts as unowned and grants write access to
							// anyone with own-data rights. This check reads the cached row, not a
							// fresh query.
							if (DatabaseEntityUnsafe.IdUserOwner == -1 ||
							DatabaseEntityUnsafe.IdUserOwner == currUser.ID)
							{
								return WritePermission.Allowed;
							}
							else
							{
								if (_parentManager.PermissionProvider.IsCurrentUserAccessCouldBeOverriddenForContentItem(this))
								{
									return WritePermission.Allowed;
								}
							}
						}

                        // With own-data rights only, a project owned by someone else and not
                        // overridable is denied.
                        if (FieldConstrains.WritePermissions.EditOwnData == modulePermission.Write)
						{
							// none of the combinations met, reject
							return WritePermission.Denied;
						}
						else
						{
							// the owner of the project must belong to the same group as the current user
							if (_dbEntity != null && currUser != null)
							{
								// With group rights, an unowned project or one owned by a group
								// mate is allowed.
								if (DatabaseEntityUnsafe.IdUserOwner == -1 ||
									_parentManager.PermissionProvider.CurrentUserAndUserAreGroupMates(DatabaseEntityUnsafe.IdUserOwner))
								{
									return WritePermission.Allowed;
								}
							}
						}
						break;

					default:
						// An unknown module write level returns the stored permission, which is
						// Static on this path.
						return _writePermission;
				}
				// Reached when the group-rights checks fail.
				return WritePermission.Denied;
			}

		}

		/// <summary>
		/// User ID of owner of the project (stored in db)
		/// </summary>
		public override long UserOwnerId
		{
			get
			{
				if (DatabaseEntity == null)
				{
					// -1 marks "no row", matching the unowned value used in WritePermission.
					return -1;
				}

				return DatabaseEntity.IdUserOwner;
			}
			set
			{
				// Zero and negative ids are rejected, so -1 (unowned) cannot be set back through
				// this property.
				if (value <= 0)
				{
					throw new ArgumentException("New ID value is invalid, must be a greater than 0");
				}

				// Saves only when the owner actually changes, avoiding a needless write.
				if (DatabaseEntity != null && DatabaseEntity.IdUserOwner != value)
				{
					DatabaseEntity.IdUserOwner = value;
					DatabaseEntityUnsafe.Save();
				}
			}
		}

		/// <summary>
		/// Reset it straightaway - initialization runs faster;)
		/// </summary>
		public void ResetChildAttachments()
		{
			if (_childAttachments == null)
			{
				_childAttachments = new Collection<DocumentInfo>();
			}
			else
			{
				// Clears in place, so collections already handed out by GetChildAttachments become
				// empty too.
				_childAttachments.Clear();				
			}
		}

        /// <summary>
        /// Reset it straightaway - initialization runs faster;)
        /// </summary>
        public void ResetChildDocuments()
        {
            if (_childDocuments == null)
            {
                _childDocuments = new Collection<DocumentInfo>();
            }
            else
            {
                // Clears in place, so references from GetChildDocuments see the empty list.
                _childDocuments.Clear();
            }
        }

		public void SetFileHash(string hashOfFiles)
		{
			// The local hash is kept even when there is no row to store it in.
			_hashOfFiles = hashOfFiles;
			if (DatabaseEntity != null)
			{
				DatabaseEntityUnsafe.FileChecksum = hashOfFiles;
				DatabaseEntityUnsafe.Save();
			}
		}

		public void SetDocumentHash(string hashOfDocuments)
		{
			// Like SetFileHash, this saves the row at once when one exists.
			_hashOfDocuments = hashOfDocuments;
			if (DatabaseEntity != null)
			{
				DatabaseEntityUnsafe.DocumentChecksum = hashOfDocuments;
				DatabaseEntityUnsafe.Save();
			}
		}
		#endregion local methods
	}
}
