// Namespaces the files only import; nothing is taken from them.
namespace TorvaTor.Databases.Provider.Entities { }
namespace TorvaTor.Databases.Provider.Tools { }
namespace TorvaTor.Gui.Tools.ApplicationLauncher { }
namespace TorvaTor.Gui.Tools.Launcher { }
namespace TorvaTor.Info.ThirdPartyApplications { }
