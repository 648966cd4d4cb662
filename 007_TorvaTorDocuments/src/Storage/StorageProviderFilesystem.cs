using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

using TorvaTor.Tools;

namespace TorvaTor.Documents.Storage
{
    /// <summary>
    /// Filesystem backend. Every operation forwards to FileTools or to another provider, and the
    /// base path comes from the StorageProvider constructor.
    /// </summary>
    public class StorageProviderFilesystem : StorageProvider
    {
        private string backupPath;

        public override string BackupPath
        {
            get
            {
                // Lazy fallback: while no backup path is set, backups go to BasePath. Setting null
                // later makes it follow BasePath again, so the getter returns null only when
                // BasePath is null.
                if (backupPath == null)
                {
                    backupPath = BasePath; // If null set in BasePath.
                }

                return backupPath;
            }
            set
            {
                backupPath = value;
            }
        }

        #region Construction

        /// <summary>
        /// basePath and the optional intermediate provider are passed to the base class unchanged,
        /// with basePathIsAlwaysParent defaulting to true.
        /// </summary>
        public StorageProviderFilesystem(string basePath, StorageProvider intermediateProvider = null, bool basePathIsAlwaysParent = true)
            : base(basePath, intermediateProvider, basePathIsAlwaysParent)
        {
        }

        #endregion


        #region Valid entity path?

        /// <summary>
        /// This checks only that the string can form a FileInfo, not that the file exists. The
        /// constructor throws on a malformed path, and a "new" expression is never null, so any
        /// path it accepts gives true.
        /// </summary>
        public override bool FilePathIsValid(string entityPath)
        {
            try
            {
                return (new FileInfo(entityPath) != null);
            }
            catch { }

            return false;
        }

        #endregion


        #region File/folder exists

        public override bool FileExists(string filePath)
        {
            return File.Exists(filePath);
        }

        #endregion

        #region File/folder remove

        public override bool FileRemove(string sourcePath, bool doubleCheck = false, bool cleanUp = false)
        {
            // The removal result is checked first. Only if it succeeded and doubleCheck is set is
            // the path probed again, and a leftover entry then turns the result false.
            return (FileTools.FileRemove(sourcePath, cleanUp) && (!doubleCheck || !FileTools.PathExists(sourcePath)));
        }

        #endregion


        #region File/folder exists

        public override bool FolderExists(string entityPath)
        {
            return FileTools.PathExists(entityPath);
        }

        #endregion

        #region Folder remove

        public override bool FolderRemove(string sourcePath, bool doubleCheck = false, bool cleanUp = false)
        {
            // This follows the same rule as FileRemove: the folder must be gone from disk when
            // doubleCheck is set.
            return (FileTools.FolderRemove(sourcePath, cleanUp) && (!doubleCheck || !FileTools.PathExists(sourcePath)));
        }

        #endregion


        #region File/folder backup

        public override bool FolderBackup(string sourcePath, string targetPath, bool doubleCheck = false)
        {
            // When backups live beside the originals, the ".bak" suffix keeps the copy from
            // sharing the source name. A separate backup path needs no suffix.
            return FileTools.FolderBackup(sourcePath, (BackupPath.Equals(BasePath) ? ".bak" : string.Empty), targetPath, doubleCheck);
        }

        public override bool FileBackup(string sourcePath, string targetPath, bool doubleCheck = false)
        {
            // This uses the same suffix rule as FolderBackup. The third argument is fixed at false
            // for every file backup.
            return FileTools.FileBackup(sourcePath, (BackupPath.Equals(BasePath) ? ".bak" : string.Empty), false, targetPath, doubleCheck);
        }

        #endregion


        #region File/folder copy

        public override bool FileCopyToFile(string sourcePath, string targetPath, bool overwrite, bool doubleCheck = false, bool preserveTimeStamps = false)
        {
            return FileTools.FileCopyToFile(sourcePath, targetPath, overwrite, doubleCheck, preserveTimeStamps);
        }

        /// <summary>
        /// The other provider performs the copy, so sourcePath must be a path that provider can
        /// read.
        /// </summary>
        public override bool FileCopyToFile(string sourcePath, StorageProvider provider, string targetPath, bool overwrite, bool doubleCheck = false, bool preserveTimeStamps = false)
        {
            return provider.FileCopyToFile(sourcePath, targetPath, overwrite, doubleCheck, preserveTimeStamps);
        }

