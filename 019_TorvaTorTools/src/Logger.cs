/*
 * Static logging hub that sends each message to a default file writer and to any extra writers
 * registered by name. Every level method goes through DispatchToWriters. That method works out a
 * module name from the call stack when none is given and raises OnMessageLogged. It then writes in
 * parallel to each writer whose MinimumVerbosityLevel admits the level, locking on that writer
 * while it writes. The static constructor adds a debug writer when a debugger is attached.
 * Otherwise it adds a console writer when the configured level is Info or lower.
 */
using System;
using TorvaTor.Utils.Extensions;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace TorvaTor.Tools
{
    public static class Logger
    {
        // Dictionary containing the additional LoggerWriters
        private static readonly Dictionary<string, ILoggerWriter> loggers = new Dictionary<string, ILoggerWriter>();

        /// <summary>
        /// Lower numbers are more severe. A writer whose minimum is Warning (2) accepts Exception,
        /// Error and Warning, but not Info or Debug.
        /// </summary>
        public enum VerbosityLevel : int
        {
            Exception = 0,
            Error = 1,
            Warning = 2,
            Info = 3,
            Debug = 4
        }

        public static string LastMessage;
        public static string LastMessageType;
        public static string LastMessageDetailed;

        public delegate void LoggerEventHandler(string module, LoggerEventArgs e);
        public static event LoggerEventHandler OnMessageLogged;

        /// <summary>
        /// Field initializers run before the static constructor body, so Default exists before the
        /// extra writers are added.
        /// </summary>
        public static readonly ILoggerWriter Default = new LogFileWriter(
            SettingsProvider.LogDetailLevel,
            SettingsProvider.LogSecretFilePath,
            SettingsProvider.LogClearOnStart);

        /// <summary>
        /// A new array is built on every access, so each dispatch works on a snapshot with Default
        /// first.
        /// </summary>
        private static ICollection<ILoggerWriter> Loggers => new[] { Default }.Concat(loggers.Values).ToArray();

        static Logger()
        {
            if (Debugger.IsAttached)
                loggers.Add("DebugLogger", new DebugLogger());
            else if ((int) SettingsProvider.LogDetailLevel <= (int) VerbosityLevel.Info)
                loggers.Add("ConsoleLogger", new ConsoleLogger());
        }

        #region Logging methods
        public static void Error(string message, string module = "") => DispatchToWriters(VerbosityLevel.Error, message, module);

        public static void Error(Exception ex, string module = "") => DispatchToWriters(VerbosityLevel.Error, $@"{ex.GetAllMessages()}{Environment.NewLine}{ex.GetStackTrace()}", module);

        public static void Warning(string message, string module = "") => DispatchToWriters(VerbosityLevel.Warning, message, module);

        public static void Info(string message, string module = "") => DispatchToWriters(VerbosityLevel.Info, message, module);

        public static void Debug(string message, string module = "") => DispatchToWriters(VerbosityLevel.Debug, message, module);
        #endregion


        internal static void DispatchToWriters(VerbosityLevel level, string message, string module = "" )
        {
            var usedModule = module;
            // Frame 3 skips GetCurrentMethodName (0), DispatchToWriters (1) and the level method
            // such as Error (2), which leaves the method that called Logger.
            if (string.IsNullOrEmpty(usedModule))
                usedModule = GetCurrentMethodName(3);

            // The event fires before any level filtering, so subscribers see every message, Debug
            // included.
            OnMessageLogged?.Invoke(usedModule, new LoggerEventArgs(level, message));

            // One timestamp is shared so that every writer records the same time for the message.
            var logTime = DateTime.Now;

            // Writers run in no fixed order. The lock keeps two concurrent dispatches from writing
            // to the same writer at once.
            Loggers.Where(logger => level <= logger.MinimumVerbosityLevel)
                .AsParallel()
                .ForAll(logger =>
                {
                    lock (logger)
                    {
                        logger.WriteMessage(level, message, usedModule, logTime);
                    }
                });
        }

        public static string GetCurrentMethodName(int stackFrameIndex = 1)
        {
            var method = new StackFrame(stackFrameIndex, false).GetMethod();
            var type = method.DeclaringType;

            // For method Run on type TorvaTor.Tools.Job in module A.dll this gives
            // "A.dll.Job.Run()", because the namespace prefix is stripped.
            return string.Format(
                "{0}.{1}.{2}()", method.Module.Name, type?.FullName?.Replace(type.Namespace + @".", ""),
                method.Name);
        }

        #region Loggers Management
        /// <summary>
        /// Default is cleared as well as the registered writers.
        /// </summary>
        public static void Clear()
        {
            foreach (var logger in Loggers)
            {
                lock (logger)
                {
                    logger.Clear();
                }
            };
        }

        // Adds a logger to Logger
        public static void Add(ILoggerWriter newLogger)
        {
            if(newLogger == null)
                throw new ArgumentNullException(nameof(newLogger));
            // Dictionary.Add throws ArgumentException when a writer with the same Name is already
            // registered.
            loggers.Add(newLogger.Name, newLogger);
        }

        // Removes a logger from LoggerList
        public static void Remove(string key)
        {
            if(string.IsNullOrWhiteSpace(key))
                throw new ArgumentNullException(nameof(key));
            if (loggers.ContainsKey(key))
            {
                // An unknown key is ignored without error.
                loggers.Remove(key);
            }
        }

        // Easily removes a logger from LoggerList if its known
        public static void Remove(ILoggerWriter logger)
        {
            if (logger == null)
                throw new ArgumentNullException(nameof(logger));
            // Removal goes by Name, so whichever writer is registered under that name is removed,
            // even if it is a different instance.
            var key = logger.Name;
            if (loggers.ContainsKey(key))
            {
                loggers.Remove(key);
            }
        }
        #endregion
    }
    /// <summary>
    /// Carries the level and message to OnMessageLogged subscribers; the module is passed to them
    /// as a separate argument.
    /// </summary>
    public class LoggerEventArgs
    {
        public Logger.VerbosityLevel Level { get; }
        public string Message { get; }

        public LoggerEventArgs(Logger.VerbosityLevel level, string message)
        {
            Level = level;
            Message = message;
        }
    }
}
