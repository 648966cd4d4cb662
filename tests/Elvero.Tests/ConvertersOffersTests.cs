/*
 * Runs the brands phase of Migrator and the OfferConverter against legacy SQLite files built
 * inside each test, then checks what lands in the new database and in the offer file. It also
 * round-trips a connection record through GeneralConnection and copies a supplier's table from its
 * template. The constructor gives each test instance its own folder and database through
 * ConvertersTests.UseNewDatabase, and Dispose removes the ini keys that call wrote. Select queries
 * this instance's provider with positional @p0, @p1… parameters.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using TorvaTor.Databases.Constants.ConnectionFieldsUtility;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Brands.Entities;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Converters;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// The suppliers' catalogues (the brands phase: SuppliersMigration, ProductsConverter and the
    /// supplier manager) and the offers (OfferConverter and OfferProvider) of the legacy version,
    /// into a temporary SQLite database (the local database of user.ini) and projects folder.
    /// </summary>
    public class ConvertersOffersTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so the folder exists before the constructor body uses it for the
        /// database and the paths.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();
        private readonly string _legacy;
        /// <summary>
        /// Matches the projects path that UseNewDatabase writes to the software ini
        /// (folder\NewProjects), which is where converted offer files are expected.
        /// </summary>
        private readonly string _projects;
        private readonly DataBaseProvider _provider;

        public ConvertersOffersTests()
        {
            // Must run first: it writes the user.ini settings and only then takes the local
            // provider that the rest of the test uses.
            _provider = ConvertersTests.UseNewDatabase(_folder);
            _projects = Path.Combine(_folder, "NewProjects");
            _legacy = Path.Combine(_folder, "Legacy");
        }

        public void Dispose()
        {
            // Removes the ini keys only; the database file and legacy files stay in the temporary
            // folder.
            ConvertersTests.ForgetDatabase();
        }

        private DataTable Select(string sql, params object[] values)
        {
            // A long value is bound as Int64 and anything else as a string, so numeric ids must be
            // passed as long.
            return ConvertersTests.Select(_provider, sql, values);
        }

        [Fact]
        public void BrandsPhaseConvertsASuppliersCatalogueIntoItsOwnTables()
        {
            // The ini holds only an empty PATHS section; the catalogue files are placed under
            // Brands\DB beside it.
            string ini = Path.Combine(_legacy, "Elvero.ini");
            string db = Path.Combine(_legacy, "Brands", "DB");
            Directory.CreateDirectory(_legacy);
            File.WriteAllText(ini, "[PATHS]\n");
            // One supplier, U01, whose PlateLang 'GB__' is expected to become the supplier's
            // default language "en".
            ConvertersTests.Legacy(Path.Combine(db, "suppliers.mc"),
                "CREATE TABLE tbl_Suppliers (SupplierCode TEXT, CorporateName1 TEXT, PlateLang TEXT);"
                + "INSERT INTO tbl_Suppliers VALUES ('U01', 'Acme Kitchens', 'GB__');");
            // The technical catalogue is named after the supplier code. It has two products, one
            // accessory link from SINK1 to TAP1 (order 3, Required -1, hide 0, quantity 2) and one
            // hot-water connection row for SINK1.
            ConvertersTests.Legacy(Path.Combine(db, "Tec-U01.mc"),
                "CREATE TABLE tbl_Products (Code TEXT, DWG TEXT, Model TEXT, Lev1 TEXT, Lev2 TEXT, Lev3 TEXT, Lev4 TEXT, Width DOUBLE,"
                + " Supplier TEXT, Producer TEXT);"
                + "INSERT INTO tbl_Products VALUES ('SINK1', 'sink.dwg', 'Sink 120', 'A', 'A1', 'A11', 'A111', 1200, 'Acme', 'Acme'),"
                + " ('TAP1', 'tap.dwg', 'Tap', 'A', 'A1', 'A11', 'A112', 50, 'Acme', 'Acme');"
                + "CREATE TABLE Tbl_Accessories (ProductCode TEXT, ProductDWG TEXT, AccessoryCode TEXT, AccessoryDWG TEXT, Accessory_Order INTEGER,"
                + " Required BOOLEAN, DefaultQty DOUBLE, hide BOOLEAN);"
                + "INSERT INTO Tbl_Accessories VALUES ('SINK1', 'sink.dwg', 'TAP1', 'tap.dwg', 3, -1, 2, 0);"
                + "CREATE TABLE Tbl_Connections (ProductCode TEXT, Type TEXT, X DOUBLE, Y DOUBLE, Height DOUBLE, Conn1 TEXT, Conn2 TEXT, Conn3 TEXT,"
                + " Conn4 TEXT, Conn5 TEXT, Conn6 TEXT, Conn7 TEXT, Conn8 TEXT, Conn9 TEXT);"
                + "INSERT INTO Tbl_Connections VALUES ('SINK1', 'HW', 100, 200, 600, '', '1/2', '60', '3', '', '', '', '', 'B');");
            // Descriptions in the plate language. There is one description per level code, one
            // attachment and one product description, all keyed by product code and DWG.
            ConvertersTests.Legacy(Path.Combine(db, "U01-GB__.mc"),
                "CREATE TABLE Tbl_Lev1_Descr (Code_Lev1 TEXT, Description TEXT);"
                + "INSERT INTO Tbl_Lev1_Descr VALUES ('A', 'Washing');"
                + "CREATE TABLE Tbl_Lev2_Descr (Code_Lev1 TEXT, Code_Lev2 TEXT, Description TEXT);"
                + "INSERT INTO Tbl_Lev2_Descr VALUES ('A', 'A1', 'Sinks');"
                + "CREATE TABLE Tbl_Lev3_Descr (Code_Lev1 TEXT, Code_Lev2 TEXT, Code_Lev3 TEXT, Description TEXT);"
                + "INSERT INTO Tbl_Lev3_Descr VALUES ('A', 'A1', 'A11', 'Steel sinks');"
                + "CREATE TABLE Tbl_Lev4_Descr (Code_Lev1 TEXT, Code_Lev2 TEXT, Code_Lev3 TEXT, Code_Lev4 TEXT, Description TEXT);"
                + "INSERT INTO Tbl_Lev4_Descr VALUES ('A', 'A1', 'A11', 'A111', 'One bowl'), ('A', 'A1', 'A11', 'A112', 'Taps');"
                + "CREATE TABLE tbl_Attachments (ProductCode TEXT, ProductDWG TEXT, CodTipologia TEXT, Filename TEXT);"
                + "INSERT INTO tbl_Attachments VALUES ('SINK1', 'sink.dwg', '', 'sink.pdf');"
                + "CREATE TABLE Tbl_Products_Descr (ProductCode TEXT, ProductDWG TEXT, ShortDescription TEXT, LongDescription TEXT);"
                + "INSERT INTO Tbl_Products_Descr VALUES ('SINK1', 'sink.dwg', 'Sink', 'Steel sink, one bowl');");
            // The price list name comes after the hyphen in the file name. The 'NONE' row matches
            // no product, and the single-row check below expects it to be dropped.
            ConvertersTests.Legacy(Path.Combine(db, "U01-LIST2021.mc"),
                "CREATE TABLE Tbl_PriceList (ProductCode TEXT, Price DOUBLE, ProductPromotionalPrice DOUBLE, ValidityPromotion TEXT);"
                + "INSERT INTO Tbl_PriceList VALUES ('SINK1', 250, 199, '2021-12-31'), ('NONE', 1, 1, '');");

            // Returns true when the phase succeeds.
            Assert.True(new Migrator(_provider, ini).migrateBrands(false, true));

            var supplier = _provider.Suppliers.GetRowBySupplierCode("U01");
            Assert.True(supplier.ISUser);
            Assert.Equal("en", _provider.Languages.GetRowById(supplier.IdLanguageDefault).CodeLanguage);
            var manager = _provider.SupplierManager(supplier.ID);
            // Code and DWG are given in a different case from the catalogue, so the test expects
            // product lookups to ignore case.
            var sink = manager.GetProductTecInformation("sink1", "SINK.DWG");
            var tap = manager.GetProductTecInformation("TAP1", "tap.dwg");
            Assert.Equal("Sink 120", sink.Model);
            Assert.Equal(1200, sink.Width);
            // Expected although no legacy column carries an accessory type.
            Assert.Equal(AccessoryType.WallbackToAssign, sink.AccessoryType);

            long english = _provider.Languages.GetRowByCode("en").ID;
            // Each supplier gets its own tables, named tbl_<supplier code>_<kind>. Level
            // descriptions are stored per language id, here English.
            Assert.Equal("Washing", Select("SELECT \"LevelDescr\" FROM \"tbl_U01_level1\" WHERE \"IDLanguage\" = @p0", english).Rows[0][0]);
            Assert.Equal("Sinks", Select("SELECT \"LevelDescr\" FROM \"tbl_U01_level2\"").Rows[0][0]);
            Assert.Equal("Steel sinks", Select("SELECT \"LevelDescr\" FROM \"tbl_U01_level3\"").Rows[0][0]);
            // Two level-4 rows, A111 and A112, one for each product.
            Assert.Equal(2, Select("SELECT * FROM \"tbl_U01_level4\"").Rows.Count);

            var accessory = Select("SELECT * FROM \"tbl_U01_accessories\"").Rows.Cast<DataRow>().Single();
            // Integer columns come back as long, hence 3L and 0L. The link is expected with the
            // new product ids, order 3, Included 0 and DefaultQty 2.0.
            Assert.Equal(new object[] { sink.ID, tap.ID, 3L, 0L, 2.0 }, new[] { accessory["IDProductRoot"], accessory["IDProductChild"],
                accessory["AccessoryOrder"], accessory["Included"], accessory["DefaultQty"] });
            // Legacy Conn2 '1/2' is expected in ConnS1 and Conn3 '60' as the number 60.0 in
            // ConnR2. X goes to PosX.
            var connection = Select("SELECT * FROM \"tbl_U01_connections\" WHERE \"IDProduct\" = @p0", sink.ID).Rows.Cast<DataRow>().Single();
            Assert.Equal("HW", connection["ConnectionType"]);
            Assert.Equal("1/2", connection["ConnS1"]);
            Assert.Equal(60.0, connection["ConnR2"]);
            Assert.Equal(100.0, connection["PosX"]);
            // The attachment's Filename is stored as the URL.
            Assert.Equal("sink.pdf", Select("SELECT \"URL\" FROM \"tbl_U01_attachments\" WHERE \"IDProduct\" = @p0", sink.ID).Rows[0][0]);
            var translation = Select("SELECT * FROM \"tbl_U01_product_translation\"").Rows.Cast<DataRow>().Single();
            // Only the product that had a description row gets a translation, in the plate
            // language.
            Assert.Equal(new object[] { sink.ID, english, "Sink" }, new[] { translation["IDProduct"], translation["IDLanguage"], translation["ShortDescription"] });

            // The price list is found by supplier code plus the name taken from the file name.
            var pricelist = _provider.Pricelists.GetPricelistByDescription("U01", "LIST2021");
            var price = Select("SELECT * FROM \"tbl_U01_prices\"").Rows.Cast<DataRow>().Single();
            // Price maps to ProductPrice and the promotional price keeps its name; the validity
            // text is not checked.
            Assert.Equal(new object[] { sink.ID, pricelist.ID, 250.0, 199.0 }, new[] { price["IDProduct"], price["IDPriceList"],
                price["ProductPrice"], price["ProductPromotionalPrice"] });
        }

        [Fact]
        public void OfferConverterMakesAnOfferDocumentWithItsRowsAndTotals()
        {
            // The legacy file sits in a folder named after the project code. Its name ends in the
            // revision number, 2.
            string file = Path.Combine(_legacy, "P100", "Offer-Kitchen-2.mdb");
            ConvertersTests.Legacy(file,
                "CREATE TABLE tbl_Offer_General_Data (CorporateName1 TEXT, Reference TEXT, Currency TEXT, Title TEXT, [Date] TEXT, OfferState INTEGER,"
                + " TotalOffer DOUBLE, UseVAT BOOLEAN, Language TEXT);"
                + "INSERT INTO tbl_Offer_General_Data VALUES ('Hotel Aurora', 'Anna Rossi', 'EUR', 'Kitchen', '2012-05-01', 5, 1234.5, -1, 'Italian');"
                + "CREATE TABLE tbl_Offer_Products (ID INTEGER, RowNumber INTEGER, RowOrder TEXT, RowType INTEGER, ProductType INTEGER, Code TEXT,"
                + " DWG TEXT, Model TEXT, Supplier TEXT, Quantity DOUBLE, SalePrice DOUBLE, TotalPrice DOUBLE, fatherid INTEGER);"
                + "INSERT INTO tbl_Offer_Products VALUES (11, 1, '001', 0, 1, 'SINK1', 'sink.dwg', 'Sink', 'Acme', 2, 400, 800, 1),"
                + " (12, 2, '002', 0, 2, 'TAP1', 'tap.dwg', 'Tap', 'Acme', 2, 50, 100, 1), (13, 3, '003', 0, 8, '', '', 'Washing area', '', 0, 0, 0, 9);"
                + "CREATE TABLE tbl_Offer_Connections (RowNumber INTEGER, ConnectionType TEXT, Conn1 TEXT, Conn2 TEXT, Conn3 TEXT, Conn4 TEXT,"
                + " Conn5 TEXT, Conn6 TEXT, Height DOUBLE, Notes TEXT, X DOUBLE, Y DOUBLE);"
                + "INSERT INTO tbl_Offer_Connections VALUES (11, 'C', '2', '3/4', '', '', '', '', 500, 'drain', 10, 20);"
                + "CREATE TABLE tbl_Offer_Currencies (CodCurrency TEXT, Currency TEXT, ChangeValue DOUBLE, [Default] BOOLEAN);"
                + "INSERT INTO tbl_Offer_Currencies VALUES ('USD', 'US Dollar', 1.1, 0), ('EUR', 'Euro', 1, 0);"
                + "CREATE TABLE tbl_Offer_Terms_Of_Sale (TermSaleDescription TEXT, TermSaleValue TEXT);"
                + "INSERT INTO tbl_Offer_Terms_Of_Sale VALUES ('Payment', '30 days'), ('Delivery', '');");

            // Returns true when the conversion completes.
            var converter = new OfferConverter(file, "", false);
            Assert.True(converter.BeginConversion());

            // The project is created from the folder name, and its company from the offer's
            // CorporateName1.
            var project = _provider.Projects.GetRowByCode("P100");
            Assert.Equal("Hotel Aurora", _provider.Companies.GetRowById(project.IdCompany).CorporateName1);
            // The document keeps the legacy base name with the .moff extension, and its revision
            // is taken from the trailing number.
            var document = _provider.Projects.GetDocumentByName(project.ID, "Offer-Kitchen-2.moff");
            Assert.Equal(2, document.DocumentRevision);
            Assert.Equal("Kitchen", document.DocumentTitle);
            Assert.Equal(_provider.DocumentType.GetIdOfOfferType(), document.IdDocumentType);
            string offerFile = Path.Combine(_projects, "P100", "Offer-Kitchen-2.moff");
            Assert.True(File.Exists(offerFile));
            // No working copy named after the document id is expected to remain in the Temp offers
            // folder.
            Assert.False(File.Exists(Path.Combine(_folder, "Temp", document.ID + ".moff")));

            var offer = _provider.Offer(document.ID);
            // The offer holds its file open, so Disconnect in finally releases it even when an
            // assertion fails.
            try
            {
                var general = offer.GetGeneralData();
                Assert.Equal(1234.5, general.TotalOffer);
                // Legacy OfferState 5 is expected to read as Won, and the language name 'Italian'
                // as code "it".
                Assert.Equal(OfferState.Won, general.OfferState);
                Assert.Equal(new DateTime(2012, 5, 1), general.CreationDate.SystemValue);
                Assert.True(general.UseVAT);
                Assert.Equal("it", general.CodeLanguage);

                var rows = offer.GetAllProductsCollection().OrderBy(r => r.RowNumber).ToList();
                Assert.Equal(new[] { "SINK1", "TAP1", "" }, rows.Select(r => r.Code));
                Assert.Equal(new[] { 800.0, 100.0, 0.0 }, rows.Select(r => r.TotalPrice));
                // Legacy fatherid 1 is RowNumber 1, so both product rows point at the first new
                // row's id. The title row's fatherid 9 matches no row, and it is expected to point
                // at itself.
                Assert.Equal(new[] { rows[0].ID, rows[0].ID, rows[2].ID }, rows.Select(r => r.FatherId));
                // Legacy ProductType 1, 2 and 8 are expected to become Normal, Accessory and Slab.
                Assert.Equal(new[] { OfferProductType.Normal, OfferProductType.Accessory, OfferProductType.Slab }, rows.Select(r => r.ProductType).ToArray());
                Assert.Equal(OfferRowType.Title, rows[2].RowType);
                Assert.Equal("EUR", offer.GetOfferCurrency().CodeCurrency);
                Assert.Equal(2, offer.GetAllCurrencies().Count);

                // The offer file is opened as a separate local database to read tables that the
                // offer object exposes no getter for.
                var file2 = new DataBaseProvider(DBTypes.LOCAL, offer.OfferFileFullPath, "", "", "", "");
                var connection = ConvertersTests.Select(file2, "SELECT * FROM \"tbl_connection\"").Rows.Cast<DataRow>().Single();
                // Connection RowNumber 11 equals the legacy ID of the SINK1 row, so it is expected
                // on that row's new id. Conn1 '2' becomes the number 2.0 and Conn2 stays text.
                Assert.Equal(new object[] { rows[0].ID, "C", 2.0, "3/4", "drain" }, new[] { connection["IDProduct"], connection["ConnectionType"],
                    connection["ConnR1"], connection["ConnS1"], connection["ConnectionNote"] });
                // Single: the 'Delivery' term with an empty value is expected to be left out.
                var terms = ConvertersTests.Select(file2, "SELECT * FROM \"tbl_term_sale\"").Rows.Cast<DataRow>().Single();
                Assert.Equal("30 days", terms["TermSaleValue"]);
            }
            finally
            {
                offer.Disconnect(false);
            }
        }

        [Fact]
        public void GeneralConnectionWritesAndReadsAConnectionRecordThroughTheStoredCodes()
        {
            // Constraint rows map each display text to a stored code for connection type E. For
            // volts, 400/3/50 maps to 3 and 230/1/50 to 2. For frequency, 50 maps to 1 and 50/60
            // to 3.
            new ComConnectionConstraintsEntity(_provider) { ConnectionType = "E", Field = ElectricConnectionFields.Volts, Value = 3, TextToShow = "400/3/50" }.Save();
            new ComConnectionConstraintsEntity(_provider) { ConnectionType = "E", Field = ElectricConnectionFields.Volts, Value = 2, TextToShow = "230/1/50" }.Save();
            new ComConnectionConstraintsEntity(_provider) { ConnectionType = "E", Field = ElectricConnectionFields.Frequency, Value = 1, TextToShow = "50" }.Save();
            new ComConnectionConstraintsEntity(_provider) { ConnectionType = "E", Field = ElectricConnectionFields.Frequency, Value = 3, TextToShow = "50/60" }.Save();
            // Tab-separated KEY=value fields after a [type_index] header; the empty fields between
            // them must survive the round trip.
            string record = "[E_0]\tPOWER=5.5\tVOLTS=400/3/50\tAMPERE=10\tFREQUENCY=50\tPHASE=3\t\t\t\tCONNECTORSIDE=L\tHEIGHT=800\t\tNOTE=main\tPOSX=100\tPOSY=200\tPOSZ=800";

            var read = new GeneralConnection(record);
            // POWER 5.5 goes to ConnR1 and AMPERE 10 to ConnR3. VOLTS 400/3/50 becomes code 3 in
            // ConnR2, and FREQUENCY 50 becomes code 1 in ConnR4.
            Assert.Equal(new[] { 5.5, 3, 10, 1 }, new[] { read.ConnR1, read.ConnR2, read.ConnR3, read.ConnR4 });
            Assert.Equal("3", read.ConnS1);
            var stored = new TblSupplierConnectionsEntity
            {
                ConnectionType = read.ConnectionType, ConnR1 = read.ConnR1, ConnR2 = read.ConnR2, ConnR3 = read.ConnR3, ConnR4 = read.ConnR4,
                ConnS1 = read.ConnS1, ConnS5 = read.ConnS5, PosX = read.X, PosY = read.Y, PosZ = read.Z, Note = read.Note
            };
            // Rebuilding from the stored codes must give back the exact text, so the codes are
            // turned back into their display texts. The argument 0 matches the [E_0] header.
            Assert.Equal(record, new GeneralConnection(stored).CreateConnectionString(0));

            // Texts the table lacks: "50-60Hz" is the 50/60 entry; volts fall back to code 2.
            var other = new GeneralConnection("E", "1", "110", "2", "50-60Hz", "1", "", "", "", "", 0, "", "", 0, 0, true);
            Assert.Equal(new[] { 2.0, 3.0 }, new[] { other.ConnR2, other.ConnR4 });
            // The expected string has empty position values, although zeros were passed.
            Assert.Contains("\tPOSX=\tPOSY=\tPOSZ=", other.CreateConnectionString());
        }

        [Theory]
        [InlineData(DBTypes.LOCAL)]
        [InlineData(DBTypes.NETWORK)]
        public void ASuppliersTablesAreCopiedFromTheTemplatesWithTheirKey(DBTypes type)
        {
            // The same checks run on a local and a network database. The test database is disposed
            // when the block ends.
            using (var db = TestDatabase.New(type, _folder))
            {
                Assert.True(db.Create());
                var provider = db.Provider();
                var engine = provider.RealDBProvider;
                // Copies the template tbl_code_level1 as tbl_U09_level1, replacing "code" with the
                // supplier code.
                Assert.True(engine.CopyTableSchemaWhileCreatingSupplier("tbl_code_level1", "U09", true));
                string insert = "INSERT INTO \"tbl_U09_level1\" (\"CodeLevel1\", \"IDLanguage\", \"LevelDescr\") VALUES (@code, 1, @text)";
                var command = provider.CreateCommand(insert);
                provider.CreateAndAddParameter(command, "@code", DbType.String, "A");
                provider.CreateAndAddParameter(command, "@text", DbType.String, "Washing");
                Assert.Equal(1, engine.ExecuteUpdate(command));
                // The same code and language again must fail, which shows the copy keeps the
                // template's key.
                Assert.ThrowsAny<Exception>(() => engine.ExecuteUpdate(command));

                // Copying again with true leaves the existing row in place, while false leaves the
                // table empty.
                Assert.True(engine.CopyTableSchemaWhileCreatingSupplier("tbl_code_level1", "U09", true));
                Assert.Equal(1, engine.ExecuteSelectionCommand(provider.CreateCommand("SELECT * FROM \"tbl_U09_level1\"")).Rows.Count);
                Assert.True(engine.CopyTableSchemaWhileCreatingSupplier("tbl_code_level1", "U09", false));
                Assert.Equal(0, engine.ExecuteSelectionCommand(provider.CreateCommand("SELECT * FROM \"tbl_U09_level1\"")).Rows.Count);
                // A template that does not exist gives false instead of throwing.
                Assert.False(engine.CopyTableSchemaWhileCreatingSupplier("tbl_code_nothing", "U09", true));
            }
        }
    }
}
