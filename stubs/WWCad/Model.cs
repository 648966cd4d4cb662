// Stands in for Wout Ware's CadLib (WW.Cad, a commercial DWG/DXF library): the drawing model, its
// header version and the library's exception and progress types that DrawingConverter (017)
// names, plus the namespaces 017 imports.
using System;

namespace WW.Cad.Model
{
    /// <summary>
    /// The DWG/DXF format versions (AutoCAD R10 to 2010).
    /// </summary>
    public enum DxfVersion
    {
        Dxf10,
        Dxf12,
        Dxf13,
        Dxf14,
        Dxf15,
        Dxf18,
        Dxf21,
        Dxf24
    }

    public class DxfHeader
    {
        public DxfVersion AcadVersion { get; set; }
    }

    /// <summary>
    /// A drawing as read by DwgReader or DxfReader.
    /// </summary>
    public class DxfModel : IDisposable
    {
        private readonly DxfHeader _header = new DxfHeader();

        public DxfHeader Header
        {
            get { return _header; }
        }

        public void Dispose()
        {
        }
    }
}

namespace WW.Cad.Base
{
    /// <summary>
    /// A drawing the library cannot parse.
    /// </summary>
    public class DxfException : Exception
    {
    }

    public class ProgressEventArgs : EventArgs
    {
    }
}

namespace WW.Cad.Model.Entities
{
}

namespace WW.Cad.Interface
{
}

namespace WW.Cad.Drawing.GDI
{
}

namespace WW.Math
{
}
