/*
 * Sends log messages to the debug output, prefixed by level and module; it ignores the time stamp
 * and does nothing on Clear.
 */
using System;
using System.Diagnostics;
using TorvaTor.Resources.Language;

namespace TorvaTor.Tools
{
	public class DebugLogger : ILoggerWriter
	{
		public Logger.VerbosityLevel MinimumVerbosityLevel => Logger.VerbosityLevel.Info;

		public string Name => "DebugLogger";

		public void Clear()
		{
		}

		public void WriteMessage(Logger.VerbosityLevel level, string message, string module, DateTime time)
		{
			// Only the five listed levels are written; any other value falls through the switch
			// and is written nowhere.
			switch (level)
			{
				case Logger.VerbosityLevel.Debug:
					// Debug lines are written only if the fixed minimum of Info does not compare
					// above Debug in the enum order.
					if (MinimumVerbosityLevel > Logger.VerbosityLevel.Debug) { break; }
					Debug.WriteLine($"[Debug] ({module}) {message}");
					break;
				case Logger.VerbosityLevel.Error:
					Debug.WriteLine($"[Error] ({module}) {message}");
					break;
				case Logger.VerbosityLevel.Exception:
					Debug.WriteLine($"[Exception] ({module}) {message}");
					break;
				case Logger.VerbosityLevel.Info:
					// With the minimum fixed at Info this test is always false, so Info messages
					// are always written.
					if (MinimumVerbosityLevel > Logger.VerbosityLevel.Info) { break; }
					Debug.WriteLine($"[Info] ({module}) {message}");
					break;
				case Logger.VerbosityLevel.Warning:
					Debug.WriteLine($"[Warning] ({module}) {message}");
					break;
			}
		}
	}
}
