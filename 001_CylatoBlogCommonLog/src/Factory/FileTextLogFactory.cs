/*
 * Writes log lines to a text file. The constructor picks one path and makes sure the file and its
 * folder exist. That path is either the given one, or a fixed file under the local application
 * data folder when the given one is empty or rejected. Every logger it returns then appends to
 * that shared path.
 */
namespace Cylato.Blog.Common.Log.Factory
{
    public class FileTextLogFactory : ILogFactory
    {
        private readonly string _logFilePath;

        public FileTextLogFactory(string logFilePath)
        {
            _logFilePath = logFilePath;

            if (string.IsNullOrEmpty(_logFilePath))
                _logFilePath = GetTempPath();


            // An existing file is left untouched and appended to later.
            if (!System.IO.File.Exists(_logFilePath))
            {
                try
                {
                    var dirPath = System.IO.Path.GetDirectoryName(_logFilePath);

                    if (!string.IsNullOrEmpty(dirPath) && !System.IO.Directory.Exists(dirPath))
                        System.IO.Directory.CreateDirectory(dirPath);

                    // Create returns an open stream, and closing it at once leaves an empty file
                    // with no handle held against later appends.
                    System.IO.File.Create(_logFilePath).Close();
                }
                catch (System.UnauthorizedAccessException ex)
                {
                    // Reports through whichever factory Log currently holds, then retries at the
                    // fallback path.
                    Cylato.Blog.Common.Log.Log.Entry(this)
                        .Message(StatusType.Error, string.Format("FIleTextLogFactory , {0}{1}", ex.Message, ex.StackTrace));
                    _logFilePath = GetTempPath();
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_logFilePath));

                    System.IO.File.Create(_logFilePath).Close();
                }
                catch (System.ArgumentException ex)
                {
                    Cylato.Blog.Common.Log.Log.Entry(this)
                        .Message(StatusType.Error, string.Format("FileTextLogFactory , {0}{1}", ex.Message, ex.StackTrace));
                    _logFilePath = GetTempPath();
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(_logFilePath));

                    System.IO.File.Create(_logFilePath).Close();
                }
            }
        }

        public ILog Log(System.Type type)
        {
            return new FileTextLogger(_logFilePath, type);
        }

        private static string GetTempPath()
        {
            return System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData),
                string.Format("Cylato\\logs\\Cylato.Common.Domain.log"));
        }

        private class FileTextLogger : ILog
        {
            private readonly string _logFilePath;
            private readonly string _objectType;

            public FileTextLogger(string logFilePath, System.Type type)
            {
                _logFilePath = logFilePath;
                _objectType = type != null ? type.ToString() : "Null";
            }

            public void Message(StatusType statusType, string message)
            {
                // The file is opened per message, so no handle stays open between calls. The
                // finally block closes it even if writing throws.
                var logFile = System.IO.File.AppendText(_logFilePath);

                try
                {
                    // The line holds the timestamp, then a type name such as System.String or
                    // Null, then for example Error, then the message.
                    var logMessage = string.Format("{0},{1},{2},{3}",
                        System.DateTime.Now.ToString("d/M/yyyy hh:mm:ss"),
                        _objectType,
                        statusType,
                        message);
                    logFile.WriteLine(logMessage);
                }
                finally
                {
                    logFile.Close();
                }
            }
        }
    }
}
