/*
 * Pairs a date with an integer count, one row of a per-date tally.
 */
using System;

namespace TorvaTor.Cloud.API.ResourceModels.Audits
{
    public class DownloadsPerDate
    {
        public DateTime Date { get; set; }
        public int Count { get; set; }
    }
}
