namespace TorvaTor.Utils.Helpers
{
    /// <summary>
    /// Declares the namespace, which is imported but from which nothing is taken yet.
    /// </summary>
    internal static class NamespaceMarker
    {
    }
}
