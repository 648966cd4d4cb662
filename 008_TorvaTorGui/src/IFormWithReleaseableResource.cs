namespace TorvaTor.Gui
{
    /// <summary>
    /// A form holding a resource (a previewed file, a viewer) that FormManager.ReleasePreviewers
    /// frees before the program closes.
    /// </summary>
    public interface IFormWithReleaseableResource
    {
        void Release();
    }
}
