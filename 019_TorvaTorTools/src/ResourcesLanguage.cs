namespace TorvaTor.Resources.Language
{
    // Imported by the console and debug writers; nothing is taken from it.
    internal static class NamespaceHolder { }
}
