/*
 * Fixed polling intervals as doubles, each the product written in its static property and
 * recomputed on every read; for example Seconds5 is 5000.
 */
namespace TorvaTor.Databases.Constants
{
    public struct PollingTimes
    {
        public static double Seconds5 => 5 * 1000;
        public static double Seconds10 => 10 * 1000;
        public static double Seconds30 => 30 * 1000;
        /// <summary>
        /// Minutes are built from 30-second halves: 2 * 30 * 1000 = 60000.
        /// </summary>
        public static double Minutes1 => 2 * 30 * 1000;
        public static double Minutes2 => 4 * 30 * 1000;
        public static double Minutes5 => 10 * 30 * 1000;
        public static double Minutes10 => 20 * 30 * 1000;
        public static double Minutes30 => 60 * 30 * 1000;
        public static double Hours1 => 2 * 60 * 30 * 1000;
        public static double Hours2 => 4 * 60 * 30 * 1000;
    }
}
