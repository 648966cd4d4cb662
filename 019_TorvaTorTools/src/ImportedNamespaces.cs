// Namespaces the files only import; nothing is taken from them.
namespace TorvaTor.Resources.Language { }
