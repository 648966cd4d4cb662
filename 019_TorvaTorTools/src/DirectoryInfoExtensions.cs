/*
 * Extension methods that copy a directory's files to another location. The first overload
 * recreates the source folder under a root, named after the source, and copies only its top-level
 * files, overwriting any that exist. The second copies into the given folder itself. It can skip
 * named files, recurse into subdirectories and carry over time stamps. In the second overload a
 * failed file copy is logged through Logger.Error and the loop moves on, so one bad file does not
 * abort the rest of the copy.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace TorvaTor.Tools
{
    public static class DirectoryInfoExtensions
    {
        public static void CopyTo(this System.IO.DirectoryInfo source, string rootDestinationDirectory)
        {
            // An empty string is rejected the same way as null, both with ArgumentNullException.
            if (string.IsNullOrEmpty(rootDestinationDirectory))
            {
                throw new ArgumentNullException(nameof(rootDestinationDirectory));
            }

            // The source's own Name is appended to the root, so the folder itself is recreated
            // under the root rather than its contents being spread into it.
            var destination = new System.IO.DirectoryInfo(FileTools.PathsCombine(rootDestinationDirectory, source.Name, false));

            FileTools.DirectoryCreateStructure(destination);

            // Only files directly in the source are copied; subdirectories are not visited by this
            // overload.
            foreach (var srcFile in source.GetFiles())
            {
                srcFile.CopyTo(
                    FileTools.PathsCombine(destination.FullName, srcFile.Name, false), true);
            }
        }

        /// <summary>
        /// Copy a dir and contents
        /// </summary>
        /// <param name="source">Source Dir</param>
        /// <param name="destinationDirectory">Target Dir</param>
        /// <param name="overwrite">Overwrites the existing file or subdirectory?</param>
        /// <param name="recursive">Recursively copy the sub files and directories?</param>
        /// <param name="preserveTimeStamps">Should preserve the original Creation, Last Access and Write time stamps?</param>
        /// <param name="fileNamesToSkip">Names of the files that are not copied, in every folder</param>
        public static void CopyTo(this System.IO.DirectoryInfo source, string destinationDirectory, bool overwrite, bool recursive, bool preserveTimeStamps = false, List<string> fileNamesToSkip = null)
        {
            FileTools.DirectoryCreateStructure(destinationDirectory);

            // copy files in current dir
            foreach (FileInfo curFile in source.GetFiles())
            {
                // Names are matched with List.Contains, so the match is exact and case-sensitive.
                // The same list is passed down on recursion, so a listed name is skipped at every
                // depth.
                if (fileNamesToSkip != null && fileNamesToSkip.Contains(curFile.Name))
                {
                    continue;
                }

                // A failure here is only logged. The caller gets no exception and cannot tell
                // which files were left out.
                try
                {
                    var destFile = curFile.CopyTo(System.IO.Path.Combine(destinationDirectory, curFile.Name), overwrite);
                    if (preserveTimeStamps && destFile != null)
                    {
                        // Each time is read as UTC and converted to local time before it is
                        // assigned to the local-time setters.
                        destFile.CreationTime = curFile.CreationTimeUtc.ToLocalTime();
                        destFile.LastWriteTime = curFile.LastWriteTimeUtc.ToLocalTime();
                        destFile.LastAccessTime = curFile.LastAccessTimeUtc.ToLocalTime();
                    }
                }
                catch (Exception ex)
                {
                    Logger.Error(ex);
                }
            }

            if (recursive)
            {
                // copy dirs in current dir
                foreach (var subDir in source.GetDirectories())
                {
                    var destSubDir = new DirectoryInfo(System.IO.Path.Combine(destinationDirectory, subDir.Name));
                    // Recursion uses the same flags throughout, so the copy keeps going through
                    // all depths until a directory has no subdirectories.
                    CopyTo(subDir, destSubDir.FullName, overwrite, recursive, preserveTimeStamps, fileNamesToSkip);
                }
            }

            // Folder time stamps are set only after all files and subfolders are written, because
            // adding entries to a folder would change its last-write time again.
            if (preserveTimeStamps)
            {
                var destDir = new DirectoryInfo(destinationDirectory);
                if (destDir != null)
                {
                    destDir.CreationTime = source.CreationTimeUtc.ToLocalTime();
                    destDir.LastWriteTime = source.LastWriteTimeUtc.ToLocalTime();
                    destDir.LastAccessTime = source.LastAccessTimeUtc.ToLocalTime();
                }
            }
        }
    }
}
