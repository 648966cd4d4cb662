/*
 * Reads every row of tbl_Customers from a file-based OLE DB source and turns each into company,
 * company location and contact entities through a DataBaseProvider. For each customer it then
 * reads the matching tbl_Customer_Suppliers rows and turns them into customer discount entries.
 * ConvertAll drives the whole run on one connection: it counts the rows for progress, walks them
 * with a reader, and normalizes each column to text or a default. It then finds or creates the
 * company and its location, and opens a nested reader per customer for its supplier rows. Progress
 * and messages leave the class only through the ProgressChanged and DescriptionUpdated events,
 * raised by the Progress and log helpers. The source path and connection template are set only in
 * the constructor, so one instance always converts the same file.
 */
using System;
using System.Data.OleDb;
using System.IO;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants.Fnd;
using TorvaTor.Utils;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// Holds the source file path, a connection string template and the provider that owns the
    /// destination entities. Handlers should be attached before ConvertAll is called, because its
    /// messages are raised directly while it runs and are not kept for later subscribers.
    /// </summary>
    public class CustomersConverter
    {
        /// <summary>
        /// Full path of the source database file. ConvertAll checks that it exists and substitutes
        /// it into the connection string template.
        /// </summary>
        private string _originalDbFilePath;
        /// <summary>
        /// Connection string template in which every "?" is replaced by _originalDbFilePath when
        /// the connection is opened. The template must contain "?" where the data source goes, and
        /// any other question mark in it would be replaced as well.
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// Destination provider. Every lookup and creation of states, companies, locations,
        /// contacts, categories, suppliers and customer discounts goes through it.
        /// </summary>
        private DataBaseProvider _provider;

        /// <summary>
        /// Raised by Progress with a percentage and the same message that is also passed to log.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChanged;

        /// <summary>
        /// Raised by log for every message. Warnings for skipped or already existing records, and
        /// the final exception message, reach callers only through this event.
        /// </summary>
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        /// <summary>
        /// Stores the three arguments without checking them. A bad path is reported only when
        /// ConvertAll runs, and a null connection string fails inside ConvertAll's try after the
        /// file check, becoming a Warning message and a false result.
        /// </summary>
        public CustomersConverter(DataBaseProvider dbProvider, string customersDBCompleteFilePath, 
            string connectionString)
        {
            _provider = dbProvider;
            _connectionString = connectionString;
            _originalDbFilePath = customersDBCompleteFilePath;

        }

        /// <summary>
        /// Raises DescriptionUpdated with the message and severity when at least one handler is
        /// attached; with no handlers the message is dropped.
        /// </summary>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            // Checked before invoking because invoking an event delegate that has no subscribers
            // throws NullReferenceException.
            if (DescriptionUpdated !=  null)
            {
                DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg, sev));
            }
        }

        /// <summary>
        /// Reports one step of progress by raising ProgressChanged with the percentage and message.
        /// It then hands the same message to log at LowLevelLog, so listeners attached only to
        /// DescriptionUpdated still see each step.
        /// </summary>
        private void Progress(string msg, int percentage)
        {
            if (ProgressChanged !=null)
            {
                ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));
            }
            log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        /// <summary>
        /// Converts all customers and returns true once the customer reader has been walked to the
        /// end. It returns false when the file is missing, when the connection is not open, or when
        /// any exception escapes a step. Rows are processed one at a time, and provider calls made
        /// for earlier rows are not undone by this method when a later row fails.
        /// </summary>
        public bool ConvertAll()
        {
            // The try covers everything, including the connection string substitution, the count
            // query and all provider calls, so no exception leaves ConvertAll.
            try
            {
                // The existence check comes first so that a wrong path gives a specific Error
                // message, rather than an exception from Open reported as a generic Warning.
                if (!File.Exists(_originalDbFilePath))
                {
                    log("Unable to locate customers file! Path '" + _originalDbFilePath + "' is invalid",
                        DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }
                
                // The using block disposes the connection on every exit path, including the early
                // return below and exceptions caught by the outer handler. For example, a template
                // ending in "Data Source=?" becomes "Data Source=" followed by the stored path.
                using (OleDbConnection conn = new OleDbConnection(_connectionString.Replace("?", _originalDbFilePath)))
                {
                    conn.Open();
                    // Open reports failures by throwing, which the outer catch handles. This check
                    // covers a call that returns without the state being Open, logging an Error
                    // and returning false before any query runs.
                    if (conn.State != System.Data.ConnectionState.Open)
                    {
                        log("Cannot open connection to file '" + _originalDbFilePath + "'",
                            DescriptionUpdatedEventArgs.Severity.Error);
                        return false;
                    }
                    else
                    {
                        // Logged only after the connection is confirmed open.
                        log("Starting conversion of customers", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                        // tot is the denominator of the percentage passed to Progress after each
                        // row.
                        int tot;
                        // The count query runs to completion, and its command is disposed before
                        // the main reader opens.
                        using (OleDbCommand cmd2 = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Customers", conn))
                        {
                            var total = cmd2.ExecuteScalar();
                            // ExecuteScalar gives null only when the query returns no rows. In
                            // that case tot falls back to 100, so the progress division still has
                            // a nonzero denominator. Otherwise the scalar is turned into a string
                            // and parsed by BaseUtils.IntParse.
                            if (total!=null)
                                tot = BaseUtils.IntParse(total.ToString());
                            else
                                tot = 100;
                        }
                        // Logs the row count, or the fallback, before conversion begins.
                        log("number of entries found: " + tot, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                        // SELECT * returns whatever columns the table has, which lets the
                        // per-column reads below tolerate a table that lacks some of them.
                        using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM tbl_Customers", conn))
                        {
                            // The customer reader stays open for the whole loop, including while
                            // the nested supplier query runs on the same connection.
                            using (OleDbDataReader dr = cmd.ExecuteReader())
                            {
                                // newInd counts rows read, including rows skipped for empty names,
                                // and drives the progress percentage.
                                int newInd = 0;
                                ComContactsEntity contact = null;
                                ComCompaniesEntity company = null;
                                ComCompanyLocationsEntity companyLocation = null;
                                ComStatesEntity state = null;
                                // One iteration per customer row. A row that cannot be converted
                                // is logged and skipped; only an exception ends the loop early.
                                while(dr.Read())
                                {
                                    // Reset at the start of each row so that no entity found for
                                    // the previous customer carries over into this one.
                                    contact = null;
                                    company = null;
                                    companyLocation = null;
                                    state = null;
                                    object idCustomer;
                                    try
                                    {
                                        // Each column is read in its own try. Reading a column
                                        // name the reader does not have throws
                                        // IndexOutOfRangeException, and the catch turns that into
                                        // null, so a missing column behaves like an empty value
                                        // instead of ending the conversion. A present column with
                                        // no value comes back as DBNull.Value, which is handled in
                                        // the normalization block further down.
                                        idCustomer = dr["IDCustomer"];
                                    }
                                    catch (Exception)
                                    {
                                        idCustomer = null;
                                    }
                                    object corpName1;
                                    try
                                    {
                                        // CorporateName1 and CorporateName2 together decide
                                        // whether the row is converted at all; see the fallbacks
                                        // after normalization.
                                        corpName1 = dr["CorporateName1"];
                                    }
                                    catch (Exception)
                                    {
                                        corpName1 = null;
                                    }
                                    object corpName2;
                                    try
                                    {
                                        corpName2 = dr["CorporateName2"];
                                    }
                                    catch (Exception)
                                    {
                                        corpName2 = null;
                                    }
                                    object reference;
                                    try
                                    {
                                        // Reference holds the name of the contact person who is
                                        // looked up or created for this customer.
                                        reference = dr["Reference"];
                                    }
                                    catch (Exception)
                                    {
                                        reference = null;
                                    }
                                    object fiscalCode;
                                    try
                                    {
                                        // FiscalCode, VAT, Address, ZipCode, City and Prov are
                                        // copied into the new company when one is created, and
                                        // into the new location when one is created.
                                        fiscalCode = dr["FiscalCode"];
                                    }
                                    catch (Exception)
                                    {
                                        fiscalCode = null;
                                    }
                                    object vat;
                                    try
                                    {
                                        vat = dr["VAT"];
                                    }
                                    catch (Exception)
                                    {
                                        vat = null;
                                    }
                                    object address;
                                    try
                                    {
                                        address = dr["Address"];
                                    }
                                    catch (Exception)
                                    {
                                        address = null;
                                    }
                                    object zipCode;
                                    try
                                    {
                                        zipCode = dr["ZipCode"];
                                    }
                                    catch (Exception)
                                    {
                                        zipCode = null;
                                    }
                                    object city;
                                    try
                                    {
                                        city = dr["City"];
                                    }
                                    catch (Exception)
                                    {
                                        city = null;
                                    }
                                    object prov;
                                    try
                                    {
                                        prov = dr["Prov"];
                                    }
                                    catch (Exception)
                                    {
                                        prov = null;
                                    }
                                    object stateFrom;
                                    try
                                    {
                                        // Matched later against state descriptions. An unknown or
                                        // empty value falls back to the provider's default state.
                                        stateFrom = dr["State"];
                                    }
                                    catch (Exception)
                                    {
                                        stateFrom = null;
                                    }
                                    object telNumber;
                                    try
                                    {
                                        telNumber = dr["TelNumber"];
                                    }
                                    catch (Exception)
                                    {
                                        telNumber = null;
                                    }
                                    object fax;
                                    try
                                    {
                                        fax = dr["FaxNumber"];
                                    }
                                    catch (Exception)
                                    {
                                        fax = null;
                                    }
                                    object email;
                                    try
                                    {
                                        email = dr["Email"];
                                    }
                                    catch (Exception)
                                    {
                                        email = null;
                                    }
                                    object refTelNumber;
                                    try
                                    {
                                        // ReferenceTelNumber, ReferenceFaxNumber, CellNumber and
                                        // ReferenceEmail feed only the contact, while TelNumber,
                                        // FaxNumber and Email feed the company and the location.
                                        refTelNumber = dr["ReferenceTelNumber"];
                                    }
                                    catch (Exception)
                                    {
                                        refTelNumber = null;
                                    }
                                    object refFaxNumber;
                                    try
                                    {
                                        refFaxNumber = dr["ReferenceFaxNumber"];
                                    }
                                    catch (Exception)
                                    {
                                        refFaxNumber = null;
                                    }
                                    object cellNumber;
                                    try
                                    {
                                        cellNumber = dr["CellNumber"];
                                    }
                                    catch (Exception)
                                    {
                                        cellNumber = null;
                                    }
                                    object refEmail;
                                    try
                                    {
                                        refEmail = dr["ReferenceEmail"];
                                    }
                                    catch (Exception)
                                    {
                                        refEmail = null;
                                    }
                                    object web;
                                    try
                                    {
                                        web = dr["Web"];
                                    }
                                    catch (Exception)
                                    {
                                        web = null;
                                    }
                                    object note;
                                    try
                                    {
                                        note = dr["Note"];
                                    }
                                    catch (Exception)
                                    {
                                        note = null;
                                    }
                                    object bank;
                                    try
                                    {
                                        bank = dr["Bank"];
                                    }
                                    catch (Exception)
                                    {
                                        bank = null;
                                    }
                                    object abi;
                                    try
                                    {
                                        // ABIBank and CABBank are not stored separately; they are
                                        // concatenated into one argument for both the company and
                                        // the location.
                                        abi = dr["ABIBank"];
                                    }
                                    catch (Exception)
                                    {
                                        abi = null;
                                    }
                                    object cab;
                                    try
                                    {
                                        cab = dr["CABBank"];
                                    }
                                    catch (Exception)
                                    {
                                        cab = null;
                                    }
                                    object customerCode;
                                    try
                                    {
                                        // CustomerCode serves several roles. It is the code of a
                                        // new company and location and the key for finding an
                                        // existing company or location. After the location step it
                                        // is replaced by the location's ERP code.
                                        customerCode = dr["CustomerCode"];
                                    }
                                    catch (Exception)
                                    {
                                        customerCode = null;
                                    }
                                    object disc1;
                                    try
                                    {
                                        // Unlike the other columns, a missing Disc1 or Disc2
                                        // column yields 0 rather than null, so the discount is
                                        // later parsed from "0". A DBNull value still becomes an
                                        // empty string below.
                                        disc1 = dr["Disc1"];
                                    }
                                    catch (Exception)
                                    {
                                        disc1 = 0;
                                    }
                                    object disc2;
                                    try
                                    {
                                        disc2 = dr["Disc2"];
                                    }
                                    catch (Exception)
                                    {
                                        disc2 = 0;
                                    }



                                    // Normalization: every null (missing column) or DBNull.Value
                                    // (empty cell) becomes an empty string, so the ToString calls
                                    // below always have text to work with. IDCustomer becomes 0
                                    // instead, and that value is later the parameter of the
                                    // supplier query.
                                    if (idCustomer == null || idCustomer == DBNull.Value)
                                        idCustomer = 0;

                                    if (corpName1 == null || corpName1 == DBNull.Value)
                                        corpName1 = "";

                                    if (corpName2 == null || corpName2 == DBNull.Value)
                                        corpName2 = "";

                                    if (reference == null || reference == DBNull.Value)
                                        reference = "";

                                    if (fiscalCode == null || fiscalCode == DBNull.Value)
                                        fiscalCode = "";
                                        
                                    if (vat == null || vat == DBNull.Value)
                                        vat = "";
                                        
                                    if (address == null || address == DBNull.Value)
                                        address = "";
                                        
                                    if (zipCode == null || zipCode == DBNull.Value)
                                        zipCode = "";
                                        
                                    if (city == null || city == DBNull.Value)
                                        city = "";

                                    if (prov == null || prov == DBNull.Value)
                                        prov = "";
     
                                    if (stateFrom == null || stateFrom == DBNull.Value)
                                        stateFrom = "";
                                        
                                    if (telNumber == null || telNumber == DBNull.Value)
                                        telNumber = "";

                                    if (fax == null || fax == DBNull.Value)
                                        fax = "";
                                        
                                    if (email == null || idCustomer == DBNull.Value)
                                        email = "";

                                    if (refTelNumber == null || refTelNumber == DBNull.Value)
                                        refTelNumber = "";

                                    if (refFaxNumber == null || refFaxNumber == DBNull.Value)
                                        refFaxNumber = "";

                                    if (cellNumber == null || cellNumber == DBNull.Value)
                                        cellNumber = "";

                                    if (refEmail == null || refEmail == DBNull.Value)
                                        refEmail = "";

                                    if (web == null || web == DBNull.Value)
                                        web = "";

                                    if (note == null || note == DBNull.Value)
                                        note = "";

                                    if (bank == null || bank == DBNull.Value)
                                        bank = "";

                                    if (abi == null || abi == DBNull.Value)
                                        abi = "";

                                    if (cab == null || cab == DBNull.Value)
                                        cab = "";
                                        
                                    if (customerCode == null || customerCode == DBNull.Value)
                                        customerCode = "";
                                        
                                    if (disc1 == null || disc1 == DBNull.Value)
                                        disc1 = "";

                                    if (disc2 == null || disc2 == DBNull.Value)
                                        disc2 = "";
                                        
                                    // Name fallbacks run in this order: an empty first name takes
                                    // the second, then an empty second name takes the first. ("",
                                    // "Alpha") becomes ("Alpha", "Alpha"), and ("Alpha", " ") also
                                    // becomes ("Alpha", "Alpha"). ("", "") stays empty and the row
                                    // is skipped with a warning. After both steps the first name
                                    // is blank only when both were blank.
                                    if (string.IsNullOrWhiteSpace(corpName1.ToString()) && !string.IsNullOrWhiteSpace(corpName2.ToString()))
                                        corpName1 = corpName2;

                                    if (string.IsNullOrWhiteSpace(corpName2.ToString()))
                                        corpName2 = corpName1;

                                    // Everything from here to the supplier discounts runs only for
                                    // rows with a non-blank corporate name. The matching else at
                                    // the end logs a warning, and the row still counts toward
                                    // progress.
                                    if (!string.IsNullOrWhiteSpace(corpName1.ToString()))
                                    {
                                        // The state is resolved before the company because its ID
                                        // and currency are passed to both CreateNew and
                                        // CreateNewLocationForACompany.
                                        state = _provider.States.GetStateByDescription(stateFrom.ToString());
                                        if (state == null)
                                            state = _provider.States.GetDefaultState();
                                        // Company matching tries the corporate name first and the
                                        // customer code second. A new company is created only when
                                        // both lookups return null, so a company already present
                                        // under either key is reused.
                                        company = _provider.Companies.GetCompanyByCorporateName(corpName1.ToString());
                                        if (company == null)
                                            company = _provider.Companies.GetRowByCompanyInternalMscCode(customerCode.ToString());
                                        if (company == null)
                                        {
                                            // The customer code is passed as both the first and
                                            // the last argument. The ABI and CAB values fill a
                                            // single argument, so "12345" and "67890" give
                                            // "1234567890". Empty strings, false and zeros fill
                                            // the remaining arguments.
                                            company =
                                            _provider.Companies.CreateNew(customerCode.ToString(),corpName1.ToString(), corpName2.ToString(), fiscalCode.ToString(),
                                                string.Empty, vat.ToString(), address.ToString(),
                                                zipCode.ToString(), city.ToString(), prov.ToString(),
                                                state.ID, telNumber.ToString(), fax.ToString(),
                                                email.ToString(), web.ToString(), abi.ToString() + cab.ToString(), string.Empty,
                                                state.IdCurrency, false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, 0,
                                                customerCode.ToString()
                                                );
                                        }
                                    // company is null here only when both lookups failed and
                                    // CreateNew returned null. That case skips the location and
                                    // supplier steps and is logged below.
                                    if (company != null)
                                    {
                                        // A row without a customer code takes the company's ERP
                                        // code, so the location lookup and creation below have a
                                        // code to work with.
                                        if (string.IsNullOrWhiteSpace(customerCode.ToString()))
                                            customerCode = company.CompanyErpCode;
                                        // Location matching tries the ERP code first and then the
                                        // pair of corporate names. A new location is created under
                                        // the company only when both fail, and it receives the
                                        // second corporate name. When either lookup succeeds, a
                                        // warning is logged and the existing location is used.
                                        companyLocation = _provider.Companies.GetLocationByErpCode(customerCode.ToString());
                                        if (companyLocation == null)
                                            companyLocation = _provider.Companies.GetLocationByCorporates(corpName1.ToString(), corpName2.ToString());
                                        if (companyLocation == null)
                                            companyLocation = _provider.Companies.CreateNewLocationForACompany(company.ID,customerCode.ToString(),corpName2.ToString(), fiscalCode.ToString(),
                                            string.Empty, vat.ToString(), address.ToString(),
                                            zipCode.ToString(), city.ToString(), prov.ToString(),
                                            state.ID, telNumber.ToString(), fax.ToString(),
                                            email.ToString(), web.ToString(), abi.ToString() + cab.ToString(), string.Empty,
                                            state.IdCurrency, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty,null, 0, 0, 0, 0,
                                            customerCode.ToString());
                                        else
                                            log("A location with erp code '"+customerCode+"' or corporate '"+corpName2+"' already exists!",DescriptionUpdatedEventArgs.Severity.Warning);
                                        // Discounts and the reference contact are applied only
                                        // when companyLocation holds a location found by one of
                                        // the lookups above or created just now.
                                        if (companyLocation != null)
                                        {
                                            // A location found by a lookup also gets its final
                                            // discounts overwritten and saved here, so a rerun
                                            // applies the current file's Disc1 and Disc2 values to
                                            // it.
                                            companyLocation.FinalDiscount1 = BaseUtils.DoubleParse(disc1.ToString());
                                            companyLocation.FinalDiscount2 = BaseUtils.DoubleParse(disc2.ToString());
                                            companyLocation.Save();
                                            // From here on customerCode holds the location's ERP
                                            // code. That is the key the supplier discount step
                                            // uses to find the location again, and the code shown
                                            // in the progress message.
                                            customerCode = companyLocation.LocationErpCode;

                                            // A contact is handled only when Reference is
                                            // non-blank; otherwise a warning naming the customer
                                            // is logged.
                                            if (!string.IsNullOrWhiteSpace(reference.ToString()))
                                            {
                                                // An existing contact with the same name is reused
                                                // after logging a warning, and it is still passed to
                                                // the category and location calls below.
                                                contact = _provider.Contacts.GetEntityByName(reference.ToString());
                                                if (contact == null)
                                                {
                                                    // The reference email, phone, cell and fax go to the
                                                    // new contact. The remaining arguments are empty
                                                    // strings, zeros and false.
                                                    contact = _provider.Contacts.CreateNew(reference.ToString(), refEmail.ToString(), refTelNumber.ToString(), cellNumber.ToString(),
                                                        refFaxNumber.ToString(), string.Empty, string.Empty, string.Empty, 0, 0, "",
                                                        "", false, "", "","","","");
                                                }
                                                else
                                                    log("A contact with name '" + reference + "' already exists!",DescriptionUpdatedEventArgs.Severity.Warning);
                                                if (contact != null)
                                                {
                                                    // Each contact, new or existing, is given the
                                                    // customers category and associated with this row's
                                                    // location.
                                                    ComCategoriesEntity cat = _provider.Categories.GetCustomersCategory();
                                                    _provider.Contacts.AddAssociatedCategoryToContact(contact, cat);
                                                    _provider.Contacts.AddAssociatedLocationToContact(contact, companyLocation,true, false);
                                                }
                                            }
                                            else
                                                log("No reference found for '" + corpName1 + "'!",DescriptionUpdatedEventArgs.Severity.Warning);
                                        }
                                        else
                                            log("some error while creating the location for customer!",DescriptionUpdatedEventArgs.Severity.Warning);
                                    }
                                    // Supplier rows are read only for a customer whose company was
                                    // found or created.
                                    if (company==null)
                                        log("Unable to create new customer '"+corpName1+", "+corpName2,DescriptionUpdatedEventArgs.Severity.Log);
                                            else
                                    {
                                        // OLE DB binds parameters by position to each "?" in the
                                        // command text, so the name given to AddWithValue is not
                                        // used for matching. The value is the IDCustomer read
                                        // above, or 0 when that column was missing or empty.
                                        using (OleDbCommand cmd3 = new OleDbCommand("SELECT * FROM tbl_Customer_Suppliers WHERE [IDCustomer] = ?", conn))
                                        {
                                            cmd3.Parameters.AddWithValue("@IDCustomer", idCustomer);
                                            using (OleDbDataReader dr2 = cmd3.ExecuteReader())
                                            {
                                                while (dr2.Read())
                                                {
                                                    object supplierCode;
                                                    try
                                                    {
                                                        // Supplier columns use the same pattern as the
                                                        // customer columns: a missing column becomes null
                                                        // and is normalized further down.
                                                        supplierCode = dr2["SupplierCode"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        supplierCode = null;
                                                    }
                                                    object dbSubfix;
                                                    try
                                                    {
                                                        dbSubfix = dr2["DBSubfix"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        dbSubfix = null;
                                                    }
                                                    object plateLang;
                                                    try
                                                    {
                                                        plateLang = dr2["PlateLang"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        plateLang = null;
                                                    }
                                                    object corporateName1s;
                                                    try
                                                    {
                                                        // The supplier row's CorporateName1 is the fallback
                                                        // key for finding the supplier when SupplierCode
                                                        // matches nothing.
                                                        corporateName1s = dr2["CorporateName1"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        corporateName1s = null;
                                                    }
                                                    object costListCurrency;
                                                    try
                                                    {
                                                        costListCurrency = dr2["CostPriceListCurrency"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        costListCurrency = null;
                                                    }
                                                    object costList;
                                                    try
                                                    {
                                                        costList = dr2["CostPriceList"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        costList = null;
                                                    }
                                                    object costListFile;
                                                    try
                                                    {
                                                        costListFile = dr2["CostPriceListFile"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        costListFile = null;
                                                    }
                                                    object saleListCurrency;
                                                    try
                                                    {
                                                        saleListCurrency = dr2["SalePriceListCurrency"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        saleListCurrency = null;
                                                    }
                                                    object saleList;
                                                    try
                                                    {
                                                        saleList = dr2["SalePriceList"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        saleList = null;
                                                    }
                                                    object saleListFile;
                                                    try
                                                    {
                                                        saleListFile = dr2["SalePriceListFile"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        saleListFile = null;
                                                    }
                                                    object margin1;
                                                    try
                                                    {
                                                        // Margins 1 to 5 go into the second discount entry,
                                                        // while discounts and increases 1 to 5 go into the
                                                        // first.
                                                        margin1 = dr2["Margin1"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        margin1 = null;
                                                    }
                                                    object margin2;
                                                    try
                                                    {
                                                        margin2 = dr2["Margin2"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        margin2 = null;
                                                    }
                                                    object margin3;
                                                    try
                                                    {
                                                        margin3 = dr2["Margin3"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        margin3 = null;
                                                    }
                                                    object margin4;
                                                    try
                                                    {
                                                        margin4 = dr2["Margin4"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        margin4 = null;
                                                    }
                                                    object margin5;
                                                    try
                                                    {
                                                        margin5 = dr2["Margin5"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        margin5 = null;
                                                    }
                                                    object increase1;
                                                    try
                                                    {
                                                        increase1 = dr2["Increase1"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        increase1 = null;
                                                    }
                                                    object increase2;
                                                    try
                                                    {
                                                        increase2 = dr2["Increase2"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        increase2 = null;
                                                    }
                                                    object increase3;
                                                    try
                                                    {
                                                        increase3 = dr2["Increase3"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        increase3 = null;
                                                    }
                                                    object increase4;
                                                    try
                                                    {
                                                        increase4 = dr2["Increase4"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        increase4 = null;
                                                    }
                                                    object increase5;
                                                    try
                                                    {
                                                        increase5 = dr2["Increase5"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        increase5 = null;
                                                    }
                                                    object discount1;
                                                    try
                                                    {
                                                        discount1 = dr2["Discount1"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        discount1 = null;
                                                    }
                                                    object discount2;
                                                    try
                                                    {
                                                        discount2 = dr2["Discount2"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        discount2 = null;
                                                    }
                                                    object discount3;
                                                    try
                                                    {
                                                        discount3 = dr2["Discount3"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        discount3 = null;
                                                    }
                                                    object discount4;
                                                    try
                                                    {
                                                        discount4 = dr2["Discount4"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        discount4 = null;
                                                    }
                                                    object discount5;
                                                    try
                                                    {
                                                        discount5 = dr2["Discount5"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        discount5 = null;
                                                    }
                                                    object useProducersSettings;
                                                    try
                                                    {
                                                        useProducersSettings = dr2["UseProducersSettings"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        useProducersSettings = null;
                                                    }
                                                    object orderType;
                                                    try
                                                    {
                                                        orderType = dr2["OrderType"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        orderType = null;
                                                    }
                                                    object code1;
                                                    try
                                                    {
                                                        // Code_Lev1 to Code_Lev4 become the four code levels
                                                        // shared by both discount entries created for this
                                                        // supplier row.
                                                        code1 = dr2["Code_Lev1"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        code1 = null;
                                                    }
                                                    object code2;
                                                    try
                                                    {
                                                        code2 = dr2["Code_Lev2"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        code2 = null;
                                                    }
                                                    object code3;
                                                    try
                                                    {
                                                        code3 = dr2["Code_Lev3"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        code3 = null;
                                                    }
                                                    object code4;
                                                    try
                                                    {
                                                        code4 = dr2["Code_Lev4"];
                                                    }
                                                    catch (Exception)
                                                    {
                                                        code4 = null;
                                                    }

                                                    



                                                    #region InitVars

                                                    // Same normalization as for the customer row: null
                                                    // or DBNull.Value becomes an empty string. The
                                                    // DoubleParse calls below therefore receive an empty
                                                    // string for an absent margin, increase or discount.
                                                    if (supplierCode == null || supplierCode == DBNull.Value)
                                                        supplierCode = "";

                                                    if (dbSubfix == null || dbSubfix == DBNull.Value)
                                                        dbSubfix = "";

                                                    if (plateLang == null || plateLang == DBNull.Value)
                                                        plateLang = "";

                                                    if (corporateName1s == null || corporateName1s == DBNull.Value)
                                                        corporateName1s = "";

                                                    if (costListCurrency == null || costListCurrency == DBNull.Value)
                                                        costListCurrency = "";

                                                    if (costList == null || costList == DBNull.Value)
                                                        costList = "";

                                                    if (costListFile == null || costListFile == DBNull.Value)
                                                        costListFile = "";

                                                    if (saleListCurrency == null || saleListCurrency == DBNull.Value)
                                                        saleListCurrency = "";

                                                    if (saleList == null || saleList == DBNull.Value)
                                                        saleList = "";

                                                    if (saleListFile == null || saleListFile == DBNull.Value)
                                                        saleListFile = "";

                                                    if (margin1 == null || margin1 == DBNull.Value)
                                                        margin1 = "";

                                                    if (margin2 == null || margin2 == DBNull.Value)
                                                        margin2 = "";

                                                    if (margin3 == null || margin3 == DBNull.Value)
                                                        margin3 = "";

                                                    if (margin4 == null || margin4 == DBNull.Value)
                                                        margin4 = "";

                                                    if (margin5 == null || margin5 == DBNull.Value)
                                                        margin5 = "";

                                                    if (increase1 == null || increase1 == DBNull.Value)
                                                        increase1 = "";

                                                    if (increase2 == null || increase2 == DBNull.Value)
                                                        increase2 = "";

                                                    if (increase3 == null || increase3 == DBNull.Value)
                                                        increase3 = "";

                                                    if (increase4 == null || increase4 == DBNull.Value)
                                                        increase4 = "";

                                                    if (increase5 == null || increase5 == DBNull.Value)
                                                        increase5 = "";

                                                    if (discount1 == null || discount1 == DBNull.Value)
                                                        discount1 = "";

                                                    if (discount2 == null || discount2 == DBNull.Value)
                                                        discount2 = "";

                                                    if (discount3 == null || discount3 == DBNull.Value)
                                                        discount3 = "";

                                                    if (discount4 == null || discount4 == DBNull.Value)
                                                        discount4 = "";

                                                    if (discount5 == null || discount5 == DBNull.Value)
                                                        discount5 = "";

                                                    if (useProducersSettings == null || useProducersSettings == DBNull.Value)
                                                        useProducersSettings = "";

                                                    if (orderType == null || orderType == DBNull.Value)
                                                        orderType = "";
                                                        
                                                    // The four code levels differ from the other
                                                    // columns: blank text, not only null or
                                                    // DBNull.Value, is replaced with "*". Code_Lev1 "A",
                                                    // Code_Lev2 "  ", a missing Code_Lev3 and Code_Lev4
                                                    // "B" give "A", "*", "*", "B".
                                                    if (code1 == null || code1 == DBNull.Value || string.IsNullOrWhiteSpace(code1.ToString()))
                                                        code1 = "*";

                                                    if (code2 == null || code2 == DBNull.Value || string.IsNullOrWhiteSpace(code2.ToString()))
                                                        code2 = "*";

                                                    if (code3 == null || code3 == DBNull.Value || string.IsNullOrWhiteSpace(code3.ToString()))
                                                        code3 = "*";

                                                    if (code4 == null || code4 == DBNull.Value || string.IsNullOrWhiteSpace(code4.ToString()))
                                                        code4 = "*";

                                                    #endregion

                                                    // The supplier is looked up by supplier code first.
                                                    // If that fails, a company with the row's supplier
                                                    // corporate name is looked up, and IsSupplier is
                                                    // called with that company's default location ID;
                                                    // the supplier entity it returns is used.
                                                    ComSuppliersEntity  suppl = _provider.Suppliers.GetRowBySupplierCode(supplierCode.ToString());

                                                    if (suppl == null)
                                                    {
                                                        ComCompaniesEntity sup = _provider.Companies.GetCompanyByCorporateName(corporateName1s.ToString());
                                                        if (sup != null)
                                                            suppl = _provider.Companies.IsSupplier(sup.IDDefaultLocation);
                                                    }

                                                    // Without a supplier the row is logged, and the loop
                                                    // continues with the next supplier row.
                                                    if (suppl == null)
                                                        log("Unable to find supplier: "+supplierCode+", "+corporateName1s+" cannot apply customer discounts.",DescriptionUpdatedEventArgs.Severity.Log);
                                                    else
                                                    {
                                                        // The location is looked up again by customerCode,
                                                        // which after a successful location step is that
                                                        // location's ERP code. When no location was
                                                        // converted, the code is unchanged; if this lookup
                                                        // then returns null, no discount entries are
                                                        // written.
                                                        ComCompanyLocationsEntity cust = _provider.Companies.GetLocationByErpCode(customerCode.ToString());
                                                        if (cust != null)
                                                        {
                                                            // Each supplier row creates two entries under the
                                                            // location's InternalMSCCode and the supplier's
                                                            // code, with the same four code levels. This first
                                                            // one carries discounts 1 to 5 and increases 1 to 5,
                                                            // with false as the boolean argument. Each value is
                                                            // parsed from its string form by
                                                            // BaseUtils.DoubleParse.
                                                            _provider.Dict.CustomersDiscounts.CreateNewWithInternalMscCode(cust.InternalMSCCode,
                                                                suppl.CodeSupplier, code1.ToString(),
                                                                code2.ToString(), code3.ToString(), code4.ToString(),
                                                                BaseUtils.DoubleParse(discount1.ToString()),
                                                                BaseUtils.DoubleParse(discount2.ToString()),
                                                                BaseUtils.DoubleParse(discount3.ToString()),
                                                                BaseUtils.DoubleParse(discount4.ToString()),
                                                                BaseUtils.DoubleParse(discount5.ToString()),
                                                                BaseUtils.DoubleParse(increase1.ToString()),
                                                                BaseUtils.DoubleParse(increase2.ToString()),
                                                                BaseUtils.DoubleParse(increase3.ToString()),
                                                                BaseUtils.DoubleParse(increase4.ToString()),
                                                                BaseUtils.DoubleParse(increase5.ToString()), false, 0);
                                                            // The second entry carries margins 1 to 5 in the
                                                            // positions the first used for discounts, zeros in
                                                            // the increase positions, and true as the boolean
                                                            // argument. A supplier row with Discount1 "10" and
                                                            // Margin1 "25" thus gives one entry built from "10"
                                                            // and another built from "25" in the same position.
                                                            _provider.Dict.CustomersDiscounts.CreateNewWithInternalMscCode(cust.InternalMSCCode.ToString(),
                                                               suppl.CodeSupplier, code1.ToString(),
                                                               code2.ToString(), code3.ToString(), code4.ToString(),
                                                               BaseUtils.DoubleParse(margin1.ToString()),
                                                               BaseUtils.DoubleParse(margin2.ToString()),
                                                               BaseUtils.DoubleParse(margin3.ToString()),
                                                               BaseUtils.DoubleParse(margin4.ToString()),
                                                               BaseUtils.DoubleParse(margin5.ToString()),
                                                               0,
                                                               0, 0, 0, 0, true, 0);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    }
                                    else
                                        log("corporates are empty, cannot create customer!", DescriptionUpdatedEventArgs.Severity.Warning);
                                    // Counted after the row's work, whether the row was converted,
                                    // skipped or only partly converted, so the count matches the
                                    // rows read.
                                    newInd++;
                                    // The percentage uses integer arithmetic: newInd*100/tot, then
                                    // % 100. With tot 40, the 10th row gives 1000/40 = 25, and the
                                    // 40th gives 4000/40 = 100, which % 100 turns into 0. The
                                    // message shows customerCode after any replacement above and
                                    // the corporate name after the fallbacks.
                                    Progress("Customer with erp code: "+customerCode+" and corporate: "+ corpName1 +" converted", newInd*100/tot % 100);
                                }
                            }
                        }
                    }
                }
                // Reached only after the reader has no more rows and every using block has
                // disposed its reader, command and connection.
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the reader, the queries or the provider ends the whole run
                // here. It is reported at Warning severity with only the exception's message, and
                // the method then returns false.
                if (this.DescriptionUpdated != null)
                    this.DescriptionUpdated(this, new DescriptionUpdatedEventArgs("Exception occurred while converting currencies: '" + e.Message + "'", DescriptionUpdatedEventArgs.Severity.Warning));
            }
            // Reached only through the catch, since every path through the try returns.
            return false;
        }
    }
}
