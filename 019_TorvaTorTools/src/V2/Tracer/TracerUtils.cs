/*
 * Appends timestamped trace lines to a per-day log file in the public application data folder,
 * only when the user ini sets TraceEnabled under USERDATA to a non-zero value. That flag is read
 * once and cached for the process, while the file name is rebuilt from today's date on every
 * write.
 */
using System;
using System.IO;

namespace TorvaTor.Tools.V2.Tracer {

    public static class TracerUtils {
        private static string Path {
            get {
                // Year, then month and day padded to two digits, so month 3 and day 5 become 03
                // and 05.
                string datetoday = DateTime.Today.Year.ToString() +
                                   DateTime.Today.Month.ToString().PadLeft(2, '0') + DateTime.Today.Day.ToString().PadLeft(2, '0');
                string name = datetoday + "_trace.log";
                return FileTools.PathsCombine(FileTools.PublicApplicationDataPath, name, false);
            }
        }

        private static bool? traceEnabled;

        private static bool TraceEnabled {
            get {
                // Read only on first use; changing the ini later has no effect until the process
                // restarts.
                if (!traceEnabled.HasValue) {
                    traceEnabled = (SettingsProvider.User.Ini.GetValue("USERDATA", "TraceEnabled", 0) != 0);
                }
                return traceEnabled.Value;
            }
        } 

        public static void WriteTrace(string text)
        {
            if (!TraceEnabled)
            {
                return;
            }
            using (StreamWriter w = File.AppendText(Path)) {
                // Milliseconds are not padded, so 7 ms prints as -7 rather than -007.
                w.WriteLine("[" + DateTime.Now.ToLongTimeString() + "-" + DateTime.Now.Millisecond + "] - " + text);
            }
        }
    }
}
