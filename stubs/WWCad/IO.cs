// Stands in for Wout Ware's CadLib (WW.Cad, a commercial DWG/DXF library that no registry serves):
// the readers and the writer DrawingConverter (017) calls. There is no DWG or DXF parser here, so
// reading a drawing fails with NotSupportedException and nothing is written; reading a drawing's
// version from its header is 017's own code and needs none of this.
using System;
using System.IO;
using WW.Cad.Base;
using WW.Cad.Model;

namespace WW.Cad.IO
{
    /// <summary>
    /// Reads a DWG drawing from a stream.
    /// </summary>
    public class DwgReader : IDisposable
    {
        public DwgReader(Stream stream)
        {
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public DxfModel Read()
        {
            throw new NotSupportedException("No DWG reader is available: WW.Cad is not installed.");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Reads a DXF drawing from a stream.
    /// </summary>
    public class DxfReader : IDisposable
    {
        public DxfReader(Stream stream)
        {
        }

        public event EventHandler<ProgressEventArgs> Progress;

        public DxfModel Read()
        {
            throw new NotSupportedException("No DXF reader is available: WW.Cad is not installed.");
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Writes a drawing model as DWG to a stream.
    /// </summary>
    public class DwgWriter
    {
        public DwgWriter(Stream stream, DxfModel model)
        {
        }

        public bool AutoCloseStream { get; set; }

        public void Write(bool closeStream)
        {
            throw new NotSupportedException("No DWG writer is available: WW.Cad is not installed.");
        }
    }
}
