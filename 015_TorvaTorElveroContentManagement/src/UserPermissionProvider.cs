/*
 * Works out what the current user may read and write in each module, based on the group permission
 * rows the database provider holds, and answers questions about group membership and ownership
 * overrides. Update refreshes the provider's contact, user, group and user-group caches. It then
 * rebuilds the set of the current user's groupmate IDs and caches a module-to-AccessLevel
 * dictionary, which CurrentUserPerModuleAccessLevels returns. When either the group table or the
 * user-group link table has no rows, content management counts as disabled and every module gets
 * the maximum level. Setting CurrentUser stores the login name in user settings, runs Update, and
 * then raises a static event shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Tools;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Elvero.ContentManagement
{
	public class UserPermissionProvider
	{

		#region fields
		private readonly DataBaseProvider _dbProvider;
		/// <summary>
		/// Scratch holder for link rows. Both Update and GetGroupsForUserById overwrite it, so its
		/// content reflects whichever call ran last.
		/// </summary>
		private Collection<ComUserGroupLinkEntity> _groupsLinks;
		/// <summary>
		/// Holds the link rows of the last group visited in Update's groupmate loop.
		/// </summary>
		private Collection<ComUserGroupLinkEntity> _userLinks;
		/// <summary>
		/// Stays null until Update first runs, and CurrentUserPerModuleAccessLevels returns it as
		/// is.
		/// </summary>
		private Dictionary<ModuleTypes, AccessLevel> _moduleAccessLevels;
		/// <summary>
		/// Static, so a handler added through any instance is raised by the CurrentUser setter of
		/// any instance.
		/// </summary>
		private static event CurrentUserChangedHandler _currentUserChangedHandler;
		/// <summary>
		/// Reentrancy flag. A call to Update that arrives while this instance is already updating
		/// returns at once and refreshes nothing.
		/// </summary>
		private bool _lock;
		/// <summary>
		/// IDs of every user who shares at least one group with the current user. The current
		/// user's own ID is included whenever they belong to a group, because each of their groups
		/// lists them too.
		/// </summary>
		private HashSet<long> _userGroupmateIds = new HashSet<long>();

		/// <summary>
		/// Static lazily built caches, filled by the descriptions-list getters and shared by all
		/// instances.
		/// </summary>
		private static List<KeyValuePair<WritePermissions, string>> _writePermissionsDescriptions;
		private static List<KeyValuePair<ReadPermissions, string>> _readPermissionsDescriptions;
		#endregion

		#region Constructor
		public UserPermissionProvider(DataBaseProvider dbProvider)
		{
			// A provider is required, because every other member dereferences it.
			if (dbProvider == null) throw new ArgumentNullException("<dbProvider>");
			_dbProvider = dbProvider;
		}
		#endregion

		#region public Methods
		public void Update()
		{
			//if we are not already updating...
			if (!_lock)
			{
				//lock so we don't load configurations in parallel.
				_lock = true;
				try
				{

				// The provider caches are refreshed first, so the group and link queries below
				// read current data.
				_dbProvider.Contacts.UpdateWithDB();
				_dbProvider.Users.UpdateWithDB();
				_dbProvider.Groups.UpdateWithDB();
				_dbProvider.UserGroups.UpdateWithDB();

				// Reset before recomputing, so groupmates of a previously set user do not linger.
				// It stays empty when content management is disabled or there is no current user.
				_userGroupmateIds = new HashSet<long>();

				// Each read of this property queries the database, fetching all rows of the
				// user-group and group tables.
				if (IsContentManagmenEnabled)
				{

					if (CurrentUser != null)
					{
						// For each group the current user belongs to, every member of that group
						// is added to the groupmate set.
						_groupsLinks = _dbProvider.UserGroups.GetAllEntitiesForAUser(CurrentUser.ID);
						if (_groupsLinks != null)
							foreach (ComUserGroupLinkEntity entity in _groupsLinks)
							{
								_userLinks = _dbProvider.UserGroups.GetAllEntitiesForAGroup(entity.IdGroup);
								foreach (ComUserGroupLinkEntity user in _userLinks)
								{
									_userGroupmateIds.Add(user.IdUser);
								}
							}
					}

					//build the dictionary with the current user's access privileges for all module types
					_moduleAccessLevels = GetCurrentUserPerModuleAccessLevel().ToDictionary(x => x.Key, x => x.Value);

					//update permission overrides for the current user
					_dbProvider.UserOwnage.UpdateWithDB();
				}
				else
				{
					//grant all premissions for all modules if content management is not enabled
					_moduleAccessLevels = GetPerModulePrivilegesAllMaxedOut();

				}
				}
				finally
				{
					// Cleared in finally, so an exception thrown by a database refresh does not
					// block later Update calls.
					_lock = false;
				}
			}
		}

		public bool IsContentManagmenEnabled
		{
			get { return checkIfContentManagmenEnabled(); }
		}

		public Dictionary<ModuleTypes, AccessLevel> GetPerModulePrivilegesAllMaxedOut()
		{
			return GetPerModulePrivilegesListAllMaxedOut().ToDictionary(x => x.Key, x => x.Value);
		}

		/// <summary>
		/// Yields one entry per ModuleTypes value, each paired with the same AccessLevel of full
		/// read, full write and thumbnails allowed.
		/// </summary>
		public IEnumerable<KeyValuePair<ModuleTypes, AccessLevel>> GetPerModulePrivilegesListAllMaxedOut()
		{
			AccessLevel max = new AccessLevel(ReadPermissions.ReadEverything, WritePermissions.EditEverything, true);
			return Enum.GetValues(typeof(ModuleTypes)).
				Cast<ModuleTypes>().
				Select(module => new KeyValuePair<ModuleTypes, AccessLevel>(module, max));
		}

		/// <summary>
		/// Queries the database on every call, unlike CurrentUserAndUserAreGroupMates, which reads
		/// the set cached by Update. It returns true only when both users have link collections and
		/// at least one group ID appears in both.
		/// </summary>
		public bool UsersAreGroupMates(long idUser1, long idUser2)
		{
			if (idUser1 <= 0) throw new ArgumentException("<idUser1> must be a valid ID value");
			if (idUser2 <= 0) throw new ArgumentException("<idUser2> must be a valid ID value");

			Collection<ComUserGroupLinkEntity> linksForUser1 =
				_dbProvider.UserGroups.GetAllEntitiesForAUser(idUser1);

			Collection<ComUserGroupLinkEntity> linksForUser2 = _dbProvider.UserGroups.GetAllEntitiesForAUser(idUser2);

			return linksForUser1 != null && linksForUser2 != null && linksForUser1.Select(l => l.IdGroup).Intersect(linksForUser2.Select(l => l.IdGroup)).Any();

		}

		/// <summary>
		/// Null when the database cannot connect or there is no current user.
		/// </summary>
		internal List<ComGroupsEntity> CurrentUserGroups
		{
			get
			{
				if (!_dbProvider.CanConnect)
					return null;

				return GetGroupsForUser(CurrentUser);
			}
		}

		public Dictionary<ModuleTypes, AccessLevel> CurrentUserPerModuleAccessLevels
		{
			get
			{
				return _moduleAccessLevels;
			}
		}

		/// <summary>
		/// Returns the current user's group permission rows for this one module, or an empty list
		/// when they have no groups.
		/// </summary>
		public List<ComGroupsEntity> GetCurrentUserPrivilegesForModule(ModuleTypes moduleType)
		{
			return getPrivilegesForModuleFromGroupList(moduleType, CurrentUserGroups);
		}

		/// <summary>
		/// Copied into a List so the deferred per-module projection is evaluated once, right here.
		/// </summary>
		public IEnumerable<KeyValuePair<ModuleTypes, AccessLevel>> GetCurrentUserPerModuleAccessLevel()
		{
			return new List<KeyValuePair<ModuleTypes, AccessLevel>>(
				GetPrivilegesForAllModulesFromGroupList(CurrentUserGroups));
		}

		
		/// <summary>
		/// Returns false when there is no current user. Otherwise it returns true when an ownership
		/// row exists for the current user, the item's type and the item's ID.
		/// </summary>
		public bool IsCurrentUserAccessCouldBeOverriddenForContentItem(IAccessableContent item)
		{
			return (CurrentUser != null) &&
				   checkIfUserAccessCouldBeOverridden(CurrentUser.ID, item.UsersOwnageItemType,
					   item.Id);
		}

		public bool IsCurrentUserAccessCouldBeOverriddenForContentType(
			long idItem, UsersOwnageItemType type)
		{
			return (CurrentUser != null) &&
				   checkIfUserAccessCouldBeOverridden(CurrentUser.ID, type,
					   idItem);
		}

		/// <summary>
		/// Reads the cache built by Update, so it returns false for everyone before the first
		/// Update.
		/// </summary>
		public bool CurrentUserAndUserAreGroupMates(long idUser)
		{
			return _userGroupmateIds.Contains(idUser);
		}

		public List<ComGroupsEntity> GetUserPrivilegesForModule(long idUser, ModuleTypes moduleType)
		{
			return getPrivilegesForModuleFromGroupList(moduleType,
				GetGroupsForUserById(idUser));
		}

		public List<ComGroupsEntity> GetGroupsForUser(ComUsersEntity user)
		{
			if (user == null)
				return null; //no over-ride needed for null user;

			return GetGroupsForUserById(user.ID);
		}

		/// <summary>
		/// Returns null for an ID of zero or below, or when there is no connection. Otherwise it
		/// flattens the permission rows of all the user's groups into one list. A user in two
		/// groups that each have a Jobs row gets two Jobs rows.
		/// </summary>
		public List<ComGroupsEntity> GetGroupsForUserById(long userId)
		{
			if (userId > 0 && _dbProvider.CanConnect)
			{
				List<ComGroupsEntity> groups = new List<ComGroupsEntity>();

				_groupsLinks = _dbProvider.UserGroups.GetAllEntitiesForAUser(userId);
				if (_groupsLinks != null)
					foreach (ComUserGroupLinkEntity link in _groupsLinks)
					{
						Collection<ComGroupsEntity> entitiesInGroup = _dbProvider.Groups.GetAllGroupPermissions(link.IdGroup);

						if (entitiesInGroup != null)
							groups.AddRange(entitiesInGroup);
					}

				return groups;
			}
			return null;
		}

		/// <summary>
		/// A null group list is treated as empty, so an unknown or invalid ID yields NoRead,
		/// NoWrite and no thumbnails for every module.
		/// </summary>
		public List<KeyValuePair<ModuleTypes, AccessLevel>> GetUserPerModuleAccessLevelById(long idUser)
		{
			return new List<KeyValuePair<ModuleTypes, AccessLevel>>(
				GetPrivilegesForAllModulesFromGroupList(
				GetGroupsForUserById(idUser)));
		}

		public bool IsUserAccessCanBeOverriddenForContentItem(long userId, IAccessableContent item)
		{
			return checkIfUserAccessCouldBeOverridden(userId, item.UsersOwnageItemType,
				   item.Id);
		}

		/// <summary>
		/// Returns false whenever there is no current user, even though the lookup itself uses
		/// userId.
		/// </summary>
		public bool IsUserAccessCanBeOverriddenForContentType(
			long userId, long idItem, UsersOwnageItemType type)
		{
			return (CurrentUser != null) && checkIfUserAccessCouldBeOverridden(userId, type, idItem);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Content management counts as enabled only when the database connects and both the
		/// user-group link table and the group table have at least one row.
		/// </summary>
		private bool checkIfContentManagmenEnabled()
		{
			if (_dbProvider == null || !_dbProvider.CanConnect)
				return false;

			//if there are groups and user links then permissions are enabled
			DataTable c = _dbProvider.UserGroups.GetAllRows();

			if (c == null || c.Rows.Count == 0)
				return false;

			DataTable d = _dbProvider.Groups.GetAllRows();

			return d != null && d.Rows.Count > 0;

		}

		private bool checkIfUserAccessCouldBeOverridden(long userId, UsersOwnageItemType type, long idItem)
		{
			if (!_dbProvider.CanConnect)
				return false;

			// An override exists exactly when an ownership row is keyed by this item ID, user ID
			// and item type.
			return _dbProvider.UserOwnage.GetRowByKey(idItem, userId, type) != null;
		}

		private List<ComGroupsEntity> getPrivilegesForModuleFromGroupList(ModuleTypes moduleType,
			IEnumerable<ComGroupsEntity> groupList)
		{
			// A null group list gives an empty result, never null.
			if (groupList == null)
				return new List<ComGroupsEntity>();

			return groupList.Where(item => item.ModuleType == moduleType).ToList();
		}

		/// <summary>
		/// Merges rows per module by taking the largest read and write enum values and allowing
		/// thumbnails if any row allows them. For example, Jobs rows (ReadOwnData, EditEverything,
		/// false) and (ReadEverything, NoWrite, true) give the larger read of the two, the larger
		/// write of the two, and true.
		/// </summary>
		public IEnumerable<KeyValuePair<ModuleTypes, AccessLevel>> GetPrivilegesForAllModulesFromGroupList(
			IEnumerable<ComGroupsEntity> groupList)
		{
			// Copied into a list so the caller's sequence is not re-enumerated for each module
			// type. The returned projection is deferred and is re-evaluated every time it is
			// enumerated.
			List<ComGroupsEntity> _list = new List<ComGroupsEntity>(groupList ?? Enumerable.Empty<ComGroupsEntity>());

			return Enum.GetValues(typeof (ModuleTypes))
				.Cast<ModuleTypes>()
				.Select(moduleType => new {moduleType, ge = getPrivilegesForModuleFromGroupList(moduleType, _list)})
				.Select(b =>
					(b.ge == null || !b.ge.Any()) //if no assigned group for module type then there is no access
						? new KeyValuePair<ModuleTypes, AccessLevel>(b.moduleType, new AccessLevel(ReadPermissions.NoRead, WritePermissions.NoWrite, false))
						: new KeyValuePair<ModuleTypes, AccessLevel>(b.moduleType, new AccessLevel(
							b.ge.Max(x => x.ReadPermission),
							b.ge.Max(x => x.WritePermission),
							b.ge.Any(e => e.ViewThumbnail) //at least one group must allow it
							)));

		}
		#endregion

		#region properties

		public ComUsersEntity CurrentUser
		{
			get
			{
				// Each read goes to the provider, so the value is not cached on this instance.
				if (!_dbProvider.CanConnect)
					return null;

				return _dbProvider.Users.GetCurrentUserEntity();
			}
			set
			{
				// A null value is ignored, which means no settings write, no Update and no event.
				if (value == null)
					return; //ignore null value

				// The login name is stored before Update runs, and the event fires only after
				// Update finishes. Its sender is null and its arguments carry the new user's ID.
				SettingsProvider.User.Ini.SetValue(UserIniValues.USERNAME, value.LoginName);
				Update();

				//Call the event
				if (_currentUserChangedHandler != null)
					_currentUserChangedHandler(null, new CurrentUserChangedEventArgs(value.ID));
			}
		}

		public IEnumerable<KeyValuePair<ModuleTypes, AccessLevel>> GetModuleAccessLevelPerGroup(long idGroup)
		{
			// Returns null when there is no connection or no Groups table, and an empty list when
			// the group has no permission rows. Otherwise it returns one entry per module type.
			if (_dbProvider.CanConnect && _dbProvider.Groups != null)
			{
				Collection<ComGroupsEntity> groupPermissions = _dbProvider.Groups.GetAllGroupPermissions(idGroup);

				return groupPermissions == null
					? new List<KeyValuePair<ModuleTypes, AccessLevel>>()
					: GetPrivilegesForAllModulesFromGroupList(groupPermissions.ToList());
			}
			return null;
		}

		public event CurrentUserChangedHandler CurrentUserChanged
		{
			// The accessors forward to the static event, so a handler stays registered across all
			// instances until it is removed.
			add { _currentUserChangedHandler += value; }
			remove { _currentUserChangedHandler -= value; }
		}

		public DataBaseProvider DatabaseProvider
		{
			get
			{
				return _dbProvider;
			}
		}

		#endregion

		#region permission descriptions and defaults
		/// <summary>
		/// Gets a <see cref="Dictionary{TKey,TValue}"/> where each <see cref="WritePermissions"/> has an associated user-friendly description.
		/// Stick to the type and the description and do not reorder them.
		/// </summary>
		public Dictionary<WritePermissions, string> WritePermissionsDescriptions
		{
			// Builds a new dictionary from the cached list on every read.
			get { return WritePermissionsDescriptionsList.ToDictionary(x => x.Key, x => x.Value); }
		}

		/// <summary>
		/// Gets a <see cref="Dictionary{TKey,TValue}"/> where each <see cref="ReadPermissions"/> has an associated user-friendly description.
		/// Stick to the type and the description and do not reorder them.
		/// </summary>
		public Dictionary<ReadPermissions, string> ReadPermissionsDescriptions
		{
			get { return ReadPermissionsDescriptionsList.ToDictionary(x => x.Key, x => x.Value); }
		}

		/// <summary>
		/// Gets a <see cref="List{T}"/> where each <see cref="WritePermissions"/> has an associated user-friendly description
		/// and the items are ordered in a logical way.
		/// </summary>
		public List<KeyValuePair<WritePermissions, string>> WritePermissionsDescriptionsList
		{
			get
			{
				// Built once. Entries follow Enum.GetValues order, which sorts by underlying
				// value, and any enum value without a case below is left out.
				if (_writePermissionsDescriptions == null)
				{
					_writePermissionsDescriptions = new List<KeyValuePair<WritePermissions, string>>();
					foreach (WritePermissions writePermissionEnum in Enum.GetValues(typeof(WritePermissions)))
					{
						switch (writePermissionEnum)
						{
							case WritePermissions.NoWrite:
								//: Write permission.
								_writePermissionsDescriptions.Add(new KeyValuePair<WritePermissions, string>(writePermissionEnum, "No write access"));
								break;
							case WritePermissions.EditOwnData:
								//: Write permission.
								_writePermissionsDescriptions.Add(new KeyValuePair<WritePermissions, string>(writePermissionEnum, "Own data"));
								break;
							case WritePermissions.EditGroupMembersData:
								//: Write permission.
								_writePermissionsDescriptions.Add(new KeyValuePair<WritePermissions, string>(writePermissionEnum, "Group members data"));
								break;
							case WritePermissions.EditEverything:
								//: Write permission.
								_writePermissionsDescriptions.Add(new KeyValuePair<WritePermissions, string>(writePermissionEnum, "Can edit everything"));
								break;
						}
					}
				}
				return _writePermissionsDescriptions;
			}
		}

		/// <summary>
		/// Gets a <see cref="List{T}"/> where each <see cref="ReadPermissions"/> has an associated user-friendly description
		/// and the items are ordered in a logical way.
		/// </summary>
		public List<KeyValuePair<ReadPermissions, string>> ReadPermissionsDescriptionsList
		{
			get
			{
				if (_readPermissionsDescriptions == null)
				{
					_readPermissionsDescriptions = new List<KeyValuePair<ReadPermissions, string>>();
					foreach (ReadPermissions readPermissionEnum in Enum.GetValues(typeof(ReadPermissions)))
					{
						switch (readPermissionEnum)
						{
							case ReadPermissions.NoRead:
								//: Read permission.
								_readPermissionsDescriptions.Add(new KeyValuePair<ReadPermissions, string>(readPermissionEnum, "No read access"));
								break;
							case ReadPermissions.ReadOwnData:
								//: Read permission.
								_readPermissionsDescriptions.Add(new KeyValuePair<ReadPermissions, string>(readPermissionEnum, "Own data"));
								break;
							case ReadPermissions.ReadGroupMembersData:
								//: Read permission.
								_readPermissionsDescriptions.Add(new KeyValuePair<ReadPermissions, string>(readPermissionEnum, "Group members data"));
								break;
							case ReadPermissions.ReadEverything:
								//: Read permission.
								_readPermissionsDescriptions.Add(new KeyValuePair<ReadPermissions, string>(readPermissionEnum, "Can read everything"));
								break;
						}
					}
				}
				return _readPermissionsDescriptions;
			}
		}

		/// <summary>
		/// Retrieves the default write permission for a given <see cref="ModuleTypes"/>.
		/// </summary>
		/// <param name="module">Provide the module to know the default permission.</param>
		public WritePermissions GetDefaultWritePermissionForAModule(ModuleTypes module)
		{
			// The six listed modules default to EditEverything, and any other module type throws
			// NotImplementedException.
			switch (module)
			{
				case ModuleTypes.Clients:
				case ModuleTypes.Design:
				case ModuleTypes.Jobs:
				case ModuleTypes.Library:
				case ModuleTypes.Products:
				case ModuleTypes.Reports:
					return WritePermissions.EditEverything;
				default:
					//: The given exception.
					throw new NotImplementedException(String.Format("The following module type is not implemented: {0}", module.ToString()));
			}
		}

		/// <summary>
		/// Retrieves the default read permission for a given <see cref="ModuleTypes"/>.
		/// </summary>
		/// <param name="module">Provide the module to know the default permission.</param>
		public ReadPermissions GetDefaultReadPermissionForAModule(ModuleTypes module)
		{
			// This mirrors the write defaults: the same six modules return ReadEverything and any
			// other value throws.
			switch (module)
			{
				case ModuleTypes.Clients:
				case ModuleTypes.Design:
				case ModuleTypes.Jobs:
				case ModuleTypes.Library:
				case ModuleTypes.Products:
				case ModuleTypes.Reports:
					return ReadPermissions.ReadEverything;
				default:
					//: The given exception.
					throw new NotImplementedException(String.Format("The following module type is not implemented: {0}", module.ToString()));
			}
		}
		#endregion

		#region nested types
		/// <summary>
		/// This is the signature CurrentUserChanged handlers must match. The setter invokes it with
		/// a null sender.
		/// </summary>
		public delegate void CurrentUserChangedHandler(object sender, CurrentUserChangedEventArgs e);
		#endregion

	}
}
