/*
 * A two-valued setting; Append is zero, so default(TextureFolderMode) is Append.
 */
namespace TorvaTor.Info.Software
{
    public enum TextureFolderMode
    {
        Append = 0,
        Substitute = 1
    }
}
