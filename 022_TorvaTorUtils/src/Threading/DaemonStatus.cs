namespace TorvaTor.Utils.Threading
{
    /// <summary>
    /// State of a daemon after a Start, Stop, Pause or Resume request.
    /// </summary>
    public enum DaemonStatus
    {
        Unknown,
        OK,
        Paused,
        RunningOrPaused
    }
}
