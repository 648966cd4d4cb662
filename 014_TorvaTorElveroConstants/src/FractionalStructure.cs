/*
 * Provides a fixed lookup table that pairs millimetre lengths with reduced inch fractions in steps
 * of 1/32, from 0 to 31/32. The struct carries no instance data, and callers use the static list
 * directly.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public struct FractionalStructure
    {
        /// <summary>
        /// Entry n holds n × 25.4 / 32, truncated to three decimals: 3/32 is 2.38125 mm, stored as
        /// 2.381. Truncation, not rounding, is why 5/32 (3.96875) reads 3.968. The 32 entries rise
        /// in order and stop short of one inch. The List is public and mutable, so a change made by
        /// any caller is shared by all.
        /// </summary>
        public static List<System.Tuple<double, string>> FractionalTable = new List<System.Tuple<double, string>>
        {
            new Tuple<double, string>(0, "0"),
            new Tuple<double, string>(0.793, "1/32"),
            new Tuple<double, string>(1.587, "1/16"),
            new Tuple<double, string>(2.381, "3/32"),
            new Tuple<double, string>(3.175, "1/8"),
            new Tuple<double, string>(3.968, "5/32"),
            new Tuple<double, string>(4.762, "3/16"),
            new Tuple<double, string>(5.556, "7/32"),
            new Tuple<double, string>(6.35, "1/4"),

            new Tuple<double, string>(7.143, "9/32"),
            new Tuple<double, string>(7.937, "5/16"),
            new Tuple<double, string>(8.731, "11/32"),
            new Tuple<double, string>(9.525, "3/8"),
            new Tuple<double, string>(10.318, "13/32"),
            new Tuple<double, string>(11.112, "7/16"),
            new Tuple<double, string>(11.906, "15/32"),
            new Tuple<double, string>(12.7, "1/2"),
            new Tuple<double, string>(13.493, "17/32"),
            new Tuple<double, string>(14.287, "9/16"),
            new Tuple<double, string>(15.081, "19/32"),
            new Tuple<double, string>(15.875, "5/8"),
            new Tuple<double, string>(16.668, "21/32"),
            new Tuple<double, string>(17.462, "11/16"),
            new Tuple<double, string>(18.256, "23/32"),
            new Tuple<double, string>(19.05, "3/4"),
            new Tuple<double, string>(19.843, "25/32"),
            new Tuple<double, string>(20.637, "13/16"),
            new Tuple<double, string>(21.431, "27/32"),
            new Tuple<double, string>(22.225, "7/8"),
            new Tuple<double, string>(23.018, "29/32"),
            new Tuple<double, string>(23.812, "15/16"),
            new Tuple<double, string>(24.606, "31/32")
        };
    }
}
