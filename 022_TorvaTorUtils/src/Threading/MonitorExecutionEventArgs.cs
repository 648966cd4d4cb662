using System;

namespace TorvaTor.Utils.Threading
{
    /// <summary>
    /// Start and end of one pass of a monitor, in ticks, so a listener can measure how long it took.
    /// </summary>
    public class MonitorExecutionEventArgs : EventArgs
    {
        public MonitorExecutionEventArgs(long startTicks, long endTicks)
        {
            StartTicks = startTicks;
            EndTicks = endTicks;
        }

        public long StartTicks { get; private set; }

        public long EndTicks { get; private set; }
    }
}