        public override bool FileCopyToFolder(string sourcePath, string targetPath, bool overwrite, bool doubleCheck = false, bool preserveTimeStamps = false)
        {
            return FileTools.FileCopyToFolder(sourcePath, targetPath, overwrite, doubleCheck, preserveTimeStamps);
        }

        public override bool FileCopyToFolder(string sourcePath, StorageProvider provider, string targetPath, bool overwrite, bool doubleCheck = false, bool preserveTimeStamps = false)
        {
            return provider.FileCopyToFolder(sourcePath, targetPath, overwrite, doubleCheck, preserveTimeStamps);
        }

        public override bool FolderCopyToFolder(string sourcePath, string targetPath, bool overwrite, bool doubleCheck = false, bool recursiveCopy = true, bool preserveTimeStamps = false, List<string> fileNamesToSkip = null)
        {
            // FileTools expects recursiveCopy before overwrite, so the arguments are reordered
            // here.
            return FileTools.FolderCopyToFolder(sourcePath, targetPath, recursiveCopy, overwrite, doubleCheck, preserveTimeStamps, fileNamesToSkip);
        }

        public override bool FolderCopyToFolder(string sourcePath, StorageProvider provider, string targetPath, bool overwrite, bool doubleCheck = false, bool recursiveCopy = true, bool preserveTimeStamps = false)
        {
            // No skip list is forwarded, so every file is copied.
            return provider.FolderCopyToFolder(sourcePath, targetPath, overwrite, doubleCheck, recursiveCopy, preserveTimeStamps, null);
        }

        #endregion

        #region File/folder info

        public override List<FileInfo> FolderGetFilesList(string sourcePath, string pattern, FileRetrievementMode mode)
        {
            return FileTools.GetFilesFromFolder(sourcePath, pattern, mode);
        }

        public override string[] FolderGetFilesArray(string sourcePath, string pattern, FileRetrievementMode mode)
        {
            return FileTools.GetFilePathsArrayFromFolder(sourcePath, pattern, mode);
        }

        public override List<DirectoryInfo> FolderGetFoldersList(string sourcePath, FileRetrievementMode mode)
        {
            return FileTools.GetFoldersFromFolder(sourcePath, mode);
        }

        public override string[] FolderGetFoldersArray(string sourcePath, FileRetrievementMode mode)
        {
            return FileTools.GetFoldersNamesFromFolder(sourcePath, mode);
        }

        /// <summary>
        /// The overloads without a source path list from CurrentPath instead of BasePath.
        /// </summary>
        public override List<FileInfo> FolderGetFilesList(string pattern, FileRetrievementMode mode)
        {
            return FileTools.GetFilesFromFolder(CurrentPath, pattern, mode);
        }

        public override string[] FolderGetFilesArray(string pattern, FileRetrievementMode mode)
        {
            return FileTools.GetFilePathsArrayFromFolder(CurrentPath, pattern, mode);
        }

        public override List<DirectoryInfo> FolderGetFoldersList(FileRetrievementMode mode)
        {
            return FileTools.GetFoldersFromFolder(CurrentPath, mode);
        }

        public override string[] FolderGetFoldersArray(FileRetrievementMode mode)
        {
            return FileTools.GetFoldersNamesFromFolder(CurrentPath, mode);
        }


        /// <summary>
        /// The method takes a set of files and filters them by a certain date and returns the entries matching the date.
        /// In this case the date will strip the local time and we just use the date if demanded/(setup as default)
        /// </summary>
        /// <param name="fileList">The FileInfo set to be filtered</param>
        /// <param name="lowerDate">The lower date to check</param>
        /// <param name="upperDate">The upper date to check</param>
        /// <param name="treatDateTimeAsDate">True if we use the default method for date comparision without time, false otherwise</param>
        public override List<FileInfo> FolderGetFilesFilteredByDate(List<FileInfo> fileList, DateTime lowerDate, DateTime upperDate, bool treatDateTimeAsDate = true)
        {
            return FileTools.GetFilesFilteredByDate(fileList, lowerDate, upperDate, treatDateTimeAsDate);
        }

        #endregion

        #region Specific stuff for filesystems

        #region File/folder rename

