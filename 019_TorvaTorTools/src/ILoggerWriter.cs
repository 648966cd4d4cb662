/*
 * Contract for one log output target: its minimum verbosity, its name, writing one timestamped
 * message from a module, and clearing its output.
 */
using System;
using TorvaTor.Tools.V2.Tracer;

namespace TorvaTor.Tools {
    public interface ILoggerWriter {
        Logger.VerbosityLevel MinimumVerbosityLevel { get; }
        string Name { get; }
        void WriteMessage (Logger.VerbosityLevel level,string message,string module,DateTime time);
        void Clear ();
    }
}
