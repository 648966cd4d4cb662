using Microsoft.Win32;

namespace TorvaTor.Info.Software
{
    /// <summary>
    /// Values are fixed explicitly at 0, 1 and 2; renumbering changes any stored or compared value.
    /// </summary>
    internal enum CadEditorManagerMode
    {
        Legacy = 0,
        Normal = 1,
        Newest = 2,

        // The product's operating modes, which CadEditorInfo.DefaultMode reads through the same
        // setting: a fully migrated file (Newest) runs in Classic mode.
        Classic = Newest,
        ClassicSketch = 3,
        Sketch = 4,
    }
}
