using System;
using System.IO;

namespace TorvaTor.Tools
{
    /// <summary>
    /// Appends one line a message to a log file. It never logs through Logger, since Logger
    /// builds it while its own type is initialising.
    /// </summary>
    public class LogFileWriter : ILoggerWriter
    {
        private readonly string _filePath;

        public LogFileWriter(Logger.VerbosityLevel minimumLevel, string filePath, bool clearOnStart)
        {
            MinimumVerbosityLevel = minimumLevel;
            _filePath = filePath;
            var folder = Path.GetDirectoryName(_filePath);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            if (clearOnStart)
                Clear();
        }

        public Logger.VerbosityLevel MinimumVerbosityLevel { get; }

        public string Name => "LogFileWriter";

        public void WriteMessage(Logger.VerbosityLevel level, string message, string module, DateTime time)
        {
            File.AppendAllText(_filePath, $"{time:yyyy-MM-dd HH:mm:ss.fff} [{level}] ({module}) {message}{Environment.NewLine}");
        }

        public void Clear()
        {
            File.WriteAllText(_filePath, string.Empty);
        }
    }
}
