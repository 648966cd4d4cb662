/*
 * Writes each log message to the console as level, message and module, dropping any level that
 * compares above Info in the enum order; Clear wipes the console window.
 */
using System;
using TorvaTor.Resources.Language;

namespace TorvaTor.Tools
{
	public class ConsoleLogger : ILoggerWriter
	{
		public Logger.VerbosityLevel MinimumVerbosityLevel => Logger.VerbosityLevel.Info;

		public string Name => "ConsoleLogger";

		public void Clear()
		{
			Console.Clear();
		}

		public void WriteMessage(Logger.VerbosityLevel level, string message, string module, DateTime time)
		{
			if (level > MinimumVerbosityLevel) { return; }
			Console.WriteLine($"[{level}] {message} [{module}]");
		}
	}
}
