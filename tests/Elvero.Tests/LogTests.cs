/*
 * Binds a log factory that writes to a file, logs two entries from different sources and checks
 * that each entry becomes its own line ending in source type, level and message.
 */
using System.IO;
using Cylato.Blog.Common.Log;
using Cylato.Blog.Common.Log.Factory;
using Xunit;

namespace Elvero.Tests
{
    public class LogTests
    {
        [Fact]
        public void FileTextLogAppendsEachLineWithTypeAndLevel()
        {
            var path = Path.Combine(TestEnvironment.NewFolder(), "logs", "test.log");
            Log.BindFactory(new FileTextLogFactory(path));
            Log.Entry(this).Message(StatusType.Warning, "first");
            // With typeof(string) as the source, the entry names that type, not the calling class.
            Log.Entry(typeof(string)).Message(StatusType.Error, "second");

            var lines = File.ReadAllLines(path);
            Assert.Equal(2, lines.Length);
            Assert.EndsWith(",Elvero.Tests.LogTests,Warning,first", lines[0]);
            Assert.EndsWith(",System.String,Error,second", lines[1]);
        }
    }
}
