/*
 * Revit releases by year; each value equals the RVT member of CadReleases with that year, e.g.
 * REVIT_2023 and RVT2023 are 22364.
 */
using Microsoft.Win32;
using System.Windows.Forms;


using TorvaTor.Tools.Lib;
using TorvaTor.Win32;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Info.Software
{
    public enum RevitRelease
    {
        REVIT_2016 = 21664,
        REVIT_2017 = 21764,
        REVIT_2018 = 21864,
        REVIT_2019 = 21964,
        REVIT_2020 = 22064,
        REVIT_2021 = 22164,
        REVIT_2022 = 22264,
        REVIT_2023 = 22364
    }
}
