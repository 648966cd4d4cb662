/*
 * Maps a DXF file format code to the matching WW.Cad DxfVersion, and throws NotSupportedException
 * for any code without a mapping.
 */
namespace TorvaTor.Elvero.Documents
{
    using System;
    using TorvaTor.Info;
    using WW.Cad.IO;
    using WW.Cad.Model;

    public static class DxfFileFormatExtensions
    {
        /// <summary>
        /// Each listed AC code gives one version. For example, AC1009 gives Dxf12 and AC1024 gives
        /// Dxf24. AC1027 and any unlisted code throw instead of returning.
        /// </summary>
        public static DxfVersion GetDxfVersion(this DxfFileFormat dxf)
        {
            switch (dxf)
            {
                case DxfFileFormat.AC1006:
                    return DxfVersion.Dxf10;

                case DxfFileFormat.AC1009:
                    return DxfVersion.Dxf12;

                case DxfFileFormat.AC1012:
                    return DxfVersion.Dxf13;

                case DxfFileFormat.AC1014:
                    return DxfVersion.Dxf14;

                case DxfFileFormat.AC1015:
                    return DxfVersion.Dxf15;

                case DxfFileFormat.AC1018:
                    return DxfVersion.Dxf18;

                case DxfFileFormat.AC1021:
                    return DxfVersion.Dxf21;
                
                case DxfFileFormat.AC1024:
                    return DxfVersion.Dxf24;

                case DxfFileFormat.AC1027:
                    throw new NotSupportedException();

                default:
                    throw new NotSupportedException();
            }
        }
    }
}
