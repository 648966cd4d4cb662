/*
 * Tests each phase of Migrator on its own, then MigrateAll and the Import command, against legacy
 * SQLite files written per test through sqlite3. The static helpers are shared with
 * ConvertersOffersTests. UseNewDatabase points user.ini and the software ini at a new database and
 * folders and adds the TESTER user; ForgetDatabase removes those keys. Legacy builds a legacy file
 * from SQL, and Select runs a parameterised query. The constructor writes a legacy ini so that
 * each test only places files under PdmDB and Projects. The dictionary and projects tests run
 * migrateCurrencies first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.Converters;
using TorvaTor.Elvero.Gui;
using TorvaTor.Tools;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// The import of the legacy version's data (016's Migrator and its converters, and the main
    /// window's Import command) into a temporary SQLite database (the local database of user.ini)
    /// and projects folder. The legacy databases are SQLite files made here with sqlite3 in the
    /// legacy layout, which the OleDb stand-in reads.
    /// </summary>
    public class ConvertersTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so the folder exists before the constructor writes the legacy ini
        /// inside it.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();
        private readonly string _legacy;
        private readonly string _ini;
        private readonly string _projects;
        private readonly DataBaseProvider _provider;

        public ConvertersTests()
        {
            _provider = UseNewDatabase(_folder);
            _projects = Path.Combine(_folder, "NewProjects");

            _legacy = Path.Combine(_folder, "Legacy");
            _ini = Path.Combine(_legacy, "Elvero.ini");
            Directory.CreateDirectory(_legacy);
            // DBFolder and DBCustomersFolder both point to PdmDB, so currencies, customers,
            // projects and dictionary files all go in that one folder.
            File.WriteAllText(_ini, "[PATHS]\nDBFolder=" + Path.Combine(_legacy, "PdmDB") + "\nDBCustomersFolder=" + Path.Combine(_legacy, "PdmDB")
                + "\nDBProjectsFolder=" + Path.Combine(_legacy, "Projects") + "\n");
        }

        public void Dispose()
        {
            ForgetDatabase();
        }

        /// <summary>
        /// Makes a new SQLite database in the folder the local database of user.ini, with TESTER as
        /// the user, and the folder's Temp and NewProjects the offers' and projects' folders.
        /// </summary>
        internal static DataBaseProvider UseNewDatabase(string folder)
        {
            // Create is asserted so that a failed setup stops the test here instead of failing
            // later in the migration.
            var db = TestDatabase.New(DBTypes.LOCAL, folder);
            Assert.True(db.Create());
            // These settings must be written before LocalProvider is read, because that provider
            // is built from them.
            var ini = SettingsProvider.User.Ini;
            ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.LOCAL);
            ini.SetValue(UserIniValues.MAIN_DB_LOCATION, db.Location);
            ini.SetValue(UserIniValues.USERNAME, "TESTER");
            ini.SetValue(UserIniValues.TEMP_OFFERS_PATH, Path.Combine(folder, "Temp"));
            SettingsProvider.Software.Ini.SetValue(SoftwareIniValues.PROJECTS_PATH, Path.Combine(folder, "NewProjects"));
            var provider = DefaultProviders.LocalProvider;
            // TESTER gets a login and a new contact, so legacy rows whose owner or user is TESTER
            // resolve to an existing user.
            provider.Users.CreateNew("TESTER", "", provider.Contacts.CreateNew("Tester", "", "", "", 0).ID);
            return provider;
        }

        /// <summary>
        /// Takes back the settings that UseNewDatabase wrote.
        /// </summary>
        internal static void ForgetDatabase()
        {
            var ini = SettingsProvider.User.Ini;
            // Each loop value carries its own section and key. MAIN_DB_TYPE and the software
            // PROJECTS_PATH are removed after the loop, so every key UseNewDatabase wrote is taken
            // back.
            foreach (var value in new[] { UserIniValues.MAIN_DB_LOCATION, UserIniValues.USERNAME, UserIniValues.TEMP_OFFERS_PATH })
            {
                ini.RemoveKeyAndValue(value.Section, value.Key);
            }
            ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_TYPE.Section, UserIniValues.MAIN_DB_TYPE.Key);
            SettingsProvider.Software.Ini.RemoveKeyAndValue(SoftwareIniValues.PROJECTS_PATH.Section, SoftwareIniValues.PROJECTS_PATH.Key);
        }

        /// <summary>
        /// Makes the SQLite file with the statements (sqlite3 reads them).
        /// </summary>
        internal static void Legacy(string file, string sql)
        {
            // sqlite3 cannot create a file in a folder that does not exist, so the folder is made
            // first.
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The path is quoted so folders with spaces reach sqlite3 as one argument.
            var start = new ProcessStartInfo("sqlite3", "\"" + file + "\"")
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardError = true
            };
            using (var sqlite = Process.Start(start))
            {
                sqlite.StandardInput.Write(sql);
                // Closing the input ends sqlite3's script, so it exits after running all the
                // statements.
                sqlite.StandardInput.Close();
                // Standard error is read to the end before waiting; waiting first could hang if
                // sqlite3 filled the error pipe.
                string errors = sqlite.StandardError.ReadToEnd();
                sqlite.WaitForExit();
                // Any error text fails the test even with exit code 0, and that text becomes the
                // failure message.
                Assert.True(sqlite.ExitCode == 0 && errors.Length == 0, errors);
            }
        }

        internal static DataTable Select(DataBaseProvider provider, string sql, params object[] values)
        {
            var command = provider.CreateCommand(sql);
            for (int i = 0; i < values.Length; i++)
            {
                // Parameters are named @p0, @p1… by position. A long is bound as Int64 and
                // everything else as a string.
                provider.CreateAndAddParameter(command, "@p" + i, values[i] is long ? DbType.Int64 : DbType.String, values[i]);
            }
            return provider.RealDBProvider.ExecuteSelectionCommand(command);
        }

        private void LegacyCurrencies()
        {
            // EUR is the default (-1) at rate 1.0. GBP has a null name, and the checks below
            // expect it to be skipped.
            Legacy(Path.Combine(_legacy, "PdmDB", "Currencies.mdb"),
                "CREATE TABLE tbl_Currencies (CodCurrency TEXT, Currency TEXT, ChangeValue DOUBLE, [Default] BOOLEAN);"
                + "INSERT INTO tbl_Currencies VALUES ('USD', 'US Dollar', 1.1, 0), ('EUR', 'Euro', 1.0, -1), ('GBP', NULL, 0.9, 0);");
        }

        [Fact]
        public void CurrenciesPhaseImportsTheCurrenciesWithTheDefaultAtRateOne()
        {
            LegacyCurrencies();

            Assert.True(new Migrator(_provider, _ini).migrateCurrencies());

            var currencies = _provider.Currencies.GetAllCurrencies();
            // Only EUR and USD are expected, ordered here so the import order does not matter.
            Assert.Equal(new[] { "EUR", "USD" }, currencies.Select(c => c.CodeCurrency).OrderBy(c => c));
            Assert.Equal(1.1, _provider.Currencies.GetCurrencyByCode("USD").ChangeValue);
            Assert.Equal("EUR", _provider.Currencies.GetDefaultCurrency().CodeCurrency);
        }

        [Fact]
        public void LanguagesPhaseImportsTheUsersLanguagesWithTheirNames()
        {
            // 'it' is a standard language and 'U-07' a user language. Of its two translations,
            // only the one with a known app language ('it') should be kept; 'xx' is not.
            Legacy(Path.Combine(_legacy, "Profile.mdb"),
                "CREATE TABLE tbl_Languages (CodeLanguage TEXT, Language TEXT);"
                + "INSERT INTO tbl_Languages VALUES ('it', 'Italiano'), ('U-07', 'Klingon');"
                + "CREATE TABLE tbl_Languages_Descriptions (CodeLanguage TEXT, CodeLanguageApp TEXT, LanguageDescription TEXT);"
                + "INSERT INTO tbl_Languages_Descriptions VALUES ('U-07', 'it', 'Klingoniano'), ('U-07', 'xx', 'none');");

            Assert.True(new Migrator(_provider, _ini).migrateUserLanguages());

            var klingon = _provider.Languages.GetRowByDescription("Klingon");
            Assert.True(klingon.IsUserLanguage);
            // The standard language's description is not expected to be imported.
            Assert.Null(_provider.Languages.GetRowByDescription("Italiano"));
            var names = Select(_provider, "SELECT \"LanguageDescr\" FROM \"com_languages_translation\" WHERE \"IDLanguageRoot\" = @p0", klingon.ID);
            Assert.Equal(new[] { "Klingoniano" }, names.Rows.Cast<DataRow>().Select(r => r[0].ToString()));
        }

        [Fact]
        public void UsersPhaseMakesALoginAndContactForEachUserWithTheLevelOfItsPrivileges()
        {
            // Privileges map Administrators to 10, Supervisor to 5, and null to 1. The row with a
            // null ID is skipped, so the count of 4 is three imported users plus TESTER.
            Legacy(Path.Combine(_legacy, "UAMDB.mdb"),
                "CREATE TABLE Users (ID TEXT, PWD TEXT, Privileges TEXT);"
                + "INSERT INTO Users VALUES ('admin', 'a1', 'Administrators'), ('mario', 'm1', 'Supervisor'), ('luca', NULL, NULL), (NULL, 'x', 'admin');");

            Assert.True(new Migrator(_provider, _ini).migrateUsers());

            Assert.Equal(10, _provider.Users.GetRowByLoginName("admin").AccessLevel);
            Assert.Equal(5, _provider.Users.GetRowByLoginName("mario").AccessLevel);
            var luca = _provider.Users.GetRowByLoginName("luca");
            Assert.Equal(1, luca.AccessLevel);
            // A user with no other data still gets a contact, named after its login.
            Assert.Equal("luca", _provider.Contacts.GetRowById(luca.IdContact).NameContact);
            Assert.Equal(4, _provider.Users.GetAllRows().Rows.Count);
        }

        [Fact]
        public void CustomersPhaseMakesTheCompanyItsLocationAndTheReferenceContact()
        {
            // The second customer has an empty corporate name and is not expected to be imported.
            // The supplier link to unknown code ZZZ must not make the phase fail.
            Legacy(Path.Combine(_legacy, "PdmDB", "Customers.mdb"),
                "CREATE TABLE tbl_Customers (IDCustomer INTEGER, CorporateName1 TEXT, CorporateName2 TEXT, Reference TEXT, FiscalCode TEXT,"
                + " VAT TEXT, Address TEXT, ZipCode TEXT, City TEXT, State TEXT, ReferenceEmail TEXT, CustomerCode TEXT, Disc1 DOUBLE, Disc2 DOUBLE);"
                + "INSERT INTO tbl_Customers VALUES (1, 'Hotel Aurora', 'Aurora Milano', 'Anna Rossi', 'FC1', 'IT01', 'Via Roma 1', '20100',"
                + " 'Milano', 'Italy', 'anna@example.com', 'C001', 5, 2.5), (2, '', '', 'Nobody', '', '', '', '', '', '', '', 'C002', 0, 0);"
                + "CREATE TABLE tbl_Customer_Suppliers (IDCustomer INTEGER, SupplierCode TEXT, CorporateName1 TEXT);"
                + "INSERT INTO tbl_Customer_Suppliers VALUES (1, 'ZZZ', 'Unknown brand');");

            Assert.True(new Migrator(_provider, _ini).migrateCustomers());

            var company = _provider.Companies.GetCompanyByCorporateName("Hotel Aurora");
            var location = company.DefaultLocation;
            // CustomerCode becomes the location's ERP code, CorporateName2 its name, and Disc1 and
            // Disc2 its final discounts.
            Assert.Equal("C001", location.LocationErpCode);
            Assert.Equal("Aurora Milano", location.CorporateName1);
            Assert.Equal("Milano", location.City);
            Assert.Equal(5, location.FinalDiscount1);
            Assert.Equal(2.5, location.FinalDiscount2);
            // The customer's Reference becomes the single contact of the location, with the
            // customer's email.
            var anna = _provider.Companies.GetAssociatedContactsForALocation(location.ID).Single();
            Assert.Equal("Anna Rossi", anna.NameContact);
            Assert.Equal("anna@example.com", anna.EmailContact);
            Assert.Null(_provider.Companies.GetRowByCompanyInternalMscCode("C002"));
        }

        [Fact]
        public void CustomersPhaseGivesANewLocationOfAKnownCompanyItsDiscountsAndContact()
        {
            // Two customers with the same CorporateName1 but different CorporateName2 and codes
            // are expected to become one company with two locations.
            Legacy(Path.Combine(_legacy, "PdmDB", "Customers.mdb"),
                "CREATE TABLE tbl_Customers (IDCustomer INTEGER, CorporateName1 TEXT, CorporateName2 TEXT, Reference TEXT, CustomerCode TEXT,"
                + " Disc1 DOUBLE, Disc2 DOUBLE);"
                + "INSERT INTO tbl_Customers VALUES (1, 'Hotel Aurora', 'Aurora Milano', 'Anna Rossi', 'C001', 5, 2.5),"
                + " (2, 'Hotel Aurora', 'Aurora Roma', 'Marco Bianchi', 'C003', 7, 1);"
                + "CREATE TABLE tbl_Customer_Suppliers (IDCustomer INTEGER, SupplierCode TEXT);");

            Assert.True(new Migrator(_provider, _ini).migrateCustomers());

            var roma = _provider.Companies.GetLocationByErpCode("C003");
            Assert.Equal(_provider.Companies.GetCompanyByCorporateName("Hotel Aurora").ID, roma.IdCompany);
            Assert.Equal(7, roma.FinalDiscount1);
            Assert.Equal("Marco Bianchi", _provider.Companies.GetAssociatedContactsForALocation(roma.ID).Single().NameContact);
        }

        [Fact]
        public void DictionaryPhaseImportsServicesTermsOfSaleValuesDefaultsAndLabels()
        {
            // Currencies are migrated first, so the USD code used by the services below already
            // exists.
            LegacyCurrencies();
            new Migrator(_provider, _ini).migrateCurrencies();
            // Each description column carries a language suffix. Subcategory 3 is used by
            // additional services and 7 by values and defaults, and the checks expect them filed
            // under those two dictionary categories.
            Legacy(Path.Combine(_legacy, "PdmDB", "UserProfiles.mdb"),
                "CREATE TABLE tbl_dict_subcategories (IDSubCategory INTEGER, IDCategory INTEGER, [Description-GB__] TEXT, [Description-I___] TEXT);"
                + "INSERT INTO tbl_dict_subcategories VALUES (3, 9, 'Transport', 'Trasporto'), (7, 8, 'Payment', 'Pagamento');"
                + "CREATE TABLE tbl_dict_additional_Services (IDSubCategory INTEGER, Formula TEXT, Increase DOUBLE, Currency TEXT, Addon INTEGER);"
                + "INSERT INTO tbl_dict_additional_Services VALUES (3, '', 10, 'USD', 0), (3, 'x', 1, 'USD', 1);"
                + "CREATE TABLE tbl_dict_values (IDCategory INTEGER, IDSubCategory INTEGER, IDValue INTEGER, [Description-GB__] TEXT, [Description-I___] TEXT);"
                + "INSERT INTO tbl_dict_values VALUES (8, 7, 70, '30 days', '30 giorni');"
                + "CREATE TABLE tbl_dict_defaults (CodUser TEXT, CodLanguage TEXT, IDSubCategory INTEGER, IDValue INTEGER);"
                + "INSERT INTO tbl_dict_defaults VALUES ('TESTER', 'it', 7, 70);"
                + "CREATE TABLE Tbl_Dict_Products_Additional_Services_Defaults ([Index] INTEGER, Serv_Label TEXT, Serv_Cost DOUBLE,"
                + " Serv_CostCurrency TEXT, Serv_SellPrice DOUBLE, Serv_SellCurrency TEXT, Separate BOOLEAN, Type INTEGER, Hide BOOLEAN);"
                + "INSERT INTO Tbl_Dict_Products_Additional_Services_Defaults VALUES (2, 'Assembly', 40, 'EUR', 60, 'EUR', -1, 7, 0);");

            Assert.True(new Migrator(_provider, _ini).migrateDictionary());

            var service = Select(_provider, "SELECT * FROM \"Dict_AdditionalServices\"").Rows.Cast<DataRow>().Single();
            // Of the two service rows for subcategory 3, the test expects exactly one, with
            // Formula "0".
            Assert.Equal("0", service["Formula"]);
            Assert.Equal("USD", service["CurrencyCode"]);
            var names = _provider.Dict.SubCategories.GetAllEntitiesForACode(service["SubCategoryCode"].ToString());
            // Both language descriptions of the subcategory are kept, each tagged with the
            // additional services category.
            Assert.Equal(new[] { "Transport", "Trasporto" }, names.Select(n => n.Description).OrderBy(n => n));
            Assert.All(names, n => Assert.Equal(DictCategories.DictAdditionalServices, n.CategoryCode));

            // Ordered by language code, so the English value comes before the Italian one.
            var values = Select(_provider, "SELECT * FROM \"Dict_Values\" ORDER BY \"Language_Code\"").Rows.Cast<DataRow>().ToList();
            Assert.Equal(new[] { "30 days", "30 giorni" }, values.Select(v => v["Value"].ToString()));
            var terms = _provider.Dict.SubCategories.GetAllEntitiesForACode(values[0]["SubCategoryCode"].ToString());
            Assert.Equal(new[] { "Pagamento", "Payment" }, terms.Select(t => t.Description).OrderBy(t => t));
            Assert.All(terms, t => Assert.Equal(DictCategories.DictTermOfSales, t.CategoryCode));
            var defaults = Select(_provider, "SELECT * FROM \"Dict_Defaults\"").Rows.Cast<DataRow>().Single();
            Assert.Equal("TESTER", defaults["UserCode"]);
            // The legacy default is for language 'it', so it is expected to point at the second,
            // Italian value.
            Assert.Equal(values[1]["IDValue"].ToString(), defaults["ID_Value"].ToString());

            // The label keeps its legacy Index as its key. Separate -1 reads as true and Type 7 as
            // PromptUser.
            var label = _provider.Dict.AdditionalServiceLabels.GetRowByKey(2);
            Assert.Equal("Assembly", label.Label);
            Assert.Equal(60, label.Sell);
            Assert.True(label.Separate);
            Assert.Equal(OfferAdditionalServiceType.PromptUser, label.Type);
        }

        private void LegacyProject()
        {
            // P001 appears twice. The copy marked Deleted -1 must be ignored, or its title would
            // replace 'Kitchen'. Document KITCHEN has revisions 0 and 1.
            Legacy(Path.Combine(_legacy, "PdmDB", "Projects.mdb"),
                "CREATE TABLE tbl_Projects (ProjectCode TEXT, CreationDate TEXT, Title TEXT, Description TEXT, Author TEXT, CorporateName1 TEXT,"
                + " CorporateName2 TEXT, Reference TEXT, CustomerCode TEXT, Language TEXT, ExtimatedValue DOUBLE, Owner TEXT, Deleted INTEGER);"
                + "INSERT INTO tbl_Projects VALUES ('P001', '2010-03-01', 'Kitchen', 'New kitchen', 'Ann', 'Hotel Aurora', '', 'Anna Rossi', 'C001',"
                + " 'Italian', 1500, 'TESTER', 0), ('P001', '2010-03-01', 'Deleted copy', '', '', 'Other', '', '', '', '', 0, '', -1);"
                + "CREATE TABLE tbl_Owners (ProjectCode TEXT, Owner TEXT, Deleted INTEGER);"
                + "INSERT INTO tbl_Owners VALUES ('P001', 'TESTER', 0);"
                + "CREATE TABLE tbl_ProjectDocuments (ProjectCode TEXT, DocName TEXT, Revision TEXT, Owner TEXT, Deleted INTEGER, CreationDate1 TEXT,"
                + " DocumentType1 INTEGER, Title1 TEXT, DocumentFile1 TEXT, RevisionDescription1 TEXT, DocumentType2 INTEGER);"
                + "INSERT INTO tbl_ProjectDocuments VALUES ('P001', 'KITCHEN', '0', 'tester', 0, '2010-03-01', 2, 'Layout', 'k.dwg', 'first', 0),"
                + " ('P001', 'KITCHEN', '1', 'tester', 0, '2010-04-01', 2, 'Layout', 'k.dwg', 'second', 0);");
            string folder = Path.Combine(_legacy, "Projects", "P001");
            Directory.CreateDirectory(folder);
            // Legacy revision files are named owner-project-document-revision; notes.pdf and
            // old.bak are extra files in the project folder.
            File.WriteAllText(Path.Combine(folder, "tester-P001-KITCHEN-0.dwg"), "revision 0");
            File.WriteAllText(Path.Combine(folder, "tester-P001-KITCHEN-1.dwg"), "revision 1");
            File.WriteAllText(Path.Combine(folder, "notes.pdf"), "notes");
            File.WriteAllText(Path.Combine(folder, "old.bak"), "backup");
        }

        [Fact]
        public void ProjectsPhaseMakesTheProjectItsPlantItsDocumentsAndCopiesTheirFiles()
        {
            LegacyCurrencies();
            new Migrator(_provider, _ini).migrateCurrencies();
            LegacyProject();

            Assert.True(new Migrator(_provider, _ini).migrateProjects());

            var project = _provider.Projects.GetRowByCode("P001");
            Assert.Equal("Kitchen", project.Title);
            Assert.Equal(new DateTime(2010, 3, 1), project.DateCreation.SystemValue);
            // The end date is expected one year after the creation date.
            Assert.Equal(new DateTime(2011, 3, 1), project.DateEnd.SystemValue);
            Assert.Equal(_provider.Users.GetRowByLoginName("TESTER").ID, project.IdUserOwner);
            Assert.Equal("Hotel Aurora", _provider.Companies.GetRowById(project.IdCompany).CorporateName1);
            Assert.Equal("Anna Rossi", _provider.Contacts.GetRowById(project.IdCustomer).NameContact);
            Assert.Equal("it", _provider.Languages.GetRowById(project.IdLanguage).CodeLanguage);
            Assert.Equal((int)PlantDocumentState.NA, project.State);

            var plant = _provider.Projects.GetAllPlantsForAProject(project.ID).Single();
            // The plant takes the legacy DocName, and its documents are named <DocName>.dwg.
            Assert.Equal("KITCHEN", plant.PlantCode);
            var documents = _provider.Projects.GetAllDocumentsForAPlant(plant.ID, true).OrderBy(d => d.DocumentRevision).ToList();
            Assert.Equal(new[] { 0, 1 }, documents.Select(d => d.DocumentRevision));
            Assert.All(documents, d => Assert.Equal("KITCHEN.dwg", d.DocumentFileName));
            Assert.All(documents, d => Assert.Equal(_provider.DocumentType.GetIdOfDrawingType(), d.IdDocumentType));

            string plantFolder = Path.Combine(_projects, "P001", "KITCHEN");
            // The latest revision's file goes in the plant folder and older ones under
            // .revs\<revision>. The extra pdf is copied and the .bak file is not.
            Assert.Equal("revision 1", File.ReadAllText(Path.Combine(plantFolder, "KITCHEN.dwg")));
            Assert.Equal("revision 0", File.ReadAllText(Path.Combine(plantFolder, ".revs", "0", "KITCHEN.dwg")));
            Assert.Equal("notes", File.ReadAllText(Path.Combine(plantFolder, "notes.pdf")));
            Assert.False(File.Exists(Path.Combine(plantFolder, "old.bak")));
        }

        [Fact]
        public void ProjectsPhaseReadsTheOwnersOfAnOwnersTableWithoutDeletedColumn()
        {
            // The owners table has no Deleted column, which the phase must tolerate.
            Legacy(Path.Combine(_legacy, "PdmDB", "Projects.mdb"),
                "CREATE TABLE tbl_Projects (ProjectCode TEXT, Title TEXT, Owner TEXT, Deleted INTEGER);"
                + "INSERT INTO tbl_Projects VALUES ('P002', 'Bar', 'TESTER', 0);"
                + "CREATE TABLE tbl_Owners (ProjectCode TEXT, Owner TEXT);"
                + "INSERT INTO tbl_Owners VALUES ('P002', 'mario');"
                + "CREATE TABLE tbl_ProjectDocuments (ProjectCode TEXT, DocName TEXT, Revision TEXT);");
            Directory.CreateDirectory(Path.Combine(_legacy, "Projects", "P002"));
            // mario must exist before the phase runs so the owner name resolves to a user.
            var mario = _provider.Users.CreateNew("mario", "", _provider.Contacts.CreateNew("Mario", "", "", "", 0).ID);

            Assert.True(new Migrator(_provider, _ini).migrateProjects());

            var project = _provider.Projects.GetRowByCode("P002");
            Assert.Equal("Bar", project.Title);
            Assert.NotNull(_provider.UserOwnage.GetRowByKey(project.ID, mario.ID, UsersOwnageItemType.Project));
        }

        [Fact]
        public void MigrateAllReportsThePhasesInTheirOrderAndMissingLegacyFilesWithoutThrowing()
        {
            // Only the currencies file and an empty Projects folder exist, so most phases find
            // nothing.
            LegacyCurrencies();
            Directory.CreateDirectory(Path.Combine(_legacy, "Projects"));
            var migrator = new Migrator(_provider, _ini);
            var phases = new List<string>();
            var warnings = new List<string>();
            var overall = new List<int>();
            migrator.PhaseChanged += (sender, e) => phases.Add(e.Description);
            migrator.DescriptionUpdated += (sender, e) =>
            {
                if (e.SeverityLevel == DescriptionUpdatedEventArgs.Severity.Warning)
                    warnings.Add(e.Description);
            };
            migrator.OverallProgressChanged += (sender, e) => overall.Add(e.Percentage);

            // Returns false because phases lack their files, yet the call does not throw.
            Assert.False(migrator.MigrateAll(false));

            // Phases run in this order, which differs from the numbers in their descriptions.
            Assert.Equal(new[] { "Starting conversion...", "Phase 2 of 7: Currencies Conversion", "Phase 3 of 7: User Languages Conversion",
                "Phase 1 of 7: Users Conversion", "Phase 5 of 7: Customers Conversion", "Phase 6 of 7: Brands Conversion",
                "Phase 4 of 7: Dictionary Conversion", "Phase 7 of 7: Projects Conversion" }, phases);
            Assert.Contains("UAMDB not found, no user conversion", warnings);
            Assert.Contains("Profile not found, no user language conversion", warnings);
            Assert.Contains("Suppliers DB not found, no brands conversion", warnings);
            Assert.Contains("Dictionary DB not found, no Dictionary conversion", warnings);
            // Only the first three progress values are checked.
            Assert.Equal(new[] { 0, 10, 100 }, overall.Take(3));
            // Currencies are still imported although other phases failed.
            Assert.NotNull(_provider.Currencies.GetCurrencyByCode("EUR"));
        }

        [Fact]
        public void ImportCommandRunsTheMigrationFromTheLegacyIniAndKeepsItsWindowOpenMeanwhile()
        {
            LegacyCurrencies();
            LegacyProject();
            // The legacy ini path is global, so it is saved here and restored in finally.
            string before = SettingsProvider.LegacyConfigurationUserFile;
            SettingsProvider.LegacyConfigurationUserFile = _ini;
            var refused = new List<bool>();
            // On the first Migrator log message while the progress window is open, this tries to
            // close it and records whether it is still visible. The count check makes it act only
            // once.
            Logger.LoggerEventHandler tryToClose = (module, e) =>
            {
                var window = Application.OpenForms.OfType<frm_ProgressWithLogger>().FirstOrDefault();
                if (window != null && refused.Count == 0 && module == "Migrator")
                {
                    window.Close();
                    refused.Add(window.Visible);
                }
            };
            Logger.OnMessageLogged += tryToClose;
            try
            {
                string told = null;
                string outcome;
                // Run gets no owner window and a callback that records the text shown to the user.
                bool done = Elvero.Import.Run(null, (owner, text, ok) => told = text, out outcome);

                // Phases without legacy files make the result false, while currencies and the
                // project are still imported.
                Assert.False(done);
                Assert.Equal(outcome, told);
                Assert.Equal(new[] { true }, refused);
                // The progress window is closed once the import ends.
                Assert.Empty(Application.OpenForms.OfType<frm_ProgressWithLogger>());
                Assert.NotNull(_provider.Currencies.GetDefaultCurrency());
                Assert.NotNull(_provider.Projects.GetRowByCode("P001"));
            }
            finally
            {
                Logger.OnMessageLogged -= tryToClose;
                SettingsProvider.LegacyConfigurationUserFile = before;
            }
        }
    }
}
