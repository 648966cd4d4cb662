using System.Collections.Generic;

namespace TorvaTor.Security.License
{
    /// <summary>
    /// Legacy container of trial expiration entries keyed by their start ticks.
    /// </summary>
    public class TrialInfo : SortedList<long, ExpirationInfo>
    {
    }
}
