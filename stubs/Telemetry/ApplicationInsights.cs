using System.Diagnostics;

namespace TorvaTor.Elvero
{
    /// <summary>
    /// Stands in for the program's usage telemetry (page views sent to an online service). There
    /// is no such service here: a page view is only written to the trace listeners.
    /// </summary>
    internal static class ApplicationInsights
    {
        internal static void TrackPageView(string pageName)
        {
            Trace.WriteLine("Page view: " + pageName, "ApplicationInsights");
        }
    }
}
