/*
 * Gathers the release values of AutoCADRelease, BricscadRelease, RevitRelease and MscCADRelease
 * into one enum with the same numbers, and no value is used by two products.
 */
using Microsoft.Win32;
using System.Windows.Forms;

using System.ComponentModel;

using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    public enum CadReleases
    {
        /// <summary>
        /// Only these eight members carry a Description, the year as text: R23_1, value 231, reads
        /// 2020.
        /// </summary>
        [Description("2016")]
        R20_1 = 201,

        [Description("2017")]
        R21_0 = 210,

        [Description("2018")]
        R22_0 = 220,

        [Description("2019")]
        R23_0 = 230,

        [Description("2020")]
        R23_1 = 231,

        [Description("2021")]
        R24_0 = 240,

        [Description("2022")]
        R24_1 = 241,

        [Description("2023")]
        R24_2 = 242,

        V18x64 = 1864,

        V19x64 = 1964,

        RVT2016 = 21664,

        RVT2017 = 21764,

        RVT2018 = 21864,

        RVT2019 = 21964,

        RVT2020 = 22064,

        RVT2021 = 22164,

        RVT2022 = 22264,

        RVT2023 = 22364,

        /* MSC */
        R4 = 4,
        /// <summary>
        /// These keep MscCADRelease's names and numbers.
        /// </summary>
        R21 = 21,
        R23 = 23,
        R25 = 25,
    }
}
