namespace TorvaTor.Documents.Storage
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using Tools;

	/// <summary>
	/// Base for storage back ends; paths are usually relative to BasePath.
	/// </summary>
	public abstract class StorageProvider
	{
		protected String basePath = FileTools.DirSeparator;
		protected StorageProvider intermediateProvider;
		private String currentPath;
		protected Boolean basePathIsAlwaysParent;

		/// <summary>
		/// Path that is set as current base path.
		/// </summary>
		public String BasePath
		{
			get { return this.basePath; }
		}

		/// <summary>
		/// Path used for the back-up procedures.
		/// </summary>
		public abstract String BackupPath
		{
			get;
			set;
		}

		/// <summary>
		/// Path that is nor the base path neither the folders path.
		/// </summary>
		protected String CurrentPath
		{
			get { return currentPath; }
			// When basePathIsAlwaysParent is set, a path outside the base path is replaced by the
			// base path itself.
			set { currentPath = this.basePathIsAlwaysParent && !value.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) ? basePath : value; }
		}

		protected StorageProvider(String basePath, StorageProvider intermediateProvider = null, Boolean basePathIsAlwaysParent = true)
		{
			this.basePath = basePath;
			this.currentPath = this.basePath;
			this.intermediateProvider = intermediateProvider;
			this.basePathIsAlwaysParent = basePathIsAlwaysParent;
		}

		public Boolean RequiresIntermediateProvider
		{
			// True when no intermediate provider is set.
			get { return this.intermediateProvider == null; }
		}

		#region Abstract methods

		public abstract Boolean FilePathIsValid(String entityPath);
		public abstract Boolean FileExists(String entityPath);
		public abstract Boolean FolderExists(String entityPath);

		/// <summary>
		/// A rename is done as a move.
		/// </summary>
		public virtual Boolean FileRename(String sourcePath, String targetPath, Boolean doubleCheck = false)
		{
			return FileMoveToFile(sourcePath, targetPath, false, doubleCheck);
		}

		public virtual Boolean FolderRename(String sourcePath, String targetPath, Boolean doubleCheck = false)
		{
			return FolderMoveToFolder(sourcePath, targetPath, doubleCheck);
		}

		/// <summary>
		/// Deletes file from base Path, removing the data there.
		/// </summary>
		/// <param name="sourcePath">Path of the file that should be deleted. Usually relative to the base path.</param>
		/// <param name="doubleCheck">True for double checking the operation, false otherwise.</param>
		/// <param name="cleanUp">If should remove the parent path when file deletion is succesfully, true to remove.</param>
		public abstract Boolean FileRemove(String sourcePath, Boolean doubleCheck = false, Boolean cleanUp = false);

		/// <summary>
		/// Deletes folder and all its contents from base Path, removing the data there.
		/// </summary>
		/// <param name="sourcePath">Path of the folder that should be deleted. Usually relative to the base path.</param>
		/// <param name="doubleCheck">True for double checking the operation, false otherwise.</param>
		/// <param name="cleanUp">If should remove the parent path when folder deletion is succesfully, true to remove.</param>
		public abstract Boolean FolderRemove(String sourcePath, Boolean doubleCheck = false, Boolean cleanUp = false);

		/// <summary>
		/// Copies file from base Path to backup Path, removing the data there.
		/// </summary>
		/// <param name="sourcePath">Path of the file that should be copied. Usually relative to the base path.</param>
		/// <param name="targetPath">Path of the file that should be created. Or in other terms, relative path to the back-up repository.</param>
		/// <param name="doubleCheck">True for double checking the operation, false otherwise.</param>
		public abstract Boolean FileBackup(String sourcePath, String targetPath, Boolean doubleCheck = false);

		/// <summary>
		/// Copies folder and all its contents from base Path to backup Path, removing the data there.
		/// </summary>
		/// <param name="sourcePath">Path of the folder that should be copied. Usually relative to the base path.</param>
		/// <param name="targetPath">Path of the folder that should be created. Or in other terms, relative path to the back-up repository.</param>
		/// <param name="doubleCheck">True for double checking the operation, false otherwise.</param>
		public abstract Boolean FolderBackup(String sourcePath, String targetPath, Boolean doubleCheck = false);

		public virtual Boolean FileMoveToFile(String sourcePath, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false)
		{
			Boolean result = false;
			// A move is a copy followed by removal of the source; if the copy fails, the source is
			// left untouched and false is returned.
			if (this.FileCopyToFile(sourcePath, targetPath, overwrite, doubleCheck, false))
			{
				// The move succeeds only if removal of the source also succeeds.
				result = this.FileRemove(sourcePath, doubleCheck, false);
				if (doubleCheck)
				{
					result = result && (FileExists(targetPath) && !FileExists(sourcePath));
				}
			}
			return result;
		}

		public virtual Boolean FileMoveToFile(String sourcePath, StorageProvider provider, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false)
		{
			Boolean result = false;
			if (this.FileCopyToFile(sourcePath, provider, targetPath, overwrite, doubleCheck, false))
			{
				result = this.FileRemove(sourcePath, doubleCheck, false);
				if (doubleCheck)
				{
					// The source is checked through the target provider, not through this one.
					result = result && (provider.FileExists(targetPath) && !provider.FileExists(sourcePath));
				}
			}
			return result;
		}

		public virtual Boolean FileMoveToFolder(String sourcePath, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false)
		{
			Boolean result = false;
			if (this.FileCopyToFolder(sourcePath, targetPath, overwrite, doubleCheck, false))
			{
				result = this.FileRemove(sourcePath, doubleCheck, false);
				if (doubleCheck)
				{
					// targetPath here names a folder, so FolderExists is asked about it.
					result = result && (FolderExists(targetPath) && !FileExists(sourcePath));
				}
			}
			return result;
		}

		public virtual Boolean FileMoveToFolder(String sourcePath, StorageProvider provider, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false)
		{
			Boolean result = false;
			if (this.FileCopyToFolder(sourcePath, provider, targetPath, overwrite, doubleCheck, false))
			{
				result = this.FileRemove(sourcePath, doubleCheck, false);
				if (doubleCheck)
				{
					result = result && (provider.FolderExists(targetPath) && !provider.FileExists(sourcePath));
				}
			}
			return result;
		}

		public virtual Boolean FolderMoveToFolder(String sourcePath, String targetPath, Boolean doubleCheck = false, Boolean preserveTimeStamps = false)
		{
			// Existing target contents are not overwritten; the copy is double checked when
			// doubleCheck is set and is recursive.
			if (this.FolderCopyToFolder(sourcePath, targetPath, false, doubleCheck, true, false, null))
			{
				Boolean result = this.FolderRemove(sourcePath, doubleCheck, false);
				if (doubleCheck)
				{
					// Only the target folder is checked; the source is not checked for removal.
					result = result && (FolderExists(targetPath));
				}
				return result;
			}
			return false;
		}

		public virtual Boolean FolderMoveToFolder(String sourcePath, StorageProvider provider, String targetPath, Boolean doubleCheck = false, Boolean preserveTimeStamps = false)
		{
			// The same arguments apply to the copy call in this overload.
			if (this.FolderCopyToFolder(sourcePath, provider, targetPath, false, doubleCheck, true, false))
			{
				Boolean result = this.FolderRemove(sourcePath, doubleCheck, false);
				if (doubleCheck)
				{
					result = result && (provider.FolderExists(targetPath));
				}
				return result;
			}
			return false;
		}

		public abstract Boolean FileCopyToFile(String sourcePath, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false);

		public abstract Boolean FileCopyToFile(String sourcePath, StorageProvider provider, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false);

		public abstract Boolean FileCopyToFolder(String sourcePath, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false);

		public abstract Boolean FileCopyToFolder(String sourcePath, StorageProvider provider, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean preserveTimeStamps = false);

		public abstract Boolean FolderCopyToFolder(String sourcePath, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean recursiveCopy = true, Boolean preserveTimeStamps = false, List<String> fileNamesToSkip = null);

		public abstract Boolean FolderCopyToFolder(String sourcePath, StorageProvider provider, String targetPath, Boolean overwrite, Boolean doubleCheck = false, Boolean recursiveCopy = true, Boolean preserveTimeStamps = false);

		public abstract List<FileInfo> FolderGetFilesList(String sourcePath, String pattern, FileRetrievementMode mode);
		public abstract List<FileInfo> FolderGetFilesList(String pattern, FileRetrievementMode mode);
		public abstract String[] FolderGetFilesArray(String sourcePath, String pattern, FileRetrievementMode mode);
		public abstract String[] FolderGetFilesArray(String pattern, FileRetrievementMode mode);
		public abstract List<DirectoryInfo> FolderGetFoldersList(String sourcePath, FileRetrievementMode mode);
		public abstract List<DirectoryInfo> FolderGetFoldersList(FileRetrievementMode mode);
		public abstract String[] FolderGetFoldersArray(String sourcePath, FileRetrievementMode mode);
		public abstract String[] FolderGetFoldersArray(FileRetrievementMode mode);
		public abstract List<FileInfo> FolderGetFilesFilteredByDate(List<FileInfo> fileList, DateTime lowerDate, DateTime upperDate, Boolean treatDateTimeAsDate = true);

		public abstract String GetCombinedPath(String firstChildPath, Boolean secure = false);
		public abstract String GetCombinedPaths(String parentPath, String firstChildPath, Boolean secure = false);
		public abstract String GetCombinedPaths(String parentPath, String firstChildPath, String secondChildPath, Boolean secure = false);
		public abstract String GetCombinedPaths(String parentPath, String firstChildPath, String secondChildPath, String thirdChildPath, Boolean secure = false);
		public abstract String GetCombinedPaths(String parentPath, String firstChildPath, String secondChildPath, String thirdChildPath, String fourthChildPath, Boolean secure = false);

		public abstract Boolean DirectoryCreateStructure(String path);
		public abstract String GetParentPath(String path);
		#endregion
	}
}