        /// <summary>
        /// Moves a file/folder from source path to the target path.
        /// Does NOT save the entity and does NOT update the Document Workspace.
        /// </summary>
        /// <param name="doubleCheck">Check if moving was successfull.</param>
        /// <returns>True if successfull.</returns>
        public bool FileRename(string sourcePath, string targetPath, bool doubleCheck = false)
        {
            // A rename is a move to a new name in the same filesystem, and folders go through the
            // same call.
            return FileTools.FileMoveToFile(sourcePath, targetPath, true, doubleCheck, true);
        }

        /// <summary>
        /// Renames a folder.
        /// </summary>
        /// <returns>True if successfull.</returns>
        public bool FolderRename(string sourcePath, string targetPath, bool doubleCheck = false)
        {
            return FileTools.FileMoveToFile(sourcePath, targetPath, true, doubleCheck, true);
        }

        #endregion

        #region File/folder move

        /// <summary>
        /// Moves a file from the current path to the target path.
        /// Does NOT save the entity and does NOT update the Document Workspace.
        /// </summary>
        /// <param name="doubleCheck">Check if moving was successfull.</param>
        /// <returns>True if successfull.</returns>
        public bool FileMoveToFolder(string sourcePath, string targetPath, bool overwrite, bool doubleCheck = false, bool preserveTimeStamps = false)
        {
            // The file keeps its name in the target folder.
            return FileTools.FileMoveToFile(sourcePath, Path.Combine(targetPath, Path.GetFileName(sourcePath)), overwrite, doubleCheck, preserveTimeStamps);
        }

        /// <summary>
        /// Moves the entities folder from the current path to the target path.
        /// Does NOT save the entity and does NOT update the Document Workspace.
        /// </summary>
        /// <param name="doubleCheck">Check if moving was successfull.</param>
        /// <returns>True if successfull.</returns>
        public bool FolderMoveToFolder(string sourcePath, string targetPath, bool overwrite, bool doubleCheck = false, bool preserveTimeStamps = false)
        {
            // doubleCheck is not forwarded, so the result depends only on the move call.
            return FileTools.FolderMoveToFolder(sourcePath, targetPath, overwrite, preserveTimeStamps);
        }

        #endregion


        #region Paths handling

        #region Path combination

        public override string GetCombinedPath(string firstChildPath, bool doubleCheck = false)
        {
            // A null, empty or whitespace child returns BasePath itself instead of combining it
            // with an empty segment.
            if (string.IsNullOrWhiteSpace(firstChildPath))
            {
                return BasePath;
            }

            return FileTools.PathsCombine(BasePath, firstChildPath, doubleCheck);
        }

        public override string GetCombinedPaths(string parentPath, string firstChildPath, bool doubleCheck = false)
        {
            // Unlike GetCombinedPath, these overloads take the parent explicitly and do not fall
            // back to BasePath.
            return FileTools.PathsCombine(parentPath, firstChildPath, doubleCheck);
        }

        public override string GetCombinedPaths(string parentPath, string firstChildPath, string secondChildPath, bool doubleCheck = false)
        {
            return FileTools.PathsCombine(parentPath, firstChildPath, secondChildPath, doubleCheck);
        }

        public override string GetCombinedPaths(string parentPath, string firstChildPath, string secondChildPath, string thirdChildPath, bool doubleCheck = false)
        {
            return FileTools.PathsCombine(parentPath, firstChildPath, secondChildPath, thirdChildPath, doubleCheck);
        }

        public override string GetCombinedPaths(string parentPath, string firstChildPath, string secondChildPath, string thirdChildPath, string fourthChildPath, bool doubleCheck = false)
        {
            return FileTools.PathsCombine(parentPath, firstChildPath, secondChildPath, thirdChildPath, fourthChildPath, doubleCheck);
        }

        #endregion

        #endregion

        #endregion


        #region Directories

        /// <summary>
        /// Creates a directory structure on the file system and terminated
        /// at the given directory path. Existing parent directories are skipped.
        /// </summary>
        /// <param name="path">The structure to be created.</param>
        /// <returns>True/false for success or failure.</returns>
        public override bool DirectoryCreateStructure(string path)
        {
            // Intermediate directories that already exist are not treated as failures.
            return FileTools.DirectoryCreateStructure(path);
        }

        public override string GetParentPath(string path)
        {
            // The result is determined only by the path string given.
            return FileTools.FileGetParentPath(path);
        }

        #endregion


    }
}
