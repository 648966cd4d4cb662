// Namespaces the files only import; nothing is taken from them.
namespace TorvaTor.Win32 { }
namespace TorvaTor.Tools.Lib { }
namespace TorvaTor.Tools.AssemblyClasses { }
namespace TorvaTor.Info.Software.AssemblyClasses { }
