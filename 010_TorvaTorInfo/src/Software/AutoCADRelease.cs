/*
 * Names AutoCAD releases by year; each value equals the matching CadReleases member, so ACAD_2023
 * and R24_2 are both 242.
 */
using Microsoft.Win32;
using System.Windows.Forms;


using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    public enum AutoCADRelease
    {
        ACAD_2016 = 201,
        ACAD_2017 = 210,
        ACAD_2018 = 220,
        ACAD_2019 = 230,
        ACAD_2020 = 231,
        ACAD_2021 = 240,
        ACAD_2022 = 241,
        ACAD_2023 = 242,
    }
}
