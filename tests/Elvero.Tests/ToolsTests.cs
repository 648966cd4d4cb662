/*
 * Exercises the settings, file and logging helpers against real files under the temporary home
 * that TestEnvironment sets up. Each test writes through one helper and reads back through another
 * or through System.IO, so a passing round trip shows that both sides agree on paths and formats.
 */
using System.IO;
using System.Linq;
using System.Text;
using TorvaTor.Constants;
using TorvaTor.Tools;
using TorvaTor.Utils;
using Xunit;

namespace Elvero.Tests
{
    public class ToolsTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own empty folder and
        /// no test sees another's files.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();

        [Fact]
        public void IniValuesWrittenThroughSettingsAreReadBackByANewProvider()
        {
            SettingsProvider.User.Ini.SetValue("TESTS", "Name", "first value");
            SettingsProvider.User.Ini.SetValue(new IniValue<int>("TESTS", "Count", 0), 42);
            var userIni = FileTools.PathsCombine(FileTools.LocalSoftwareDataPath, "user.ini", false);
            // Checks that the settings write landed under the temporary home rather than in the
            // real per-user folder.
            Assert.StartsWith(TestEnvironment.Root, userIni);

            var reread = new ConfigFileProvider(userIni, Encoding.UTF8, true);
            // Section and key are given in lower case here but were written in upper case, so the
            // lookup is expected to ignore case.
            Assert.Equal("first value", reread.GetValue("tests", "name", "missing"));
            Assert.Equal(42, reread.GetValue(new IniValue<int>("TESTS", "Count", 0)));
            Assert.Equal(7, reread.GetValue("TESTS", "Absent", 7));
            // The key holds "first value", which is not an int, so the typed read is expected to
            // fall back to its default of 5.
            Assert.Equal(5, reread.GetValue(new IniValue<int>("TESTS", "Name", 5)));

            SettingsProvider.User.Ini.RemoveKeyAndValue("TESTS", "Name");
            // A fresh provider rereads the file, which shows that the removal reached the disk and
            // not just an in-memory copy.
            Assert.Equal("gone", new ConfigFileProvider(userIni, Encoding.UTF8, true).GetValue("TESTS", "Name", "gone"));
        }

        [Fact]
        public void FilesAreCopiedMovedBackedUpAndRemoved()
        {
            var source = Path.Combine(_folder, "a", "plan.dwg");
            Assert.True(FileTools.FileSetText(source, Encoding.UTF8, "drawing", true));
            var hash = source.FileGetHash(HashTypes.SHA256);
            // SHA256 gives 32 bytes, and 32 bytes written as hex are 64 characters.
            Assert.Equal(64, hash.Length);

            var copy = FileTools.PathsCombine(_folder, "b\\copy.dwg", false);
            Assert.True(FileTools.FileCopyToFile(source, copy, false, true, true));
            Assert.Equal(hash, copy.FileGetHash(HashTypes.SHA256));
            // The target exists now; with the last two flags false, the same copy is expected to
            // be refused.
            Assert.False(FileTools.FileCopyToFile(source, copy, false, false, false));
            Assert.Equal(64, FileTools.FolderGetHash(Path.Combine(_folder, "a"), HashTypes.SHA256).Length);

            Assert.True(FileTools.FileBackup(source, ".bak", false, null, true));
            Assert.True(File.Exists(source + ".bak"));
            Assert.Single(FileTools.GetFilesFromFolder(Path.Combine(_folder, "a"), "plan.dwg.bak*", FileRetrievementMode.FilesOnly));

            var moved = Path.Combine(_folder, "c", "moved.dwg");
            Assert.True(FileTools.FileMoveToFile(copy, moved, false, true, true));
            Assert.False(copy.PathExists());
            // Three files remain: a/plan.dwg, a/plan.dwg.bak and c/moved.dwg, because b/copy.dwg
            // was moved away.
            Assert.Equal(3, FileTools.GetFilesFromFolder(_folder, "*", FileRetrievementMode.AllLevels).Count);

            Assert.True(FileTools.FolderBackup(Path.Combine(_folder, "a"), ".bak", null, true));
            // The backup folder a.bak holds both files of a: the drawing and its earlier backup.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(_folder, "a.bak")).Length);

            Assert.True(moved.FileRemove());
            Assert.False(moved.PathExists());
            Assert.False(((string)null).FileRemove());
            Assert.Null("missing.txt".FileGetHash());
            Assert.True(FileTools.FolderRemove(Path.Combine(_folder, "a"), true));
            Assert.False(Path.Combine(_folder, "a").PathExists());
        }

        [Fact]
        public void LogFileWriterTakesMessagesAtAndAboveItsVerbosity()
        {
            var path = Path.Combine(_folder, "logs", "test.log");
            var writer = new LogFileWriter(Logger.VerbosityLevel.Warning, path, true);
            Logger.Add(writer);
            try
            {
                Logger.Error("an error", "Tests");
                Logger.Warning("a warning", "Tests");
                Logger.Info("some info", "Tests");
                Logger.Debug("a detail", "Tests");
            }
            finally
            {
                Logger.Remove(writer);
            }
            Logger.Error("after removal", "Tests");

            var lines = File.ReadAllLines(path);
            // Verbosity Warning keeps Error and Warning but drops Info and Debug, and the message
            // logged after Remove is not written, so exactly two lines remain.
            Assert.Equal(2, lines.Length);
            Assert.EndsWith("[Error] (Tests) an error", lines[0]);
            Assert.EndsWith("[Warning] (Tests) a warning", lines[1]);
            Assert.True(File.Exists(SettingsProvider.LogSecretFilePath));
        }
    }
}
