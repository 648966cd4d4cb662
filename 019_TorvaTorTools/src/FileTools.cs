/*
 * Gives the program its folders and wraps common file and folder work (text, copy, move, backup,
 * delete, listing, hashing) in calls that report success as a bool. The mutating operations run
 * their body through Try, which turns any exception into false, and only when that succeeds is the
 * optional doubleCheck test on disk evaluated, because of the short-circuit &&. The program folder
 * properties create their folder on every read, so callers get a path that exists. Path
 * comparisons and comparers follow IsUnix: case-sensitive there, case-insensitive on Windows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using TorvaTor.Utils;

namespace TorvaTor.Tools
{
    /// <summary>
    /// File, folder and path helpers. The operations return false instead of throwing, and with
    /// doubleCheck they also check the result on disk. On Linux the machine-wide and document
    /// folders, which Mono leaves empty or read-only, are kept under the user's data folder.
    /// </summary>
    public static class FileTools
    {
        /// <summary>
        /// MacOSX counts as Unix too, so on a Mac every path and comparison below takes the Unix
        /// branch.
        /// </summary>
        private static bool IsUnix => Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX;

        #region Folders of the program

        private static string ProgramFolder(Environment.SpecialFolder folder)
        {
            // Yields special folder, then company short name, then application short name, and
            // creates that folder, so reading a property below has a side effect on disk.
            return CreatedFolder(Path.Combine(Environment.GetFolderPath(folder), SettingsProvider.CompanyShortName, SettingsProvider.ApplicationShortName));
        }

        private static string CreatedFolder(string path)
        {
            // CreateDirectory does nothing for an existing folder, but an error from it (for
            // example no rights) is not caught here and reaches the reader of the property.
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Machine-wide data folder (products.xml, global.ini, logs).
        /// </summary>
        public static string PublicApplicationDataPath => ProgramFolder(IsUnix ? Environment.SpecialFolder.LocalApplicationData : Environment.SpecialFolder.CommonApplicationData);

        /// <summary>
        /// Per-user data folder (user.ini).
        /// </summary>
        public static string LocalSoftwareDataPath => IsUnix ? CreatedFolder(Path.Combine(PublicApplicationDataPath, "user")) : ProgramFolder(Environment.SpecialFolder.LocalApplicationData);

        /// <summary>
        /// On Unix this becomes the "Documents" folder under PublicApplicationDataPath; on Windows
        /// the common documents folder is returned without being created.
        /// </summary>
        public static string PublicDocumentPath => IsUnix ? CreatedFolder(Path.Combine(PublicApplicationDataPath, "Documents")) : Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

        public static string UserDocumentsPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>
        /// The Unix value is a fixed path and is not created or checked.
        /// </summary>
        public static string ProgramFilesPath => IsUnix ? "/opt" : Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);

        public static string TempPath => Path.GetTempPath();

        #endregion

        #region Paths

        public static string DirSeparator => Path.DirectorySeparatorChar.ToString();

        public static char DirSeparatorChar => Path.DirectorySeparatorChar;

        /// <summary>
        /// Use this together with PathComparer, so string comparisons and dictionaries or sets of
        /// paths agree on whether case matters.
        /// </summary>
        public static StringComparison PathComparison => IsUnix ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        public static IEqualityComparer<string> PathComparer => IsUnix ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase;

        /// <summary>
        /// Turns both kinds of slash into this system's separator.
        /// </summary>
        public static string PathGetFixedSlashes(string path)
        {
            // A null path stays null; for example on Windows "a/b\\c" becomes "a\\b\\c".
            return path?.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        public static bool PathExists(this string path)
        {
            // A blank path is false without touching the disk; otherwise a file or a folder of
            // that name both count.
            return !string.IsNullOrWhiteSpace(path) && (File.Exists(path) || Directory.Exists(path));
        }

        public static string PathsCombine(this string first, params string[] more)
        {
            // Path.Combine drops the parts before a later rooted part, so ("C:\\x", "\\y") gives
            // "\\y"; a null in more throws.
            return PathGetFixedSlashes(Path.Combine(new[] { first }.Concat(more).ToArray()));
        }

        /// <summary>
        /// With doubleCheck the combined path is returned only when it exists, else null.
        /// </summary>
        public static string PathsCombine(string first, string second, bool doubleCheck) => Checked(PathsCombine(first, new[] { second }), doubleCheck);

        public static string PathsCombine(string first, string second, string third, bool doubleCheck) => Checked(PathsCombine(first, second, third), doubleCheck);

        public static string PathsCombine(string first, string second, string third, string fourth, bool doubleCheck) => Checked(PathsCombine(first, second, third, fourth), doubleCheck);

        public static string PathsCombine(string first, string second, string third, string fourth, string fifth, bool doubleCheck) => Checked(PathsCombine(first, second, third, fourth, fifth), doubleCheck);

        /// <summary>
        /// Without doubleCheck the path is returned even when nothing is there.
        /// </summary>
        private static string Checked(string path, bool doubleCheck) => !doubleCheck || path.PathExists() ? path : null;

        public static string FileGetParentPath(string path)
        {
            // The trailing separator is trimmed first, so "C:\\a\\b\\" gives "C:\\a" rather than
            // "C:\\a\\b"; the path must not be null.
            return Path.GetDirectoryName(PathGetFixedSlashes(path).TrimEnd(Path.DirectorySeparatorChar));
        }

        public static string GetNameOfDirectory(string path)
        {
            // Trimming the separator makes "/x/y/" give "y" instead of an empty name.
            return Path.GetFileName(PathGetFixedSlashes(path).TrimEnd(Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// Adds http:// to an address that names no scheme.
        /// </summary>
        public static string WebFixHttpUrl(string url)
        {
            // Blank input comes back unchanged, untrimmed.
            if (string.IsNullOrWhiteSpace(url))
                return url;
            url = url.Trim();
            return url.Contains("://") ? url : "http://" + url;
        }

        public static bool DirectoryCreateStructure(string path)
        {
            try
            {
                // A folder that already exists also gives true.
                Directory.CreateDirectory(path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool DirectoryCreateStructure(DirectoryInfo directory)
        {
            // Unlike the string overload, a null folder throws instead of returning false.
            if (directory == null)
                throw new NullFolderInstanceException();
            return DirectoryCreateStructure(directory.FullName);
        }

        #endregion

        #region Files

        public static FileInfo GetFileInfo(string path) => new FileInfo(path);

        /// <summary>
        /// Creates an empty file; with createFolders its folder is made first.
        /// </summary>
        public static bool FileCreateAnEmptyOne(string path, bool createFolders, bool doubleCheck)
        {
            // An existing file is cut to zero bytes; doubleCheck only checks that a file now
            // exists, not its length.
            return Try(() =>
            {
                if (createFolders)
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, new byte[0]);
            }) && (!doubleCheck || File.Exists(path));
        }

        public static string FileGetPlainText(string path) => FileGetPlainText(path, Encoding.UTF8);

        /// <summary>
        /// The text of the file, or null when it is missing or unreadable.
        /// </summary>
        public static string FileGetPlainText(string path, Encoding encoding)
        {
            try
            {
                // A null encoding falls back to UTF-8; a missing file gives null without an
                // exception being raised.
                return File.Exists(path) ? File.ReadAllText(path, encoding ?? Encoding.UTF8) : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static StringBuilder FileGetText(string path, Encoding encoding)
        {
            var text = FileGetPlainText(path, encoding);
            // Null from the reader passes through, so a missing file and an empty file can still
            // be told apart.
            return text == null ? null : new StringBuilder(text);
        }

        public static bool FileSetText(string path, Encoding encoding, string text, bool doubleCheck)
        {
            return Try(() =>
            {
                // The folder is created first so writing into a new folder does not fail.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Null text writes an empty file.
                File.WriteAllText(path, text ?? string.Empty, encoding ?? Encoding.UTF8);
            }) && (!doubleCheck || (File.Exists(path) && File.ReadAllText(path, encoding ?? Encoding.UTF8) == (text ?? string.Empty)));
        }

        public static bool FileSetText(string path, Encoding encoding, StringBuilder text, bool doubleCheck) => FileSetText(path, encoding, text?.ToString(), doubleCheck);

        /// <summary>
        /// Clears the read-only and hidden attributes.
        /// </summary>
        public static bool FileSetReadable(string path)
        {
            // A missing file gives false; only the two named attributes are removed, the others
            // are kept.
            return File.Exists(path) && Try(() => File.SetAttributes(path, File.GetAttributes(path) & ~(FileAttributes.ReadOnly | FileAttributes.Hidden)));
        }

        /// <summary>
        /// The file's digest as lower-case hex, or null when it cannot be read.
        /// </summary>
        public static string FileGetHash(this string path, HashTypes type = HashTypes.MD5)
        {
            try
            {
                if (!File.Exists(path))
                    return null;
                // FileShare.ReadWrite lets the file be hashed while another process has it open
                // for writing.
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    return stream.ComputeHash(type);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// One digest over the names and contents of every file below the folder, in name order.
        /// </summary>
        public static string FolderGetHash(string folder, HashTypes type)
        {
            // A missing folder gives an empty string, not null.
            if (!Directory.Exists(folder))
                return string.Empty;
            var text = new StringBuilder();
            // Ordinal sorting keeps the order the same on every run and machine; each line holds
            // the path relative to folder, so for folder "C:\\f" the file "C:\\f\\a.txt" adds
            // "\\a.txt:" and that file's digest, and moving the whole folder does not change the
            // result.
            foreach (var file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                text.Append(file.Substring(folder.Length)).Append(':').Append(file.FileGetHash(type)).Append('\n');
            return text.ToString().ComputeHash(type);
        }

        /// <summary>
        /// Removes a file; a missing file counts as removed, a null path as not. With cleanUp the
        /// read-only attribute is cleared first.
        /// </summary>
        public static bool FileRemove(this string path, bool cleanUp = false)
        {
            // Blank path returns false before anything is tried.
            if (string.IsNullOrWhiteSpace(path))
                return false;
            return Try(() =>
            {
                if (!File.Exists(path))
                    return;
                if (cleanUp)
                    FileSetReadable(path);
                File.Delete(path);
            }) && !File.Exists(path);
        }

        public static bool FileRemove(FileInfo file, bool cleanUp) => file != null && file.FullName.FileRemove(cleanUp);

        public static bool FileCopyToFile(string source, string target, bool overwrite, bool doubleCheck, bool preserveTimeStamps)
        {
            return Try(() =>
            {
                // The target folder is created first; with overwrite false an existing target
                // makes File.Copy throw, which gives false.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(source, target, overwrite);
                if (preserveTimeStamps)
                    CopyTimeStamps(source, target);
            }) && (!doubleCheck || SameLength(source, target));
        }

        public static bool FileCopyToFile(FileInfo source, FileInfo target, bool overwrite, bool doubleCheck, bool preserveTimeStamps)
            => FileCopyToFile(source.FullName, target.FullName, overwrite, doubleCheck, preserveTimeStamps);

        public static bool FileCopyToFolder(string source, string folder, bool overwrite, bool doubleCheck, bool preserveTimeStamps)
            => FileCopyToFile(source, Path.Combine(folder, Path.GetFileName(source)), overwrite, doubleCheck, preserveTimeStamps);

        public static bool FileMoveToFile(string source, string target, bool overwrite, bool doubleCheck, bool preserveTimeStamps)
        {
            return Try(() =>
            {
                // A source folder is moved as a folder, and with overwrite an existing target
                // folder and all below it is deleted first.
                if (Directory.Exists(source))
                {
                    // A folder is renamed as a whole.
                    if (overwrite && Directory.Exists(target))
                        Directory.Delete(target, true);
                    Directory.Move(source, target);
                    return;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // An existing target file is deleted first because File.Move here is given no
                // overwrite flag and would throw.
                if (overwrite && File.Exists(target))
                    File.Delete(target);
                File.Move(source, target);
            }) && (!doubleCheck || (target.PathExists() && !source.PathExists()));
        }

        public static bool FileMoveToFile(FileInfo source, FileInfo target, bool overwrite, bool doubleCheck, bool preserveTimeStamps)
            => FileMoveToFile(source.FullName, target.FullName, overwrite, doubleCheck, preserveTimeStamps);

        /// <summary>
        /// Copies (or with moveFile moves) the file to targetPath, or beside itself when no target
        /// is given, adding suffix to the name. An older backup of the same name is replaced.
        /// </summary>
        public static bool FileBackup(string sourcePath, string suffix, bool moveFile, string targetPath, bool doubleCheck)
        {
            // The suffix is added to the whole path, so targetPath is a file path, not a folder:
            // "C:\\d\\plan.dwg" with ".bak" becomes "C:\\d\\plan.dwg.bak"; overwrite and time
            // stamps are always on.
            var backupPath = (string.IsNullOrWhiteSpace(targetPath) ? sourcePath : targetPath) + suffix;
            return moveFile
                ? FileMoveToFile(sourcePath, backupPath, true, doubleCheck, true)
                : FileCopyToFile(sourcePath, backupPath, true, doubleCheck, true);
        }

        #endregion

        #region Folders

        public static bool FolderBackup(string sourcePath, string suffix, string targetPath, bool doubleCheck)
        {
            var backupPath = (string.IsNullOrWhiteSpace(targetPath) ? sourcePath : targetPath) + suffix;
            // Copies recursively, overwriting, keeping time stamps.
            return FolderCopyToFolder(sourcePath, backupPath, true, true, doubleCheck, true);
        }

        public static bool FolderCopyToFolder(string source, string target, bool recursive, bool overwrite, bool doubleCheck, bool preserveTimeStamps, List<string> fileNamesToSkip = null)
        {
            // A missing source gives false; doubleCheck only checks that the target folder exists,
            // not what it holds.
            return Directory.Exists(source) && Try(() => new DirectoryInfo(source).CopyTo(target, overwrite, recursive, preserveTimeStamps, fileNamesToSkip))
                && (!doubleCheck || Directory.Exists(target));
        }

        public static bool FolderMoveToFolder(string source, string target, bool overwrite, bool preserveTimeStamps)
        {
            // Only folders are accepted here, and the result is always checked on disk.
            return Directory.Exists(source) && FileMoveToFile(source, target, overwrite, true, preserveTimeStamps);
        }

        public static bool FolderRemove(string path, bool cleanUp)
        {
            if (string.IsNullOrWhiteSpace(path))
                return false;
            return Try(() =>
            {
                if (!Directory.Exists(path))
                    return;
                // Recursive Directory.Delete fails on read-only files, so cleanUp clears them
                // first.
                if (cleanUp)
                    foreach (var file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                        FileSetReadable(file);
                Directory.Delete(path, true);
            }) && !Directory.Exists(path);
        }

        /// <summary>
        /// Only All searches every level; TopLevel and TwoLevels both search the top, and callers
        /// add the second level themselves.
        /// </summary>
        private static SearchOption Depth(FileRetrievementMode mode) => mode == FileRetrievementMode.All ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

        public static List<FileInfo> GetFilesFromFolder(string folder) => GetFilesFromFolder(folder, "*", FileRetrievementMode.TopLevel);

        /// <summary>
        /// The files matching the pattern, in the folder only, two levels deep or at every level.
        /// A missing folder gives an empty list.
        /// </summary>
        public static List<FileInfo> GetFilesFromFolder(string folder, string pattern, FileRetrievementMode mode)
        {
            if (!Directory.Exists(folder))
                return new List<FileInfo>();
            var root = new DirectoryInfo(folder);
            var files = root.GetFiles(pattern ?? "*", Depth(mode)).ToList();
            // TwoLevels adds the files of each direct subfolder, not deeper ones.
            if (mode == FileRetrievementMode.TwoLevels)
                foreach (var child in root.GetDirectories())
                    files.AddRange(child.GetFiles(pattern ?? "*"));
            return files;
        }

        public static string[] GetFilePathsArrayFromFolder(string folder, string pattern, FileRetrievementMode mode)
            => GetFilesFromFolder(folder, pattern, mode).Select(f => f.FullName).ToArray();

        public static IEnumerable<string> GetFilePathsFromFolder(string folder, string pattern)
            => GetFilePathsArrayFromFolder(folder, pattern, FileRetrievementMode.TopLevel);

        public static List<DirectoryInfo> GetFoldersFromFolder(string folder, FileRetrievementMode mode)
        {
            if (!Directory.Exists(folder))
                return new List<DirectoryInfo>();
            var root = new DirectoryInfo(folder);
            var folders = root.GetDirectories("*", Depth(mode)).ToList();
            if (mode == FileRetrievementMode.TwoLevels)
                folders.AddRange(folders.ToArray().SelectMany(f => f.GetDirectories()));
            return folders;
        }

        public static string[] GetFoldersNamesFromFolder(string folder, FileRetrievementMode mode)
            => GetFoldersFromFolder(folder, mode).Select(f => f.Name).ToArray();

        /// <summary>
        /// The files last written between the two dates, both included; with treatDateTimeAsDate
        /// only the dates are compared.
        /// </summary>
        public static List<FileInfo> GetFilesFilteredByDate(List<FileInfo> files, DateTime lowerDate, DateTime upperDate, bool treatDateTimeAsDate)
        {
            Func<DateTime, DateTime> cut = d => treatDateTimeAsDate ? d.Date : d;
            // Both the file time and the bounds are cut, so with treatDateTimeAsDate a file
            // written in the evening of the upper day is kept even when upperDate is that day's
            // midnight; without it, it is dropped.
            return files.Where(f => cut(f.LastWriteTime) >= cut(lowerDate) && cut(f.LastWriteTime) <= cut(upperDate)).ToList();
        }

        #endregion

        /// <summary>
        /// Any exception becomes false, so callers cannot tell a missing path from denied access.
        /// </summary>
        private static bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool SameLength(string source, string target)
        {
            // A missing target gives false; two files of equal length but different content pass.
            return File.Exists(target) && new FileInfo(source).Length == new FileInfo(target).Length;
        }

        private static void CopyTimeStamps(string source, string target)
        {
            // Creation, last write and last access times are copied one by one from the source.
            File.SetCreationTime(target, File.GetCreationTime(source));
            File.SetLastWriteTime(target, File.GetLastWriteTime(source));
            File.SetLastAccessTime(target, File.GetLastAccessTime(source));
        }
    }
}
