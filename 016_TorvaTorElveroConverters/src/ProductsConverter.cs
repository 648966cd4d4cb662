/*
 * Imports one supplier's library, stored as OLE DB .mc files in a single folder, into the main
 * database through a DataBaseProvider and the supplier's ComSupplierManagerProvider. ConvertAll
 * drives the run: it checks the supplier, copies the supplier table schemas, reads the
 * Tec-<code>.mc file for products, accessories, accessory groups, hoods, connections and boolean
 * connections, then each four-character language file for level descriptions, attachments and
 * product translations, and finally the price-list files. Products are converted first because the
 * later steps look their products up by product code, and usually DWG, among the supplier
 * manager's product rows. Each step counts its source rows, reads them with a data reader, hands
 * every row to a create or update call on the manager, and reports progress through the two
 * events. Missing columns and unreadable values fall back to empty text or fixed defaults, so they
 * do not stop the run.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Data.OleDb;
using TorvaTor.Utils;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Brands.Entities;
using TorvaTor.Databases.Provider.Com.CProviders;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Databases.Constants;
using TorvaTor.Tools;
using System.Collections.Generic;
using System.Linq;

namespace TorvaTor.Elvero.Converters
{
    #region ProductsConverter

    /// <summary>
    /// Holds the settings of one conversion run: the source folder, the OLE DB connection-string
    /// template and the supplier code, together with the provider. One instance therefore converts
    /// one supplier. Instance methods report through the two events. The static ConvertPriceList
    /// and CleanAlrinorStyleAccessoryEntries receive the provider as an argument and can be called
    /// without an instance.
    /// </summary>
    public class ProductsConverter
    {
        /// <summary>
        /// Folder that holds the .mc files. The level, attachment, translation and price-list
        /// methods receive a bare file name and combine it with this folder. ConvertProduct and the
        /// other Tec-file methods receive the full path that ConvertAll has already built.
        /// </summary>
        private string _originalDbFilePath;
        /// <summary>
        /// Connection-string template. Every method that opens a source file replaces each '?' in
        /// it with the full path of that file, so the template needs a '?' where the data source
        /// belongs. Without one, the file path never reaches the connection.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Code of the supplier being imported. ConvertAll stops when it is blank or unknown to the
        /// provider. It is also used to build the Tec-&lt;code&gt;.mc file name and the
        /// &lt;code&gt;-*.mc pattern for language files.
        /// </summary>
        private string _supplierCode;

        /// <summary>
        /// Main database access. Languages, suppliers, tags, attachment types, price lists and the
        /// per-supplier managers all come from it, and its RealDBProvider copies the supplier table
        /// schemas.
        /// </summary>
        private DataBaseProvider _provider;

        /// <summary>
        /// Raised by Progress with the percentage and message of each converted row or step.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChanged;
        /// <summary>
        /// Raised by log for every message: each progress message at LowLevelLog severity, warnings
        /// from ConvertAll and HandleException, and the errors for missing level, attachment or
        /// translation files.
        /// </summary>
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        /// <summary>
        /// Only stores the arguments and validates nothing. A blank supplier code or a wrong folder
        /// therefore shows up later in ConvertAll. DBFilesPath is the folder of .mc files, and
        /// connectionString is the template with '?' in place of the file path.
        /// </summary>
        public ProductsConverter(DataBaseProvider mainDatabaseProvider,
                                 string DBFilesPath,
                                 string codeSupplier,
                                 string connectionString)
        {
            _provider = mainDatabaseProvider;
            _connectionString = connectionString;
            _originalDbFilePath = DBFilesPath;
            _supplierCode = codeSupplier;
        }

        #region Log and Progress functions

        /// <summary>
        /// Notify the main form of what is going on in the whole transaction's process.
        /// </summary>
        /// <param name="msg">Message to deliver</param>
        /// <param name="sev">Severity of the message, so it will be shown properly</param>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            // With no subscriber the message is dropped, and nothing else records it.
            if (DescriptionUpdated != null)
            {
                DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg, sev));
            }
        }

        /// <summary>
        /// Reports one step in two ways. It raises ProgressChanged when there is a subscriber, and
        /// it always forwards the same text to log at LowLevelLog, so a DescriptionUpdated listener
        /// sees every progress message even when nobody handles ProgressChanged. Its signature
        /// matches Action&lt;string,int&gt;, which lets ConvertAll pass it as the logger of the
        /// static ConvertPriceList.
        /// </summary>
        private void Progress(string msg, int percentage)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));

            log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        #endregion

        #region Difficult Queries

        /// <summary>
        /// Query to retrieve the tranlations list
        /// </summary>
        /// <param name="supplierCode">A supplier code</param>
        /// <returns>A list of string with library's filenames containing languagesSymbols</returns>
        private ArrayList GetTranslateLibraryBySupplierCode(string supplierCode, string originalDbFilePath)
        {
            // Returns the bare names, without folder, of the supplier's language files. These are
            // files named <code>-XXXX.mc whose part between the dash and the extension has exactly
            // four characters. ConvertAll passes each name to getIDLanguageSupplier and to the
            // level, attachment and translation converters.
            ArrayList list = new ArrayList();
            string fileNameTot = "";
            // The pattern only narrows the search. A name such as <code>-Retail.mc also matches
            // here and is dropped by the length test below.
            string[] filesTranslate = Directory.GetFiles(originalDbFilePath, supplierCode + "-*.mc");
            foreach (string fileName in filesTranslate)
            {
                // Removes the folder part case-insensitively, then every directory separator. The
                // second step also removes the separator that remains when the folder string has
                // no trailing one. For folder F and file F\ABC-XXXX.mc, the first step gives
                // \ABC-XXXX.mc and the second gives ABC-XXXX.mc.
                fileNameTot = fileName.Replace(originalDbFilePath, "", StringComparison.OrdinalIgnoreCase).Replace(FileTools.DirSeparatorChar.ToString(), "");
                // Keeps the name when removing '<code>-' and '.mc' leaves exactly four characters.
                // 'ABC-XXXX.mc' leaves 'XXXX' and is kept; 'ABC-Retail.mc' leaves 'Retail' and is
                // dropped. Replace removes every occurrence, not only the prefix, so a code
                // repeated inside the name also disappears before the length is measured.
                if (fileNameTot
                    .Replace(supplierCode + "-", "", StringComparison.OrdinalIgnoreCase)
                    .Replace(".mc", "", StringComparison.OrdinalIgnoreCase).Length == 4)
                    list.Add(fileNameTot);
            }
            // Empty when the folder has no matching file. ConvertAll then only reports that no
            // language database was found and still goes on to the price lists.
            return list;
        }

        /// <summary>
        /// Returns the bare names of the supplier's price-list files. The method is internal and
        /// static, so other code can list price lists without a converter instance. ConvertAll
        /// passes each name to ConvertPriceList when prices are requested.
        /// </summary>
        internal static ArrayList GetListPriceListBySupplierCode(string supplierCode, string originalDbFilePath)
        {
            ArrayList list = new ArrayList();
            string fileNameTot="";
            // The pattern has no dash. It matches <code>.mc, <code>-anything.mc and names where
            // other text follows the code directly, so the tests below decide which files are
            // price lists.
            string[] filesListPrice = Directory.GetFiles(originalDbFilePath, supplierCode + "*.mc");
            foreach (string fileName in filesListPrice)
            {
                string file = fileName;
                // The folder and separators are stripped the same way as for language files. The
                // stripped name is saved as the value to return before the prefix and extension
                // are removed for the test.
                file = file.Replace(originalDbFilePath, "", StringComparison.OrdinalIgnoreCase);
                file = file.Replace(FileTools.DirSeparatorChar.ToString(), "");
                fileNameTot = file;
                // Removing the '<code>-' prefix (any case) and the '.mc' extension leaves the part
                // that tells price lists from language files.
                file = file.Replace(supplierCode + "-", "", StringComparison.OrdinalIgnoreCase);
                file = file.Replace(".mc", "", StringComparison.OrdinalIgnoreCase);
                // A remainder longer than four characters means a named list. 'ABC-Retail.mc'
                // leaves 'Retail' (six characters) and is kept. Four-character language files such
                // as 'ABC-XXXX.mc' fall through to the else branch and are usually dropped there.
                if (file.Length > 4)
                    list.Add(fileNameTot);
                else
                {
                    // Short remainders are kept only when they equal the supplier code, which is
                    // the case for the plain '<code>.mc' file. 'ABC.mc' has no '<code>-' to
                    // remove, loses '.mc', leaves 'ABC' and is kept. A remainder such as '12' from
                    // 'ABC-12.mc' is dropped.
                    if (file.Trim().Equals(supplierCode, StringComparison.OrdinalIgnoreCase))
                        list.Add(fileNameTot);
                }
            }
            return list;
        }
        #endregion

        #region TABLES CREATION
        /// <summary>
        /// Retrieve the id of the language of the supplier's library passed (the library descr) by parameter.
        /// </summary>
        /// <param name="fileNameLibrary"></param>
        /// <param name="supplierCode"></param>
        /// <returns></returns>
        private long getIDLanguageSupplier(string fileNameLibrary, string supplierCode)
        {
            // Derives the language from a language-file name. It removes '<code>-' in any case and
            // '.mc' in exact case only, then looks the rest up as a language plate. It returns the
            // language ID, or -1 when no language has that plate, and ConvertAll converts only
            // files whose result is above zero. For example, 'ABC-XXXX.mc' is looked up as 'XXXX',
            // while 'ABC-XXXX.MC' keeps its upper-case extension and is looked up as 'XXXX.MC'.
            string language = fileNameLibrary;
            language = language.Replace((supplierCode + "-"), "", StringComparison.OrdinalIgnoreCase);
            language = language.Replace(".mc", "");
            ComLanguagesEntity lang = _provider.Languages.GetLanguageByPlate(language);
            if (null == lang)
                return -1;
            else
                return lang.ID;
        }

        /// <summary>
        /// This metod create tables after retriving supplier
        /// </summary>
        /// <param name="codeSupplier"></param>
        /// <returns></returns>
        private bool CreateTableSupplier(string supplierCode)
        {
            // Copies the schemas of the supplier-specific tables for this code, in the listed
            // order. The && chain stops at the first copy that returns false, so later tables are
            // not attempted and the tables already copied remain. ConvertAll then logs a warning
            // and returns false.
            return _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_accessories", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_attachments", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_boolean_connections", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_connections", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_level1", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_level2", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_level3", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_level4", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_prices", supplierCode, true) &&
                   _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_product_translation", supplierCode, true) &&
            _provider.RealDBProvider.CopyTableSchemaWhileCreatingSupplier("tbl_code_product_components", supplierCode, true); //tbl_code_products is not copied here
        }

        #endregion

        #region CONVERSION OF EACH SINGLE LEVEL AND PARTS
        /// <summary>
        /// Convert the Level 1 table
        /// </summary>
        /// <param name="fileNameLibrary">A filename of the file containing the library tec-translator-price supplier</param>
        public void ConvertLevel1(string fileNameLibrary, long idSupplier, long idLanguage)
        {
            // Imports the Tbl_Lev1_Descr rows of one language file as first-level descriptions for
            // the given supplier and language. fileNameLibrary is relative to the source folder. A
            // missing file only logs an error. Each row is created and then committed before the
            // next row is read.
            string connectionString = "";

            // A language flagged as a user language sets SwPlateLanguages, which is passed with
            // every level of this file. An unknown language ID gives false.
            ComLanguagesEntity lang = _provider.Languages.GetRowById(idLanguage);
            bool SwPlateLanguages = (lang != null && lang.IsUserLanguage);

            connectionString = Path.Combine(_originalDbFilePath, fileNameLibrary);
            // ConvertAll passes only names it found in the folder, but this method is public and
            // may receive any name. A name with no file behind it ends in the log call at the
            // bottom.
            if (File.Exists(connectionString))
            {
                // The template's '?' becomes the full file path. The using block closes the
                // connection even when a read or create call throws, and the exception then
                // propagates to the caller.
                using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", connectionString)))
                {
                    oldconnection.Open();
                    // OleDbConnection.Open throws when it cannot open, so this test normally
                    // passes once Open has returned.
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Lev1_Descr",
                                                                        oldconnection))
                        {
                            // COUNT(*) returns one row, so the 10000 fallback applies only when
                            // the provider returns no value at all. The count serves only to scale
                            // the progress percentages.
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        #endregion

                        // Rows are read in Code_Lev1 order, so the first-level progress messages
                        // come sorted by code. The other level tables are read in the order the
                        // source returns them.
                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Lev1_Descr Order BY Code_Lev1",
                                                                   oldconnection))
                        {
                            // One supplier manager serves all rows of this file. Each level is
                            // handed to it and committed immediately after.
                            ComSupplierManagerProvider manag = _provider.SupplierManager(idSupplier);
                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                // These flags remember that an optional column is absent. The
                                // first failed read of Image, LongDescription or Hyperlink sets
                                // its flag to false, and later rows then use empty text without
                                // reading that column again. The flags start true on every call
                                // because each call opens a new reader.
                                bool imgWithIstruction = true;
                                bool descrWithIstruction = true;
                                bool hyperlinkWithIstruction = true;
                                while (r.Read())
                                {
                                    #region read row
                                    object objImage;
                                    try
                                    {
                                        objImage = imgWithIstruction ? r["Image"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objImage = string.Empty;
                                        imgWithIstruction = false;
                                    }
                                    object objDescription;
                                    try
                                    {
                                        objDescription = descrWithIstruction ? r["LongDescription"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objDescription = string.Empty;
                                        descrWithIstruction = false;
                                    }
                                    object objHyperlink;
                                    try
                                    {
                                        objHyperlink = hyperlinkWithIstruction ? r["Hyperlink"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objHyperlink = string.Empty;
                                        hyperlinkWithIstruction = false;
                                    }
                                    object objCode_Lev1;
                                    try
                                    {
                                        // The code and Description columns are read on every row,
                                        // with no flag. A failure yields empty text for that row
                                        // only. Code_Lev1 is trimmed; Description keeps its
                                        // spacing.
                                        objCode_Lev1 = r["Code_Lev1"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev1 = string.Empty;
                                    }
                                    object objDescr;
                                    try
                                    {
                                        objDescr = r["Description"].ToString();
                                    }
                                    catch (Exception)
                                    {
                                        objDescr = string.Empty;
                                    }
                                    // Every value is turned into text with ToString. A failed read
                                    // has already become empty text, and DBNull.ToString() also
                                    // gives empty text, so no null reaches the manager.
                                    manag.CreateNewLevel1(objCode_Lev1.ToString(),
                                        idLanguage,
                                        objDescr.ToString(),
                                        objImage.ToString(),
                                        objDescription.ToString(),
                                        objHyperlink.ToString(),
                                        SwPlateLanguages,
                                        true);
                                    #endregion
                                    // The commit runs inside the loop, once per row. The product,
                                    // accessory and connection converters instead commit once
                                    // after their loops.
                                    manag.CommitLevel1Bulk();
                                    try
                                    {
                                        // Computes the integer percentage of rows done before this
                                        // one. With nRow 250, the row with i equal to 25 reports
                                        // (25*100)/250 = 10. The try/catch drops any exception
                                        // raised while reporting, including one from an event
                                        // handler, so reporting never interrupts the import.
                                        Progress("Level " + objCode_Lev1 + " for language: " + idLanguage.ToString() + " converted", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The message does not name the file. ConvertLevel2, ConvertAttachments and
                // ConvertProductTranslate log the same text when their file is missing.
                log("Error 1 is invalid", DescriptionUpdatedEventArgs.Severity.Error);
            }
        }

        /// <summary>
        /// Imports the Tbl_Lev2_Descr rows of one language file as second-level descriptions, keyed
        /// by the first- and second-level codes. It follows ConvertLevel1: optional-column flags, a
        /// create call for each row and a commit after each row. Each code and the description are
        /// also checked for null or DBNull after reading.
        /// </summary>
        public void ConvertLevel2(string fileNameLibrary, long idSupplier, long idLanguage)
        {
            string connectionString = "";

            ComLanguagesEntity lang = _provider.Languages.GetRowById(idLanguage);
            bool SwPlateLanguages = (lang != null && lang.IsUserLanguage);

            connectionString = Path.Combine(_originalDbFilePath, fileNameLibrary);
            if (File.Exists(connectionString))
            {
                using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", connectionString)))
                {
                    oldconnection.Open();
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Lev2_Descr",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        #endregion

                        // There is no ORDER BY, so rows arrive in the order the source returns
                        // them.
                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Lev2_Descr",
                                                                   oldconnection))
                        {
                            ComSupplierManagerProvider manag = _provider.SupplierManager(idSupplier);

                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                bool imgWithIstruction = true;
                                bool descrWithIstruction = true;
                                bool hyperlinkWithIstruction = true;
                                while (r.Read())
                                {
                                    #region read row
                                    object objImage;
                                    try
                                    {
                                        objImage = imgWithIstruction ? r["Image"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objImage = string.Empty;
                                        imgWithIstruction = false;
                                    }
                                    object objDescription;
                                    try
                                    {
                                        objDescription = descrWithIstruction ? r["LongDescription"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objDescription = string.Empty;
                                        descrWithIstruction = false;
                                    }
                                    object objHyperlink;
                                    try
                                    {
                                        objHyperlink = hyperlinkWithIstruction ? r["Hyperlink"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objHyperlink = string.Empty;
                                        hyperlinkWithIstruction = false;
                                    }
                                    object objCode_Lev1;
                                    try
                                    {
                                        objCode_Lev1 = r["Code_Lev1"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev1 = string.Empty;
                                    }
                                    // Reading through ToString().Trim() already turns DBNull into
                                    // empty text. This check is a second guard that keeps the
                                    // value a non-null string for the ToString calls in the create
                                    // call.
                                    if (null == objCode_Lev1 || objCode_Lev1 == DBNull.Value)
                                        objCode_Lev1 = "";
                                    object objCode_Lev2;
                                    try
                                    {
                                        objCode_Lev2 = r["Code_Lev2"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev2 = string.Empty;
                                    }
                                    if (null == objCode_Lev2 || objCode_Lev2 == DBNull.Value)
                                        objCode_Lev2 = "";
                                    object objDescr;
                                    try
                                    {
                                        objDescr = r["Description"].ToString();
                                    }
                                    catch (Exception)
                                    {
                                        objDescr = string.Empty;
                                    }
                                    if (null == objDescr || objDescr == DBNull.Value)
                                        objDescr = "";
                                    manag.CreateNewLevel2(objCode_Lev1.ToString(),
                                                          objCode_Lev2.ToString(),
                                                          idLanguage,                                                          
                                                          objDescr.ToString(),
                                                          objImage.ToString(),
                                                          objDescription.ToString(),
                                                          objHyperlink.ToString(),
                                                          SwPlateLanguages,
                                                          true);
                                    // Committed once per row, as in ConvertLevel1, so rows already
                                    // committed stay in place if a later row throws.
                                    manag.CommitLevel2Bulk();                                    
                                    #endregion                                 
                                    try
                                    {
                                        Progress("Level " + objCode_Lev1.ToString() + ", " + objCode_Lev2.ToString() + " for language: " + idLanguage.ToString() + " converted", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                log("Error 1 is invalid", DescriptionUpdatedEventArgs.Severity.Error);
            }
        }

        /// <summary>
        /// Imports the Tbl_Lev3_Descr rows of one language file, keyed by three level codes. It
        /// uses ConvertLevel1's read, create and commit for each row. When the file does not exist,
        /// the method returns without logging anything.
        /// </summary>
        public void ConvertLevel3(string fileNameLibrary, long idSupplier, long idLanguage)
        {
            string connectionString = "";

            ComLanguagesEntity lang = _provider.Languages.GetRowById(idLanguage);
            bool SwPlateLanguages = (lang != null && lang.IsUserLanguage);

            connectionString = Path.Combine(_originalDbFilePath, fileNameLibrary);
            if (File.Exists(connectionString))
            {
                using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", connectionString)))
                {
                    oldconnection.Open();
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Lev3_Descr",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        #endregion

                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Lev3_Descr",
                                                                   oldconnection))
                        {
                            ComSupplierManagerProvider manag = _provider.SupplierManager(idSupplier);

                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                bool imgWithIstruction = true;
                                bool descrWithIstruction = true;
                                bool hyperlinkWithIstruction = true;
                                while (r.Read())
                                {
                                    #region read row
                                    object objImage;
                                    try
                                    {
                                        objImage = imgWithIstruction ? r["Image"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objImage = string.Empty;
                                        imgWithIstruction = false;
                                    }
                                    object objDescription;
                                    try
                                    {
                                        objDescription = descrWithIstruction ? r["LongDescription"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objDescription = string.Empty;
                                        descrWithIstruction = false;
                                    }
                                    object objHyperlink;
                                    try
                                    {
                                        objHyperlink = hyperlinkWithIstruction ? r["Hyperlink"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objHyperlink = string.Empty;
                                        hyperlinkWithIstruction = false;
                                    }
                                    object objCode_Lev1;
                                    try
                                    {
                                        objCode_Lev1 = r["Code_Lev1"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev1 = string.Empty;
                                    }
                                    object objCode_Lev2;
                                    try
                                    {
                                        objCode_Lev2 = r["Code_Lev2"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev2 = string.Empty;
                                    }
                                    object objCode_Lev3;
                                    try
                                    {
                                        objCode_Lev3 = r["Code_Lev3"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev3 = string.Empty;
                                    }
                                    object objDescr;
                                    try
                                    {
                                        objDescr = r["Description"].ToString();
                                    }
                                    catch (Exception)
                                    {
                                        objDescr = string.Empty;
                                    }
                                    // The three trimmed codes identify the third-level node. The
                                    // description is passed untrimmed, as in the other level
                                    // converters.
                                    manag.CreateNewLevel3(objCode_Lev1.ToString(),
                                                          objCode_Lev2.ToString(),
                                                          objCode_Lev3.ToString(), 
                                                          idLanguage,
                                                          objDescr.ToString(),
                                                          objImage.ToString(),
                                                          objDescription.ToString(),
                                                          objHyperlink.ToString(),
                                                          SwPlateLanguages,
                                                          true);

                                    manag.CommitLevel3Bulk();
                                    #endregion
                                    try
                                    {
                                        Progress("Level " + objCode_Lev1.ToString() + ", " + objCode_Lev2.ToString() + ", " + objCode_Lev3.ToString() + " for language: " + idLanguage.ToString() + " converted", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Imports the Tbl_Lev4_Descr rows of one language file, keyed by four level codes. Apart
        /// from the extra Code_Lev4 column it follows ConvertLevel3, including returning without a
        /// message when the file is missing.
        /// </summary>
        public void ConvertLevel4(string fileNameLibrary, long idSupplier, long idLanguage)
        {
            string connectionString = "";

            ComLanguagesEntity lang = _provider.Languages.GetRowById(idLanguage);
            bool SwPlateLanguages = (lang != null && lang.IsUserLanguage);

            connectionString = Path.Combine(_originalDbFilePath, fileNameLibrary);
            if (File.Exists(connectionString))
            {
                using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", connectionString)))
                {
                    oldconnection.Open();
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Lev4_Descr",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        #endregion

                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Lev4_Descr",
                                                                   oldconnection))
                        {
                            ComSupplierManagerProvider manag = _provider.SupplierManager(idSupplier);
                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                bool imgWithIstruction = true;
                                bool descrWithIstruction = true;
                                bool hyperlinkWithIstruction = true;
                                while (r.Read())
                                {
                                    #region read row
                                    object objImage;
                                    try
                                    {
                                        objImage = imgWithIstruction ? r["Image"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objImage = string.Empty;
                                        imgWithIstruction = false;
                                    }
                                    object objDescription;
                                    try
                                    {
                                        objDescription = descrWithIstruction ? r["LongDescription"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objDescription = string.Empty;
                                        descrWithIstruction = false;
                                    }
                                    object objHyperlink;
                                    try
                                    {
                                        objHyperlink = hyperlinkWithIstruction ? r["Hyperlink"].ToString().Trim() : "";
                                    }
                                    catch (Exception)
                                    {
                                        objHyperlink = string.Empty;
                                        hyperlinkWithIstruction = false;
                                    }
                                    object objCode_Lev1;
                                    try
                                    {
                                        objCode_Lev1 = r["Code_Lev1"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev1 = string.Empty;
                                    }
                                    object objCode_Lev2;
                                    try
                                    {
                                        objCode_Lev2 = r["Code_Lev2"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev2 = string.Empty;
                                    }
                                    object objCode_Lev3;
                                    try
                                    {
                                        objCode_Lev3 = r["Code_Lev3"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev3 = string.Empty;
                                    }
                                    object objCode_Lev4;
                                    try
                                    {
                                        objCode_Lev4 = r["Code_Lev4"].ToString().Trim();
                                    }
                                    catch (Exception)
                                    {
                                        objCode_Lev4 = string.Empty;
                                    }
                                    object objDescr;
                                    try
                                    {
                                        objDescr = r["Description"].ToString();
                                    }
                                    catch (Exception)
                                    {
                                        objDescr = string.Empty;
                                    }
                                    // The language ID follows the fourth code here. Each level
                                    // adds one code argument before the language, so its position
                                    // shifts by one per level.
                                    manag.CreateNewLevel4(objCode_Lev1.ToString(),
                                                          objCode_Lev2.ToString(),
                                                          objCode_Lev3.ToString(),
                                                          objCode_Lev4.ToString(), idLanguage,
                                                          objDescr.ToString(),
                                                          objImage.ToString(),
                                                          objDescription.ToString(),
                                                          objHyperlink.ToString(),
                                                          SwPlateLanguages,
                                                          true);

                                    manag.CommitLevel4Bulk();
                                    #endregion
                                    try
                                    {
                                        Progress("Level " + objCode_Lev1.ToString() + ", " + objCode_Lev2.ToString() + ", " + objCode_Lev3.ToString() + ", " + objCode_Lev4.ToString() + " for language: " + idLanguage.ToString() + " converted", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        //Helper function to cleanly interface with MS access.
        public bool HasColumn(OleDbDataReader dr, string columnName)
        {
            // Scans the reader's column names and returns true at the first case-insensitive
            // match. It returns false when no name matches or the reader has no columns. The
            // converters below do the same test differently: they build a lower-cased HashSet once
            // per reader and look each name up in it.
            for (int i = 0; i < dr.FieldCount; i++)
            {
                if (dr.GetName(i).Equals(columnName, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        #region Individual data conversion

        #region PRODUCT CONVERSION

        /// <summary>
        /// Conversion for a table Tec
        /// </summary>
        /// <param name="fileNameLibrary"></param>
        /// <param name="idSupplier"></param>
        private void ConvertProduct(long idSupplier, ComSupplierManagerProvider supplierManager, string tecFile)
        {
            // Reads tbl_Products from the Tec file, where tecFile is a full path. For each row it
            // either creates a product under idSupplier or updates the existing product found by
            // code, DWG and, when given, first-level code. The commit, UpdateWithDB and
            // CacheProductKeys calls run once after the loop. Missing fields become empty text or
            // fixed defaults before anything is parsed.
            using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", tecFile)))
            {
                oldconnection.Open();
                if (oldconnection.State == System.Data.ConnectionState.Open)
                {
                    #region count rows
                    //count rows:
                    int nRow;
                    using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Products",
                                                                    oldconnection))
                    {
                        object objVal = cmdCount.ExecuteScalar();
                        if (null != objVal)
                            nRow = BaseUtils.IntParse(objVal.ToString());
                        else
                            nRow = 10000;
                    }
                    int i = 0;
                    #endregion
                    // Ordered by Code, so new products are created, and progress is reported, in
                    // product-code order.
                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM tbl_Products Order BY Code",
                                                               oldconnection))
                    {
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            #region Check if a given columns is present
                            // Column names are stored lower-case once per reader. Each optional
                            // field is then tested with its lower-cased name, which makes the
                            // presence test case-insensitive. An absent column leaves its variable
                            // null, and the checks that follow turn null into empty text or a
                            // default.
                            HashSet<string> columns = new HashSet<string>();
                            for (int j = 0; j < r.FieldCount; j++)
                            {
                                columns.Add(r.GetName(j).ToLower());
                            }
                            #endregion
                            while (r.Read())
                            {
                                #region Init variables

                                // Every value starts null. An absent column, a failed read and a
                                // DBNull value can then all be handled by the same null-or-DBNull
                                // check after each read.
                                object objCode = null,
                                      objSupplier = null,
                                      objProducer = null,
                                      explainCode = null,
                                      modelName = null,
                                      level1 = null,
                                      level2 = null,
                                      level3 = null,
                                      level4 = null,
                                      drawing = null,
                                      image = null,
                                      width = null,
                                      depth = null,
                                      height = null,
                                      weight = null,
                                      volume = null,
                                      packWidth = null,
                                      packDepth = null,
                                      packHeight = null,
                                      packWeight = null,
                                      packVolume = null,
                                      accType = null,
                                      distAng = null,
                                      swLibrary = null,
                                      swTapback = null,
                                      swShelf = null,
                                      swHoods = null,
                                      outProd = null,
                                      outPrice = null,
                                      itemNoPrintable = null,
                                      internalUse = null,
                                      tags = null,
                                      intTags = null,
                                      UM = null,
                                      objManufacture = null,
                                      defaultQty = null,
                                      revitItem = null,
                                      modelFormulaFileName = null,
                                      realCode = null;

                                //Product Values
                                internalUse = false;

                                // Each optional field follows the same pattern: read it only when
                                // the column exists, fall back to empty text if the read throws,
                                // then replace null or DBNull with empty text. The flags read this
                                // way become booleans only later, through BaseUtils.BoolParse on
                                // their text.
                                if (columns.Contains("No_Printable".ToLower()))
                                    try { itemNoPrintable = r["No_Printable"]; } catch (Exception) { itemNoPrintable = string.Empty; }
                                if (itemNoPrintable == null || itemNoPrintable == DBNull.Value)
                                    itemNoPrintable = "";

                                if (columns.Contains("RevitItem".ToLower()))
                                    try { revitItem = r["RevitItem"]; } catch (Exception) { revitItem = string.Empty; }
                                if (revitItem == null || revitItem == DBNull.Value)
                                    revitItem = "";

                                if (columns.Contains("ModelFormulaFileName".ToLower()))
                                    try { modelFormulaFileName = r["ModelFormulaFileName"]; } catch (Exception) { modelFormulaFileName = string.Empty; }
                                if (modelFormulaFileName == null || modelFormulaFileName == DBNull.Value)
                                    modelFormulaFileName = "";

                                if (columns.Contains("OutPriceList".ToLower()))
                                    try { outPrice = r["OutPriceList"]; } catch (Exception) { outPrice = string.Empty; }
                                if (outPrice == null || outPrice == DBNull.Value)
                                    outPrice = "";

                                if (columns.Contains("OutProduction".ToLower()))
                                    try { outProd = r["OutProduction"]; } catch (Exception) { outProd = string.Empty; }
                                if (outProd == null || outProd == DBNull.Value)
                                    outProd = "";

                                if (columns.Contains("SwHoods".ToLower()))
                                    try { swHoods = r["SwHoods"]; } catch (Exception) { swHoods = string.Empty; }
                                if (swHoods == null || swHoods == DBNull.Value)
                                    swHoods = "";

                                if (columns.Contains("SwShelfs".ToLower()))
                                    try { swShelf = r["SwShelfs"]; } catch (Exception) { swShelf = string.Empty; }
                                if (swShelf == null || swShelf == DBNull.Value)
                                    swShelf = "";

                                // The SwFloorGrate column is held in the variable swTapback and
                                // ends up in the product's SwFloorGrate flag.
                                if (columns.Contains("SwFloorGrate".ToLower()))
                                    try { swTapback = r["SwFloorGrate"]; } catch (Exception) { swTapback = string.Empty; }
                                if (swTapback == null || swTapback == DBNull.Value)
                                    swTapback = "";

                                if (columns.Contains("SwLibrary".ToLower()))
                                    try { swLibrary = r["SwLibrary"]; } catch (Exception) { swLibrary = string.Empty; }
                                if (swLibrary == null || swLibrary == DBNull.Value)
                                    swLibrary = "";

                                // Code is not trimmed here. The create path trims it when building
                                // the product, but the lookup in GetProductTectInformation
                                // receives the untrimmed text.
                                if (columns.Contains("Code".ToLower()))
                                    try { objCode = r["Code"]; } catch (Exception) { objCode = string.Empty; }
                                if (objCode == null || objCode == DBNull.Value)
                                    objCode = "";

                                if (columns.Contains("Producer".ToLower()))
                                    try { objProducer = r["Producer"]; } catch (Exception) { objProducer = string.Empty; }
                                if (objProducer == null || objProducer == DBNull.Value)
                                    objProducer = "";

                                if (columns.Contains("Supplier".ToLower()))
                                    try { objSupplier = r["Supplier"]; } catch (Exception) { objSupplier = string.Empty; }
                                if (objSupplier == null || objSupplier == DBNull.Value)
                                    objSupplier = "";

                                if (columns.Contains("ExplainCode".ToLower()))
                                    try { explainCode = r["ExplainCode"]; } catch (Exception) { explainCode = string.Empty; }
                                if (explainCode == null || explainCode == DBNull.Value)
                                    explainCode = "";

                                if (columns.Contains("Model".ToLower()))
                                    try { modelName = r["Model"]; } catch (Exception) { modelName = string.Empty; }
                                if (modelName == null || modelName == DBNull.Value)
                                    modelName = "";

                                // Level codes are trimmed as they are read, like the codes in the
                                // level converters, and are trimmed again when written.
                                if (columns.Contains("Lev1".ToLower()))
                                    try { level1 = r["Lev1"].ToString().Trim(); } catch (Exception) { level1 = string.Empty; }
                                if (level1 == null || level1 == DBNull.Value)
                                    level1 = "";

                                // MSC4Tags holds tag codes. For new products they are converted
                                // into internal tag IDs further down; an absent column gives empty
                                // text.
                                if (columns.Contains("MSC4Tags".ToLower()))
                                    try { tags = r["MSC4Tags"]; }
                                    catch (Exception) { tags = string.Empty; }
                                else
                                    tags = "";
                                if (tags == null || tags == DBNull.Value)
                                    tags = "";

                                    // Tags takes precedence over Tag when both columns exist. With
                                    // neither column, the internal tags are empty.
                                    if (columns.Contains("Tags".ToLower()))
                                        try { intTags = r["Tags"]; }
                                        catch (Exception) { intTags = string.Empty; }
                                    else if (columns.Contains("Tag".ToLower()))
                                        try { intTags = r["Tag"]; }
                                        catch (Exception) { intTags = string.Empty; }
                                    else
                                        intTags = "";
                                if (intTags == null || intTags == DBNull.Value)
                                    intTags = "";

                                // RealCode is optional and falls back to empty text. It is stored
                                // as read, without trimming, on both the create and update paths.
                                if (columns.Contains("RealCode".ToLower()))
                                    try { realCode = r["RealCode"]; }
                                    catch (Exception) { realCode = string.Empty; }
                                else
                                    realCode = "";
                                if (realCode == null || realCode == DBNull.Value)
                                    realCode = "";

                                if (columns.Contains("Lev2".ToLower()))
                                    try { level2 = r["Lev2"].ToString().Trim(); } catch (Exception) { level2 = string.Empty; }
                                if (level2 == null || level2 == DBNull.Value)
                                    level2 = "";

                                if (columns.Contains("Lev3".ToLower()))
                                    try { level3 = r["Lev3"].ToString().Trim(); } catch (Exception) { level3 = string.Empty; }
                                if (level3 == null || level3 == DBNull.Value)
                                    level3 = "";

                                if (columns.Contains("Lev4".ToLower()))
                                    try { level4 = r["Lev4"].ToString().Trim(); } catch (Exception) { level4 = string.Empty; }
                                if (level4 == null || level4 == DBNull.Value)
                                    level4 = "";

                                //Specific variables
                                if (columns.Contains("DWG".ToLower()))
                                    try { drawing = r["DWG"]; } catch (Exception) { drawing = string.Empty; }
                                // The replacement is case-sensitive and affects only the exact
                                // text '.DWG'. 'A.DWG' becomes 'A.dwg', but 'A.Dwg' is kept as it
                                // is.
                                if (drawing == null || drawing == DBNull.Value)
                                    drawing = "";
                                else
                                {
                                    // some products have .DWG extension instead of .dwg -> right here we analyze it...
                                    drawing = drawing.ToString().Replace(".DWG", ".dwg");
                                }

                                if (columns.Contains("Image".ToLower()))
                                    try { image = r["Image"]; } catch (Exception) { image = string.Empty; }
                                // The same exact-case rule applies to images: 'P.JPG' becomes
                                // 'P.jpg', while 'P.Jpg' and '.jpeg' names are left unchanged.
                                if (image == null || image == DBNull.Value)
                                    image = "";
                                else
                                {
                                    // some products have .JPG extension instead of .jpg -> right here we analyze it...
                                    image = image.ToString().Replace(".JPG", ".jpg");
                                }

                                // Dimensions, weights and volumes stay raw objects here. They are
                                // parsed with BaseUtils.DoubleParse only when the product is
                                // created or updated, so an empty or unreadable value reaches that
                                // helper as empty text.
                                if (columns.Contains("Width".ToLower()))
                                    try { width = r["Width"]; } catch (Exception) { width = null; }
                                if (width == null || width == DBNull.Value)
                                    width = "";
                                if (columns.Contains("Depth".ToLower()))
                                    try { depth = r["Depth"]; } catch (Exception) { depth = null; }
                                if (depth == null || depth == DBNull.Value)
                                    depth = "";
                                if (columns.Contains("Height".ToLower()))
                                    try { height = r["Height"]; } catch (Exception) { height = null; }
                                if (height == null || height == DBNull.Value)
                                    height = "";
                                if (columns.Contains("Weight".ToLower()))
                                    try { weight = r["Weight"]; } catch (Exception) { weight = null; }
                                if (weight == null || weight == DBNull.Value)
                                    weight = "";
                                if (columns.Contains("Volume".ToLower()))
                                    try { volume = r["Volume"]; } catch (Exception) { volume = null; }
                                if (volume == null || volume == DBNull.Value)
                                    volume = "";

                                if (columns.Contains("Manufacture".ToLower()))
                                    try { objManufacture = r["Manufacture"]; } catch (Exception) { objManufacture = string.Empty; }
                                if (objManufacture == null || objManufacture == DBNull.Value)
                                    objManufacture = "";

                                if (columns.Contains("DefaultQty".ToLower()))
                                    try { defaultQty = r["DefaultQty"]; } catch (Exception) { defaultQty = null; }
                                if (defaultQty == null || defaultQty == DBNull.Value)
                                    defaultQty = "";

                                if (columns.Contains("PackageWidth".ToLower()))
                                    try { packWidth = r["PackageWidth"]; } catch (Exception) { packWidth = null; }
                                if (packWidth == null || packWidth == DBNull.Value)
                                    packWidth = "";

                                if (columns.Contains("PackageDepth".ToLower()))
                                    try { packDepth = r["PackageDepth"]; } catch (Exception) { packDepth = null; }
                                if (packDepth == null || packDepth == DBNull.Value)
                                    packDepth = "";

                                if (columns.Contains("PackageHeight".ToLower()))
                                    try { packHeight = r["PackageHeight"]; } catch (Exception) { packHeight = null; }
                                if (packHeight == null || packHeight == DBNull.Value)
                                    packHeight = "";

                                if (columns.Contains("PackageWeight".ToLower()))
                                    try { packWeight = r["PackageWeight"]; } catch (Exception) { packWeight = null; }
                                if (packWeight == null || packWeight == DBNull.Value)
                                    packWeight = "";

                                if (columns.Contains("PackageVolume".ToLower()))
                                    try { packVolume = r["PackageVolume"]; } catch (Exception) { packVolume = null; }
                                if (packVolume == null || packVolume == DBNull.Value)
                                    packVolume = "";

                                // DistAng has no column check. The value is read, parsed as an
                                // integer and cast to the enum inside one try, so a missing column
                                // or a failing parse gives TopLeft. An integer with no named
                                // member is still cast and kept. After the try, the variable
                                // always holds an enum value.
                                try { distAng = r["DistAng"]; distAng = (FieldConstrains.DistAng)(BaseUtils.IntParse(distAng.ToString())); }
                                catch (Exception) { distAng = FieldConstrains.DistAng.TopLeft; }
                                if (distAng == null || distAng == DBNull.Value)
                                    distAng = FieldConstrains.DistAng.TopLeft;

                                // UM falls back to 'NR' both when the read throws, for example
                                // because the column is missing, and when the stored value is null
                                // or DBNull.
                                try { UM = r["UM"]; } catch (Exception) { UM = "NR"; }
                                if (UM == null || UM == DBNull.Value)
                                    UM = "NR";

                                // Codes outside 1 to 6, empty text and any failure all end as
                                // WallbackToAssign, the same value as code 1. After conversion, an
                                // unknown code cannot be told apart from a real 1. For example, a
                                // stored 3 becomes ShelfToAssign and a stored 9 becomes
                                // WallbackToAssign.
                                try
                                {
                                    //simple information not too critic: cannot be not valid
                                    try { accType = r["AccessoryType"]; } catch (Exception) { accType = ""; }
                                    if (accType == null || accType == DBNull.Value)
                                        accType = "";

                                    switch (BaseUtils.IntParse(accType.ToString()))
                                    {
                                        case 1:
                                            accType = FieldConstrains.AccessoryType.WallbackToAssign;
                                            break;
                                        case 2:
                                            accType = FieldConstrains.AccessoryType.FloorGrateToAssign;
                                            break;
                                        case 3:
                                            accType = FieldConstrains.AccessoryType.ShelfToAssign;
                                            break;
                                        case 4:
                                            accType = FieldConstrains.AccessoryType.HoodsToAssign;
                                            break;
                                        case 5:
                                            accType = FieldConstrains.AccessoryType.WallbackOnly;
                                            break;
                                        case 6:
                                            accType = FieldConstrains.AccessoryType.JustHide;
                                            break;
                                        default:
                                            accType = FieldConstrains.AccessoryType.WallbackToAssign;
                                            break;
                                    }
                                }
                                catch (Exception)
                                {
                                    accType = FieldConstrains.AccessoryType.WallbackToAssign;
                                }

                                #endregion

                                #region get product from tec + create
                                // Looks up an existing product by code and DWG, adding the
                                // first-level code when one is present. The code is passed
                                // untrimmed, and the DWG after the extension fix above.
                                TblSupplierProductsEntity tectData = GetProductTectInformation(supplierManager, objCode.ToString(), drawing.ToString(), level1.ToString());
                                string internalTags = tags.ToString();
                                // The tag string is split on ';' and each piece is looked up as a
                                // numeric tag code; pieces that parse to no known tag are dropped.
                                // The Aggregate starts from an empty string, so the result holds
                                // only the found tag IDs, each followed by ';'.
                                // For example, tags "12;15" whose codes map to IDs 3 and 7 gives
                                // "3;7;". This value is what a newly created product
                                // receives.
                                internalTags = internalTags.Split(';').Select(t => _provider.Tags.GetRowByCode(t.ToLong()))
                                    .Where(tag => tag != null)
                                    .Aggregate(string.Empty, (current, tag) => current + tag.ID.ToString() + ";");
                                // With no existing product, a new one is built through
                                // CreateNewProduct and becomes the entity used for the progress
                                // message. Otherwise the entity that was found is updated property
                                // by property.
                                if (tectData == null)
                                {
                                    tectData = supplierManager.CreateNewProduct(idSupplier,
                                                                objCode.ToString().Trim(),
                                                                modelName.ToString().Trim(),
                                                                explainCode.ToString(),
                                                                realCode.ToString(),
                                                                level1.ToString().Trim(),
                                                                level2.ToString().Trim(),
                                                                level3.ToString().Trim(),
                                                                level4.ToString().Trim(),
                                                                drawing.ToString().Trim(),
                                                                image.ToString(),
                                                                BaseUtils.DoubleParse(width.ToString()),
                                                                BaseUtils.DoubleParse(depth.ToString()),
                                                                BaseUtils.DoubleParse(height.ToString()),
                                                                BaseUtils.DoubleParse(weight.ToString()),
                                                                BaseUtils.DoubleParse(volume.ToString()),
                                                                BaseUtils.DoubleParse(packWidth.ToString()),
                                                                BaseUtils.DoubleParse(packDepth.ToString()),
                                                                BaseUtils.DoubleParse(packHeight.ToString()),
                                                                BaseUtils.DoubleParse(packWeight.ToString()),
                                                                BaseUtils.DoubleParse(packVolume.ToString()),
                                                                (FieldConstrains.AccessoryType)accType,
                                                                (FieldConstrains.DistAng)distAng,
                                                                BaseUtils.BoolParse(swLibrary.ToString()),
                                                                BaseUtils.BoolParse(swTapback.ToString()),
                                                                BaseUtils.BoolParse(swShelf.ToString()),
                                                                BaseUtils.BoolParse(swHoods.ToString()),
                                                                BaseUtils.BoolParse(outProd.ToString()),
                                                                BaseUtils.BoolParse(outPrice.ToString()),
                                                                BaseUtils.BoolParse(itemNoPrintable.ToString()),
                                                                BaseUtils.BoolParse(internalUse.ToString()),
                                                                internalTags,
                                                                objSupplier.ToString().Trim(),
                                                                objProducer.ToString().Trim(),
                                                                UM.ToString(),
                                                                objManufacture.ToString(),
                                                                BaseUtils.DoubleParse(defaultQty.ToString()),
                                                                "", "", width.ToString().ToDouble(), depth.ToString().ToDouble(), height.ToString().ToDouble(), width.ToString().ToDouble(), depth.ToString().ToDouble(), height.ToString().ToDouble(),
                                                                intTags.ToString().Trim(),
                                                                false, false,
                                                                revitItem.ToString().Trim(), modelFormulaFileName.ToString().Trim(),
                                                                true);
                                }
                                else
                                {
                                    // The update path leaves the product code and supplier
                                    // unchanged. Model and ProductDWG are stored untrimmed here,
                                    // while the create path trims them.
                                    tectData.Model = modelName.ToString();
                                    tectData.ExplainCode = explainCode.ToString();
                                    tectData.RealCode = realCode.ToString();
                                    tectData.CodeLevel1 = level1.ToString().Trim();
                                    tectData.CodeLevel2 = level2.ToString().Trim();
                                    tectData.CodeLevel3 = level3.ToString().Trim();
                                    tectData.CodeLevel4 = level4.ToString().Trim();
                                    tectData.ProductDWG = drawing.ToString();
                                    tectData.Image = image.ToString();
                                    tectData.Width = BaseUtils.DoubleParse(width.ToString());
                                    tectData.Depth = BaseUtils.DoubleParse(depth.ToString());
                                    tectData.Height = BaseUtils.DoubleParse(height.ToString());
                                    tectData.Weight = BaseUtils.DoubleParse(weight.ToString());
                                    tectData.Volume = BaseUtils.DoubleParse(volume.ToString());
                                    tectData.PackWidth = BaseUtils.DoubleParse(packWidth.ToString());
                                    tectData.PackDepth = BaseUtils.DoubleParse(packDepth.ToString());
                                    tectData.PackHeight = BaseUtils.DoubleParse(packHeight.ToString());
                                    tectData.PackWeight = BaseUtils.DoubleParse(packWeight.ToString());
                                    tectData.PackVolume = BaseUtils.DoubleParse(packVolume.ToString());
                                    tectData.AccessoryType = (FieldConstrains.AccessoryType)accType;
                                    tectData.DistAng = (FieldConstrains.DistAng)distAng;
                                    tectData.SwLibrary = BaseUtils.BoolParse(swLibrary.ToString());
                                    tectData.SwFloorGrate = BaseUtils.BoolParse(swTapback.ToString());
                                    tectData.SwShelf = BaseUtils.BoolParse(swShelf.ToString());
                                    tectData.SwHoods = BaseUtils.BoolParse(swHoods.ToString());
                                    tectData.OutProduction = BaseUtils.BoolParse(outProd.ToString());
                                    tectData.OutPricelist = BaseUtils.BoolParse(outPrice.ToString());
                                    tectData.NoPrintable = BaseUtils.BoolParse(itemNoPrintable.ToString());
                                    // internalUse is set to false before any value is read, so
                                    // this always stores false.
                                    tectData.InternalUse = BaseUtils.BoolParse(internalUse.ToString());
                                    // The update path writes the raw MSC4Tags text into Tags,
                                    // unlike the create path, which receives the converted
                                    // internalTags string. A product that already exists therefore
                                    // ends up with a different Tags value than one created on this
                                    // run.
                                    tectData.Tags = tags.ToString();
                                    // Unlike the create path, the internal tags are stored here
                                    // without trimming.
                                    tectData.InternalTags = intTags.ToString();
                                    tectData.Supplier = objSupplier.ToString().Trim();
                                    tectData.Producer = objProducer.ToString().Trim();
                                    tectData.UM = UM.ToString();
                                    tectData.Manufacture = objManufacture.ToString();
                                    tectData.DefaultQuantity = BaseUtils.DoubleParse(defaultQty.ToString());
                                }
                                #endregion
                                try
                                {                                    
                                    // If tectData is null at this point, reading CodeProduct
                                    // throws inside the try, the catch drops it, and the row still
                                    // counts toward i.
                                    Progress("Product: " + tectData.CodeProduct + " converted.", (i * 100) / nRow);
                                }
                                catch (Exception) { }
                                ++i;
                            }
                            // Runs once, after every row: first the commit of new products, then
                            // UpdateWithDB, then CacheProductKeys. ConvertAll calls this converter
                            // before all others, and those look their rows up in
                            // supplierManager.AllProducts.
                            supplierManager.CommitProductsBulk();
                            supplierManager.UpdateWithDB();
                            supplierManager.CacheProductKeys();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the lookup overload. A non-blank first-level code adds that level to the match;
        /// a null, empty or blank one leaves only code and DWG.
        /// </summary>
        private TblSupplierProductsEntity GetProductTectInformation(ComSupplierManagerProvider supplierManager, string code, string dwg, string level1)
        {
            if (!string.IsNullOrWhiteSpace(level1))
                return supplierManager.GetProductTecInformation(code, dwg, level1);
            else
                return supplierManager.GetProductTecInformation(code, dwg);
        }
        #endregion
        #region ACCESSORIES ASSOCIATIONS CONVERSION
        /// <summary>
        /// Conversion for a table Tbl_Accessories
        /// </summary>
        /// <param name="fileNameLibrary"></param>
        /// <param name="idSupplier"></param>
        private void ConvertAccessory(string fileNameLibrary, ComSupplierManagerProvider supplierManager)
        {
            // Reads Tbl_Accessories from the Tec file and links product rows to accessory product
            // rows. Both sides are matched in supplierManager.AllProducts by trimmed code and DWG,
            // compared case-insensitively, so several matches on either side produce one
            // association per pair. Associations are created one by one and committed together
            // after the loop.
            using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", fileNameLibrary)))
            {
                oldconnection.Open();
                if (oldconnection.State == System.Data.ConnectionState.Open)
                {
                    #region count rows
                    //count rows:
                    int nRow;
                    using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Accessories",
                                                                    oldconnection))
                    {
                        object objVal = cmdCount.ExecuteScalar();
                        if (null != objVal)
                            nRow = BaseUtils.IntParse(objVal.ToString());
                        else
                            nRow = 10000;
                    }
                    int i = 0;
                    #endregion

                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Accessories",
                                                               oldconnection))
                    {
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            #region Check if a given columns is present
                            HashSet<string> columns = new HashSet<string>();
                            for (int j = 0; j < r.FieldCount; j++)
                            {
                                columns.Add(r.GetName(j).ToLower());
                            }
                            #endregion
                            // z numbers accessory families when the row has no usable Family
                            // value. It starts at 1 for each file and grows by one for every
                            // product-accessory pair, even when Family is present. With Family
                            // missing, the first three pairs get families 1, 2 and 3.
                            int z = 1;
                            while (r.Read())
                            {
                                #region Variables
                                // Every variable starts null on each row, so nothing carries over
                                // from the previous row.
                                object accessoryOrder = null,
                                       included = null,
                                       requiredBool = null,
                                       defQty = null,
                                       family = null,
                                       x = null,
                                       y = null,
                                       z1 = null,
                                       angle = null,
                                       hide = null,
                                       bindPriceToFather = null,
                                       noPrinatble = null,
                                       isBasement = null,
                                       tipoMsc = null,
                                       estetica = null,
                                       strSideCode = null,
                                       strGroup = null,
                                       accFamily = null,
                                       prodCode = null,
                                       prodDWG = null,
                                       accCode = null,
                                       accDWG = null;
                                #endregion

                                #region Read Row

                                if (columns.Contains("ProductCode".ToLower()))
                                    try { prodCode = r["ProductCode"]; } catch (Exception) { prodCode = null; }
                                if (prodCode == null || prodCode == DBNull.Value)
                                    prodCode = "";

                                if (columns.Contains("ProductDWG".ToLower()))
                                    try { prodDWG = r["ProductDWG"]; } catch (Exception) { prodDWG = null; }
                                if (prodDWG == null || prodDWG == DBNull.Value)
                                    prodDWG = "";

                                // Both values are non-null here because null and DBNull were just
                                // replaced by empty text, so every row goes on to the product
                                // lookup. A row with empty code and DWG matches only products
                                // stored with empty code and DWG.
                                if (prodCode != null && prodDWG != null)
                                {
                                    // Compares trimmed values case-insensitively. The query is
                                    // deferred, so Any() and the foreach each run it over all
                                    // product rows.
                                    var products = supplierManager.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(prodCode.ToString().Trim(), StringComparison.OrdinalIgnoreCase) && rows.Field<string>("ProductDWG").Trim().Equals(prodDWG.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                    if (products.Any())
                                    {
                                        foreach (DataRow productRow in products)
                                        {
                                            TblSupplierProductsEntity productEnt = supplierManager.ProductDataRowToEntity(productRow);
                                            if (productEnt != null)
                                            {
                                                // The accessory code and DWG are read only after a
                                                // product matched, and again for each matching
                                                // product. A missing column leaves them null, which
                                                // then becomes empty text.
                                                if (columns.Contains("AccessoryCode".ToLower()))
                                                    try { accCode = r["AccessoryCode"].ToString(); } catch (Exception) { accCode = ""; }
                                                if (accCode == null || accCode == DBNull.Value)
                                                    accCode = "";

                                                if (columns.Contains("AccessoryDWG".ToLower()))
                                                    try { accDWG = r["AccessoryDWG"].ToString(); } catch (Exception) { accDWG = ""; }
                                                if (accDWG == null || accDWG == DBNull.Value)
                                                    accDWG = "";

                                                // The query below captures these copies, so it sees
                                                // the values fixed for this product.
                                                object accCodeTect = accCode;
                                                object accDWGTect = accDWG;
                                                var accessories = supplierManager.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(accCodeTect.ToString().Trim(), StringComparison.OrdinalIgnoreCase) && rows.Field<string>("ProductDWG").Trim().Equals(accDWGTect.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                                if (accessories.Any())
                                                {
                                                    foreach (DataRow rowsAccessories in accessories)
                                                    {
                                                        TblSupplierProductsEntity accEnt = supplierManager.ProductDataRowToEntity(rowsAccessories);
                                                        if (accEnt != null)
                                                        {
                                                            // Accessory_Order falls back to 99 when the column
                                                            // is absent, the read fails, or the value is null or
                                                            // DBNull.
                                                            if (columns.Contains("Accessory_Order".ToLower()))
                                                                try { accessoryOrder = r["Accessory_Order"]; } catch (Exception) { accessoryOrder = 99; }
                                                            if (accessoryOrder == null || accessoryOrder == DBNull.Value)
                                                                accessoryOrder = 99;

                                                            // Included has no null fallback here. A missing
                                                            // column or a failed read leaves it null for the
                                                            // Required rule further down, while a stored DBNull
                                                            // stays DBNull and bypasses that rule.
                                                            if (columns.Contains("Included".ToLower()))
                                                                try { included = r["Included"]; } catch (Exception) { included = null; }

                                                            // IsBasement falls back to false when missing,
                                                            // unreadable or null.
                                                            if (columns.Contains("IsBasement".ToLower()))
                                                                try { isBasement = r["IsBasement"]; } catch (Exception) { isBasement = false; }
                                                            if (isBasement == null || isBasement == DBNull.Value)
                                                                isBasement = false;

                                                            if (columns.Contains("tipo".ToLower()))
                                                                try { tipoMsc = r["tipo"]; } catch (Exception) { tipoMsc = ""; }
                                                            if (tipoMsc == null || tipoMsc == DBNull.Value)
                                                                tipoMsc = "";

                                                            if (columns.Contains("estetica".ToLower()))
                                                                try { estetica = r["Estetica"]; } catch (Exception) { estetica = ""; }
                                                            if (estetica == null || estetica == DBNull.Value)
                                                                estetica = "";

                                                            // Side and sidecode both fill strSideCode. sidecode
                                                            // is read later, so when both columns exist its
                                                            // value wins; without a sidecode column the Side
                                                            // value remains.
                                                            if (columns.Contains("Side".ToLower()))
                                                                try { strSideCode = r["Side"]; } catch (Exception) { strSideCode = ""; }
                                                            if (strSideCode == null || strSideCode == DBNull.Value)
                                                                strSideCode = "";

                                                            if (columns.Contains("GroupName".ToLower()))
                                                                try { strGroup = r["GroupName"]; } catch (Exception) { strGroup = ""; }
                                                            if (strGroup == null || strGroup == DBNull.Value)
                                                                strGroup = "";

                                                            if (columns.Contains("AccFamily".ToLower()))
                                                                try { accFamily = r["AccFamily"]; } catch (Exception) { accFamily = ""; }
                                                            if (accFamily == null || accFamily == DBNull.Value)
                                                                accFamily = "";

                                                            if (columns.Contains("sidecode".ToLower()))
                                                                try { strSideCode = r["sidecode"]; } catch (Exception) { strSideCode = ""; }
                                                            if (strSideCode == null || strSideCode == DBNull.Value)
                                                                strSideCode = "";

                                                            // Required falls back to false. Together with
                                                            // Included it decides the quantities below.
                                                            if (columns.Contains("Required".ToLower()))
                                                                try { requiredBool = r["Required"]; } catch (Exception) { requiredBool = false; }
                                                            if (requiredBool == null || requiredBool == DBNull.Value)
                                                                requiredBool = false;

                                                            if (columns.Contains("DefaultQty".ToLower()))
                                                                try { defQty = r["DefaultQty"]; } catch (Exception) { defQty = 0; }
                                                            if (defQty == null || defQty == DBNull.Value)
                                                                defQty = 0;

                                                            // Family falls back to the running z counter when
                                                            // the column is missing or the read throws. A stored
                                                            // DBNull is passed on unchanged.
                                                            if (columns.Contains("Family".ToLower()))
                                                                try { family = r["Family"]; } catch (Exception) { family = z; }
                                                            if (family == null)
                                                                family = z;
                                                            z++;

                                                            // Coordinates keep null to mean 'not given', and
                                                            // null later becomes an empty double? rather than
                                                            // zero. Absent X, Y and Z therefore stay different
                                                            // from a stored 0.
                                                            if (columns.Contains("X".ToLower()))
                                                                try { x = r["X"]; } catch (Exception) { x = null; }
                                                            if (x == System.DBNull.Value)
                                                                x = null;

                                                            if (columns.Contains("Y".ToLower()))
                                                                try { y = r["Y"]; } catch (Exception) { y = null; }
                                                            if (y == System.DBNull.Value)
                                                                y = null;

                                                            if (columns.Contains("Z".ToLower()))
                                                                try { z1 = r["Z"]; } catch (Exception) { z1 = null; }
                                                            if (z1 == System.DBNull.Value)
                                                                z1 = null;

                                                            if (columns.Contains("Angle".ToLower()))
                                                                try { angle = r["Angle"]; } catch (Exception) { angle = string.Empty; }
                                                            if (angle == System.DBNull.Value)
                                                                angle = string.Empty;
                                                            if (angle == null)
                                                                angle = string.Empty;

                                                            // hide, NoPrintable and BindPriceToFather fall back
                                                            // to false. hide is later cast straight to bool, so
                                                            // at that point it must hold a boolean value.
                                                            if (columns.Contains("hide".ToLower()))
                                                                try { hide = r["hide"]; } catch (Exception) { hide = null; }
                                                            if ((hide == System.DBNull.Value) || (hide == null))
                                                                hide = false;

                                                            if (columns.Contains("NoPrintable".ToLower()))
                                                                try { noPrinatble = r["NoPrintable"]; } catch (Exception) { noPrinatble = null; }
                                                            if ((noPrinatble == System.DBNull.Value) || (noPrinatble == null))
                                                                noPrinatble = false;

                                                            if (columns.Contains("BindPriceToFather".ToLower()))
                                                                try { bindPriceToFather = r["BindPriceToFather"]; } catch (Exception) { bindPriceToFather = null; }
                                                            if ((bindPriceToFather == System.DBNull.Value) || (bindPriceToFather == null))
                                                                bindPriceToFather = false;

                                                            // When Included is null, Required decides. A
                                                            // required accessory gets Included 0 and keeps its
                                                            // DefaultQty; otherwise Included takes DefaultQty
                                                            // and DefaultQty becomes 0. Example: Required false
                                                            // with DefaultQty 2 gives Included 2 and quantity 0,
                                                            // while Required true with DefaultQty 2 gives
                                                            // Included 0 and quantity 2.
                                                            if (included == null)
                                                            {
                                                                if (requiredBool.ToString().ToBool())
                                                                    included = 0;
                                                                else
                                                                {
                                                                    included = defQty;
                                                                    defQty = 0;
                                                                }
                                                            }
                                                            // Each value is parsed from its text. Order,
                                                            // included and family become integers, and the
                                                            // default quantity is parsed as a double and then
                                                            // cast to float. The flags go through BoolParse or
                                                            // ToBool, and the coordinates stay null when not
                                                            // given.
                                                            supplierManager.CreateNewAccessoryForAProduct(productEnt.ID,
                                                                                                         accEnt.ID,
                                                                                                         BaseUtils.IntParse(accessoryOrder.ToString()),
                                                                                                         BaseUtils.IntParse(included.ToString()),
                                                                                                         BaseUtils.BoolParse(requiredBool.ToString()),
                                                                                                         (float)BaseUtils.DoubleParse(defQty.ToString()),
                                                                                                        BaseUtils.IntParse(family.ToString()),
                                                                                                        (x == null) ? new double?() : BaseUtils.DoubleParse(x.ToString()),
                                                                                                        (y == null) ? new double?() : BaseUtils.DoubleParse(y.ToString()),
                                                                                                        (z1 == null) ? new double?() : BaseUtils.DoubleParse(z1.ToString()),
                                                                                                         StringExtensions.ToBool(isBasement.ToString()),
                                                                                                         StringExtensions.ToBool(bindPriceToFather.ToString()),
                                                                                                         (bool)hide,
                                                                                                         StringExtensions.ToBool(noPrinatble.ToString()),
                                                                                                         StringExtensions.ToDouble(angle.ToString()),
                                                                                                         tipoMsc.ToString(),
                                                                                                         estetica.ToString(),
                                                                                                         strSideCode.ToString(),
                                                                                                         strGroup.ToString(),
                                                                                                        accFamily.ToString(),
                                                                                                    true);
                                                        }
                                                        // Reported for each matched accessory row, with i
                                                        // being the index of the source row. Several
                                                        // messages can therefore carry the same percentage.
                                                        try
                                                        {
                                                            Progress("Accessory association: " + prodCode.ToString() + "<->" + accCode.ToString() + " inserted in bulk", (i * 100) / nRow);
                                                        }
                                                        catch { }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                #endregion
                                // i advances once per source row, whether or not any product
                                // matched.
                                ++i;
                            }
                            // Called once after the loop, for every association created while
                            // reading this table.
                            supplierManager.CommitAccessoriesBulk();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads tbl_Accessory_Groups from the Tec file and links every product matching a row's
        /// code and DWG to that row's group name. A failing row count is only logged and leaves the
        /// percentage base at 10000. If the table is missing, the select below also throws, and
        /// ConvertAll's empty catch around this call skips the step.
        /// </summary>
        private void ConvertAccessoryGroups(string fileNameLibrary, ComSupplierManagerProvider supplierManager)
        {
            using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", fileNameLibrary)))
            {
                oldconnection.Open();
                if (oldconnection.State == System.Data.ConnectionState.Open)
                {
                    #region count rows
                    //count rows:
                    int nRow = 10000;
                    try
                    {
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Accessory_Groups",
                                                            oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                    }
                    catch (Exception unsupExc)
                    {
                        // Logged as an error, and the method still goes on to the select.
                        log(unsupExc.Message, DescriptionUpdatedEventArgs.Severity.Error);
                    }
                    int i = 0;
                    #endregion

                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM tbl_Accessory_Groups",
                                                               oldconnection))
                    {
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            #region Check if a given columns is present
                            HashSet<string> columns = new HashSet<string>();
                            for (int j = 0; j < r.FieldCount; j++)
                            {
                                columns.Add(r.GetName(j).ToLower());
                            }
                            #endregion
                            // The bulk commit is called once before any row is read and once more
                            // after the loop.
                            supplierManager.CommitAccessoryGroupsBulk();
                            while (r.Read())
                            {
                                #region Variables
                                object prodCode = null,
                                    prodDWG = null,
                                    groupName = null;
                                #endregion

                                #region Read Row
                                if (columns.Contains("ProductCode".ToLower()))
                                    try { prodCode = r["ProductCode"]; } catch (Exception) { prodCode = null; }
                                if (prodCode == null || prodCode == DBNull.Value)
                                    prodCode = "";

                                if (columns.Contains("ProductDWG".ToLower()))
                                    try { prodDWG = r["ProductDWG"]; } catch (Exception) { prodDWG = null; }
                                if (prodDWG == null || prodDWG == DBNull.Value)
                                    prodDWG = "";

                                // The column test uses 'groupname' and the value is read as
                                // 'GroupName'. The reader's indexer falls back to a
                                // case-insensitive lookup when no exact name matches, so both
                                // spellings find the same column.
                                if (columns.Contains("groupName".ToLower()))
                                    try { groupName = r["GroupName"]; } catch (Exception) { groupName = null; }
                                if (groupName == null || groupName == DBNull.Value)
                                    groupName = "";

                                if (prodCode != null && prodDWG != null)
                                {
                                    var products = supplierManager.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(prodCode.ToString().Trim(), StringComparison.OrdinalIgnoreCase) && rows.Field<string>("ProductDWG").Trim().Equals(prodDWG.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                    if (products.Any())
                                    {
                                        foreach (DataRow rows in products)
                                        {
                                            TblSupplierProductsEntity productEnt = supplierManager.ProductDataRowToEntity(rows);
                                            if (productEnt != null)
                                            {
                                                // Creates one association per matched product. The
                                                // group name is stored as read, without trimming,
                                                // and is empty when the column was missing.
                                                supplierManager.CreateNewAccessoryGroupAssociation(productEnt.ID, groupName.ToString(), true);
                                                try
                                                {
                                                    Progress("Accessory group: " + prodCode.ToString() + "<->" + groupName.ToString() + " inserted in bulk", (i * 100) / nRow);
                                                }
                                                catch { }
                                            }
                                        }
                                    }
                                }
                                #endregion
                                ++i;
                            }
                            supplierManager.CommitAccessoryGroupsBulk();
                        }
                    }
                }
            }
        }
        #endregion
        #region CONNECTIONS CONVERSION
        /// <summary>
        /// Conversion for a table tbl_Connections
        /// </summary>
        /// <param name="fileNameLibrary"></param>
        /// <param name="idSupplier"></param>
        private void ConvertConnections(string fileNameLibrary, ComSupplierManagerProvider supplierManager)
        {
            // Reads Tbl_Connections from the Tec file and creates one raw connection for each
            // matching product of each row. The values pass through a GeneralConnection before
            // CreateNewRawConnectionForAProduct receives them. All connections are committed
            // together after the loop.
            using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", fileNameLibrary)))
            {
                oldconnection.Open();
                if (oldconnection.State == System.Data.ConnectionState.Open)
                {
                    #region count rows
                    //count rows:
                    int nRow;
                    using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Connections",
                                                                    oldconnection))
                    {
                        object objVal = cmdCount.ExecuteScalar();
                        if (null != objVal)
                            nRow = BaseUtils.IntParse(objVal.ToString());
                        else
                            nRow = 10000;
                    }
                    int i = 0;
                    #endregion

                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Connections",
                                                               oldconnection))
                    {
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            #region Check if a given columns is present
                            HashSet<string> columns = new HashSet<string>();
                            for (int j = 0; j < r.FieldCount; j++)
                            {
                                columns.Add(r.GetName(j).ToLower());
                            }
                            #endregion
                            // z gives each created connection its own family number. It starts at
                            // 1 for each file and keeps growing across rows.
                            int z = 1;
                            while (r.Read())
                            {
                                #region Variables
                                object conType = null,
                                       connR1 = null,
                                       connR2 = null,
                                       connR3 = null,
                                       connR4 = null,
                                       connR5 = null,
                                       connR6 = null,
                                       connS1 = null,
                                       connS2 = null,
                                       connS3 = null,
                                       x = null,
                                       y = null,
                                       nZ = null,
                                       note = null,
                                       family = null,
                                       prodCode = null;
                                // Reset for every row. It becomes true only when both X and Y
                                // columns exist and, in this row, both are null, DBNull or blank.
                                bool naturalCoords = false;
                                #endregion

                                #region Read Row

                                if (columns.Contains("ProductCode".ToLower()))
                                    try { prodCode = r["ProductCode"]; } catch (Exception) { prodCode = null; }
                                if (prodCode == null || prodCode == DBNull.Value)
                                    prodCode = "";

                                if (prodCode != null)
                                {
                                    // Only the code is compared here; DWG is ignored. One
                                    // connection row therefore reaches every DWG variant that
                                    // shares the code.
                                    var products = supplierManager.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(prodCode.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                    if (products.Any())
                                    {
                                        foreach (DataRow productRow in products)
                                        {
                                            TblSupplierProductsEntity productEnt = supplierManager.ProductDataRowToEntity(productRow);
                                            if (productEnt != null)
                                            {
                                                if (columns.Contains("Type".ToLower()))
                                                    try { conType = r["Type"]; } catch (Exception) { conType = string.Empty; }
                                                if (conType == null || conType == DBNull.Value)
                                                    conType = "";

                                                if (columns.Contains("X".ToLower()))
                                                    try { x = r["X"]; } catch (Exception) { x = null; }
                                                if (x == null || x == DBNull.Value)
                                                    x = "";

                                                if (columns.Contains("Y".ToLower()))
                                                    try { y = r["Y"]; } catch (Exception) { y = null; }
                                                if (y == null || y == DBNull.Value)
                                                    y = "";

                                                // Reads X and Y again straight from the reader, so
                                                // the test sees the raw fields. A row from a table
                                                // without an X or Y column never gets natural
                                                // coordinates, and any read failure clears the flag.
                                                // Example: blank X and blank Y give true; blank X
                                                // and Y 120 give false.
                                                try
                                                {
                                                    if (columns.Contains("X".ToLower()) && columns.Contains("Y".ToLower()))
                                                    {
                                                        if (null == r["X"] || r["X"] == DBNull.Value || string.IsNullOrWhiteSpace(r["X"].ToString()))
                                                        {
                                                            if (null == r["Y"] || r["Y"] == DBNull.Value || string.IsNullOrWhiteSpace(r["Y"].ToString()))
                                                            {
                                                                naturalCoords = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                    naturalCoords = false;
                                                }

                                                // The Height column supplies the Z value of the
                                                // connection.
                                                if (columns.Contains("Height".ToLower()))
                                                    try { nZ = r["Height"]; } catch (Exception) { nZ = null; }
                                                if (nZ == null || nZ == DBNull.Value)
                                                    nZ = "";

                                                // Conn1 to Conn6 fill the six R slots and Conn7 to
                                                // Conn9 the first three S slots. Each falls back to
                                                // empty text when missing or null.
                                                if (columns.Contains("Conn1".ToLower()))
                                                    try { connR1 = r["Conn1"]; } catch (Exception) { connR1 = string.Empty; }
                                                if (connR1 == null || connR1 == DBNull.Value)
                                                    connR1 = "";

                                                if (columns.Contains("Conn2".ToLower()))
                                                    try { connR2 = r["Conn2"]; } catch (Exception) { connR2 = string.Empty; }
                                                if (connR2 == null || connR2 == DBNull.Value)
                                                    connR2 = "";

                                                if (columns.Contains("Conn3".ToLower()))
                                                    try { connR3 = r["Conn3"]; } catch (Exception) { connR3 = string.Empty; }
                                                if (connR3 == null || connR3 == DBNull.Value)
                                                    connR3 = "";

                                                if (columns.Contains("Conn4".ToLower()))
                                                    try { connR4 = r["Conn4"]; } catch (Exception) { connR4 = string.Empty; }
                                                if (connR4 == null || connR4 == DBNull.Value)
                                                    connR4 = "";

                                                if (columns.Contains("Conn5".ToLower()))
                                                    try { connR5 = r["Conn5"]; } catch (Exception) { connR5 = string.Empty; }
                                                if (connR5 == null || connR5 == DBNull.Value)
                                                    connR5 = "";

                                                if (columns.Contains("Conn6".ToLower()))
                                                    try { connR6 = r["Conn6"]; } catch (Exception) { connR6 = string.Empty; }
                                                if (connR6 == null || connR6 == DBNull.Value)
                                                    connR6 = "";

                                                if (columns.Contains("Conn7".ToLower()))
                                                    try { connS1 = r["Conn7"]; } catch (Exception) { connS1 = string.Empty; }
                                                if (connS1 == null || connS1 == DBNull.Value)
                                                    connS1 = "";

                                                if (columns.Contains("Conn8".ToLower()))
                                                    try { connS2 = r["Conn8"]; } catch (Exception) { connS2 = string.Empty; }
                                                if (connS2 == null || connS2 == DBNull.Value)
                                                    connS2 = "";

                                                if (columns.Contains("Conn9".ToLower()))
                                                    try { connS3 = r["Conn9"]; } catch (Exception) { connS3 = string.Empty; }
                                                if (connS3 == null || connS3 == DBNull.Value)
                                                    connS3 = "";

                                                // No note is read from the file. Every connection
                                                // gets an empty note and the next family number from
                                                // z.
                                                note = "";
                                                family = z;
                                                z++;

                                                // The constructor receives the type, the nine slot
                                                // codes, the height as Z, empty text, the note, X, Y
                                                // and the natural-coordinate flag. The create call
                                                // then takes its values back from the object,
                                                // including S4 to S6 and HideCoordinates, which this
                                                // method does not set directly.
                                                GeneralConnection connect = new GeneralConnection(conType.ToString(), connR1.ToString(), connR2.ToString(), connR3.ToString(), connR4.ToString(), connR5.ToString(), connR6.ToString(), connS1.ToString(), connS2.ToString(), connS3.ToString(), nZ.ToString().ToDouble(), string.Empty, note.ToString(), x.ToString().ToDouble(), y.ToString().ToDouble(), naturalCoords);
                                                supplierManager.CreateNewRawConnectionForAProduct(productEnt.ID, connect.ConnectionType,
                                                    connect.ConnR1, connect.ConnR2, connect.ConnR3, connect.ConnR4, connect.ConnR5, connect.ConnR6,
                                                    connect.ConnS1, connect.ConnS2, connect.ConnS3, connect.ConnS4, connect.ConnS5, connect.ConnS6,
                                                    connect.X, connect.Y,  connect.Z, connect.Note, family.ToString().ToInt(), connect.HideCoordinates);
                                            }
                                        }
                                    }
                                }
                                #endregion

                                try
                                {
                                    // Reported once per source row, whether matched or not.
                                    // prodCode is empty text when the column was missing.
                                    Progress("Connections for product: " + prodCode + " converted", (i * 100) / nRow);
                                }
                                catch (Exception) { }
                                ++i;
                            }
                            // Commits every connection created in the loop at once, after the last
                            // row.
                            supplierManager.CommitConnectionsBulk();
                        }
                    }
                }
            }
        }
        #endregion
        #region BOOLEAN CONNECTIONS CONVERSION
        /// <summary>
        /// Conversion for a table tbl_characteristics
        /// </summary>
        /// <param name="fileNameLibrary"></param>
        /// <param name="idSupplier"></param>
        private void ConvertBooleanConnections(string fileNameLibrary, ComSupplierManagerProvider supplierManager)
        {
            // Reads tbl_characteristics from the Tec file and adds one boolean connection per row
            // whose product is found by code and DWG. The whole body sits inside a try with an
            // empty catch. A library without this table, or any failure while reading, ends the
            // step without a message, and ConvertAll goes on to the levels.
            using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", fileNameLibrary)))
            {
                oldconnection.Open();
                try
                {
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_characteristics",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        #endregion


                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM tbl_characteristics",
                                                              oldconnection))
                        {
                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                #region Check if a given columns is present
                                HashSet<string> columns = new HashSet<string>();
                                for (int j = 0; j < r.FieldCount; j++)
                                {
                                    columns.Add(r.GetName(j).ToLower());
                                }
                                #endregion
                                while (r.Read())
                                {
                                    #region Variables
                                    object code = null,
                                           description = null,
                                           note = null,
                                           prodCode = null,
                                           prodDwg = null;
                                    #endregion

                                    #region Read Row

                                    if (columns.Contains("ProductCode".ToLower()))
                                        try { prodCode = r["ProductCode"]; } catch (Exception) { prodCode = null; }
                                    if (prodCode == null || prodCode == DBNull.Value)
                                        prodCode = "";

                                    if (columns.Contains("ProductDWG".ToLower()))
                                        try { prodDwg = r["ProductDWG"]; } catch (Exception) { prodDwg = null; }
                                    if (prodDwg == null || prodDwg == DBNull.Value)
                                        prodDwg = "";

                                    // Looks the product up through the manager instead of
                                    // filtering AllProducts, so each row yields at most one
                                    // product.
                                    TblSupplierProductsEntity productEntity = supplierManager.GetProductTecInformation(prodCode.ToString(),  prodDwg.ToString());
                                    if (productEntity != null)
                                    {
                                        if (columns.Contains("CharacteristicCode".ToLower()))
                                            try { code = r["CharacteristicCode"]; } catch (Exception) { code = string.Empty; }
                                        if (code == null || code == DBNull.Value)
                                            code = "";

                                        if (columns.Contains("Description".ToLower()))
                                            try { description = r["Description"]; } catch (Exception) { description = string.Empty; }
                                        if (description == null || description == DBNull.Value)
                                            description = "";

                                        if (columns.Contains("Note".ToLower()))
                                            try { note = r["Note"]; } catch (Exception) { note = string.Empty; }
                                        if (note == null || note == DBNull.Value)
                                            note = "";

                                        // The characteristic code, description and note go in as
                                        // read, without trimming. Each is empty text when its
                                        // column is missing or null.
                                        supplierManager.CreateNewBooleanConnectionForAProduct(productEntity.ID, code.ToString(), description.ToString(), note.ToString(), false);
                                    }
                                    #endregion

                                    try
                                    {
                                        Progress("Boolean Connections for product: " + prodCode + " converted", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

        }
        #endregion
        #region ATTACHMENTS CONVERSION
        /// <summary>
        /// Reads tbl_Attachments from one language file, given as a bare name in the source folder.
        /// It attaches each listed file, for the given language, to every product matching the
        /// row's code and DWG. The row count runs outside the inner try, so a missing table throws
        /// up to ConvertAll's outer catch. An exception inside the inner try leaves the method
        /// without logging, and the commit after the loop is then not reached.
        /// </summary>
        private void ConvertAttachments(string fileNameLibrary, long idSupplier, long idLanguage)
        {
            string connectionString = "";
            connectionString = Path.Combine(_originalDbFilePath, fileNameLibrary);
            if (File.Exists(connectionString))
            {
                using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", connectionString)))
                {
                    oldconnection.Open();
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Attachments",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        #endregion

                        try
                        {
                            using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM tbl_Attachments",
                                                                       oldconnection))
                            {
                                ComSupplierManagerProvider manag = _provider.SupplierManager(idSupplier);
                                using (OleDbDataReader r = cmd.ExecuteReader())
                                {
                                    #region Check if a given columns is present
                                    HashSet<string> columns = new HashSet<string>();
                                    for (int j = 0; j < r.FieldCount; j++)
                                    {
                                        columns.Add(r.GetName(j).ToLower());
                                    }
                                    #endregion
                                    while (r.Read())
                                    {
                                        #region Variables
                                        // objFileType starts as empty text and always holds a
                                        // numeric ID by the time the attachment is created.
                                        object fileType = null,
                                               fileName = null,
                                               prodCode = null,
                                               prodDWG = null,
                                               objFileType = "";
                                        #endregion

                                        #region Read Row

                                        if (columns.Contains("ProductCode".ToLower()))
                                            try { prodCode = r["ProductCode"]; } catch (Exception) { prodCode = null; }
                                        if (prodCode == null || prodCode == DBNull.Value)
                                            prodCode = "";

                                        if (columns.Contains("ProductDWG".ToLower()))
                                            try { prodDWG = r["ProductDWG"]; } catch (Exception) { prodDWG = null; }
                                        if (prodDWG == null || prodDWG == DBNull.Value)
                                            prodDWG = "";

                                        var products = manag.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(prodCode.ToString().Trim(), StringComparison.OrdinalIgnoreCase) && rows.Field<string>("ProductDWG").Trim().Equals(prodDWG.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                        if (products.Any())
                                        {
                                            foreach (DataRow rows in products)
                                            {
                                                TblSupplierProductsEntity productEnt = manag.ProductDataRowToEntity(rows);
                                                if (productEnt != null)
                                                {
                                                    if (columns.Contains("CodTipologia".ToLower()))
                                                        try { fileType = r["CodTipologia"]; } catch (Exception) { fileType = string.Empty; }
                                                    if (fileType == null || fileType == DBNull.Value)
                                                        fileType = "";
                                                    // The attachment type comes from the CodTipologia
                                                    // value, looked up as an MSC3 code. An unknown code
                                                    // or an empty value falls back to type ID 1.
                                                    if (fileType.ToString() != string.Empty)
                                                    {
                                                        ComAttachmentTypesEntity attTypeEnt = _provider.AttachmentTypes.GetRowByMSC3Code(fileType.ToString());
                                                        if (attTypeEnt != null)
                                                        {
                                                            objFileType = attTypeEnt.ID;
                                                        }
                                                        else
                                                        {
                                                            objFileType = 1;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        objFileType = 1;
                                                    }

                                                    if (columns.Contains("Filename".ToLower()))
                                                        try { fileName = r["Filename"]; } catch (Exception) { fileName = null; }
                                                    if (fileName == null || fileName == DBNull.Value)
                                                        fileName = "";

                                                    // The type ID is parsed with LongParse from its
                                                    // text. The same file name is attached to every
                                                    // product whose code and DWG match the row.
                                                    manag.CreateNewAttachmentForAProduct(productEnt.ID, BaseUtils.LongParse(objFileType.ToString()),
                                                         idLanguage, fileName.ToString(), false, true);
                                                }
                                            }
                                        }
                                        #endregion

                                        try
                                        {
                                            // fileName stays null on a row with no matching
                                            // product, so the message then shows no file name.
                                            Progress("Attachment: " + fileName + " for language " + idLanguage.ToString() + " converted.", (i * 100) / nRow);
                                        }
                                        catch (Exception) { }
                                        ++i;
                                    }
                                    // All attachments created in the loop are committed together
                                    // after the last row.
                                    manag.CommitAttachmentsBulk();
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            else
            {
                log("Error 1 is invalid", DescriptionUpdatedEventArgs.Severity.Error);
            }

        }
        #endregion

        /// <summary>
        /// Reads Tbl_Products_Descr from one language file and writes short and long descriptions,
        /// for that language, to every product matching both code and DWG. Rows where either the
        /// code or the DWG is blank are skipped but still advance the progress count. The
        /// descriptions are committed once after the loop.
        /// </summary>
        public void ConvertProductTranslate(string fileNameLibrary, long idSupplier, long idLanguage)
        {
            string connectionString = "";
            ComLanguagesEntity lang = _provider.Languages.GetRowById(idLanguage);
            // SwPlateLanguages is true only for a known language flagged as a user language, and
            // it is passed with every description.
            bool SwPlateLanguages = (lang != null && lang.IsUserLanguage);

            connectionString = Path.Combine(_originalDbFilePath, fileNameLibrary);
            if (File.Exists(connectionString))
            {
                using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", connectionString)))
                {
                    oldconnection.Open();
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {
                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_Products_Descr",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            if (null != objVal)
                                nRow = BaseUtils.IntParse(objVal.ToString());
                            else
                                nRow = 10000;
                        }
                        int i = 0;
                        int j = 0;
                        #endregion

                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_Products_Descr",
                                                                   oldconnection))
                        {
                            ComSupplierManagerProvider mngS = _provider.SupplierManager(idSupplier);

                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    #region Read Row
                                    object prodCode;
                                    try { prodCode = r["ProductCode"]; }
                                    catch (Exception) { prodCode = null; }
                                    if (prodCode == null || prodCode == DBNull.Value)
                                        prodCode = "";

                                    object prodDWG;
                                    try { prodDWG = r["ProductDWG"]; }
                                    catch (Exception) { prodDWG = null; }
                                    if (prodDWG == null || prodDWG == DBNull.Value)
                                        prodDWG = "";

                                    // Unlike the accessory and attachment converters, a blank code
                                    // or DWG skips the row here. Products stored with an empty DWG
                                    // therefore get no description from this table.
                                    if (!string.IsNullOrWhiteSpace(prodCode.ToString()) && !string.IsNullOrWhiteSpace(prodDWG.ToString()))
                                    {
                                        var products = mngS.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(prodCode.ToString().Trim(), StringComparison.OrdinalIgnoreCase) && rows.Field<string>("ProductDWG").Trim().Equals(prodDWG.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                        if (products.Any())
                                        {
                                            foreach (DataRow rows in products)
                                            {
                                                TblSupplierProductsEntity pentity = mngS.ProductDataRowToEntity(rows);
                                                if (pentity != null)
                                                {
                                                    object obj1;
                                                    // Missing columns or null values become empty text,
                                                    // so a matched product still receives a description
                                                    // entry, possibly with empty text.
                                                    try { obj1 = r["ShortDescription"]; }
                                                    catch (Exception) { obj1 = string.Empty; }
                                                    if (obj1 == null || obj1 == DBNull.Value)
                                                        obj1 = "";

                                                    object obj2;
                                                    try { obj2 = r["LongDescription"]; }
                                                    catch (Exception) { obj2 = string.Empty; }
                                                    if (obj2 == null || obj2 == DBNull.Value)
                                                        obj2 = "";

                                                    mngS.CreateNewDescriptionForAProduct(pentity.ID, idLanguage,
obj1.ToString(), obj2.ToString(), SwPlateLanguages, true);
                                                    j++;
                                                }
                                                else
                                                {
                                                    j++;
                                                }
                                            }
                                        }
                                    }
                                    #endregion

                                    try
                                    {
                                        Progress("Translation for product " + prodCode.ToString() + " for language: " + idLanguage.ToString() + " converted", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                                mngS.CommitTranslationsBulk();
                            }
                        }
                    }
                }
            }
            else
            {
                log("Error 1 is invalid", DescriptionUpdatedEventArgs.Severity.Error);
            }
        }

        #region HOODS CONVERSION
        /// <summary>
        /// Conversion for a table tbl_HoodsData
        /// </summary>
        /// <param name="fileNameLibrary"></param>
        /// <param name="idSupplier"></param>
        private void ConvertHoods(string fileNameLibrary, ComSupplierManagerProvider supplierManager)
        {
            // Converts hood data from the Tec file only when the file contains a tbl_HoodsData
            // table. Otherwise, or when the schema lookup fails, the method returns without
            // converting or logging anything. It first collects the models flagged HoodPump in the
            // products and hoods tables, then creates one hood per row of the hoods table, passing
            // whether that row's model is in the collection. The hoods are committed after the
            // loop.
            using (OleDbConnection oldconnection = new OleDbConnection(_connectionString.Replace("?", fileNameLibrary)))
            {
                oldconnection.Open();
                if (oldconnection.State == System.Data.ConnectionState.Open)
                {
                    int nRow = 0;
                    int i = 0;
                    //hood table structure
                    // table tbl_HoodsData exist ?
                    try
                    {
                        bool bExist = false;
                        // The OLE DB 'tables' schema collection lists the file's tables. Names are
                        // compared lower-cased, so any capitalisation of tbl_HoodsData counts.
                        DataTable mtables = oldconnection.GetSchema("tables");
                        if (null != mtables)
                        {
                            if (null != mtables.Rows)
                            {
                                if (mtables.Rows.Count > 0)
                                {
                                    for (int k = 0; k < mtables.Rows.Count; k++)
                                    {
                                        if (mtables.Rows[k]["TABLE_NAME"].ToString().ToLower().Equals("tbl_hoodsdata"))
                                        {
                                            // The hoods table is created as soon as the source
                                            // table is found, before any row is read.
                                            supplierManager.CreateHoodsTable(true);
                                            bExist = true;
                                            break;//table in DB found
                                        }
                                    }
                                }
                            }
                        }
                        if (!bExist)
                            return;
                    }
                    catch
                    {
                        return;
                    }
                    #region count rows
                    //count rows:
                    using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_HoodsData",
                                                                    oldconnection))
                    {
                        object objVal = cmdCount.ExecuteScalar();
                        if (null != objVal)
                            nRow = BaseUtils.IntParse(objVal.ToString());
                        else
                            nRow = 10000;
                    }
                    i = 0;
                    #endregion
                    // Holds the models whose HoodPump flag is set, gathered from both tables into
                    // one set. Duplicates and blank names are left out, and lookups against the
                    // set are case-sensitive.
                    HashSet<string> lstModels = new HashSet<string>();
                    #region controlli per compatibilita in selezione cappe
                    // CONTROLLO SE IN TBL_PRODUCT CE' CAMPO [HoodPump] SE VALORE TRUE C'E' CAPPA PER CASSETTIERA
                    try
                    {
                        // Using [HoodPump] alone as the WHERE condition selects rows where that
                        // boolean field is true. If the column or the table is missing, the query
                        // throws and the empty catch leaves the set as it is.
                        using (OleDbCommand cmd = new OleDbCommand("SELECT Model From Tbl_Products Where [HoodPump]",
                                                              oldconnection))
                        {
                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    #region Read Row
                                    object loModel = null;
                                    try { loModel = r["Model"]; }
                                    catch (Exception) { loModel = null; }
                                    if (null == loModel || loModel == DBNull.Value)
                                        loModel = "";
                                    if (!string.IsNullOrWhiteSpace(loModel.ToString()))
                                        if (!lstModels.Contains(loModel.ToString()))
                                            lstModels.Add(loModel.ToString());
                                    #endregion
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #endregion
                    // CONTROLLO SE IN TBL_HOOD_DATA CE' CAMPO [HoodPump] SE VALORE TRUE C'E' CAPPA PER CASSETTIERA
                    try
                    {
                        // Builds the same collection from the hoods table itself, reading its
                        // Modello column.
                        using (OleDbCommand cmd = new OleDbCommand("SELECT Modello From Tbl_HoodsData Where [HoodPump]",
                                                                   oldconnection))
                        {
                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                while (r.Read())
                                {
                                    #region Read Row
                                    object loModel = null;
                                    try { loModel = r["Modello"]; }
                                    catch (Exception) { loModel = null; }
                                    if (null == loModel || loModel == DBNull.Value)
                                        loModel = "";
                                    if (!string.IsNullOrWhiteSpace(loModel.ToString()))
                                        if (!lstModels.Contains(loModel.ToString()))
                                            lstModels.Add(loModel.ToString());
                                    #endregion
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    #region Hoods
                    using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_HoodsData",
                                                               oldconnection))
                    {
                        using (OleDbDataReader r = cmd.ExecuteReader())
                        {
                            #region Check if a given columns is present
                            HashSet<string> columns = new HashSet<string>();
                            for (int j = 0; j < r.FieldCount; j++)
                            {
                                columns.Add(r.GetName(j).ToLower());
                            }
                            #endregion
                            // image and shape work like the flags in the level converters. The
                            // first failed read of Image or HoleShape turns the flag off for all
                            // later rows of this reader.
                            bool image = true,
                                 shape = true;
                            while (r.Read())
                            {
                                #region Read Row
                                object fileName = null,
                                       modello = null,
                                       hspalla = null,
                                       largspalla = null,
                                       largpiegabase = null,
                                       nfori = null,
                                       largforo = null,
                                       altforo = null,
                                       e = null,
                                       distforoparete = null,
                                       perdditaest = null,
                                       perdditaimm = null,
                                       distscatoluciX = null,
                                       distscatoluciY = null,
                                       distentrataacquaX = null,
                                       distentrataacquaY = null,
                                       distscaricoacquaX = null,
                                       distscaricoacquaY = null,
                                       cappaspecchiata = null,
                                       distbfront = null,
                                       distbfrontsidefront = null,
                                       distbfrontsidemid = null,
                                       distbfrontsiderear = null,
                                       distbfrontrear = null,
                                       centraleparete = null,
                                       seqbarrefiletta = null,
                                       customMade = null,
                                       maxWidth = null,
                                       maxDepth = null,
                                       sImg = null,
                                       sShape = null,
                                       HoleWidthOut2 = null,
                                       HoleHeightOut2 = null,
                                       HoleWidthIn1 = null,
                                       HoleHeightIn1 = null,
                                       HoleWidthIn2 = null,
                                       HoleHeightIn2 = null;
                                #endregion

                                #region Read + Prepare Variables

                                #region Image
                                // Series is read first because it is both the series passed to
                                // CreateNewHood and the base of the fallback image name.
                                try { sImg = r["Series"]; } catch (Exception) { sImg = null; }
                                if (sImg == null || sImg == DBNull.Value)
                                    sImg = "";
                                // Without an Image column, the file name becomes the series plus
                                // '.png': series 'S1' gives 'S1.png', and an empty series gives
                                // '.png'. An Image column holding DBNull gives empty text instead,
                                // through the check below.
                                try { fileName = image ? r["Image"] : sImg + ".png"; }
                                catch (Exception) { image = false; fileName = sImg + ".png"; }
                                try { sShape = shape ? r["HoleShape"] : ""; }
                                catch (Exception) { shape = false; sShape = ""; }
                                #endregion

                                if (fileName == null || fileName == DBNull.Value)
                                    fileName = "";
                                if (sShape == null || sShape == DBNull.Value)
                                    sShape = "";
                                // The remaining fields are read without a column check. Any that
                                // are missing, unreadable or null become empty text, which is
                                // parsed when the hood is created.
                                try { modello = r["Modello"]; }
                                catch (Exception) { modello = null; }
                                if (modello == null || modello == DBNull.Value)
                                    modello = "";
                                try { hspalla = r["H_Spalla"]; }
                                catch (Exception) { hspalla = null; }
                                if (hspalla == null || hspalla == DBNull.Value)
                                    hspalla = "";
                                try { largspalla = r["Larg_Spalla"]; }
                                catch (Exception) { largspalla = null; }
                                if (largspalla == null || largspalla == DBNull.Value)
                                    largspalla = "";
                                try { largpiegabase = r["Larg_Piega_Base"]; }
                                catch (Exception) { largpiegabase = null; }
                                if (largpiegabase == null || largpiegabase == DBNull.Value)
                                    largpiegabase = "";
                                try { nfori = r["N_Fori"]; }
                                catch (Exception) { nfori = null; }
                                if (nfori == null || nfori == DBNull.Value)
                                    nfori = "";
                                try { largforo = r["Larg_Foro"]; }
                                catch (Exception) { largforo = null; }
                                if (largforo == null || largforo == DBNull.Value)
                                    largforo = "";
                                try { altforo = r["Alt_Foro"]; }
                                catch (Exception) { altforo = null; }
                                if (altforo == null || altforo == DBNull.Value)
                                    altforo = "";
                                try { e = r["E"]; }
                                catch (Exception) { e = null; }
                                if (e == null || e == DBNull.Value)
                                    e = "";
                                try { distforoparete = r["Dist_Foro_Parete"]; }
                                catch (Exception) { distforoparete = null; }
                                if (distforoparete == null || distforoparete == DBNull.Value)
                                    distforoparete = "";
                                try { perdditaest = r["PerditaDiCaricoEstrazione"]; }
                                catch (Exception) { perdditaest = null; }
                                if (perdditaest == null || perdditaest == DBNull.Value)
                                    perdditaest = "";
                                try { perdditaimm = r["PerditaDiCaricoImmissione"]; }
                                catch (Exception) { perdditaimm = null; }
                                if (perdditaimm == null || perdditaimm == DBNull.Value)
                                    perdditaimm = "";
                                try { distscatoluciX = r["Distanza_ScatolaLuci_X"]; }
                                catch (Exception) { distscatoluciX = null; }
                                if (distscatoluciX == null || distscatoluciX == DBNull.Value)
                                    distscatoluciX = "";
                                try { distscatoluciY = r["Distanza_ScatolaLuci_Y"]; }
                                catch (Exception) { distscatoluciY = null; }
                                if (distscatoluciY == null || distscatoluciY == DBNull.Value)
                                    distscatoluciY = "";
                                try { distentrataacquaX = r["Distanza_EntrataAcqua_X"]; }
                                catch (Exception) { distentrataacquaX = null; }
                                if (distentrataacquaX == null || distentrataacquaX == DBNull.Value)
                                    distentrataacquaX = "";
                                try { distentrataacquaY = r["Distanza_EntrataAcqua_Y"]; }
                                catch (Exception) { distentrataacquaY = null; }
                                if (distentrataacquaY == null || distentrataacquaY == DBNull.Value)
                                    distentrataacquaY = "";
                                try { distscaricoacquaX = r["Distanza_ScaricoAcqua_X"]; }
                                catch (Exception) { distscaricoacquaX = null; }
                                if (distscaricoacquaX == null || distscaricoacquaX == DBNull.Value)
                                    distscaricoacquaX = "";
                                try { distscaricoacquaY = r["Distanza_ScaricoAcqua_Y"]; }
                                catch (Exception) { distscaricoacquaY = null; }
                                if (distscaricoacquaY == null || distscaricoacquaY == DBNull.Value)
                                    distscaricoacquaY = "";
                                try { cappaspecchiata = r["Cappa_Specchiata"]; }
                                catch (Exception) { cappaspecchiata = null; }
                                if (cappaspecchiata == null || cappaspecchiata == DBNull.Value)
                                    cappaspecchiata = "";
                                try { distbfront = r["Dist_BF_Front"]; }
                                catch (Exception) { distbfront = null; }
                                if (distbfront == null || distbfront == DBNull.Value)
                                    distbfront = "";
                                try { distbfrontsidefront = r["Dist_BF_Side_Front"]; }
                                catch (Exception) { distbfrontsidefront = null; }
                                if (distbfrontsidefront == null || distbfrontsidefront == DBNull.Value)
                                    distbfrontsidefront = "";
                                try { distbfrontsidemid = r["Dist_BF_Side_Mid"]; }
                                catch (Exception) { distbfrontsidemid = null; }
                                if (distbfrontsidemid == null || distbfrontsidemid == DBNull.Value)
                                    distbfrontsidemid = "";
                                try { distbfrontsiderear = r["Dist_BF_Side_Rear"]; }
                                catch (Exception) { distbfrontsiderear = null; }
                                if (distbfrontsiderear == null || distbfrontsiderear == DBNull.Value)
                                    distbfrontsiderear = "";
                                try { distbfrontrear = r["Dist_BF_Rear"]; }
                                catch (Exception) { distbfrontrear = null; }
                                if (distbfrontrear == null || distbfrontrear == DBNull.Value)
                                    distbfrontrear = "";
                                try { centraleparete = r["CentraleParete"]; }
                                catch (Exception) { centraleparete = null; }
                                if (centraleparete == null || centraleparete == DBNull.Value)
                                    centraleparete = "";
                                try { seqbarrefiletta = r["SequenzaBarreFilettate"]; }
                                catch (Exception) { seqbarrefiletta = null; }
                                if (seqbarrefiletta == null || seqbarrefiletta == DBNull.Value)
                                    seqbarrefiletta = "";
                                try { customMade = r["HoodCustomMade"]; }
                                catch (Exception) { customMade = null; }
                                if (customMade == null || customMade == DBNull.Value)
                                    customMade = "";
                                try { maxWidth = r["MaxWidth"]; }
                                catch (Exception) { maxWidth = null; }
                                if (maxWidth == null || maxWidth == DBNull.Value)
                                    maxWidth = "";
                                try { maxDepth = r["MaxDepth"]; }
                                catch (Exception) { maxDepth = null; }
                                if (maxDepth == null || maxDepth == DBNull.Value)
                                    maxDepth = "";
                                try { HoleHeightOut2 = r["HoleHeightOut2"]; }
                                catch (Exception) { HoleHeightOut2 = null; }
                                if (HoleHeightOut2 == null || HoleHeightOut2 == DBNull.Value)
                                    HoleHeightOut2 = "";
                                try { HoleWidthOut2 = r["HoleWidthOut2"]; }
                                catch (Exception) { HoleWidthOut2 = null; }
                                if (HoleWidthOut2 == null || HoleWidthOut2 == DBNull.Value)
                                    HoleWidthOut2 = "";
                                try { HoleHeightIn1 = r["HoleHeightIn1"]; }
                                catch (Exception) { HoleHeightIn1 = null; }
                                if (HoleHeightIn1 == null || HoleHeightIn1 == DBNull.Value)
                                    HoleHeightIn1 = "";
                                try { HoleWidthIn1 = r["HoleWidthIn1"]; }
                                catch (Exception) { HoleWidthIn1 = null; }
                                if (HoleWidthIn1 == null || HoleWidthIn1 == DBNull.Value)
                                    HoleWidthIn1 = "";
                                try { HoleHeightIn2 = r["HoleHeightIn2"]; }
                                catch (Exception) { HoleHeightIn2 = null; }
                                if (HoleHeightIn2 == null || HoleHeightIn2 == DBNull.Value)
                                    HoleHeightIn2 = "";
                                try { HoleWidthIn2 = r["HoleWidthIn2"]; }
                                catch (Exception) { HoleWidthIn2 = null; }
                                if (HoleWidthIn2 == null || HoleWidthIn2 == DBNull.Value)
                                    HoleWidthIn2 = "";
                                #endregion

                                supplierManager.CreateNewHood(sImg.ToString(),
                                                             modello.ToString(),
                                                             BaseUtils.DoubleParse(hspalla.ToString()),
                                                             BaseUtils.DoubleParse(largspalla.ToString()),
                                                             BaseUtils.DoubleParse(largpiegabase.ToString()),
                                                             BaseUtils.IntParse(nfori.ToString()),
                                                             BaseUtils.DoubleParse(largforo.ToString()),
                                                             BaseUtils.DoubleParse(altforo.ToString()),
                                                             BaseUtils.DoubleParse(e.ToString()),
                                                             BaseUtils.DoubleParse(distforoparete.ToString()),
                                                             BaseUtils.DoubleParse(perdditaest.ToString()),
                                                             BaseUtils.DoubleParse(perdditaimm.ToString()),
                                                             BaseUtils.DoubleParse(distscatoluciX.ToString()),
                                                             BaseUtils.DoubleParse(distscatoluciY.ToString()),
                                                             BaseUtils.DoubleParse(distentrataacquaX.ToString()),
                                                             BaseUtils.DoubleParse(distentrataacquaY.ToString()),
                                                             BaseUtils.DoubleParse(distscaricoacquaX.ToString()),
                                                             BaseUtils.DoubleParse(distscaricoacquaY.ToString()),
                                                             BaseUtils.BoolParse(cappaspecchiata.ToString()),
                                                             BaseUtils.DoubleParse(distbfront.ToString()),
                                                             BaseUtils.DoubleParse(distbfrontsidefront.ToString()),
                                                             BaseUtils.DoubleParse(distbfrontsidemid.ToString()),
                                                             BaseUtils.DoubleParse(distbfrontsiderear.ToString()),
                                                             BaseUtils.DoubleParse(distbfrontrear.ToString()),
                                                             centraleparete.ToString(),
                                                             seqbarrefiletta.ToString(),
                                                             lstModels.Contains(modello.ToString()),
                                                             BaseUtils.BoolParse(customMade.ToString()),
                                                             BaseUtils.DoubleParse(maxWidth.ToString()),
                                                             BaseUtils.DoubleParse(maxDepth.ToString()),
                                            fileName.ToString(),
                                            sShape.ToString(),
                                            HoleWidthOut2.ToString().ToDouble(), HoleHeightOut2.ToString().ToDouble(), HoleWidthIn1.ToString().ToDouble(), HoleHeightIn1.ToString().ToDouble(), HoleWidthIn2.ToString().ToDouble(), HoleHeightIn2.ToString().ToDouble(),
                                                             true);


                                #endregion
                                try
                                {
                                    Progress("Hood for product: " + modello.ToString() + " converted", (i * 100) / nRow);
                                }
                                catch (Exception) { }
                                ++i;
                            }
                            // All hoods created in the loop are committed together after the last
                            // row.
                            supplierManager.CommitHoodsBulk();
                        }
                    }
                    #endregion
                }
            }
        }
        #endregion

        #region Price list conversion
        /// <summary>
        /// Static import of one price-list file. It finds the price list whose description
        /// SuppliersMigration.GetDescriptionPriceList gives for this file, calls
        /// DeleteAllPricesForAPricelist on it, then adds a price to every product whose code
        /// matches each row. Progress goes through the optional logger delegate. Nothing happens
        /// when the file does not exist.
        /// </summary>
        public static void ConvertPriceList(DataBaseProvider provider, string priceListName, string supplierCode, long idSupplier, string connectionString, string originalDBFilePath, Action<string, int> logger)
        {
            #region Priclist entry in db
            ComPricelistsEntity priceListEntity = null;
            string connectionStringPath = "";
            connectionStringPath = Path.Combine(originalDBFilePath, priceListName);
            if (File.Exists(connectionStringPath))
            {
                using (OleDbConnection oldconnection = new OleDbConnection(connectionString.Replace("?", connectionStringPath)))
                {
                    oldconnection.Open();
                    if (oldconnection.State == System.Data.ConnectionState.Open)
                    {

                        #region count rows
                        //count rows:
                        int nRow;
                        using (OleDbCommand cmdCount = new OleDbCommand("SELECT Count(*) AS Espr1 FROM Tbl_PriceList",
                                                                        oldconnection))
                        {
                            object objVal = cmdCount.ExecuteScalar();
                            // The fallback here is 100, not the 10000 used elsewhere. It only
                            // affects the percentage.
                            nRow = objVal != null ? BaseUtils.IntParse(objVal.ToString()) : 100;
                        }
                        int i = 0;
                        #endregion

                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Tbl_PriceList",
                                                                   oldconnection))
                        {
                            ComSupplierManagerProvider manag = provider.SupplierManager(idSupplier);
                            using (OleDbDataReader r = cmd.ExecuteReader())
                            {
                                // The price list is looked up once per file, before the first row
                                // is read.
                                string descrPriceList = SuppliersMigration.GetDescriptionPriceList(supplierCode, priceListName, originalDBFilePath, connectionString);
                                priceListEntity = provider.Pricelists.GetPricelistByDescription(supplierCode, descrPriceList);
                                provider.Pricelists.DeleteAllPricesForAPricelist(priceListEntity);
                                while (r.Read())
                                {
                                    #region trovo prodotto
                                    object objcode;
                                    try { objcode = r["ProductCode"]; }
                                    catch (Exception) { objcode = null; }
                                    if (null == objcode || objcode == DBNull.Value)
                                        objcode = "";
                                    object objidpl;
                                    // If the price list was not found, reading its ID throws and
                                    // the ID becomes 0. The test below then skips every row, so no
                                    // price is added.
                                    try { objidpl = priceListEntity.ID; }
                                    catch (Exception) { objidpl = 0; }
                                    if (BaseUtils.LongParse(objidpl.ToString()) > 0)
                                    {
                                        // Prices match products by trimmed code only, compared
                                        // case-insensitively. Every DWG variant that shares the
                                        // code receives the same price.
                                        var products = manag.AllProducts.AsEnumerable().Where(rows => rows.Field<string>("ProductCode").Trim().Equals(objcode.ToString().Trim(), StringComparison.OrdinalIgnoreCase));
                                        if (products.Any())
                                        {
                                            foreach (DataRow rows in products)
                                            {
                                                TblSupplierProductsEntity pentity = manag.ProductDataRowToEntity(rows);
                                                if (pentity != null)
                                                {
                                                    object objPrice;
                                                    try { objPrice = r["Price"];}
                                                    catch (Exception) { objPrice = null; }
                                                    if (null == objPrice || objPrice == DBNull.Value)
                                                        objPrice = "";
                                                    object objPriceVet;
                                                    try {objPriceVet = r["ProductPromotionalPrice"]; }
                                                    catch (Exception) { objPriceVet = null; }
                                                    if (null == objPriceVet || objPriceVet == DBNull.Value)
                                                        objPriceVet = "";
                                                    object objDataVal;
                                                    try {objDataVal = r["ValidityPromotion"]; }
                                                    catch (Exception) { objDataVal = null; }
                                                    if (null == objDataVal || objDataVal == DBNull.Value)
                                                        objDataVal = "";
                                                    // The price and the promotional price are parsed as
                                                    // doubles, and the promotion's validity as a date.
                                                    // Each comes from text that is empty when its column
                                                    // was missing or null.
                                                    manag.CreateNewPriceForAProduct(pentity.ID, BaseUtils.LongParse(objidpl.ToString()),
                                                        BaseUtils.DoubleParse(objPrice.ToString()), BaseUtils.DoubleParse(objPriceVet.ToString()),
                                                        BaseUtils.DateTimeParse(objDataVal.ToString()), false, true);
                                                }
                                            }
                                        }
                                    }
                                    #endregion
                                    try
                                    {
                                        if (logger != null)
                                            logger("Price for product " + objcode.ToString() + " converted...\n", (i * 100) / nRow);
                                    }
                                    catch (Exception) { }
                                    ++i;
                                }
                                // All prices created for this file are committed together after
                                // the last row.
                                manag.CommitPricesBulk();
                            }
                        }
                    }
                }
            }
            #endregion
        }
        #endregion
        #region ALRINOR STYLE CLEANER

        /// <summary>
        /// Deletes non-required accessory links from the supplier's accessory table. A link is
        /// deleted when its child is a root product whose joined AccessoryType differs from
        /// WallbackToAssign, and its parent is not such a root. The method first selects those
        /// distinct root IDs, then runs one parameterised delete per ID. With a null manager, or
        /// when the select finds no rows, it does nothing.
        /// </summary>
        public static void CleanAlrinorStyleAccessoryEntries(DataBaseProvider provider, ComSupplierManagerProvider supplierManager)
        {
            if (null == supplierManager)
                return;
            // The supplier table name is built by replacing 'code' in 'tbl_code_accessories' with
            // the supplier code, so code ABC gives tbl_ABC_accessories. Field and table names are
            // wrapped, and the not-equal operator chosen, for provider.TypeOfDB. The type is
            // compared with the integer value of WallbackToAssign.
            string cmdStr = "SELECT DISTINCT " + Utilities.WrapFieldName(provider.TypeOfDB, "IDProductRoot") + ", " + Utilities.WrapFieldName(provider.TypeOfDB, "AccessoryType") + " FROM " +
                Utilities.WrapFieldName(provider.TypeOfDB, "tbl_code_accessories".Replace("code", supplierManager.SupplierCode)) + " LEFT JOIN " + Utilities.WrapFieldName(provider.TypeOfDB, "tbl_products") +
                " ON " + Utilities.WrapFieldName(provider.TypeOfDB, "IDProductRoot") + " = " + Utilities.WrapFieldName(provider.TypeOfDB, "IDProduct") + " WHERE " + Utilities.WrapFieldName(provider.TypeOfDB, "AccessoryType") +
                Utilities.NotEqualSymbol(provider.TypeOfDB) + ((int)FieldConstrains.AccessoryType.WallbackToAssign).ToString();

            DataTable vals = provider.RealDBProvider.ExecuteSelectionCommand(provider.CreateCommand(cmdStr));
            if (null == vals || vals.Rows.Count <= 0)
                return;
            // The delete removes rows whose child is @id and whose ISRequired differs from @f,
            // except rows whose root is itself among the selected roots. Example: if roots 10 and
            // 20 both have special types, a non-required link from 30 to 10 is deleted, while a
            // link from 20 to 10 is kept.
            cmdStr = Utilities.DeleteHeader("tbl_code_accessories".Replace("code", supplierManager.SupplierCode), provider.TypeOfDB) + Utilities.WrapFieldName(provider.TypeOfDB, "IDProductChild") + " = @id AND " +
                     Utilities.WrapFieldName(provider.TypeOfDB, "ISRequired") + Utilities.NotEqualSymbol(provider.TypeOfDB) + " @f AND " + Utilities.WrapFieldName(provider.TypeOfDB, "IDProductRoot") +
                     " NOT IN (SELECT DISTINCT " + Utilities.WrapFieldName(provider.TypeOfDB, "IDProductRoot") + " FROM " + Utilities.WrapFieldName(provider.TypeOfDB, "tbl_code_accessories".Replace("code", supplierManager.SupplierCode)) + " LEFT JOIN " + Utilities.WrapFieldName(provider.TypeOfDB, "tbl_products") + " ON " +
                Utilities.WrapFieldName(provider.TypeOfDB, "IDProductRoot") + " = " + Utilities.WrapFieldName(provider.TypeOfDB, "IDProduct") + " WHERE " + Utilities.WrapFieldName(provider.TypeOfDB, "AccessoryType") +
                Utilities.NotEqualSymbol(provider.TypeOfDB) + ((int)FieldConstrains.AccessoryType.WallbackToAssign).ToString() + ")";

            for (int i = 0; i < vals.Rows.Count; i++)
            {
                // Each ID gets its own command. A failing delete is ignored, and the loop moves on
                // to the next ID.
                try
                {
                    IDbCommand dotComment = provider.CreateCommand(cmdStr);
                    // @f is bound to true, so only links not marked as required are deleted.
                    provider.CreateAndAddParameter(dotComment, "@f", DbType.Boolean, true);
                    // Each selected root ID is used as the child whose links are deleted.
                    provider.CreateAndAddParameter(dotComment, "@id", DbType.Int64, vals.Rows[i]["IDProductRoot"].ToString().ToLong());
                    provider.RealDBProvider.ExecuteUpdate(dotComment);
                }
                catch { }
            }
        }

        #endregion
        #region METODO PRINCIPALE
        /// <summary>
        /// Runs the whole import for the supplier given to the constructor, in a fixed order. The
        /// steps are: schema copy, products, accessories, accessory groups, hoods, connections,
        /// boolean connections, levels per language, attachments and translations per language, tag
        /// recalculation, and, when plIncluding is true, price lists. It returns false only when
        /// the supplier is blank or unknown, the tables cannot be created, no supplier manager is
        /// available, or the Tec file is missing. Once conversion starts, any exception is logged
        /// and the method still returns true.
        /// </summary>
        public bool ConvertAll(bool plIncluding)
        {
            string connectionString;

            // The warning shows the supplier code and whether the supplier lookup returned null.
            if (string.IsNullOrWhiteSpace(_supplierCode) || _provider.Suppliers.GetRowBySupplierCode(_supplierCode) == null)
            {
                log(_supplierCode + "|" + (_provider.Suppliers.GetRowBySupplierCode(_supplierCode) == null).ToString(), DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            try
            {
                //Create tables
                ComSuppliersEntity supplEntity = _provider.Suppliers.GetRowBySupplierCode(_supplierCode);
                // The schema copy happens before anything is read. An import whose Tec file turns
                // out to be missing still leaves the copied tables behind.
                if (!CreateTableSupplier(supplEntity.CodeSupplier))
                {
                    log("Unable to create tables", DescriptionUpdatedEventArgs.Severity.Warning);
                    return false;
                }

                ComSupplierManagerProvider supplierManager = _provider.SupplierManager(supplEntity.ID);
                if (null == supplierManager)
                    return false;
                //connection of old database
                connectionString = Path.Combine(_originalDbFilePath, "Tec-" + _supplierCode + ".mc");
                if (!File.Exists(connectionString))
                    return false;
                #region Product conversion
                // The percentages given at each step (0, 20, 30, 35, 50, 65, 70, 90, 95) are fixed
                // milestones. Within a step, each converter reports its own 0 to 100 figure for
                // its rows, so the reported value drops back at the start of each step.
                Progress("converting products...", 0);
                // This step must stay first, because every later converter looks up products that
                // it created or updated.
                ConvertProduct(supplEntity.ID, supplierManager, connectionString);
                #endregion
                #region Product-Accessory
                Progress("converting accessories", 20);
                ConvertAccessory(connectionString, supplierManager);
                #endregion
                #region Accessory-Accessory
                // Only the accessory-group step is wrapped, so its failure is ignored. A failure
                // in any other step jumps to the outer catch and skips all remaining steps, prices
                // included.
                try
                {
                    Progress("converting accessory groups", 30);
                    ConvertAccessoryGroups(connectionString, supplierManager);
                }
                catch { }
                #endregion
                #region Hoods                
                Progress("converting hoods", 35);
                // ConvertHoods returns on its own when the Tec file has no hoods table. Libraries
                // without hoods therefore pass through this step without converting anything.
                ConvertHoods(connectionString, supplierManager);
                #endregion
                #region Connections
                Progress("converting connectionss...", 50);
                ConvertConnections(connectionString, supplierManager);
                #endregion
                #region Boolean Connections
                Progress("converting boolean connectionss...", 65);
                ConvertBooleanConnections(connectionString, supplierManager);
                #endregion

                #region Level1
                #region Conversion of Levels & translations

                Progress("converting levels...", 70);
                // The language files are listed once and used by both the level loop and the
                // translation loop.
                ArrayList list = GetTranslateLibraryBySupplierCode(_supplierCode, _originalDbFilePath);

                int i = 0;
                for (i = 0; i < list.Count; i++)
                {
                    //trovo il language id x in base al filename
                    long lId = getIDLanguageSupplier(list[i].ToString(), _supplierCode);
                    // Files whose name maps to no known language return -1 and are skipped without
                    // a message.
                    if (lId > 0)
                    {
                        // Levels 1 to 4 are converted in order for one language file before the
                        // next file is handled.
                        ConvertLevel1(list[i].ToString(), supplEntity.ID, lId);
                        ConvertLevel2(list[i].ToString(), supplEntity.ID, lId);
                        ConvertLevel3(list[i].ToString(), supplEntity.ID, lId);
                        ConvertLevel4(list[i].ToString(), supplEntity.ID, lId);
                    }
                }
                // Only a progress message: the method continues and still reaches tag
                // recalculation and the prices.
                if (list.Count <= 0)
                    Progress("CANNOT FOUND ANY LANGUAGE DB!", 80);
                Progress("converting translations...", 90);
                int h = 0;
                for (h = 0; h < list.Count; h++)
                {
                    //trovo il language id x in base al filename
                    long lId = getIDLanguageSupplier(list[h].ToString(), supplEntity.CodeSupplier);
                    if (lId > 0)
                    {
                        // Attachments and product descriptions are read from the same language
                        // file, after the levels of all languages are done.
                        ConvertAttachments(list[h].ToString(), supplEntity.ID, lId);
                        ConvertProductTranslate(list[h].ToString(), supplEntity.ID, lId);
                    }
                }
                try
                {
                    // Tag recalculation runs after products and translations are in place. Its
                    // failure is ignored.
                    supplierManager.RecalculateSupplierTags();
                }
                catch { }
                #endregion
#endregion
#region Prezzi

                Progress("converting prices...", 95);

                // Price lists are optional. ConvertPriceList is static, so this instance's
                // connection template, source folder and Progress method are passed to it.
                if (plIncluding)
                {
                    ArrayList pl = GetListPriceListBySupplierCode(supplEntity.CodeSupplier, _originalDbFilePath);

                    int z = 0;
                    for (z = 0; z < pl.Count; z++)
                    {
                        ConvertPriceList(_provider, pl[z].ToString(), supplEntity.CodeSupplier, supplEntity.ID, _connectionString, _originalDbFilePath, new Action<string,int>(this.Progress));
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the exception and swallows it. The remaining steps are skipped, but the
                // return value below is still true.
                HandleException(ex);
            }
            return true;
        }

        /// <summary>
        /// Sends the message and the stack trace together as one warning through log. A
        /// DescriptionUpdated listener is the only place where the failure is reported.
        /// </summary>
        private void HandleException(Exception ex)
        {
            log("Exception occurred while converting products: " + ex.Message + ex.StackTrace,
                DescriptionUpdatedEventArgs.Severity.Warning);
        }
#endregion
    }
    #endregion
}
