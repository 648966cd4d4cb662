/*
 * Imports one offer stored in an Access-style database file into the local provider's offer
 * storage. The constructor works out project and plant codes from the file's folder, finds or
 * creates the customer company and contact, the project, the plant and the document, and opens an
 * OfferProvider for that document. BeginConversion then opens the source file once and runs the
 * fill steps in a fixed order. Each step reads one source table, writes rows through the provider
 * and reports progress and messages through the two events. The two dictionaries carry row-number
 * and father links from the product pass to its second pass, and the connection string's '?' marks
 * where the source path is inserted.
 */
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Databases.Provider.Offer.CProviders;
using TorvaTor.Databases.Provider.Offer.Entities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.IO;
using TorvaTor.Tools;
using TorvaTor.Utils;
using TorvaTor.Elvero.Constants;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using System.Linq;
using TorvaTor.Databases.Provider.Offer.DBProviders;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// Use is two-step: construct it, which does every lookup and creation of project data, then
    /// call BeginConversion. Subscribe to ProgressChanged and DescriptionUpdated before
    /// BeginConversion to see its reports, because the constructor raises neither event.
    /// </summary>
    public class OfferConverter
    {
        /// <summary>
        /// Raised by Progress with a percentage and a message. Each fill step reports fixed values
        /// at its start and end, and the product step also reports once per imported row.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChanged;
        /// <summary>
        /// Raised by log with a message and a severity: Error when BeginConversion finds a file
        /// missing, LowLevelLog when it catches an exception, and Warning from HandleExc.
        /// </summary>
        public event DescriptionUpdatedEventHandler DescriptionUpdated;
        /// <summary>
        /// Path of the source database; BeginConversion opens this, while the constructor already
        /// used the path it was given.
        /// </summary>
        private string _sourceFile;
        /// <summary>
        /// Path of the provider's offer file; BeginConversion refuses to run unless a file exists
        /// there.
        /// </summary>
        private string _destFilePath;
        /// <summary>
        /// OLE DB connection string template; the '?' after Data Source is replaced with the source
        /// path each time a connection is opened, in GetCustomerForTheOffer and in BeginConversion.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Customer company found or created by GetCustomerForTheOffer; the constructor reads it
        /// afterwards when it creates a new project, passing -1 if it stayed null.
        /// </summary>
        private ComCompaniesEntity comp;
        /// <summary>
        /// Default location of comp, set alongside it; used as the location of a newly created
        /// plant and as the location a newly created contact is attached to.
        /// </summary>
        private ComCompanyLocationsEntity loc;
        /// <summary>
        /// Maps each source product's RowNumber to the ID of the row created for it. Filled during
        /// the first pass of fillProducts; when a RowNumber repeats, the first row keeps the entry.
        /// </summary>
        private Dictionary<long, long> correspondenceBetweenOldRowNumberAndNewID;
        /// <summary>
        /// Maps each new product ID to the fatherid value read from its source row; the second pass
        /// of fillProducts looks that value up as a RowNumber in the dictionary above.
        /// </summary>
        private Dictionary<long, long> originalsFatherID;
        /// <summary>
        /// Provider for the target offer, opened at the end of the constructor and saved and
        /// disconnected in BeginConversion's finally block.
        /// </summary>
        private OfferProvider _offer;
        /// <summary>
        /// Connection to the source file, open only while BeginConversion runs; every fill step
        /// runs its commands on it.
        /// </summary>
        private OleDbConnection mdb;

        /// <summary>
        /// Resolves or creates everything the target offer depends on before any data is copied.
        /// proj, plant and document are used as given when not null; otherwise they are looked up
        /// by code and created when missing.
        /// </summary>
        public OfferConverter(string sourceOfferPath, string connectionString, bool MSC4StylePaths, ComProjectsEntity proj = null, ComProjectPlantEntity plant = null, ComPlantDocumentsEntity document = null)
        {
            // An empty or whitespace connection string is replaced by a default chosen by process
            // bitness: the Jet 4.0 provider exists only for 32-bit processes, so 64-bit processes
            // get the Access Database Engine provider.
            if (string.IsNullOrWhiteSpace(connectionString))
            {
                if (Environment.Is64BitProcess)
                {
                    connectionString = @"Provider=Microsoft Office 12.0 Access Database Engine OLE DB Provider;Data Source=?;Mode=ReadWrite|Share Deny None;Persist Security Info=False;";
                }
                else
                {
                    connectionString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=?;Mode=ReadWrite|Share Deny None;Persist Security Info=False;";
                }
            }

            // Both dictionaries start empty here and are filled only by fillProducts.
            originalsFatherID = new Dictionary<long, long>();
            correspondenceBetweenOldRowNumberAndNewID = new Dictionary<long, long>();
            _connectionString = connectionString;
            var offerFolder = Path.GetDirectoryName(sourceOfferPath);
            var baseProjPath = SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.PROJECTS_PATH);
            // The projects root is given a trailing backslash so the removal below strips the
            // separator as well. Without it the remainder would start with a backslash and the
            // IndexOf test further down, which needs a separator after position 0, would not split
            // project and plant.
            if (!baseProjPath.EndsWith("\\"))
            {
                baseProjPath += "\\";
            }
            // With MSC4-style paths the folder is taken relative to the projects root, matched
            // case-insensitively by upper-casing both sides. Example: root D:\Proj and source
            // D:\Proj\P100\PL1\Offer-A-2.mdb give the folder D:\Proj\P100\PL1, which becomes
            // P100\PL1 in upper case.
            if (MSC4StylePaths)
            {
                offerFolder = offerFolder.ToUpper().Replace(baseProjPath.ToUpper(), "");
            }
            else
            {
                // Otherwise only the last folder name is kept, so the same source gives PL1 as the
                // project code, in its original case, and no plant code is derived.
                if (offerFolder.EndsWith("\\"))
                {
                    offerFolder = Path.GetDirectoryName(offerFolder);
                }
                offerFolder = offerFolder.Substring(offerFolder.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            }
            var plantCode = "";
            // A trailing separator left after the MSC4 stripping is dropped so the last segment
            // taken below is not empty.
            if (offerFolder.EndsWith("\\"))
            {
                offerFolder = offerFolder.Substring(0, offerFolder.Length - 1);
            }
            // Only MSC4 paths with a second level are split, at the last separator: P100\PL1
            // becomes project P100 and plant PL1, while P100\A\PL1 becomes project P100\A and
            // plant PL1.
            if (MSC4StylePaths && offerFolder.IndexOf("\\") > 0)
            {
                plantCode = offerFolder.Substring(offerFolder.LastIndexOf('\\') + 1);
                offerFolder = offerFolder.Substring(0, offerFolder.LastIndexOf("\\"));
            }
            // Checked before the customer lookup, so nothing is read or created when the local
            // provider cannot connect.
            if (!DefaultProviders.LocalProvider.CanConnect)
            {
                throw new InvalidOperationException("Provider is not connected! Cannot proceed");
            }
            // Besides returning the contact, this call sets comp and loc, which the project and
            // plant creation below read, so it must stay ahead of them.
            var customer = GetCustomerForTheOffer(sourceOfferPath);
            if (proj == null)
            {
                proj = DefaultProviders.LocalProvider.Projects.GetRowByCode(offerFolder);
            }
            // A missing project is created with the folder code in both code positions, a date one
            // year after the current UTC time, and -1 wherever no company or customer was found.
            if (proj == null)
            {
                proj = DefaultProviders.LocalProvider.Projects.CreateNew(offerFolder, comp == null ? -1 : comp.ID, offerFolder, DateTime.UtcNow.AddYears(1), customer == null ? -1 : customer.ID);
            }
            // A plant is resolved only when none was passed and the path yielded a plant code;
            // otherwise plant stays null and a new document gets plant ID -1.
            if (plant == null && !string.IsNullOrWhiteSpace(plantCode))
            {
                plant = DefaultProviders.LocalProvider.Projects.GetPlantByCode(proj.ID, plantCode);
                if (plant == null)
                {
                    plant = DefaultProviders.LocalProvider.Projects.CreateNewPlant(proj.ID, loc == null ? -1 : loc.ID, plantCode, plantCode);
                }
            }
            if (document == null)
            {
                // The file name is split on '-': the last part is parsed as the revision and the
                // part before it becomes the title. Example: Offer-A-2 gives revision 2 and title
                // A; a name with no '-' gives an empty title and passes its whole text to the
                // revision parse.
                var fileName = Path.GetFileNameWithoutExtension(sourceOfferPath);
                var nameParts = fileName.Split('-');
                var rev = nameParts[nameParts.Length - 1].IntParse();
                var title = nameParts.Length > 1 ? nameParts[nameParts.Length - 2] : string.Empty;
                // The stored document file name keeps the source base name but takes the first
                // extension listed for the offer document type.
                document = DefaultProviders.LocalProvider.Projects.CreateNewDocumentForAPlant(proj.ID, plant == null ? -1 : plant.ID,
                    DefaultProviders.LocalProvider.Users.GetCurrentUserEntity().ID, Path.GetFileNameWithoutExtension(sourceOfferPath) +
                        Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.Offer)[0],
                        title, rev, false, string.Empty,
                        customer == null ? -1 : customer.ID,
                        DefaultProviders.LocalProvider.DocumentType.GetIdOfOfferType(),
                        new DBDateTime(DateTime.UtcNow),
                        "", -1, -1);
                Logger.Info("Document created: " + document.DocumentFileName, "");
            }
            // A document whose plant differs from the resolved plant is moved to that plant and
            // saved; with no plant the document keeps whatever plant it had.
            if (plant != null && document.IdPlant != plant.ID)
            {
                document.IdPlant = plant.ID;
                document.Save();
                Logger.Info("Document saved: " + document.DocumentFileName, "");
            }
            var tempBasePath = SettingsProvider.User.Ini.GetValue(UserIniValues.TEMP_OFFERS_PATH);
            // Any leftover temporary file named after the document ID with the .moff extension is
            // deleted.
            tempBasePath = FileTools.PathsCombine(tempBasePath, document.ID.ToString() + ".moff", false);
            if (FileTools.PathExists(tempBasePath))
            {
                FileTools.FileRemove(tempBasePath, false);
            }
            // The document's stored path is built as projects root, project code and optional
            // plant code, then either the file name for the head revision or .revs, the revision
            // number and the file name for older ones. Example: revision 2, not head, gives
            // root\P100\PL1\.revs\2\name. An existing file there is deleted.
            var baseRevPath = FileTools.PathsCombine(SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.PROJECTS_PATH), proj.ProjectCode, false);
            if (plant != null)
            {
                baseRevPath = FileTools.PathsCombine(baseRevPath, plant.PlantCode, false);
            }
            if (document.isHeadRevision)
            {
                baseRevPath = FileTools.PathsCombine(baseRevPath, document.DocumentFileName, false);
            }
            else
            {
                baseRevPath = FileTools.PathsCombine(FileTools.PathsCombine(baseRevPath, ".revs", document.DocumentRevision.ToString(), false), document.DocumentFileName, false);
            }
            if (FileTools.PathExists(baseRevPath))
            {
                FileTools.FileRemove(baseRevPath, false);
            }
            Logger.Info("initializing offer provider: " + document.DocumentFileName, "");
            // The provider is opened only after both deletions. _destFilePath is read from it, and
            // BeginConversion stops with an error unless a file exists at that path when it runs.
            _offer = DefaultProviders.LocalProvider.Offer(document.ID);            
            _sourceFile = sourceOfferPath;
            _destFilePath = _offer.OfferFileFullPath;
        }

        /// <summary>
        /// Reads the customer fields from the first row of tbl_Offer_General_Data on its own
        /// short-lived connection and returns the matching contact, creating a company and a
        /// contact when needed. Returns null when the table has no rows, and then leaves comp and
        /// loc unchanged.
        /// </summary>
        private ComContactsEntity GetCustomerForTheOffer(string offerPath)
        {
            using (var conn = new OleDbConnection())
            {
                conn.ConnectionString = _connectionString.Replace("?", offerPath);
                conn.Open();
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_General_Data", conn))
                {
                    using (var rows = command.ExecuteReader())
                    {
                        // Only the first row is used; any further rows are ignored.
                        if (rows.HasRows == false) return null;
                        rows.Read();
                        object name = "";
                        object name2 = "";
                        object fisC = "";
                        object IVAC = "";
                        object ref_ = "";
                        object refMail = "";
                        object address = "";
                        object zip = "";
                        object city = "";
                        object prov = "";
                        object stat = "";
                        object telN = "";
                        object faxN = "";
                        object email = "";
                        object web = "";
                        // Each column is read inside its own try, so a column missing from the
                        // source yields an empty string instead of an error. Null and DBNull are
                        // also turned into empty strings, so the ToString calls below never act on
                        // null.
                        try { ref_ = rows["Reference"]; }
                        catch { ref_ = ""; }
                        if (ref_ == null) { ref_ = ""; }
                        if (ref_ == DBNull.Value) { ref_ = ""; }
                        try { refMail = rows["ReferenceEmail"]; }
                        catch { refMail = ""; }
                        if (refMail == null) { refMail = ""; }
                        if (refMail == DBNull.Value) { refMail = ""; }
                        try { name = rows["CorporateName1"]; }
                        catch { name = ""; }
                        if (name == null) { name = ""; }
                        if (name == DBNull.Value) { name = ""; }
                        try { name2 = rows["CorporateName2"]; }
                        catch { name2 = ""; }
                        if (name2 == null) { name2 = ""; }
                        if (name2 == DBNull.Value) { name2 = ""; }
                        try { fisC = rows["FiscalCode"]; }
                        catch { fisC = ""; }
                        if (fisC == null) { fisC = ""; }
                        if (fisC == DBNull.Value) { fisC = ""; }
                        try { IVAC = rows["VAT"]; }
                        catch { IVAC = ""; }
                        if (IVAC == null) { IVAC = ""; }
                        if (IVAC == DBNull.Value) { IVAC = ""; }
                        try { address = rows["Address"]; }
                        catch { address = ""; }
                        if (address == null) { address = ""; }
                        if (address == DBNull.Value) { address = ""; }
                        try { zip = rows["ZipCode"]; }
                        catch { zip = ""; }
                        if (zip == null) { zip = ""; }
                        if (zip == DBNull.Value) { zip = ""; }
                        try { city = rows["City"]; }
                        catch { city = ""; }
                        if (city == null) { city = ""; }
                        if (city == DBNull.Value) { city = ""; }
                        try { prov = rows["Prov"]; }
                        catch { prov = ""; }
                        if (prov == null) { prov = ""; }
                        if (prov == DBNull.Value) { prov = ""; }
                        try { stat = rows["State"]; }
                        catch { stat = ""; }
                        if (stat == null) { stat = ""; }
                        if (stat == DBNull.Value) { stat = ""; }
                        try { telN = rows["TelNumber"]; }
                        catch { telN = ""; }
                        if (telN == null) { telN = ""; }
                        if (telN == DBNull.Value) { telN = ""; }
                        try { faxN = rows["FaxNumber"]; }
                        catch { faxN = ""; }
                        if (faxN == null) { faxN = ""; }
                        if (faxN == DBNull.Value) { faxN = ""; }
                        try { email = rows["Email"]; }
                        catch { email = ""; }
                        if (email == null) { email = ""; }
                        if (email == DBNull.Value) { email = ""; }
                        try { web = rows["Web"]; }
                        catch { web = ""; }
                        if (web == null) { web = ""; }
                        if (web == DBNull.Value) { web = ""; }
                        // The company is matched by CorporateName1 alone; when none matches, a new
                        // one is built from the remaining columns.
                        comp = DefaultProviders.LocalProvider.Companies.GetCompanyByCorporateName(name.ToString());
                        if (comp == null)
                        {
                            // The state is looked up by its description text and falls back to the
                            // default state when the column is empty or unknown; its ID and its
                            // currency are stored with the new company.
                            ComStatesEntity st = null;
                            if (!string.IsNullOrWhiteSpace(stat.ToString()))
                            {
                                st = DefaultProviders.LocalProvider.States.GetStateByDescription(stat.ToString());
                            }
                            if (st == null)
                            {
                                st = DefaultProviders.LocalProvider.States.GetDefaultState();
                            }
                            // The same hash of the corporate name is passed in two argument
                            // positions of CreateNew.
                            var computedHash = Utils.BaseUtils.ComputeHash(name.ToString(), Utils.HashTypes.CompanyIndexHash);
                            comp = DefaultProviders.LocalProvider.Companies.CreateNew(computedHash, name.ToString(), name2.ToString(),
                                fisC.ToString(), "", IVAC.ToString(), address.ToString(), zip.ToString(), city.ToString(), prov.ToString(),
                                st.ID, telN.ToString(), faxN.ToString(),
                                email.ToString(), web.ToString(), "", "", st.IdCurrency,
                                false, "", "", "", "", "", 0, 0, computedHash);
                        }
                        // The contact search stops at the first hit, in this order: the first
                        // contact of the company's default location, then the first contact of the
                        // company, then a contact named after Reference, or after CorporateName1
                        // when Reference is empty, then one found by e-mail.
                        loc = comp.DefaultLocation;
                        ComContactsEntity target = null;
                        if (loc != null)
                        {
                            var contacts = DefaultProviders.LocalProvider.Companies.GetAssociatedContactsForALocation(loc.ID);
                            if (contacts != null && contacts.Count > 0)
                            {
                                target = contacts[0];
                            }
                        }
                        if (target == null && comp != null)
                        {
                            var contacts = DefaultProviders.LocalProvider.Companies.GetAssociatedContactsForACompany(comp.ID);
                            if (contacts != null && contacts.Count > 0)
                            {
                                target = contacts[0];
                            }
                        }
                        if (target == null)
                        {
                            if (!string.IsNullOrWhiteSpace(ref_.ToString()))
                            {
                                target = DefaultProviders.LocalProvider.Contacts.GetEntityByName(ref_.ToString());
                            }
                            else if (!string.IsNullOrWhiteSpace(name.ToString()))
                            {
                                target = DefaultProviders.LocalProvider.Contacts.GetEntityByName(name.ToString());
                            }
                            // The e-mail searches run only while no contact was found by name.
                            // ReferenceEmail is tried first, and Email is used only when
                            // ReferenceEmail is empty.
                            if (target == null && !string.IsNullOrWhiteSpace(refMail.ToString()))
                            {
                                target = DefaultProviders.LocalProvider.Contacts.GetFirstEntityByEMail(refMail.ToString());
                            }
                            else if (target == null && !string.IsNullOrWhiteSpace(email.ToString()))
                            {
                                target = DefaultProviders.LocalProvider.Contacts.GetFirstEntityByEMail(email.ToString());
                            }
                            // When nothing matched, a contact is created only if a name is
                            // available. Example: with empty Reference and ReferenceEmail, the new
                            // contact takes CorporateName1 and Email. It is then linked to loc and
                            // placed in the customers category.
                            if (target == null)
                            {
                                if (string.IsNullOrWhiteSpace(ref_.ToString()))
                                {
                                    ref_ = name.ToString();
                                }
                                if (string.IsNullOrWhiteSpace(refMail.ToString()))
                                {
                                    refMail = email.ToString();
                                }
                                if (!string.IsNullOrWhiteSpace(ref_.ToString()))
                                {
                                    target = DefaultProviders.LocalProvider.Contacts.CreateNew(ref_.ToString(), refMail.ToString(),
                                        "", "", 0);
                                    DefaultProviders.LocalProvider.Contacts.AddAssociatedLocationToContact(target, loc, true, false);
                                    DefaultProviders.LocalProvider.Contacts.AddAssociatedCategoryToContact(target, DefaultProviders.LocalProvider.Categories.GetCustomersCategory());
                                }
                            }
                        }
                        // Still null when every lookup failed and neither Reference nor
                        // CorporateName1 has any text.
                        return target;
                    }
                }
            }
        }

        /// <summary>
        /// Raises DescriptionUpdated only when a handler is attached; otherwise the message is
        /// dropped.
        /// </summary>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            if (DescriptionUpdated != null)
            {
                DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg, sev));
            }
        }

        /// <summary>
        /// Raises ProgressChanged only when a handler is attached; the event arguments take the
        /// percentage first and the message second.
        /// </summary>
        private void Progress(string msg, int percentage)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));
            }
        }

        /// <summary>
        /// Changes only which file BeginConversion opens. The project, plant, document and customer
        /// were already chosen in the constructor from the path passed there.
        /// </summary>
        public string SourceFile
        {
            set { _sourceFile = value; }
        }

        /// <summary>
        /// Returns true only when every fill step returns true and no exception escapes them.
        /// Returns false without opening anything when either the source file or the provider's
        /// offer file is missing.
        /// </summary>
        public bool BeginConversion()
        {
            if (string.IsNullOrWhiteSpace(_sourceFile) ||
                !FileTools.PathExists(_sourceFile) ||
                string.IsNullOrWhiteSpace(_destFilePath) ||
                !FileTools.PathExists(_destFilePath))
            {
                log("Cannot find file: " + _sourceFile, DescriptionUpdatedEventArgs.Severity.Error);
                return false;
            }
            // If Open throws, the exception leaves the method before the try, so the finally block
            // does not run and the offer is neither saved nor disconnected.
            mdb = new OleDbConnection();
            mdb.ConnectionString = _connectionString.Replace("?", _sourceFile);
            mdb.Open();
            var toRet = false;
            try
            {
                string currCode;
                // The steps are joined with the non-short-circuit & so every step runs even after
                // an earlier one returns false. Order matters: fillGeneralData supplies the
                // currency code that fillCurrencies uses, fillSuppliers scans the products
                // fillProducts imported, and fillAddServ looks up currencies that fillCurrencies
                // created.
                toRet = fillGeneralData(out currCode) &
                fillPrintSettings() &
                fillProducts() &
                fillDiscCustomers() &
                fillCurrencies(currCode) &
                fillAddServ() &
                fillBooleanConnections() &
                fillSuppliers() &
                fillTermsSales() &
                fillProdAddServLabels();
            }
            catch (Exception e)
            {
                // An exception escaping a step abandons the steps after it and leaves toRet false;
                // it goes to the logger and to a LowLevelLog event rather than a Warning.
                Logger.Warning(e.Message, System.Reflection.MethodBase.GetCurrentMethod().ToString());
                log(e.Message, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
            }
            finally
            {
                // Runs on success and failure alike: the source connection is closed, whatever the
                // steps wrote is saved, and the provider is disconnected.
                mdb.Close();
                mdb.Dispose();
                _offer.SaveOffer(true);
                _offer.Disconnect(true);
            }
            return toRet;
        }

        private bool fillBooleanConnections()
        {
            return true;
        }

        /// <summary>
        /// Copies additional service label settings onto labels the offer already has, matched by
        /// the source Index. Each field is copied in its own try, so a missing column, an
        /// unreadable value or no label for that Index only skips that field.
        /// </summary>
        private bool fillProdAddServLabels()
        {
            try
            {
                Progress("converting additional costs", 99);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Product_Additional_Services_Labels", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            try
                            {
                                var serv = _offer.GetAdditionalServiceLabelById(BaseUtils.LongParse(reader["Index"].ToString()));
                                try { serv.Label = reader["Serv_Label"].ToString(); } catch { }
                                try { serv.Cost = BaseUtils.DoubleParse(reader["Serv_Cost"].ToString()); } catch { }
                                try { serv.CostCurrency = reader["Serv_CostCurrency"].ToString(); } catch { }
                                try { serv.SellPrice = BaseUtils.DoubleParse(reader["Serv_SellPrice"].ToString()); } catch { }
                                try { serv.SellCurrency = reader["Serv_SellCurrency"].ToString(); } catch { }
                                try { serv.Separate = BaseUtils.BoolParse(reader["Separate"].ToString()); } catch { }
                                try { serv.Type = (OfferAdditionalServiceType)BaseUtils.IntParse(reader["Type"].ToString()); } catch { }
                                try { serv.Hide = BaseUtils.BoolParse(reader["Hide"].ToString()); } catch { }
                            }
                            catch { }
                        }
                    }
                }
                Progress("additional costs converted", 100);
                return true;
            }
            catch (OleDbException e)
            {
                // This specific OLE DB error code is treated as success, so the step ends quietly
                // instead of warning. Every fill method handles it the same way.
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Copies Service1 to Service5 from the tbl_Product_Additional_Services rows whose ID
        /// equals the given source ID onto the new product row, saving once per matching row.
        /// Called once per product from fillProducts; when GetProductRow finds nothing, the row is
        /// skipped.
        /// </summary>
        private bool fillProdAddServ(long originalFatherID, long newFatherID)
        {
            try
            {
                using (var command = new OleDbCommand("SELECT * FROM tbl_Product_Additional_Services where [ID] = " + originalFatherID.ToString(), mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var prod = _offer.GetProductRow(newFatherID);
                            if (prod != null)
                            {
                                prod.Service1 = reader["Service1"].ToString().DoubleParse();
                                prod.Service2 = reader["Service2"].ToString().DoubleParse();
                                prod.Service3 = reader["Service3"].ToString().DoubleParse();
                                prod.Service4 = reader["Service4"].ToString().DoubleParse();
                                prod.Service5 = reader["Service5"].ToString().DoubleParse();
                                prod.Save();
                            }
                        }
                    }
                }
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }

        }

        /// <summary>
        /// Creates one term of sale per source row, skipping rows whose TermSaleValue is empty or
        /// whitespace; the description is copied as it is, even when empty.
        /// </summary>
        private bool fillTermsSales()
        {
            try
            {
                Progress("converting term of sales", 98);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Terms_Of_Sale", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!string.IsNullOrWhiteSpace(reader["TermSaleValue"].ToString()))
                            {
                                _offer.CreateNewTermOfSales(reader["TermSaleDescription"].ToString(), reader["TermSaleValue"].ToString());
                            }
                        }
                    }
                }
                Progress("terms of sale converted", 99);
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Imports tbl_Offer_Products in two passes. The first creates and fills one offer row per
        /// source row, records its RowNumber and fatherid links, and imports its connections,
        /// service values and attachments straight after saving it. The second pass links each row
        /// to its father once every new ID exists. Any OleDbException, including the error code
        /// other steps accept, makes this step return false.
        /// </summary>
        private bool fillProducts()
        {
            try
            {
                Progress("converting products", 7);

                int total;
                var curr = 0;
                // The row count only scales the progress; 10000 is used when the scalar is null.
                // An empty table means the read loop never runs, so a zero count is never divided
                // by.
                using (var command = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Offer_Products ", mdb))
                {
                    var num = command.ExecuteScalar();
                    if (num != null)
                    { total = num.ToString().IntParse(); }
                    else
                    { total = 10000; }
                }
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Products ", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        var sumArr = new Collection<OfferProductsEntity>();
                        while (reader.Read())
                        {
                            // The new row is created with the source RowNumber, and the link from
                            // RowNumber to the new ID is recorded only for the first row with that
                            // RowNumber.
                            var product = _offer.CreateNewEmptyRow(BaseUtils.LongParse(reader["RowNumber"].ToString()), false);
                            if (!correspondenceBetweenOldRowNumberAndNewID.ContainsKey(BaseUtils.LongParse(reader["RowNumber"].ToString())))
                            {
                                correspondenceBetweenOldRowNumberAndNewID.Add(BaseUtils.LongParse(reader["RowNumber"].ToString()), product.ID);
                            }
                            product.RowOrder = reader["RowOrder"].ToString();
                            try
                            {
                                // Source row-type codes 1, 3, 4, 5 and 7 map to Optional,
                                // Description, Note, NewPage and Title; any other code, or a read
                                // that throws, gives Normal. Example: RowType 4 becomes Note.
                                switch (BaseUtils.IntParse(reader["RowType"].ToString()))
                                {
                                    case 1:
                                        {
                                            product.RowType = OfferRowType.Optional;
                                            break;
                                        }
                                    case 3:
                                        {
                                            product.RowType = OfferRowType.Description;
                                            break;
                                        }
                                    case 4:
                                        {
                                            product.RowType = OfferRowType.Note;
                                            break;
                                        }
                                    case 5:
                                        {
                                            product.RowType = OfferRowType.NewPage;
                                            break;
                                        }
                                    case 7:
                                        {
                                            product.RowType = OfferRowType.Title;
                                            break;
                                        }
                                    default:
                                        {
                                            product.RowType = OfferRowType.Normal;
                                            break;
                                        }
                                }
                            }
                            catch (Exception)
                            { product.RowType = OfferRowType.Normal; }
                            try
                            {
                                // Product-type codes 2 to 9 each map to their own type, and
                                // anything else maps to Normal. Code 8 also overrides the row type
                                // set above, so a Slab product is always a Title row whatever
                                // RowType said.
                                switch (BaseUtils.IntParse(reader["ProductType"].ToString()))
                                {
                                    case 2:
                                        {
                                            product.ProductType = OfferProductType.Accessory;
                                            break;
                                        }
                                    case 3:
                                        {
                                            product.ProductType = OfferProductType.Additional;
                                            break;
                                        }
                                    case 4:
                                        {
                                            product.ProductType = OfferProductType.AdditionalSum;
                                            break;
                                        }
                                    case 5:
                                        {
                                            product.ProductType = OfferProductType.Addon;
                                            break;
                                        }
                                    case 6:
                                        {
                                            product.ProductType = OfferProductType.KMatSum;
                                            break;
                                        }
                                    case 7:
                                        {
                                            product.ProductType = OfferProductType.Service;
                                            break;
                                        }
                                    case 8:
                                        {
                                            product.ProductType = OfferProductType.Slab;
                                            product.RowType = OfferRowType.Title;
                                            break;
                                        }
                                    case 9:
                                        {
                                            product.ProductType = OfferProductType.SumRow;
                                            break;
                                        }
                                    default:
                                        {
                                            product.ProductType = OfferProductType.Normal;
                                            break;
                                        }
                                }
                            }
                            catch (Exception)
                            { product.ProductType = OfferProductType.Normal; }
                            try { product.Zone = reader["Zone"].ToString(); }
                            catch (Exception) { }
                            try { product.Pos = reader["Pos"].ToString(); }
                            catch (Exception) { }
                            try { product.Code = reader["Code"].ToString(); }
                            catch (Exception) { }
                            try { product.Model = reader["Model"].ToString(); }
                            catch (Exception) { }
                            try { product.Supplier = reader["Supplier"].ToString(); }
                            catch (Exception) { }
                            try { product.Producer = reader["Producer"].ToString(); ; }
                            catch (Exception) { }
                            try { product.ShortDescription = reader["ShortDescription"].ToString(); ; }
                            catch (Exception) { }
                            try { product.LongDescription = reader["LongDescription"].ToString(); }
                            catch (Exception) { }
                            try { product.Width = BaseUtils.DoubleParse(reader["Width"].ToString()); }
                            catch (Exception) { }
                            try { product.Depth = BaseUtils.DoubleParse(reader["Depth"].ToString()); }
                            catch (Exception) { }
                            try { product.Height = BaseUtils.DoubleParse(reader["Height"].ToString()); }
                            catch (Exception) { }
                            try { product.Weight = BaseUtils.DoubleParse(reader["Weight"].ToString()); }
                            catch (Exception) { }
                            try { product.Volume = BaseUtils.DoubleParse(reader["Volume"].ToString()); }
                            catch (Exception) { }
                            try { product.Quantity = BaseUtils.DoubleParse(reader["Quantity"].ToString()); }
                            catch (Exception) { }
                            // The single Currency column supplies the row currency and both the
                            // cost and the list price currencies.
                            try { product.Currency = reader["Currency"].ToString(); }
                            catch (Exception) { }
                            try { product.CostPriceCurrency = reader["Currency"].ToString(); }
                            catch (Exception) { }
                            try { product.ListPriceCurrency = reader["Currency"].ToString(); }
                            catch (Exception) { }
                            // One CostPrice value seeds the startup, discounted and increased cost
                            // prices alike; if the read throws, none of the three is set.
                            try
                            {
                                product.StartupCostPrice = BaseUtils.DoubleParse(reader["CostPrice"].ToString());
                                product.DiscountedCostPrice = product.StartupCostPrice;
                                product.IncreasedCostPrice = product.StartupCostPrice;
                            }
                            catch (Exception) { }
                            try { product.MarginValue = BaseUtils.DoubleParse(reader["Margin"].ToString()); }
                            catch (Exception) { }
                            try { product.MarginPerc = BaseUtils.DoubleParse(reader["ProductMargin"].ToString()); }
                            catch (Exception) { }
                            // SalePrice fills ListPrice, StartupSellPrice and IncreasedSellPrice,
                            // and then Price overwrites IncreasedSellPrice when it reads. Example:
                            // SalePrice 100 and Price 90 leave IncreasedSellPrice at 90, while an
                            // unreadable Price column keeps it at 100.
                            try { product.ListPrice = BaseUtils.DoubleParse(reader["SalePrice"].ToString()); }
                            catch (Exception) { }
                            try
                            {
                                product.StartupSellPrice = BaseUtils.DoubleParse(reader["SalePrice"].ToString());
                                product.IncreasedSellPrice = product.StartupSellPrice;
                            }
                            catch (Exception) { }
                            try { product.IncreasedSellPrice = BaseUtils.DoubleParse(reader["Price"].ToString()); }
                            catch (Exception) { }
                            try { product.TotalPrice = BaseUtils.DoubleParse(reader["TotalPrice"].ToString()); }
                            catch (Exception) { }
                            try { product.Image = reader["Image"].ToString(); }
                            catch (Exception) { }
                            try { product.Discount1 = BaseUtils.DoubleParse(reader["Discount1"].ToString()); }
                            catch (Exception) { }
                            try { product.Discount2 = BaseUtils.DoubleParse(reader["Discount2"].ToString()); }
                            catch (Exception) { }
                            try { product.Discount3 = BaseUtils.DoubleParse(reader["Discount3"].ToString()); }
                            catch (Exception) { }
                            try { product.Discount4 = BaseUtils.DoubleParse(reader["Discount4"].ToString()); }
                            catch (Exception) { }
                            try { product.Discount5 = BaseUtils.DoubleParse(reader["Discount5"].ToString()); }
                            catch (Exception) { }
                            try { product.Um = reader["UM"].ToString(); }
                            catch (Exception) { }
                            try { product.Manufacture = reader["Manufacture"].ToString(); }
                            catch (Exception) { }
                            try { product.PackageDepth = BaseUtils.DoubleParse(reader["PackageDepth"].ToString()); }
                            catch (Exception) { }
                            try { product.PackageHeight = BaseUtils.DoubleParse(reader["PackageHeight"].ToString()); }
                            catch (Exception) { }
                            try { product.PackageVolume = BaseUtils.DoubleParse(reader["PackageVolume"].ToString()); }
                            catch (Exception) { }
                            try { product.PackageWeight = BaseUtils.DoubleParse(reader["PackageWeight"].ToString()); }
                            catch (Exception) { }
                            try { product.PackageWidth = BaseUtils.DoubleParse(reader["PackageWidth"].ToString()); }
                            catch (Exception) { }
                            try { product.Notes = reader["Notes"].ToString(); }
                            catch (Exception) { }
                            try { product.ForcePageBreak = BaseUtils.BoolParse(reader["ForcePageBreak"].ToString()); }
                            catch (Exception) { }
                            try { product.DWG = reader["DWG"].ToString(); }
                            catch (Exception) { }
                            try { product.AccessoryType = (AccessoryType)BaseUtils.IntParse(reader["AccessoryType"].ToString()); }
                            catch (Exception) { }
                            // The check runs whether or not the read succeeded, so any value
                            // outside AccessoryType, whether read or initial, becomes Active.
                            if (!Enum.IsDefined(typeof(AccessoryType), product.AccessoryType))
                            {
                                product.AccessoryType = AccessoryType.Active;
                            }
                            // DistAng is parsed as a double and truncated to int before the cast,
                            // so 2.9 becomes 2; a result outside the enum falls back to
                            // DistAng.DistAng.
                            try { product.DistAng = (DistAng)(int)BaseUtils.DoubleParse(reader["DistAng"].ToString()); }
                            catch (Exception) { }
                            if (!Enum.IsDefined(typeof(DistAng), product.DistAng))
                            {
                                product.DistAng = DistAng.DistAng;
                            }
                            try { product.ManualChangeDescription = false; }
                            catch (Exception) { }
                            try
                            {
                                // The source fatherid is stored against the new ID for the second
                                // pass; a row whose read throws gets no entry and ends up as its
                                // own father.
                                var ffid = BaseUtils.LongParse(reader["fatherid"].ToString());
                                if (!originalsFatherID.ContainsKey(product.ID))
                                {
                                    originalsFatherID.Add(product.ID, ffid);
                                }
                            }
                            catch (Exception) { }
                            try { product.NoPrintable = BaseUtils.BoolParse(reader["No_Printable"].ToString()); }
                            catch (Exception) { }
                            try { product.SellKFactor = BaseUtils.DoubleParse(reader["K_Factor"].ToString()); }
                            catch (Exception) { }
                            try { product.AddServCost = BaseUtils.DoubleParse(reader["AddServCost"].ToString()); }
                            catch (Exception) { }
                            try { product.AddServSell = BaseUtils.DoubleParse(reader["AddServSell"].ToString()); }
                            catch (Exception) { }
                            // DiscountModify and ZoneProgressive are reset for every imported row,
                            // whatever the source holds.
                            product.DiscountModify = false;
                            product.ZoneProgressive = 0;
                            // The row is saved before its related data is imported;
                            // fillProdAddServ fetches the row again by its new ID and saves it
                            // once more.
                            product.Save();
                            sumArr.Add(product);
                            // Connections and service values are looked up by the source row's ID
                            // column, attachments by its Code and DWG text. The helpers' results
                            // are ignored, so a failure in them is only reported through HandleExc
                            // and does not fail this step.
                            fillConnection(BaseUtils.LongParse(reader["ID"].ToString()), product.ID);
                            fillProdAddServ(BaseUtils.LongParse(reader["ID"].ToString()), product.ID);
                            fillAttachments(reader["Code"].ToString(), reader["DWG"].ToString(), product.ID);
                            // Per-row progress spans 0 to 78 percent: with 50 rows, the 26th row
                            // (curr 25) reports (int)(0.78 * 2500 / 50) = 39.
                            Progress("Product in RowNumber: " + product.RowNumber + " converted", (int)(0.78 * (curr * 100) / total));
                            curr++;
                        }
                        // A row whose recorded fatherid matches an imported RowNumber gets that
                        // row's new ID as FatherId; every other row points to itself. Example:
                        // fatherid 10, where the row with RowNumber 10 received ID 501, gives
                        // FatherId 501.
                        for (int i = 0; i < sumArr.Count; i++)
                        {
                            long oldFatherId;
                            if (originalsFatherID.TryGetValue(sumArr[i].ID, out oldFatherId) &&
                                correspondenceBetweenOldRowNumberAndNewID.ContainsKey(oldFatherId))
                            {
                                sumArr[i].FatherId = correspondenceBetweenOldRowNumberAndNewID[oldFatherId];
                            }
                            else
                            {
                                sumArr[i].FatherId = sumArr[i].ID;
                            }
                            sumArr[i].Save();
                        }
                    }
                }
                Progress("Products converted", 85);
                return true;
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Copies image settings from the first print-settings row onto the general data. It runs
        /// after fillGeneralData, so a readable Logo column replaces the SignImage that step took
        /// from SignFile.
        /// </summary>
        private bool fillPrintSettings()
        {
            try
            {
                Progress("converting print settings", 3);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Print_Settings", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        if (reader.HasRows == false) { return true; }
                        reader.Read();
                        var offer = _offer.GetGeneralData();
                        try { offer.ResellerLogo = reader["DealerLogo"].ToString(); }
                        catch (Exception) { }
                        try { offer.HeaderImage = reader["ReportHeaderBanner"].ToString(); }
                        catch (Exception) { }
                        try { offer.FooterImage = reader["ReportFooterBanner"].ToString(); }
                        catch (Exception) { }
                        try { offer.BackgroundImage = reader["ReportBackgroundImage"].ToString(); }
                        catch (Exception) { }
                        try { offer.FirstPageImage = reader["FirstPagePicture"].ToString(); }
                        catch (Exception) { }
                        try { offer.SignImage = reader["Logo"].ToString(); }
                        catch (Exception) { }
                        offer.Save();
                    }
                }
                Progress("Print settings converted", 5);
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// For each source price-list row, creates one offer supplier per distinct Producer among
        /// the imported products whose Supplier equals SupplierCorporateName1, ignoring case; a row
        /// with no such products creates nothing. Cost discounts come from the Margin columns, sell
        /// discounts and increases from the Discount and Increase columns.
        /// </summary>
        private bool fillSuppliers()
        {
            try
            {
                Progress("converting suppliers", 93);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Pricelists", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            double s = 0;
                            var cs = CostSet.ManualDiscounts1;
                            var ss = SellSet.ManualIncreases1;
                            // K_Factor stays 0 when its read throws, and CostSet or SellSet codes
                            // outside their enums fall back to ManualDiscounts1 and
                            // ManualIncreases1.
                            try { s = BaseUtils.DoubleParse(reader["K_Factor"].ToString()); }
                            catch (Exception) { }
                            try { cs = (CostSet)BaseUtils.IntParse(reader["CostSet"].ToString()); }
                            catch (Exception) { }
                            if (!Enum.IsDefined(typeof(CostSet), cs))
                            {
                                cs = CostSet.ManualDiscounts1;
                            }
                            try { ss = (SellSet)BaseUtils.IntParse(reader["SellSet"].ToString()); }
                            catch (Exception) { }
                            if (!Enum.IsDefined(typeof(SellSet), ss))
                            {
                                ss = SellSet.ManualIncreases1;
                            }
                            // The registered supplier is found by SupplierCode, or else through
                            // the company named SupplierCorporateName1 via IsSupplier on its
                            // default location; whether it was found decides how price lists and
                            // language are set below.
                            var supp = DefaultProviders.LocalProvider.Suppliers.GetRowBySupplierCode(reader["SupplierCode"].ToString());
                            var suppProds = new HashSet<string>();
                            if (supp == null)
                            {
                                var sc = DefaultProviders.LocalProvider.Companies.GetCompanyByCorporateName(reader["SupplierCorporateName1"].ToString());
                                if (sc != null)
                                {
                                    supp = DefaultProviders.LocalProvider.Companies.IsSupplier(sc.IDDefaultLocation);
                                }
                            }
                            var allProds = _offer.GetAllProductsCollection();
                            for (int i = 0; i < allProds.Count; i++)
                            {
                                if (allProds[i].Supplier.Equals(reader["SupplierCorporateName1"].ToString(), StringComparison.OrdinalIgnoreCase) &&
                                    !suppProds.Contains(allProds[i].Producer))
                                {
                                    suppProds.Add(allProds[i].Producer);
                                }
                            }
                            for (int j = 0; j < suppProds.Count; j++)
                            {
                                var sup = _offer.CreateOfferSupplierFromDict(reader["SupplierCorporateName1"].ToString(), suppProds.ElementAt(j), "");
                                
                                // Unlike the settings above, these reads are not individually
                                // guarded, so a missing column ends the whole step through
                                // HandleExc with false.
                                sup.CostDisc1 = BaseUtils.DoubleParse(reader["Margin1"].ToString());
                                sup.CostDisc2 = BaseUtils.DoubleParse(reader["Margin2"].ToString());
                                sup.CostDisc3 = BaseUtils.DoubleParse(reader["Margin3"].ToString());
                                sup.CostDisc4 = BaseUtils.DoubleParse(reader["Margin4"].ToString());
                                sup.CostDisc5 = BaseUtils.DoubleParse(reader["Margin5"].ToString());
                                // The cost K factor is fixed at 1, while the sell K factor takes
                                // the source K_Factor.
                                sup.CostKFactor = 1;

                                sup.CostSet = cs;
                                sup.SellDisc1 = BaseUtils.DoubleParse(reader["Discount1"].ToString());
                                sup.SellDisc2 = BaseUtils.DoubleParse(reader["Discount2"].ToString());
                                sup.SellDisc3 = BaseUtils.DoubleParse(reader["Discount3"].ToString());
                                sup.SellDisc4 = BaseUtils.DoubleParse(reader["Discount4"].ToString());
                                sup.SellDisc5 = BaseUtils.DoubleParse(reader["Discount5"].ToString());
                                sup.SellInc1 = BaseUtils.DoubleParse(reader["Increase1"].ToString());
                                sup.SellInc2 = BaseUtils.DoubleParse(reader["Increase2"].ToString());
                                sup.SellInc3 = BaseUtils.DoubleParse(reader["Increase3"].ToString());
                                sup.SellInc4 = BaseUtils.DoubleParse(reader["Increase4"].ToString());
                                sup.SellInc5 = BaseUtils.DoubleParse(reader["Increase5"].ToString());
                                sup.SellKFactor = s;

                                sup.SellSet = ss;

                                // With a registered supplier, both price lists are matched by
                                // findPricelist and the language comes from the supplier's default
                                // language or the global default; without one, both lists are
                                // DEFAULT and the global default language is used.
                                if (supp != null)
                                {
                                    sup.SellPriceListDescr = findPricelist(reader["SalePriceListFile"].ToString(), reader["SupplierCode"].ToString(), supp);
                                    sup.CostPriceListDescr = findPricelist(reader["CostPriceListFile"].ToString(), reader["SupplierCode"].ToString(), supp);
                                    var lang = DefaultProviders.LocalProvider.Languages.GetRowById(supp.IdLanguageDefault);
                                    sup.LanguageCode = lang == null ? DefaultProviders.LocalProvider.Languages.GetDefaultLanguage().CodeLanguage : lang.CodeLanguage;
                                }
                                else
                                {
                                    sup.SellPriceListDescr = "DEFAULT";
                                    sup.CostPriceListDescr = "DEFAULT";
                                    sup.LanguageCode = DefaultProviders.LocalProvider.Languages.GetDefaultLanguage().CodeLanguage;
                                }
                                sup.CostTaxesAreIncremental = true;

                                sup.Save();
                            }

                        }
                    }
                }
                Progress("Suppliers converted", 98);
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Turns a source price-list file name into the description of one of the supplier's price
        /// lists, falling back to DEFAULT. Example: with code SUP, SUP_BASE.mc becomes BASE and
        /// returns the stored spelling of a case-insensitively equal description, while SUP.mc or
        /// an empty name gives DEFAULT at once.
        /// </summary>
        private string findPricelist(string original, string supplierCode, ComSuppliersEntity comSup)
        {
            if (string.IsNullOrWhiteSpace(original) || original.Equals(supplierCode + ".mc", StringComparison.OrdinalIgnoreCase))
            {
                return "DEFAULT";
            }
            original = original.Substring(supplierCode.Length + 1).Replace(".mc", "");
            var pls = DefaultProviders.LocalProvider.Pricelists.GetAllPricelistsForSupplier(comSup.ID);
            for (int i = 0; i < pls.Count; i++)
            {
                if (pls[i].PricelistDescription.Equals(original, StringComparison.OrdinalIgnoreCase))
                {
                    return pls[i].PricelistDescription;
                }
            }
            return "DEFAULT";
        }

        /// <summary>
        /// Copies the general-data table onto the offer's general data and returns its Currency
        /// column through defaultCurrencyCode for fillCurrencies. Every row is written to the same
        /// general-data object and saved, so with several rows the last readable values win. Any
        /// OleDbException makes it return false.
        /// </summary>
        private bool fillGeneralData(out string defaultCurrencyCode)
        {
            // Starts empty so that, when the Currency column is unreadable, fillCurrencies can
            // take the default from the currency table's Default flag instead.
            defaultCurrencyCode = "";
            try
            {
                Progress("converting general data", 0);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_General_Data", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var offer = _offer.GetGeneralData();
                            try { defaultCurrencyCode = reader["Currency"].ToString(); }
                            catch (Exception) { }
                            try { offer.CorporateName = reader["CorporateName1"].ToString(); }
                            catch (Exception) { }
                            try { offer.CorporateName2 = reader["CorporateName2"].ToString(); }
                            catch (Exception) { }
                            try { offer.Reference = reader["Reference"].ToString(); }
                            catch (Exception) { }
                            try { offer.FiscalCode = reader["FiscalCode"].ToString(); }
                            catch (Exception) { }
                            try { offer.Vat = reader["VAT"].ToString(); }
                            catch (Exception) { }
                            try { offer.Address = reader["Address"].ToString(); }
                            catch (Exception) { }
                            try { offer.ZipCode = reader["ZipCode"].ToString(); }
                            catch (Exception) { }
                            try { offer.City = reader["City"].ToString(); }
                            catch (Exception) { }
                            try { offer.Province = reader["Prov"].ToString(); }
                            catch (Exception) { }
                            try
                            {
                                // The offer stores the ISO code of the state matched by
                                // description, or of the default state when there is no match.
                                var state = DefaultProviders.LocalProvider.States.GetStateByDescription(reader["State"].ToString());
                                if (state == null)
                                {
                                    state = DefaultProviders.LocalProvider.States.GetDefaultState();
                                }
                                offer.StateISOCode = state.ISOStateCode;
                            }
                            catch (Exception) { }
                            try { offer.PhoneNumber = reader["TelNumber"].ToString(); }
                            catch (Exception) { }
                            try { offer.FaxNumber = reader["FaxNumber"].ToString(); }
                            catch (Exception) { }
                            try { offer.EMail = reader["EMail"].ToString(); }
                            catch (Exception) { }
                            try { offer.MobilePhone = reader["CellNumber"].ToString(); }
                            catch (Exception) { }
                            try { offer.Website = reader["Web"].ToString(); }
                            catch (Exception) { }
                            try { offer.GeneralNotes = reader["Note"].ToString(); }
                            catch (Exception) { }
                            // TaxNumber is the two columns joined with no separator; it is left
                            // unset if either column cannot be read.
                            try { offer.TaxNumber = reader["ABIBank"].ToString() + reader["CABBank"].ToString(); }
                            catch (Exception) { }
                            // Each date is parsed on its own, so an unreadable date leaves only
                            // that field as it was.
                            try
                            {
                                offer.CreationDate = DBDateTime.Parse(reader["Date"].ToString());
                            }
                            catch (Exception) { }
                            try
                            {
                                offer.ExtimatedDate = DBDateTime.Parse(reader["ExtimatedDate"].ToString());
                            }
                            catch (Exception) { }
                            try
                            {
                                offer.DeliveryDate = DBDateTime.Parse(reader["DeliveryDate"].ToString());
                            }
                            catch (Exception) { }
                            try
                            {
                                offer.ExpirationDate = DBDateTime.Parse(reader["ExpirationDate"].ToString());
                            }
                            catch (Exception) { }
                            try
                            {
                                offer.AlarmeDate = DBDateTime.Parse(reader["AlarmDate"].ToString());
                            }
                            catch (Exception) { }
                            try
                            { offer.AlarmType = BaseUtils.IntParse(reader["AlarmType"].ToString()); }
                            catch (Exception) { }
                            try
                            {
                                // The language is matched by description, then by code, then
                                // replaced by the default language.
                                var oCul = DefaultProviders.LocalProvider.Languages.GetRowByDescription(reader["Language"].ToString());
                                if (oCul == null)
                                {
                                    oCul = DefaultProviders.LocalProvider.Languages.GetRowByCode(reader["Language"].ToString());
                                }
                                if (oCul == null)
                                {
                                    oCul = DefaultProviders.LocalProvider.Languages.GetDefaultLanguage();
                                }
                                offer.CodeLanguage = oCul.CodeLanguage;
                            }
                            catch (Exception) { }
                            try { offer.Title = reader["Title"].ToString(); }
                            catch (Exception) { }
                            try { offer.Description = reader["Description"].ToString(); }
                            catch (Exception) { }
                            try { offer.Designer = reader["Designer"].ToString(); }
                            catch (Exception) { }
                            try { offer.NumberPosition = BaseUtils.IntParse(reader["NumberPositionType"].ToString()); }
                            catch (Exception) { }
                            try
                            {
                                // Source codes 2, 3 and 5 map to Lost, InProgress and Won, and any
                                // other code maps to Opportunity; if the read throws, the state is
                                // left as it was.
                                switch (BaseUtils.IntParse(reader["OfferState"].ToString()))
                                {
                                    case 2:
                                        {
                                            offer.OfferState = OfferState.Lost;
                                            break;
                                        }
                                    case 3:
                                        {
                                            offer.OfferState = OfferState.InProgress;
                                            break;
                                        }
                                    case 5:
                                        {
                                            offer.OfferState = OfferState.Won;
                                            break;
                                        }
                                    default:
                                        {
                                            offer.OfferState = OfferState.Opportunity;
                                            break;
                                        }
                                }
                            }
                            catch (Exception) { }
                            try
                            { offer.PercentOfferState = BaseUtils.IntParse(reader["PercentOfferState"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.ClosedAccepted = BaseUtils.IntParse(reader["ClosedAccepted"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.CommercialManager = reader["CommercialManager"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.Operator = reader["Operator"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.WorkHours = BaseUtils.IntParse(reader["WorkHours"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.ExtimatedValue = BaseUtils.DoubleParse(reader["ExtimatedValue"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalCost = BaseUtils.DoubleParse(reader["TotalCost"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalSale = BaseUtils.DoubleParse(reader["TotalSale"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalAdditionalCosts = BaseUtils.DoubleParse(reader["TotalAdditionalCosts"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalDiscPerc = BaseUtils.DoubleParse(reader["TotalDiscPerc"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalDiscPerc2 = BaseUtils.DoubleParse(reader["TotalDiscPerc2"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalDiscValue = BaseUtils.DoubleParse(reader["TotalDiscVal"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalOffer = BaseUtils.DoubleParse(reader["TotalOffer"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.WorkRequired = reader["WorkRequired"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.OpeningText = reader["OpeningText"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.ClosingText = reader["ClosingText"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.SignText = reader["Sign"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.SignImage = reader["SignFile"].ToString(); }
                            catch (Exception) { }
                            try
                            { offer.Round = BaseUtils.DoubleParse(reader["Round"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.DecimalPlace = BaseUtils.IntParse(reader["DecimalPlace"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.UseVAT = BaseUtils.BoolParse(reader["UseVAT"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.VatValue1 = BaseUtils.DoubleParse(reader["VATValue"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalListPrice = BaseUtils.DoubleParse(reader["TotalListPrice"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.TotalProductsDiscounted = BaseUtils.DoubleParse(reader["TotalProductsDiscounted"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.Use_K_Factor = BaseUtils.BoolParse(reader["Use_K_Factor"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.Global_K_Factor = BaseUtils.DoubleParse(reader["Global_K_Factor"].ToString()); }
                            catch (Exception) { }
                            try
                            { offer.Global_K_Factor = BaseUtils.DoubleParse(reader["Global_K_Factor"].ToString()); }
                            catch (Exception) { }
                            offer.Save();
                        }
                    }
                }
                Progress("general data converted", 3);
                return true;
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Imports the offer currencies and then chooses one default code. The code from general
        /// data takes precedence; only when it is empty is the first row with a non-zero Default
        /// column used. Example: an empty general-data currency with rows EUR (Default 0) and USD
        /// (Default -1) makes USD the default.
        /// </summary>
        private bool fillCurrencies(string defaultCurrencyCode)
        {
            try
            {
                Progress("converting currencies", 90);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Currencies", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            _offer.CreateNewCurrency(reader["CodCurrency"].ToString(), reader["Currency"].ToString(),
                                BaseUtils.DoubleParse(reader["ChangeValue"].ToString()), false);
                            // The Default column counts as set when its parsed value differs from
                            // zero by more than 0.0001.
                            if (Math.Abs((reader["Default"].ToString()).ToDouble() - 0) > 0.0001 && string.IsNullOrWhiteSpace(defaultCurrencyCode))
                            {
                                defaultCurrencyCode = reader["CodCurrency"].ToString();
                            }
                        }
                    }
                }
                Progress("currencies converted", 93);
                var hadSymb = false;
                // Every currency is saved with ISDefault true only when its code equals the chosen
                // code ignoring case, which clears any other default. If none matched, a currency
                // is created with the chosen code in both text positions, exchange value 1 and
                // true as its last argument.
                foreach (var curr in _offer.GetAllCurrencies())
                {
                    curr.ISDefault = curr.CodeCurrency.Equals(defaultCurrencyCode, StringComparison.OrdinalIgnoreCase);
                    if (curr.ISDefault) { hadSymb = true; }
                    curr.Save();
                }
                if (!hadSymb)
                {
                    _offer.CreateNewCurrency(defaultCurrencyCode, defaultCurrencyCode, 1, true);
                }
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Creates one raw connection on the new product for each tbl_Offer_Connections row whose
        /// RowNumber equals the value passed in, which fillProducts takes from the source product's
        /// ID column. Conn7 to Conn9 may be absent and then stay empty; any other missing column
        /// makes this call return false.
        /// </summary>
        private bool fillConnection(long originalFatherID, long newFatherID)
        {
            try
            {
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Connections where [RowNumber] = " + originalFatherID.ToString(), mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader != null && reader.Read())
                        {
                            var conn7 = string.Empty;
                            var conn8 = string.Empty;
                            var conn9 = string.Empty;
                            try { conn7 = reader["Conn7"].ToString(); }
                            catch { }
                            try { conn8 = reader["Conn8"].ToString(); }
                            catch { }
                            try { conn9 = reader["Conn9"].ToString(); }
                            catch { }
                            // The last constructor argument is true only when both X and Y are
                            // within 0.00001 of zero. The provider receives the values from the
                            // GeneralConnection's properties, not from the raw columns.
                            var conn = new GeneralConnection(reader["ConnectionType"].ToString(),
                                reader["Conn1"].ToString(),
                                reader["Conn2"].ToString(),
                                reader["Conn3"].ToString(),
                                reader["Conn4"].ToString(),
                                reader["Conn5"].ToString(),
                                reader["Conn6"].ToString(),
                                conn7,
                                conn8,
                                conn9,
                                reader["Height"].ToString().ToDouble(),
                                string.Empty,
                                reader["Notes"].ToString(),
                                reader["X"].ToString().ToDouble(),
                                reader["Y"].ToString().ToDouble(),
                                Math.Abs(reader["X"].ToString().ToDouble() - 0) < 0.00001 && Math.Abs(reader["Y"].ToString().ToDouble() - 0) < 0.00001);
                            _offer.CreateNewRawConnectionForAProduct(newFatherID, conn.ConnectionType, conn.ConnR1, conn.ConnR2,
                                conn.ConnR3, conn.ConnR4, conn.ConnR5, conn.ConnR6,
                                conn.ConnS1, conn.ConnS2, conn.ConnS3, conn.ConnS4,
                                conn.ConnS5, conn.ConnS6, conn.X, conn.Y, conn.Z, conn.Note);
                        }
                    }
                }
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        private bool fillAttachments(string code, string dwg, long newId)
        {
            try
            {
                // OLE DB binds ? placeholders by position, not by name, so the two AddWithValue
                // calls must stay in ProductCode then ProductDWG order.
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Attachments where [ProductCode] = ? AND [ProductDWG] = ?", mdb))
                {
                    command.Parameters.AddWithValue("@ProductCode", code);
                    command.Parameters.AddWithValue("@ProductDWG", dwg);
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // The attachment type is matched by CodTipologia, with the default
                            // attachment type ID used when nothing matches.
                            var att = DefaultProviders.LocalProvider.AttachmentTypes.GetRowByMSC3Code(reader["CodTipologia"].ToString());
                            _offer.CreateNewAttachment(newId, att == null ? DefaultProviders.LocalProvider.AttachmentTypes.GetDefaultAttachmentTypeId() : att.ID,
                                reader["Filename"].ToString());
                        }
                    }
                }
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Builds the offer's additional services from two sources in turn: addon cost rows joined
        /// to their service categories where Addon is non-zero, then plain additional costs.
        /// Descriptions already created are remembered, so a later cost whose description repeats
        /// one, compared case-sensitively, is skipped.
        /// </summary>
        private bool fillAddServ()
        {
            try
            {
                Progress("converting additional services", 88);
                var addedDesc = new List<string>();
                using (var command = new OleDbCommand("SELECT description,  Formula,  Increase,  Currency " +
                    "FROM tbl_Offer_Add_Cost_Addon INNER JOIN tbl_Offer_Additional_Services ON  tbl_Offer_Add_Cost_Addon.IDAddonCat =  tbl_Offer_Additional_Services.IDSubcategory Where [Addon] <> 0", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var cur = _offer.GetCurrencyByCode(reader["Currency"].ToString());
                            // A currency code unknown to the offer falls back to the offer
                            // currency, and to -1 if even that is missing. fillCurrencies runs
                            // earlier, so currencies imported from the source can match here.
                            if (cur == null)
                            {
                                cur = _offer.GetOfferCurrency();
                            }
                            // Addon services carry the formula and increase with zero cost and
                            // offer values; the plain costs below carry CostValue and OfferValue
                            // and an empty formula.
                            var addedEnt = _offer.CreateNewAdditionalService("", reader["description"].ToString(), reader["Formula"].ToString(),
                                    BaseUtils.DoubleParse(reader["Increase"].ToString()), cur == null ? -1 : cur.ID, 0, 0, false, 0, 0, 0, 0, 0);
                            if (addedEnt != null) { addedDesc.Add(addedEnt.ServiceDescription); }
                        }
                    }
                }
                using (var command = new OleDbCommand("SELECT * FROM tbl_Offer_Additional_Costs", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!addedDesc.Contains(reader["description"].ToString()))
                            {
                                var cur = _offer.GetCurrencyByCode(reader["CodCurrency"].ToString());
                                if (cur == null)
                                {
                                    cur = _offer.GetOfferCurrency();
                                }
                                var serv = _offer.CreateNewAdditionalService("", reader["Description"].ToString(),
                                "", 0, cur == null ? -1 : cur.ID, reader["CostValue"].ToString().ToDouble(),
                                reader["OfferValue"].ToString().ToDouble(), false, 0, 0, 0, 0, 0);
                                if (serv != null) { addedDesc.Add(serv.ServiceDescription); }
                            }
                        }
                    }
                }
                Progress("additional services converted", 90);
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Creates one customer discount per source row from the supplier code, four level codes,
        /// five discounts and five increases, with false and 0 passed in the two fixed positions
        /// between them.
        /// </summary>
        private bool fillDiscCustomers()
        {
            try
            {
                Progress("converting customer discounts", 85);
                using (var command = new OleDbCommand("SELECT * FROM tbl_Discounts_Customers", mdb))
                {
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            _offer.CreateNewDiscountCustomer(reader["SupplierCode"].ToString(),
                                reader["Code_Lev1"].ToString(),
                                reader["Code_Lev2"].ToString(),
                                reader["Code_Lev3"].ToString(),
                                reader["Code_Lev4"].ToString(),
                                false,
                                0,
                                BaseUtils.DoubleParse(reader["Discount1"].ToString()),
                                BaseUtils.DoubleParse(reader["Discount2"].ToString()),
                                BaseUtils.DoubleParse(reader["Discount3"].ToString()),
                                BaseUtils.DoubleParse(reader["Discount4"].ToString()),
                                BaseUtils.DoubleParse(reader["Discount5"].ToString()),
                                BaseUtils.DoubleParse(reader["Increase1"].ToString()),
                                BaseUtils.DoubleParse(reader["Increase2"].ToString()),
                                BaseUtils.DoubleParse(reader["Increase3"].ToString()),
                                BaseUtils.DoubleParse(reader["Increase4"].ToString()),
                                BaseUtils.DoubleParse(reader["Increase5"].ToString())
                            );
                        }
                    }
                }
                Progress("customer discounts converted", 88);
                return true;
            }
            catch (OleDbException e)
            {
                if (e.ErrorCode == -2147217865) { return true; }
                else { HandleExc(e); return false; }
            }
            catch (Exception e)
            { HandleExc(e); return false; }
        }

        /// <summary>
        /// Writes the message to the logger and raises a Warning through DescriptionUpdated. The
        /// inner exception's message is appended with no separator when there is one. Always
        /// returns false; callers ignore that value and return false themselves.
        /// </summary>
        private bool HandleExc(Exception e)
        {
            if (e.InnerException != null)
            {
                Logger.Warning(e.Message + e.InnerException.Message, "");
            }
            else
            {
                Logger.Warning(e.Message, "");
            }
            log("While converting offer: " + e.Message + (e.InnerException != null ? e.InnerException.Message : string.Empty), DescriptionUpdatedEventArgs.Severity.Warning);
            return false;
        }
    }
}
