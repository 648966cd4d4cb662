/*
 * Copies data from a source database, opened through OLE DB, into the profile behind a
 * DataBaseProvider. DictionaryConverter.ConvertAll runs five stages in a fixed order: additional
 * services, terms-of-sale subcategories, dictionary values, per-user defaults, and
 * additional-service labels. The order matters because later stages look up keys that earlier
 * stages store in two in-memory tables. LanguagesConverter copies user languages and their
 * translated descriptions. Both classes report through ProgressChanged and DescriptionUpdated
 * events, and every progress report is also logged. A stage that throws is logged as a warning,
 * and the following stages still run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.IO;
using System.Data.OleDb;
using System.Data;

using TorvaTor.Utils;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Databases.Provider.Dict.Entities;
using TorvaTor.Databases.Constants;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools.DataBase;

//! @cond NodDOC
namespace TorvaTor.Elvero.Converters
{
    ///<summary>
    /// class used to convert user-dictionary from a VB6 database into a 
    /// new ElveroProfile
    ///</summary>
    public class DictionaryConverter
    {
        /// <summary>
        /// Path of the source database. It is checked with File.Exists before anything else, and it
        /// is also put into the connection string template.
        /// </summary>
        private string _originalDbFilePath;
        /// <summary>
        /// Connection string template. Before opening, every "?" in it is replaced by the file
        /// path, so a template containing "Data Source=?" gets the path at that spot.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Target of the conversion. Subcategories, values, defaults and services are created
        /// through it, label rows are read through it, and languages and currencies are looked up
        /// in it.
        /// </summary>
        private DataBaseProvider _provider;

        /// <summary>
        /// Raised only by Progress. A stage reports its milestone percentage only when it finishes
        /// without an exception, so a listener can see a jump such as 1 straight to 30.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChanged;
        /// <summary>
        /// Raised for every log call, including the echo of each progress message. When there are
        /// no subscribers, messages are simply dropped.
        /// </summary>
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        /// <summary>
        /// Only stores the arguments. No file check or connection happens until ConvertAll is
        /// called.
        /// </summary>
        public DictionaryConverter(DataBaseProvider dbProvider, string userProfileDBCompleteFilePath, string connectionString)
        {
            _provider = dbProvider;
            _connectionString = connectionString;
            _originalDbFilePath = userProfileDBCompleteFilePath;
        }

        /// <summary>
        /// Forwards the message and severity to DescriptionUpdated subscribers, if there are any.
        /// Nothing is written anywhere else.
        /// </summary>
        private void log(string msg,DescriptionUpdatedEventArgs.Severity sev)
        {
            if (DescriptionUpdated != null)
                DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg,sev));
        }
        /// <summary>
        /// Raises ProgressChanged first, then repeats the same text as a LowLevelLog entry. Log
        /// listeners therefore also see progress milestones.
        /// </summary>
        private void Progress(string msg, int percentage)
        {
            if (ProgressChanged != null)
                this.ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));

            log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        /// <summary>
        /// Tests for a column by running a SELECT on it. Any exception, whether from a missing
        /// table or a missing column, returns false. ConvertAll uses this to skip whole stages when
        /// the source schema lacks a column.
        /// </summary>
        public bool FieldExists(OleDbConnection con, string tableName, string fieldName)
        {
            try
            {
                // The table and field names go into the SQL text unchanged, so they must be valid
                // identifiers. Both callers in this file pass literal names.
                using (OleDbCommand command = new OleDbCommand("SELECT " + fieldName + " FROM " + tableName, con))
                {
                    command.ExecuteReader();
                    return true;
                }
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false only when the file is missing, the connection is not open, or an exception
        /// escapes outside the per-stage try blocks. A stage that fails is logged as a warning, and
        /// the method still returns true.
        /// </summary>
        public bool ConvertAll()
        {
            try
            {
                // Checked before opening, so a bad path gives a clear error message instead of a
                // provider exception.
                if (!File.Exists(_originalDbFilePath))
                {
                    log("Unable to locate user profile file! Path '" + _originalDbFilePath + "' is invalid", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }

                // The connection stays open for all five stages. The nested readers in stage one
                // run on this same connection while the outer reader is still open.
                using (OleDbConnection connection = new OleDbConnection(_connectionString.Replace("?", _originalDbFilePath)))
                {
                    connection.Open();

                    // An extra guard after Open. A failed Open normally throws, and that exception
                    // lands in the outer catch instead.
                    if (connection.State != ConnectionState.Open)
                    {
                        log("Cannot open connection to file '" + _originalDbFilePath + "'", DescriptionUpdatedEventArgs.Severity.Error);
                        return false;
                    }

                    log("Starting conversion of dictionary", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                    // Filled only in the terms-of-sale stage and read in the values stage. Running
                    // the values stage first would leave it empty, and every value would then
                    // depend on the fallback lookup.
                    Dictionary<string,string> order_table = new Dictionary<string,string>(); //matches original IDSubCategory to final subcategory code 
                    // Key is the source IDValue text together with the target language code of the
                    // created value; the entry holds the ID of that new value. Filled in the
                    // values stage and used by the defaults stage.
                    Dictionary<Tuple<string,string>, long> descriptions_table = new Dictionary<Tuple<string, string>, long>();

                    //first convert additional services: new subcategory+value
                    try
                    {
                        // Reported before the column check, so 1% is shown even when the stage is
                        // skipped.
                        Progress("converting additional services...", 1); 

                        //has field check

                        if (FieldExists(connection, "tbl_dict_additional_Services", "Formula"))
                        {
                            // Reached only when the source table has a Formula column. Without
                            // that column, the stage does nothing and goes straight to the 10%
                            // report.
                            log("Converting additional services", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                            // Only rows with Addon equal to 0 are converted. Other rows are never
                            // read.
                            using (OleDbCommand command = new OleDbCommand("SELECT * FROM tbl_dict_additional_Services WHERE [Addon] = 0 ", connection))
                            using (OleDbDataReader reader = command.ExecuteReader())
                            {
                                // Reset at the top of each row. Staying null means the row's
                                // failure line is logged after processing.
                                DictAdditionalServicesEntity item = null;
                                object current_idsuccategory = null;
                                object formula = null;
                                object increase_value = null;
                                object currency = null;

                                while (reader.Read())
                                {
                                    // Clears the previous row's service so a row that creates
                                    // nothing is not logged as a success.
                                    item = null;
                                        
                                    //get data
                                    try { current_idsuccategory = reader[@"IDSubCategory"]; }
                                    catch (Exception ex) {  current_idsuccategory = null; }

                                    // Each field read is wrapped in its own try. A missing column
                                    // then becomes null and is normalised to an empty string
                                    // below, instead of aborting the stage.
                                    try { formula = reader[@"Formula"]; }
                                    catch (Exception ex) { formula = null; }

                                    try { increase_value = reader[@"Increase"]; }
                                    catch (Exception ex) { increase_value = null; }

                                    try { currency = reader[@"Currency"]; }
                                    catch (Exception ex) { currency = null; }

                                    //check data

                                    if ((current_idsuccategory == null) || (current_idsuccategory == DBNull.Value)) { current_idsuccategory = ""; }
                                    // Null and DBNull become empty strings so the later ToString
                                    // and parse calls never see null.
                                    if ((formula == null) || (formula == DBNull.Value)) { formula = ""; }
                                    if ((increase_value == null) || (increase_value == DBNull.Value)) { increase_value = ""; }
                                    if ((currency == null) || (currency == DBNull.Value)) { currency = ""; }

                                    //populate table if subcategory is not 0

                                    if (BaseUtils.IntParse(current_idsuccategory.ToString()) != 0)
                                    {
                                        // The id is parsed to an integer before it goes into the
                                        // SQL text, so only a number is inserted into the WHERE
                                        // clause. Rows whose id parses to 0 skip this block and
                                        // are logged as failures.
                                        using (OleDbCommand command2 = new OleDbCommand("Select * FROM tbl_dict_subcategories WHERE [IDSubCategory] = " + BaseUtils.IntParse(current_idsuccategory.ToString()).ToString(), connection))
                                        using (OleDbDataReader reader2 = command2.ExecuteReader())
                                        {
                                            // If no subcategory row matches, item stays null and
                                            // the row is logged as not created.
                                            if (reader2.HasRows)
                                            {
                                                // new_subcat and lang are reset for every
                                                // Description column, so a skipped language never
                                                // reuses an earlier result.
                                                DictSubCategoriesEntity new_subcat = null;
                                                ComLanguagesEntity lang = null;

                                                string fieldname;
                                                string language;

                                                object cur_description = "";
                                                // Empty until the first translation is created.
                                                // After that it holds the returned code and is
                                                // passed to CreateNew, so the other languages of the
                                                // same row attach to that code.
                                                string prev_subcode = "";

                                                // Only the first matching subcategory row is used.
                                                reader2.Read();

                                                // Every column is scanned. Each column whose name
                                                // starts with "Description" holds one translation of
                                                // the subcategory text.
                                                for (int i = 0; i < reader2.FieldCount; i++)
                                                {
                                                    cur_description = "";
                                                    lang = null;

                                                    fieldname = reader2.GetName(i);

                                                    if (fieldname.StartsWith("Description", StringComparison.OrdinalIgnoreCase))
                                                    {
                                                        try { cur_description = reader2[i]; }
                                                        catch (Exception ex) { cur_description = ""; }

                                                        if ((cur_description == null) || (cur_description == DBNull.Value)) { cur_description = ""; }

                                                        if (!string.IsNullOrWhiteSpace(cur_description.ToString()))
                                                        {
                                                            // The language plate is the text after the first
                                                            // hyphen, so "Description-EN" gives "EN". With no
                                                            // hyphen, IndexOf returns -1 and the whole column
                                                            // name is used.
                                                            language = fieldname.Substring(fieldname.IndexOf("-") + 1);

                                                            // A plate that matches no language in the target
                                                            // skips that column without any log entry.
                                                            lang = _provider.Languages.GetLanguageByPlate(language);

                                                            if (lang != null)
                                                            {
                                                                if (string.IsNullOrWhiteSpace(prev_subcode))
                                                                    new_subcat = _provider.Dict.SubCategories.CreateNew(FieldConstrains.DictCategories.AdditionalServiceType, lang.CodeLanguage, cur_description.ToString(), "");
                                                                else
                                                                    new_subcat = _provider.Dict.SubCategories.CreateNew(FieldConstrains.DictCategories.AdditionalServiceType, lang.CodeLanguage, cur_description.ToString(), prev_subcode);
                                                                // A failed creation leaves prev_subcode unchanged,
                                                                // so the next language still tries to join the last
                                                                // code that was created.
                                                                if (new_subcat == null)
                                                                    log("unable to create new subcategory for additional service '" + cur_description.ToString() + "'", DescriptionUpdatedEventArgs.Severity.Log);
                                                                else
                                                                {
                                                                    prev_subcode = new_subcat.SubCategoryCode;
                                                                }

                                                            }

                                                        }
                                                    }
                                                }

                                                // An unknown or empty currency code falls back to
                                                // the provider's default currency.
                                                ComCurrenciesEntity entity = _provider.Currencies.GetCurrencyByCode(currency.ToString());
                                                if (entity == null)
                                                    entity = _provider.Currencies.GetDefaultCurrency();
      
                                                // The service is created only when at least one
                                                // translated subcategory exists. An empty formula is
                                                // stored as "0".
                                                if (!string.IsNullOrWhiteSpace(prev_subcode))
                                                {
                                                    if (string.IsNullOrWhiteSpace(formula.ToString()))
                                                        formula = "0";
                                        
                                                    // The Increase text is parsed with DoubleParse, and
                                                    // an empty value is passed as an empty string. The
                                                    // currency code comes from the resolved entity,
                                                    // never straight from the source field.
                                                    item = _provider.Dict.AdditionalServices.CreateNew(prev_subcode, formula.ToString(), BaseUtils.DoubleParse(increase_value.ToString()), entity.CodeCurrency);
                                                }
                                            }
                                        }
                                    }

                                    // Failure lines show the raw source subcategory id and
                                    // formula. Success lines show the new subcategory code and
                                    // formula.
                                    if (item == null)
                                        log("Unable to create new additional service '" + current_idsuccategory.ToString() + ", " + formula.ToString(), DescriptionUpdatedEventArgs.Severity.Log);
                                    else
                                        log("Additional service created: '" + item.SubCategoryCode + ", " + item.Formula + "'", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                }
                            }
                        }
                        // Reached only when the stage finishes without an exception. Otherwise the
                        // catch logs a warning and this milestone is never reported.
                        Progress("additional services converted.", 10); 
                    }
                    catch (Exception ex)
                    {
                        // Message and stack trace are logged together as one warning line, and
                        // conversion moves on to the next stage.
                        log(ex.Message + ex.StackTrace, DescriptionUpdatedEventArgs.Severity.Warning);
                    }

                    //then convert terms of sale
                    try
                    {
                        // Every subcategory row is read, but only rows with IDCategory 8 are
                        // turned into TermsOfSaleType subcategories here.
                        using (OleDbCommand sec_command = new OleDbCommand("SELECT * FROM Tbl_Dict_SubCategories", connection))
                        using (OleDbDataReader sec_reader = sec_command.ExecuteReader())
                        {
                            while (sec_reader.Read())
                            {
                                
                                object cur_description = null;
                                object idsubcategory = null;
                                object idcategory = null;

                                // A missing column gives an empty string. A DBNull here also
                                // prints as an empty string, so both fail the empty-id check
                                // further on.
                                try { idsubcategory = sec_reader[@"IDSubCategory"]; }
                                catch (Exception ex) { idsubcategory = ""; }

                                try { idcategory = sec_reader[@"IDCategory"]; }
                                catch (Exception ex) { idcategory = ""; }

                                // For example, a row with IDCategory 3 is read but skipped
                                // entirely, and it gets no order_table entry.
                                if (BaseUtils.IntParse(idcategory.ToString()) == 8)
                                {
                                    string fieldname, language;

                                    // Reset for every source row, so each row gets its own new
                                    // code that all of its languages share.
                                    string prev_subcode = "";

                                    DictSubCategoriesEntity new_subcat = null;

                                    // Same column scan as in stage one: each Description column
                                    // with a known plate adds one translation.
                                    for (int i = 0; i < sec_reader.FieldCount; i++)
                                    {
                                        fieldname = sec_reader.GetName(i);

                                        if (fieldname.StartsWith("Description", StringComparison.OrdinalIgnoreCase))
                                        {
                                            try { cur_description = sec_reader[i]; }
                                            catch (Exception ex) { cur_description = ""; }

                                            if ((cur_description == null) || (cur_description == DBNull.Value)) { cur_description = ""; }

                                            if (!string.IsNullOrWhiteSpace(cur_description.ToString()))
                                            {
                                                language = fieldname.Substring(fieldname.IndexOf("-") + 1);

                                                ComLanguagesEntity lang = _provider.Languages.GetLanguageByPlate(language);

                                                if (lang != null)
                                                {

                                                    if (string.IsNullOrWhiteSpace(prev_subcode))
                                                        new_subcat = _provider.Dict.SubCategories.CreateNew(FieldConstrains.DictCategories.TermsOfSaleType, lang.CodeLanguage, cur_description.ToString(), "");
                                                    else
                                                        new_subcat = _provider.Dict.SubCategories.CreateNew(FieldConstrains.DictCategories.TermsOfSaleType, lang.CodeLanguage, cur_description.ToString(), prev_subcode);

                                                    if (new_subcat == null)
                                                        log("unable to create new subcategory for term of sale '" + cur_description.ToString() + "'", DescriptionUpdatedEventArgs.Severity.Log);
                                                    else
                                                    {
                                                        log("Term of sale created: '" + new_subcat.SubCategoryCode + ", " + new_subcat.LanguageCode + ", " + new_subcat.Description + "'", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                        
                                                        prev_subcode = new_subcat.SubCategoryCode;

                                                        // Only the first code created for a source id is
                                                        // recorded, and later duplicates are ignored. Rows
                                                        // with an empty id create subcategories but cannot
                                                        // be referenced by values.
                                                        if ((!string.IsNullOrWhiteSpace(idsubcategory.ToString())) && (!order_table.ContainsKey(idsubcategory.ToString())))
                                                            order_table.Add(idsubcategory.ToString(), prev_subcode);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reported only on success. It jumps from 10 to 30, with no intermediate
                        // percentages.
                        Progress("subcategories converted.", 30); 
                    }
                    catch (Exception ex)
                    {
                        log(ex.Message + ex.StackTrace, DescriptionUpdatedEventArgs.Severity.Warning);
                    }

                    //now convert values
                    try
                    {
                        // Every row of tbl_dict_values is read. Each row's subcategory is resolved
                        // through order_table first.
                        log("Converting dictionary values", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                        // All columns are selected, so the Description columns present in the
                        // source decide which languages are converted.
                        using (OleDbCommand desc_command = new OleDbCommand("SELECT * FROM tbl_dict_values", connection))
                        using (OleDbDataReader desc_reader = desc_command.ExecuteReader())
                        {
                            DictValuesEntity dictVal = null;

                            while (desc_reader.Read())
                            {
                                string fieldname, language;

                                object idcategory = null;
                                object idsubcategory = null;
                                object cur_description = null;
                                object idvalue = null;

                                // Stays empty when neither lookup succeeds. The row is then
                                // skipped without a log entry.
                                string final_subcat = "";

                                // get the data

                                try { idcategory = desc_reader[@"IDCategory"]; }
                                catch (Exception ex) { idcategory = ""; }

                                try { idsubcategory = desc_reader[@"IDSubCategory"]; }
                                catch (Exception ex) { idsubcategory = ""; }

                                try { idvalue = desc_reader[@"IDValue"]; }
                                catch (Exception ex) { idvalue = ""; }

                                // check the data
                                if ((idcategory == null) || (idcategory == DBNull.Value)) { idcategory = ""; }
                                // Normalised to an empty string so the ToString calls used as
                                // dictionary keys never meet null.
                                if ((idsubcategory == null) || (idsubcategory == DBNull.Value)) { idsubcategory = ""; }
                                if ((idvalue == null) || (idvalue == DBNull.Value)) { idvalue = ""; }

                                //find the proper subcode
                                if (order_table.ContainsKey(idsubcategory.ToString()))
                                    final_subcat = order_table[idsubcategory.ToString()];
                                else
                                {
                                    //if we couldn't find what we expected, maybe idsubcategory is actually the 
                                    //final subcode
                                    Collection<DictSubCategoriesEntity> all = _provider.Dict.SubCategories.GetAllEntitiesForACode(idsubcategory.ToString());

                                    // For example, source id "12" with no order_table entry is
                                    // still used as code "12" if the target already has
                                    // subcategory entries with that code.
                                    if ((all != null) && (all.Count > 0))
                                        final_subcat = idsubcategory.ToString(); //is the final subcode itself
                                }

                                // Rows with an unresolved subcategory produce no values and no
                                // descriptions_table entries. Any defaults that point at them are
                                // then dropped later.
                                if (!string.IsNullOrWhiteSpace(final_subcat))
                                { //only proceed if we found a suitable final subcode

                                    //create new values in all the existng langugaes
                                    for (int i = 0; i < desc_reader.FieldCount; i++)
                                    {
                                        // Reset for every column, so a skipped or failed language
                                        // is logged as a failure instead of reusing the previous
                                        // column's value.
                                        dictVal = null;

                                        cur_description = null;
                                        fieldname = desc_reader.GetName(i);

                                        if (fieldname.StartsWith("Description", StringComparison.OrdinalIgnoreCase))
                                        {
                                            try { cur_description = desc_reader[i]; }
                                            catch (Exception ex) { cur_description = ""; }

                                            if ((cur_description == null) || (cur_description == DBNull.Value)) { cur_description = ""; }

                                            if (!string.IsNullOrWhiteSpace(cur_description.ToString()))
                                            {
                                                language = fieldname.Substring(fieldname.IndexOf("-") + 1); //language plate is everything after the hyphen

                                                ComLanguagesEntity lang = _provider.Languages.GetLanguageByPlate(language);

                                                // An unknown plate leaves dictVal null. Unlike the
                                                // subcategory stages, that case is logged as a
                                                // failed value.
                                                if (lang != null)
                                                    dictVal = _provider.Dict.Values.CreateNew(final_subcat, lang.CodeLanguage, cur_description.ToString());

                                                // Logged text is cut to 20 characters followed by
                                                // "[...]", so a 30-character description shows only
                                                // its first 20.
                                                if (dictVal == null)
                                                    log("unable to create new value into dict '" + (cur_description.ToString().Length > 20 ? cur_description.ToString().Substring(0, 20) + "[...]" : cur_description.ToString()) + "'", DescriptionUpdatedEventArgs.Severity.Log);
                                                else
                                                {
                                                    // The success line uses the stored value, cut the
                                                    // same way, and shows the target subcategory and
                                                    // language codes.
                                                    log("Value created: '" + dictVal.SubCategoryCode + ", " + dictVal.LanguageCode + ", " + (dictVal.Value.Length > 20 ? dictVal.Value.Substring(0, 20) + "[...]" : dictVal.Value) + "'", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                                                    // Only the first ID for each IDValue and language
                                                    // pair is kept. If a second source row has the same
                                                    // IDValue and language, it still creates a value,
                                                    // but defaults will point at the first one.
                                                    if (!descriptions_table.ContainsKey(new Tuple<string, string>(idvalue.ToString(), dictVal.LanguageCode)))
                                                        descriptions_table.Add(new Tuple<string, string>(idvalue.ToString(), dictVal.LanguageCode), dictVal.ID);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Reported only if the whole values loop completes. It jumps from 30 to
                        // 80.
                        Progress("values converted.", 80); 

                    }
                    catch (Exception ex)
                    {
                        log(ex.Message + ex.StackTrace, DescriptionUpdatedEventArgs.Severity.Warning);
                    }

                    //create dictionary values for users
                    try
                    {
                        // Defaults depend on descriptions_table, so they can only resolve values
                        // that were created in the previous stage.
                        log("Converting dict defaults", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                        // Columns here are read by name without any try, so one missing column
                        // throws and ends this whole stage in the catch.
                        using (OleDbCommand defaults_command = new OleDbCommand("SELECT * FROM tbl_dict_defaults", connection))
                        using (OleDbDataReader defaults_reader = defaults_command.ExecuteReader())
                        {
                            while (defaults_reader.Read())
                            {
                                // -1 marks "not found". Only a positive ID found in
                                // descriptions_table leads to a new default.
                                long codeValue = -1;

                                object codeUser = defaults_reader["CodUser"];
                                object codeLang = defaults_reader["CodLanguage"];
                                object subCatId = defaults_reader["IDSubCategory"];
                                object valueId = defaults_reader["IDValue"];

                                if ((codeUser == null) || (codeUser == DBNull.Value)) { codeUser = ""; }
                                if ((codeLang == null) || (codeLang == DBNull.Value)) { codeLang = ""; }
                                if ((subCatId == null) || (subCatId == DBNull.Value)) { subCatId = ""; }
                                if ((valueId == null) || (valueId == DBNull.Value)) { valueId = ""; }

                                // User, language and value id are required. The subcategory id is
                                // only used in the failure message, because the value ID alone
                                // identifies the target.
                                if ((string.IsNullOrWhiteSpace(codeUser.ToString())) || (string.IsNullOrWhiteSpace(codeLang.ToString())) || (string.IsNullOrWhiteSpace(valueId.ToString())))
                                    log("Invalid dict default value", DescriptionUpdatedEventArgs.Severity.Log);
                                else
                                {
                                    //retrieve the id of the value from the previously createt tables

                                    if (descriptions_table.ContainsKey(new Tuple<string, string>(valueId.ToString(), codeLang.ToString())))
                                        codeValue = descriptions_table[new Tuple<string, string>(valueId.ToString(), codeLang.ToString())];

                                    // The lookup uses the source CodLanguage as it stands, so it
                                    // matches only when that equals the target LanguageCode stored
                                    // in stage three. For example, a default with IDValue 5 and
                                    // language "EN" uses the ID stored under ("5", "EN"). When
                                    // nothing matches, the row is skipped silently.
                                    if (codeValue > 0)
                                    {
                                        // Each default links a user code to one created value ID.
                                        DictDefaultsEntity item = _provider.Dict.Defaults.CreateNew(codeUser.ToString(), codeValue);

                                        if (item == null)
                                            log("Unable to create new dict default '" + codeUser.ToString() + ", " + subCatId.ToString(), DescriptionUpdatedEventArgs.Severity.Log);
                                        else
                                            log("Dict default created: '" + item.UserCode + ", " + item.IDValue.ToString() + "'", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                    }
                                }
                            }
                        }

                        // Reported only on success. It moves from 80 to 90.
                        Progress("Dict defaults converted.", 90);
                    }
                    catch (Exception ex)
                    {
                        log(ex.Message + ex.StackTrace, DescriptionUpdatedEventArgs.Severity.Warning);
                    }

                    //convert additional service labels
                    try
                    {
                        // This stage only updates label rows that already exist in the target. It
                        // never adds new rows.
                        log("Converting additional service labels", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                        // The whole stage is skipped when the source table has no Serv_Label
                        // column.
                        if (FieldExists(connection, "Tbl_Dict_Products_Additional_Services_Defaults", "Serv_Label"))
                        {
                            using (OleDbCommand cursor = new OleDbCommand("SELECT * FROM Tbl_Dict_Products_Additional_Services_Defaults", connection))
                            using (OleDbDataReader reader = cursor.ExecuteReader())
                            {
                                // Reset at the top of each row, so a row with no matching target
                                // entry is never saved onto a previous row's object.
                                DictAdditionalServiceLabelsEntity dict_service = null;

                                // These are declared outside the loop, but every one is reassigned
                                // for each row, so no value carries over between rows.
                                object index = null;
                                object servlabel = null;
                                object servcost = null;
                                object servcostcurrency = null;
                                object servsellprice = null;
                                object servsellcurrency = null;
                                object servseparate = null;
                                object servtype = null;
                                object servhide = null;

                                while (reader.Read())
                                {
                                    dict_service = null;

                                    //with null checks and nullreferenceexception catch

                                    try { index = reader[@"Index"]; }
                                    catch (Exception ex) { index = ""; } //invalid

                                    try { servlabel = reader[@"Serv_Label"]; }
                                    catch (Exception ex) { servlabel = ""; }

                                    try { servcost = reader[@"Serv_Cost"]; }
                                    catch (Exception ex) { servcost = ""; }

                                    try { servcostcurrency = reader[@"Serv_CostCurrency"]; }
                                    catch (Exception ex) { servcostcurrency = ""; }

                                    try { servsellprice = reader[@"Serv_SellPrice"]; }
                                    catch (Exception ex) { servsellprice = ""; }

                                    try { servsellcurrency = reader[@"Serv_SellCurrency"]; }
                                    catch (Exception ex) { servsellcurrency = ""; }

                                    try { servseparate = reader[@"Separate"]; }
                                    catch (Exception ex) { servseparate = ""; }

                                    try { servtype = reader[@"Type"]; }
                                    catch (Exception ex) { servtype = ""; }

                                    try { servhide = reader[@"Hide"]; }
                                    catch (Exception ex) { servhide = ""; }

                                    // Fallbacks for missing fields: Index becomes "1", the cost
                                    // and sell amounts and Separate become "0", and Type and Hide
                                    // become "1".
                                    if ((index == null) || (index == DBNull.Value)) { index = "1"; }
                                    if ((servlabel == null) || (servlabel == DBNull.Value)) { servlabel = ""; }
                                    if ((servcost == null) || (servcost == DBNull.Value)) { servcost = "0"; }
                                    if ((servcostcurrency == null) || (servcostcurrency == DBNull.Value)) { servcostcurrency = ""; }
                                    if ((servsellprice == null) || (servsellprice == DBNull.Value)) { servsellprice = "0"; }
                                    if ((servsellcurrency == null) || (servsellcurrency == DBNull.Value)) { servsellcurrency = ""; }
                                    if ((servseparate == null) || (servseparate == DBNull.Value)) { servseparate = "0"; }
                                    if ((servtype == null) || (servtype == DBNull.Value)) { servtype = "1"; }
                                    if ((servhide == null) || (servhide == DBNull.Value)) { servhide = "1"; }

                                    // The target row is found by the parsed Index. When no row
                                    // matches, the source row is ignored without a log entry.
                                    dict_service = _provider.Dict.AdditionalServiceLabels.GetRowByKey(BaseUtils.IntParse(index.ToString()));

                                    if (dict_service != null)
                                    {
                                        // All fields are overwritten from the source, including
                                        // empty labels and currency codes.
                                        dict_service.Label = servlabel.ToString();
                                        dict_service.Cost = BaseUtils.DoubleParse(servcost.ToString());
                                        dict_service.CostCurrencyCode = servcostcurrency.ToString();
                                        dict_service.Sell = BaseUtils.DoubleParse(servsellprice.ToString());
                                        dict_service.SellCurrencyCode = servsellcurrency.ToString();
                                        // Separate and Hide are converted from their text form
                                        // with BoolParse.
                                        dict_service.Separate = BaseUtils.BoolParse(servseparate.ToString());
                                        dict_service.Hide = BaseUtils.BoolParse(servhide.ToString());

                                        try
                                        {
                                            // The parsed integer is cast to the enum. For example,
                                            // a Type of 99 is not a defined member and becomes
                                            // PromptUser.
                                            dict_service.Type = (FieldConstrains.OfferAdditionalServiceType)BaseUtils.IntParse(servtype.ToString());
                                        
                                            if (!Enum.IsDefined(typeof(FieldConstrains.OfferAdditionalServiceType), dict_service.Type))
                                                dict_service.Type = FieldConstrains.OfferAdditionalServiceType.PromptUser;
                                        }
                                        catch (Exception ex)
                                        {
                                            // Any parse or cast exception also falls back to
                                            // PromptUser instead of skipping the row.
                                            dict_service.Type = FieldConstrains.OfferAdditionalServiceType.PromptUser;
                                        }

                                        // Each row is saved on its own, so rows before a later
                                        // exception stay saved.
                                        dict_service.Save();
                                    }
                                }
                            }
                        }

                        // Reported even when the Serv_Label check skipped the stage, as long as no
                        // exception was thrown.
                        Progress("Dict additional service labels converted.", 100);
                    }
                    catch (Exception ex)
                    {
                        log(ex.Message + ex.StackTrace, DescriptionUpdatedEventArgs.Severity.Warning);
                    }

                    // True means the source was opened and every stage ran. Some stages may still
                    // have logged warnings.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Catches errors from Open and anything else thrown outside the per-stage blocks,
                // and reports them as a warning with a false result.
                log("Exception occurred while converting currencies: '" + ex.Message + "'", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }
        }
    }

    ///<summary>
    /// class used to convert user languages from a VB6 database into a new profile
    ///</summary>
    public class LanguagesConverter
    {
        /// <summary>
        /// Path of the source database. It is checked with File.Exists and put into the connection
        /// string in place of "?".
        /// </summary>
        private string _originalDbFilePath;
        /// <summary>
        /// Connection string template. Every "?" in it is replaced by the file path, as in
        /// DictionaryConverter.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Target in which new languages are created and existing languages are looked up by code.
        /// </summary>
        private DataBaseProvider _provider;

        /// <summary>
        /// Raised by Progress with a percentage based on how many languages have been handled so
        /// far.
        /// </summary>
        public event ProgressChangeEventHandler ProgressChanged;
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        /// <summary>
        /// Only stores the arguments. The work happens in ConvertAll.
        /// </summary>
        public LanguagesConverter(DataBaseProvider dbProvider, string profileDBCompleteFilePath, string connectionString)
        {
            _provider = dbProvider;
            _connectionString = connectionString;
            _originalDbFilePath = profileDBCompleteFilePath;
        }

        /// <summary>
        /// Forwards the message to DescriptionUpdated subscribers, if there are any.
        /// </summary>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            if (DescriptionUpdated != null)
                DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg, sev));
        }
        /// <summary>
        /// Raises ProgressChanged and then logs the same text at LowLevelLog.
        /// </summary>
        private void Progress(string msg, int percentage)
        {
            if (ProgressChanged != null)
                this.ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));

            log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        /// <summary>
        /// Copies each source language whose CodeLanguage contains "U-", and then that language's
        /// translated descriptions. Returns false only when the file is missing, the connection is
        /// not open, or an exception is thrown.
        /// </summary>
        public bool ConvertAll()
        {
            try
            {
                if (!File.Exists(_originalDbFilePath))
                {
                    log("Unable to locate profile file! Path '" + _originalDbFilePath + "' is invalid", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }

                using (OleDbConnection connection = new OleDbConnection(_connectionString.Replace("?", _originalDbFilePath)))
                {
                    connection.Open();

                    if (connection.State != ConnectionState.Open)
                    {
                        log("Cannot open connection to file '" + _originalDbFilePath + "'", DescriptionUpdatedEventArgs.Severity.Error);
                        return false;
                    }

                    log("Starting conversion of user languages", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                    // Expected number of languages, used only to turn the running count into a
                    // percentage.
                    int nEntries = 0;

                    // Counts the same "U-" rows that the next query reads. instr returns the
                    // 1-based position of "U-", or 0 when it is absent.
                    using (OleDbCommand lang_command = new OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Languages WHERE instr([CodeLanguage],'U-') > 0 ", connection))
                    {
                        // A null scalar leaves the divisor at 100.
                        object numinsts = lang_command.ExecuteScalar();

                        if(numinsts != null)
                            nEntries = BaseUtils.IntParse(numinsts.ToString());
                        else
                            nEntries = 100;
                    }

                    // Logs the count before the copy starts.
                    log("number of entries found: "+nEntries.ToString(), DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                    // Same filter as the count, so the progress should end at 100% when every row
                    // qualifies.
                    using (OleDbCommand lang_command = new OleDbCommand("SELECT * FROM tbl_Languages WHERE instr([CodeLanguage],'U-') > 0", connection))
                    using (OleDbDataReader lang_reader = lang_command.ExecuteReader())
                    {
                        // Counts rows that have both a code and a name, whether or not creation
                        // succeeded.
                        int n = 0;

                        // Assigned for every qualifying row before it is used, so an earlier row's
                        // language is never reused.
                        ComLanguagesEntity new_lang = null;

                        while (lang_reader.Read())
                        {
                            object codelang = null;
                            // A missing column becomes null here and is then normalised to an
                            // empty string below.
                            try { codelang = lang_reader[@"CodeLanguage"]; }
                            catch (Exception ex) { codelang = null; }

                            object language = null;
                            try { language = lang_reader[@"Language"]; }
                            catch (Exception ex) { language = null; }

                            if ((codelang == null) || (codelang == DBNull.Value)) { codelang = ""; }
                            if ((language == null) || (language == DBNull.Value)) { language = ""; }

                            // Rows with an empty code or name are skipped. They are neither
                            // counted nor logged.
                            if ((!string.IsNullOrWhiteSpace(codelang.ToString())) && (!string.IsNullOrWhiteSpace(language.ToString())))
                            {
                                // The new language is created from the source name only. Its
                                // target code comes back on the returned entity.
                                new_lang = _provider.Languages.CreateNew(language.ToString(), false);

                                if (new_lang != null)
                                {
                                    //first of all descriptions

                                    using (OleDbCommand desc_command = new OleDbCommand("SELECT * FROM tbl_Languages_Descriptions WHERE [CodeLanguage] = ?", connection))
                                    {
                                        // OLE DB uses positional "?" placeholders, so the
                                        // parameter name is not matched. Only the order in which
                                        // parameters are added counts.
                                        desc_command.Parameters.AddWithValue("@CodeLanguage", codelang.ToString());

                                        // This nested reader runs on the same open connection
                                        // while lang_reader is still reading.
                                        using (OleDbDataReader desc_reader = desc_command.ExecuteReader())
                                        {
                                            while (desc_reader.Read())
                                            {
                                                object cur_description = null;
                                                // Read failures become null and are then normalised
                                                // to empty strings.
                                                try { cur_description = desc_reader[@"LanguageDescription"]; }
                                                catch (Exception ex) { cur_description = null; }

                                                object cur_lang = null;
                                                try { cur_lang = desc_reader[@"CodeLanguageApp"]; }
                                                catch (Exception ex) { cur_lang = null; }

                                                if ((cur_description == null) || (cur_description == DBNull.Value)) { cur_description = ""; }
                                                if ((cur_lang == null) || (cur_lang == DBNull.Value)) { cur_lang = ""; }

                                                //find codelanguage
                                                ComLanguagesTranslationsEntity newdescription = null; 
                                                // The description's language is looked up by its
                                                // source code in the target. An unknown code leaves
                                                // newdescription null, and the row is logged as a
                                                // failed translation.
                                                ComLanguagesEntity lang = _provider.Languages.GetRowByCode(cur_lang.ToString());

                                                if (lang != null)
                                                    newdescription = _provider.Languages.SetNewLanguageDescription(new_lang.ID, lang.ID, cur_description.ToString());

                                                if (newdescription == null)
                                                    log("Unable to create new translation '" + codelang.ToString() + ", " + cur_description.ToString(), DescriptionUpdatedEventArgs.Severity.Log);

                                            }
                                        }
                                    }
                                }
                                // Counts failures too, so progress keeps moving even when a
                                // language cannot be created.
                                n++;
                                // Percentage is integer n*100/nEntries, so 3 of 8 gives 37. A
                                // count of 0 reports 0 instead of dividing by zero.
                                if (new_lang == null)
                                    log("Unable to create new language '" + codelang.ToString() + ", " + language.ToString(), DescriptionUpdatedEventArgs.Severity.Log);
                                else
                                    Progress("Language with ID: " + new_lang.ID.ToString() + " created: '" + new_lang.CodeLanguage + ", " + new_lang.LanguageDefaultDescription, nEntries > 0 ? (n * 100) / nEntries : 0);
    
                            }
                        }
                    }
                }

                // Reported after the connection has closed, whether or not any languages were
                // converted.
                Progress("User-Languages converted.", 100);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from Open, is logged as a warning and turns the
                // result into false.
                log("Exception occurred while converting currencies: '" + ex.Message + "'", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }
        }
    }


    /// <summary>
    /// Immutable message plus severity, passed to DescriptionUpdated subscribers by both
    /// converters.
    /// </summary>
    public class DescriptionUpdatedEventArgs : EventArgs
    {
        private string _description;
        private Severity _severity;
        /// <summary>
        /// The numbers rise with importance from 0 to 4. The converters here use LowLevelLog, Log,
        /// Warning and Error.
        /// </summary>
        public enum Severity
        {
            LowLevelLog = 0,
            Log = 1,
            UsefulMessage = 2,
            Warning = 3,
            Error = 4
        }
        public Severity SeverityLevel
        {
            get { return _severity; }
        }
        public string Description
        {
            get { return _description; }
        }
        /// <summary>
        /// Both values are fixed when the object is built, and the class has no setters.
        /// </summary>
        public DescriptionUpdatedEventArgs(string description, Severity severity)
        {
            _description = description;
            _severity = severity;
        }

    }

}
//! @endcond NodDOC
