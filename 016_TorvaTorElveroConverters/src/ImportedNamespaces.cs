// Namespaces the files only import; nothing is taken from them.
namespace TorvaTor.Database.Constants { }
namespace TorvaTor.Databases.Provider.Offer.DBProviders { }
namespace TorvaTor.Documents.Parser { }
namespace TorvaTor.Elvero.Constants.Fnd { }
namespace TorvaTor.Tools.DataBase { }
