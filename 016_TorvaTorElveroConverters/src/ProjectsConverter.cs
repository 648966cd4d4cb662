/*
 * Migrates one legacy project folder into the target data model reached through the database
 * provider. ConvertAll takes the project code from the folder name and reads the project's header
 * values from the matching tbl_Projects row of an OLE DB database. If that database file is
 * missing or its connection does not open, it reads them from the PROJECT and OWNERS sections of
 * Project.ini instead. It then finds or creates the customer company, location, contact and
 * project. When the database file exists, it scans tbl_ProjectDocuments twice: first to find the
 * highest revision of each document name, then to build one plant and up to two documents per row,
 * copying files and handing offers to OfferConverter. Progress and messages leave only through the
 * two events, and nested converters' events are relayed through the same path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using System.IO;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// convert the projects database or the equivalent ini files to the actual format
    /// </summary>
    public class ProjectsConverter
    {
        /// <summary>
        /// Source folder of one legacy project. ConvertAll takes its last path segment as the
        /// project code, looks for Project.ini inside it, builds document file names relative to
        /// it, and treats every file in it as a candidate attachment for each plant it creates.
        /// </summary>
        private string _folder;

        /// <summary>
        /// get the final connection string
        /// </summary>
        private string _connectionString;

        /// <summary>
        /// get the final projects database path
        /// </summary>
        private string _projectDBPath;

        //elvero provider
        private Databases.Provider.DataBaseProvider _provider;

        /// <summary>
        /// a progress event, handled to actual startup form
        /// </summary>
        public event ProgressChangeEventHandler ProgressChanged;

        /// <summary>
        /// a message event, handled to actual startup form
        /// </summary>
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        /// <summary>
        /// create a new converter
        /// </summary>
        /// <param name="dbProvider"></param>
        /// <param name="projectFolder"></param>
        /// <param name="projectsDBCompletePath"></param>
        /// <param name="connectionString"></param>
        public ProjectsConverter(Databases.Provider.DataBaseProvider dbProvider
            , string projectFolder
            , string projectsDBCompletePath
            , string connectionString)
        {
            // The four inputs are stored without any check and nothing is opened here, so a wrong
            // path or connection string only shows up when ConvertAll runs. The connection string
            // is kept as a template: ConvertAll replaces its '?' with the database path each time
            // it opens a connection.
            this._provider = dbProvider; 
            this._connectionString = connectionString;
            this._folder = projectFolder;
            this._projectDBPath = projectsDBCompletePath;
        }

        /// <summary>
        /// send a message
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="sev"></param>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            // The message is delivered only if a handler is attached; with no subscriber it is
            // simply dropped, because the converter keeps no log of its own. Every error, warning
            // and trace in ConvertAll goes through here, so a caller that wants a failure reason
            // must subscribe before calling ConvertAll.
            if (this.DescriptionUpdated != null)
                this.DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg, sev));
        }

        /// <summary>
        /// send a progress change
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="percentage"></param>
        private void Progress(string msg, int percentage)
        {
            // Progress goes out twice. The percentage and text go to ProgressChanged subscribers,
            // and the same text is then echoed to DescriptionUpdated at LowLevelLog severity. A
            // listener attached only to the message event still sees every progress step.
            if (this.ProgressChanged != null)
                this.ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));

            log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        /// <summary>
        /// return true if the field exist
        /// </summary>
        /// <param name="con"></param>
        /// <param name="tableName"></param>
        /// <param name="fieldName"></param>
        /// <returns></returns>
        public bool FieldExists(OleDbConnection con, string tableName, string fieldName)
        {
            // A column is judged to exist if a query selecting it executes without throwing; the
            // rows are never read. The table and column names are concatenated into the SQL text,
            // so callers must pass plain identifiers, and ConvertAll passes only fixed names.
            // Example: FieldExists(con, "tbl_Owners", "Deleted") runs SELECT Deleted FROM
            // tbl_Owners and yields false when that table has no Deleted column, or when
            // tbl_Owners itself is absent.
            try
            {
                string query = "SELECT " +
                         fieldName +
                         " FROM " +
                         tableName;

                using (OleDbCommand command = new OleDbCommand(query, con))
                {
                    // Only the success of execution matters here; the reader's contents play no
                    // part in the answer.
                    command.ExecuteReader();
                    return true;
                }
            }
            catch (Exception)
            {
                // Every exception maps to false, including a closed connection or a syntax
                // problem. Callers therefore cannot tell an absent column apart from a broken
                // connection, and in both cases they leave out the optional filter or query.
                return false;
            }
        }

        /// <summary>
        /// convert the project contained in the folder
        /// </summary>
        /// <returns></returns>
        public bool ConvertAll()
        {
            // _result becomes true once one source has supplied the header values: either the
            // tbl_Projects row or Project.ini. It decides whether the ini fallback runs and
            // whether the conversion continues past the header stage.
            bool _result = false;

            // The project code is the text after the last backslash or slash. Example: "old\P0042"
            // gives "P0042". A folder string with no separator gives the whole string, since
            // LastIndexOfAny returns -1 and -1 + 1 is 0. A path ending in a separator gives an
            // empty code, which leads to a false result.
            string folder_project_code = _folder.Substring(_folder.LastIndexOfAny(new[] { '\\', '/' }) + 1);

            // The header values are typed as object so one variable can hold a raw reader value,
            // DBNull or a string. Both branches that set _result assign each of these variables,
            // and the customer and project steps later call ToString on all of them.
            object _creationDate = null;
            object _title = null;
            object _description = null;
            object _author = null;
            object _corporateName1 = null;
            object _corporateName2 = null;
            object _reference = null;
            object _fiscalCode = null;
            object _VAT = null;
            object _address = null;
            object _telNumber = null;
            object _faxNumber = null;
            object _email = null;
            object _referenceTelNumber = null;
            object _referenceFaxNumber = null;
            object _cellNumber = null;
            object _referenceEmail = null;
            object _web = null;
            object _note = null;
            object _bank = null;
            object _aBIBank = null;
            object _cABBank = null;
            object _currency = null;
            object _extimatedValue = null;
            object _projectNotes = null;
            object _deleted = null;
            object _designer = null;
            object _language = null;
            object _gasPower = null;
            object _customerCode = null;
            object _idCustomer = null;
            object _projectState = null;
            object _lifetime = null;
            object _owner = null;

            // Login names of extra owners, collected from tbl_Owners or from the OWNERS section of
            // the ini. They are turned into ownage records at the end.
            List<string> users = new List<string>();

            // Everything up to the final return runs inside this try. An exception that no inner
            // block catches is logged with its stack trace and turns the whole conversion into
            // false. Entities created before the exception are not removed.
            try
            {
                // The percentages reported by this method are 0 here, 3 during customer matching,
                // 10 for project creation, 20 for the document scan and 100 at the end. Each offer
                // conversion also reports its own values.
                Progress("initialization...", 0);

                //extract information about ptroject code from older files
                if (!System.IO.File.Exists(_projectDBPath))
                {
                    // A missing database is not fatal at this point: _result stays false, so the
                    // Project.ini branch below supplies the header values. The same file check
                    // guards the document scan later, so a project converted from the ini alone
                    // gets no plants or documents.
                    log("Unable to locate projects DB file! Path '" + _projectDBPath + "' is invalid, attempt to use only .ini files", DescriptionUpdatedEventArgs.Severity.Error);
                }
                else
                {
                    // Every '?' in the connection string template is replaced by the database
                    // path. Example: a template ending in "Data Source=?" opens the file at
                    // _projectDBPath. The using block closes this connection before the ini branch
                    // or the document scan, and the scan opens a connection of its own.
                    using (OleDbConnection con = new OleDbConnection(_connectionString.Replace("?", _projectDBPath)))
                    {
                        // A failing Open normally throws and ends in the outer handler with false.
                        // The state check below handles an Open that returns without opening: like
                        // a missing file, it leaves _result false so that Project.ini is tried.
                        con.Open();
                        if (con.State != System.Data.ConnectionState.Open)
                        {
                            log("Cannot open connection to file '" + _projectDBPath + "'", DescriptionUpdatedEventArgs.Severity.Error);
                        }
                        else
                        {
                            // The Deleted filter is appended only when tbl_Projects has that
                            // column, so older databases without it still match their project row.
                            // The '?' is an OLE DB positional placeholder and is bound by position
                            // from the parameter added next; the "@ProjectCode" name plays no part
                            // in the matching.
                            string query = "SELECT * FROM tbl_Projects WHERE [ProjectCode] = ?" + (FieldExists(con, "tbl_Projects", "Deleted") ? " AND [Deleted] = 0" : "");
                            using (OleDbCommand commandClientiComplessivo = new OleDbCommand(query, con))
                            {
                                commandClientiComplessivo.Parameters.AddWithValue("@ProjectCode", folder_project_code);
                                using (OleDbDataReader result = commandClientiComplessivo.ExecuteReader())
                                {
                                    // Only the first matching row is read. Further rows with the
                                    // same code are ignored, as are rows filtered out as deleted.
                                    if (result.HasRows)
                                    {
                                        result.Read();

                                        try
                                        {
                                            // Every header field below follows the same pattern.
                                            // The reader's indexer throws when the column is
                                            // absent from this database, and the catch turns that
                                            // into "". A DBNull value also becomes "", and any
                                            // other value becomes its string form. A database
                                            // lacking, for example, the GasPower column still
                                            // converts, with that value empty.
                                            _creationDate = result["CreationDate"];
                                            if (_creationDate == null || _creationDate == System.DBNull.Value)
                                                _creationDate = "";
                                            else
                                                _creationDate = _creationDate.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _creationDate = "";
                                        }


                                        try
                                        {
                                            _title = result["Title"];
                                            if (_title == null || _title == System.DBNull.Value)
                                                _title = "";
                                            else
                                                _title = _title.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _title = "";
                                        }

                                        try
                                        {
                                            _description = result["Description"];
                                            if (_description == null || _description == System.DBNull.Value)
                                                _description = "";
                                            else
                                                _description = _description.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _description = "";
                                        }

                                        try
                                        {
                                            // Unlike its neighbours, Author is kept as the raw
                                            // reader value, so a database null stays DBNull here.
                                            // DBNull.ToString returns an empty string, so the
                                            // later _author.ToString() for the project still
                                            // yields "".
                                            _author = result["Author"];
                                        }
                                        catch (Exception)
                                        {
                                            _author = "";
                                        }

                                        try
                                        {
                                            // The two corporate names drive customer matching. A
                                            // blank first name is later filled from the second,
                                            // and the reverse as well, so an empty value here is
                                            // tolerated.
                                            _corporateName1 = result["CorporateName1"];
                                            if (_corporateName1 == null || _corporateName1 == System.DBNull.Value)
                                                _corporateName1 = "";
                                            else
                                                _corporateName1 = _corporateName1.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _corporateName1 = "";
                                        }

                                        try
                                        {
                                            _corporateName2 = result["CorporateName2"];
                                            if (_corporateName2 == null || _corporateName2 == System.DBNull.Value)
                                                _corporateName2 = "";
                                            else
                                                _corporateName2 = _corporateName2.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _corporateName2 = "";
                                        }

                                        try
                                        {
                                            // Reference is the name of the customer's contact
                                            // person. A non-blank value makes the contact step
                                            // look up or create a contact with this name, together
                                            // with the reference phone, fax and email read below.
                                            _reference = result["Reference"];
                                            if (_reference == null || _reference == System.DBNull.Value)
                                                _reference = "";
                                            else
                                                _reference = _reference.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _reference = "";
                                        }

                                        try
                                        {
                                            _fiscalCode = result["FiscalCode"];
                                            if (_fiscalCode == null || _fiscalCode == System.DBNull.Value)
                                                _fiscalCode = "";
                                            else
                                                _fiscalCode = _fiscalCode.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _fiscalCode = "";
                                        }

                                        try
                                        {
                                            _VAT = result["VAT"];
                                            if (_VAT == null || _VAT == System.DBNull.Value)
                                                _VAT = "";
                                            else
                                                _VAT = _VAT.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _VAT = "";
                                        }

                                        try
                                        {
                                            _address = result["Address"];
                                            if (_address == null || _address == System.DBNull.Value)
                                                _address = "";
                                            else
                                                _address = _address.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _address = "";
                                        }

                                        try
                                        {
                                            _telNumber = result["TelNumber"];
                                            if (_telNumber == null || _telNumber == System.DBNull.Value)
                                                _telNumber = "";
                                            else
                                                _telNumber = _telNumber.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _telNumber = "";
                                        }

                                        try
                                        {
                                            _faxNumber = result["FaxNumber"];
                                            if (_faxNumber == null || _faxNumber == System.DBNull.Value)
                                                _faxNumber = "";
                                            else
                                                _faxNumber = _faxNumber.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _faxNumber = "";
                                        }

                                        try
                                        {
                                            _email = result["Email"];
                                            if (_email == null || _email == System.DBNull.Value)
                                                _email = "";
                                            else
                                                _email = _email.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _email = "";
                                        }

                                        try
                                        {
                                            _referenceTelNumber = result["ReferenceTelNumber"];
                                            if (_referenceTelNumber == null || _referenceTelNumber == System.DBNull.Value)
                                                _referenceTelNumber = "";
                                            else
                                                _referenceTelNumber = _referenceTelNumber.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _referenceTelNumber = "";
                                        }

                                        try
                                        {
                                            _referenceFaxNumber = result["ReferenceFaxNumber"];
                                            if (_referenceFaxNumber == null || _referenceFaxNumber == System.DBNull.Value)
                                                _referenceFaxNumber = "";
                                            else
                                                _referenceFaxNumber = _referenceFaxNumber.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _referenceFaxNumber = "";
                                        }

                                        try
                                        {
                                            _cellNumber = result["CellNumber"];
                                            if (_cellNumber == null || _cellNumber == System.DBNull.Value)
                                                _cellNumber = "";
                                            else
                                                _cellNumber = _cellNumber.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _cellNumber = "";
                                        }

                                        try
                                        {
                                            _referenceEmail = result["ReferenceEmail"];
                                            if (_referenceEmail == null || _referenceEmail == System.DBNull.Value)
                                                _referenceEmail = "";
                                            else
                                                _referenceEmail = _referenceEmail.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _referenceEmail = "";
                                        }

                                        try
                                        {
                                            _web = result["Web"];
                                            if (_web == null || _web == System.DBNull.Value)
                                                _web = "";
                                            else
                                                _web = _web.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _web = "";
                                        }

                                        try
                                        {
                                            _note = result["Note"];
                                            if (_note == null || _note == System.DBNull.Value)
                                                _note = "";
                                            else
                                                _note = _note.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _note = "";
                                        }

                                        try
                                        {
                                            _bank = result["Bank"];
                                            if (_bank == null || _bank == System.DBNull.Value)
                                                _bank = "";
                                            else
                                                _bank = _bank.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _bank = "";
                                        }

                                        try
                                        {
                                            // ABIBank and CABBank are not stored separately: when
                                            // a company or location is created, they are
                                            // concatenated into a single bank value.
                                            _aBIBank = result["ABIBank"];
                                            if (_aBIBank == null || _aBIBank == System.DBNull.Value)
                                                _aBIBank = "";
                                            else
                                                _aBIBank = _aBIBank.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _aBIBank = "";
                                        }

                                        try
                                        {
                                            _cABBank = result["CABBank"];
                                            if (_cABBank == null || _cABBank == System.DBNull.Value)
                                                _cABBank = "";
                                            else
                                                _cABBank = _cABBank.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _cABBank = "";
                                        }

                                        try
                                        {
                                            _currency = result["Currency"];
                                            if (_currency == null || _currency == System.DBNull.Value)
                                                _currency = "";
                                            else
                                                _currency = _currency.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _currency = "";
                                        }

                                        try
                                        {
                                            // Kept as text here and converted to a number only
                                            // when the project is created, through the shared
                                            // DoubleParse helper.
                                            _extimatedValue = result["ExtimatedValue"];
                                            if (_extimatedValue == null || _extimatedValue == System.DBNull.Value)
                                                _extimatedValue = "";
                                            else
                                                _extimatedValue = _extimatedValue.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _extimatedValue = "";
                                        }

                                        try
                                        {
                                            _projectNotes = result["ProjectNotes"];
                                            if (_projectNotes == null || _projectNotes == System.DBNull.Value)
                                                _projectNotes = "";
                                            else
                                                _projectNotes = _projectNotes.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _projectNotes = "";
                                        }

                                        try
                                        {
                                            // Deleted is carried over as the project's flag
                                            // through BoolParse. It is read even when the query
                                            // already filtered out deleted rows, since that filter
                                            // exists only when the column does.
                                            _deleted = result["Deleted"];
                                            if (_deleted == null || _deleted == System.DBNull.Value)
                                                _deleted = "";
                                            else
                                                _deleted = _deleted.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _deleted = "";
                                        }

                                        try
                                        {
                                            _designer = result["Designer"];
                                            if (_designer == null || _designer == System.DBNull.Value)
                                                _designer = "";
                                            else
                                                _designer = _designer.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _designer = "";
                                        }

                                        try
                                        {
                                            // Language is matched against language descriptions
                                            // when the project is created; an unmatched value
                                            // falls back to the state's language and then to the
                                            // default language.
                                            _language = result["Language"];
                                            if (_language == null || _language == System.DBNull.Value)
                                                _language = "";
                                            else
                                                _language = _language.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _language = "";
                                        }

                                        try
                                        {
                                            _gasPower = result["GasPower"];
                                            if (_gasPower == null || _gasPower == System.DBNull.Value)
                                                _gasPower = "";
                                            else
                                                _gasPower = _gasPower.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _gasPower = "";
                                        }

                                        try
                                        {
                                            // A non-blank customer code is the first key for
                                            // finding the company, by ERP code and then by
                                            // internal code. When it is blank, it may be filled
                                            // from the company or location that is found or
                                            // created.
                                            _customerCode = result["CustomerCode"];
                                            if (_customerCode == null || _customerCode == System.DBNull.Value)
                                                _customerCode = "";
                                            else
                                                _customerCode = _customerCode.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _customerCode = "";
                                        }

                                        try
                                        {
                                            _idCustomer = result["IDCustomer"];
                                            if (_idCustomer == null || _idCustomer == System.DBNull.Value)
                                                _idCustomer = "";
                                            else
                                                _idCustomer = _idCustomer.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _idCustomer = "";
                                        }

                                        try
                                        {
                                            _projectState = result["ProjectState"];
                                            if (_projectState == null || _projectState == System.DBNull.Value)
                                                _projectState = "";
                                            else
                                                _projectState = _projectState.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _projectState = "";
                                        }


                                        try
                                        {
                                            _lifetime = result["Lifetime"];
                                            if (_lifetime == null || _lifetime == System.DBNull.Value)
                                                _lifetime = "";
                                            else
                                                _lifetime = _lifetime.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _lifetime = "";
                                        }

                                        try
                                        {
                                            // Owner is a login name. It decides the user who owns
                                            // a newly created project, and it stays the document
                                            // uploader unless a document row names a known login.
                                            _owner = result["Owner"];
                                            if (_owner == null || _owner == System.DBNull.Value)
                                                _owner = "";
                                            else
                                                _owner = _owner.ToString();
                                        }
                                        catch (Exception)
                                        {
                                            _owner = "";
                                        }

                                        // _result is set only after all fields have been read;
                                        // failures of individual fields never clear it.
                                        _result = true;
                                    }
                                    else
                                    {
                                        // A readable database with no row for this code ends the
                                        // conversion here. The Project.ini fallback is not tried
                                        // in this case, because it runs only when the database
                                        // could not be used at all.
                                        log("No data found for project: " + folder_project_code, DescriptionUpdatedEventArgs.Severity.Warning);
                                        return false;
                                    }
                                }

                            }

                            // Extra owners are read only when tbl_Owners has a ProjectCode column.
                            // FieldExists also returns false when the table itself is absent, so
                            // databases without owner data skip this step silently.
                            if (FieldExists(con, "tbl_Owners", "ProjectCode"))
                            {
                                // The Deleted filter depends on a column check made on
                                // tbl_Owners.
                                query = "SELECT * FROM tbl_Owners WHERE [ProjectCode] = ?" + (FieldExists(con, "tbl_Owners", "Deleted") ? " AND [Deleted] = 0" : "");

                                // The command variable name is reused, but this is a new command
                                // on the same open connection. That works because the reader of
                                // the project query was already disposed by its using block.
                                using (OleDbCommand commandClientiComplessivo = new OleDbCommand(query, con))
                                {
                                    commandClientiComplessivo.Parameters.AddWithValue("@ProjectCode", folder_project_code);
                                    using (OleDbDataReader r = commandClientiComplessivo.ExecuteReader())
                                    {
                                        object owner = null;
                                        // Every owner row is read. Rows with an absent Owner
                                        // column, a DBNull value or a blank value are skipped.
                                        // Duplicates are kept, so the same login can reach the
                                        // ownage step more than once.
                                        while (r.Read())
                                        {
                                            try
                                            {
                                                owner = r["Owner"];
                                            }
                                            catch (Exception) { owner = ""; }
                                            if (owner == null || owner == System.DBNull.Value)
                                                owner = "";
                                            if (!String.IsNullOrWhiteSpace(owner.ToString()))
                                                users.Add(owner.ToString());
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                //try to use ini file for remaining values
                if (!_result)
                {
                    // This branch is reached only when the database file is missing or its
                    // connection did not open. Without Project.ini there is no source left, so the
                    // conversion stops with false and nothing has been written.
                    if (!System.IO.File.Exists(Path.Combine(this._folder, "Project.ini")))
                    {
                        log("unable to locate project.ini file, abort conversion for folder '" + this._folder + "'", DescriptionUpdatedEventArgs.Severity.Error);
                        return false;
                    }
                    // The ini file in the project folder is read with Encoding.Default, the
                    // platform's default text encoding.
                    Tools.ConfigFileProvider iniProvider = new TorvaTor.Tools.ConfigFileProvider(System.IO.Path.Combine(this._folder, "Project.ini"), System.Text.Encoding.Default, false);

                    // This outer try guards the whole ini read. If anything escapes the per-key
                    // catches, _result stays false and the check after this branch ends the
                    // conversion.
                    try
                    {
                        try
                        {
                            // Every header key is read from the PROJECT section with "" as the
                            // default, and the null check mirrors the database branch. Unlike that
                            // branch, a value that is present is kept exactly as GetValue returns
                            // it.
                            _creationDate = iniProvider.GetValue("PROJECT", "CreationDate", "", true);
                            if (_creationDate == null || _creationDate == System.DBNull.Value)
                                _creationDate = "";
                        }
                        catch (Exception)
                        {
                            _creationDate = "";
                        }

                        try
                        {
                            _title = iniProvider.GetValue("PROJECT", "Title", "", true);
                            if (_title == null || _title == System.DBNull.Value)
                                _title = "";
                        }
                        catch (Exception)
                        {
                            _title = "";
                        }

                        try
                        {
                            _description = iniProvider.GetValue("PROJECT", "Description", "", true);
                            if (_description == null || _description == System.DBNull.Value)
                                _description = "";
                        }
                        catch (Exception)
                        {
                            _description = "";
                        }

                        try
                        {
                            // In this branch Author gets the same null normalization as the other
                            // keys, so _author holds a string here rather than a raw value.
                            _author = iniProvider.GetValue("PROJECT", "Author", "", true);
                            if (_author == null || _author == System.DBNull.Value)
                                _author = "";
                        }
                        catch (Exception)
                        {
                            _author = "";
                        }

                        try
                        {
                            _corporateName1 = iniProvider.GetValue("PROJECT", "CorporateName1", "", true);
                            if (_corporateName1 == null || _corporateName1 == System.DBNull.Value)
                                _corporateName1 = "";
                        }
                        catch (Exception)
                        {
                            _corporateName1 = "";
                        }

                        try
                        {
                            _corporateName2 = iniProvider.GetValue("PROJECT", "CorporateName2", "", true);
                            if (_corporateName2 == null || _corporateName2 == System.DBNull.Value)
                                _corporateName2 = "";
                        }
                        catch (Exception)
                        {
                            _corporateName2 = "";
                        }

                        try
                        {
                            _reference = iniProvider.GetValue("PROJECT", "Reference", "", true);
                            if (_reference == null || _reference == System.DBNull.Value)
                                _reference = "";
                        }
                        catch (Exception)
                        {
                            _reference = "";
                        }

                        try
                        {
                            _fiscalCode = iniProvider.GetValue("PROJECT", "FiscalCode", "", true);
                            if (_fiscalCode == null || _fiscalCode == System.DBNull.Value)
                                _fiscalCode = "";
                        }
                        catch (Exception)
                        {
                            _fiscalCode = "";
                        }

                        try
                        {
                            _VAT = iniProvider.GetValue("PROJECT", "VAT", "", true);
                            if (_VAT == null || _VAT == System.DBNull.Value)
                                _VAT = "";
                        }
                        catch (Exception)
                        {
                            _VAT = "";
                        }

                        try
                        {
                            _address = iniProvider.GetValue("PROJECT", "Address", "", true);
                            if (_address == null || _address == System.DBNull.Value)
                                _address = "";
                        }
                        catch (Exception)
                        {
                            _address = "";
                        }

                        try
                        {
                            _telNumber = iniProvider.GetValue("PROJECT", "TelNumber", "", true);
                            if (_telNumber == null || _telNumber == System.DBNull.Value)
                                _telNumber = "";
                        }
                        catch (Exception)
                        {
                            _telNumber = "";
                        }

                        try
                        {
                            _faxNumber = iniProvider.GetValue("PROJECT", "FaxNumber", "", true);
                            if (_faxNumber == null || _faxNumber == System.DBNull.Value)
                                _faxNumber = "";
                        }
                        catch (Exception)
                        {
                            _faxNumber = "";
                        }

                        try
                        {
                            _email = iniProvider.GetValue("PROJECT", "Email", "", true);
                            if (_email == null || _email == System.DBNull.Value)
                                _email = "";
                        }
                        catch (Exception)
                        {
                            _email = "";
                        }

                        try
                        {
                            _referenceTelNumber = iniProvider.GetValue("PROJECT", "ReferenceTelNumber", "", true);
                            if (_referenceTelNumber == null || _referenceTelNumber == System.DBNull.Value)
                                _referenceTelNumber = "";
                        }
                        catch (Exception)
                        {
                            _referenceTelNumber = "";
                        }

                        try
                        {
                            _referenceFaxNumber = iniProvider.GetValue("PROJECT", "ReferenceFaxNumber", "", true);
                            if (_referenceFaxNumber == null || _referenceFaxNumber == System.DBNull.Value)
                                _referenceFaxNumber = "";
                        }
                        catch (Exception)
                        {
                            _referenceFaxNumber = "";
                        }

                        try
                        {
                            _cellNumber = iniProvider.GetValue("PROJECT", "CellNumber", "", true);
                            if (_cellNumber == null || _cellNumber == System.DBNull.Value)
                                _cellNumber = "";
                        }
                        catch (Exception)
                        {
                            _cellNumber = "";
                        }

                        try
                        {
                            _referenceEmail = iniProvider.GetValue("PROJECT", "ReferenceEmail", "", true);
                            if (_referenceEmail == null || _referenceEmail == System.DBNull.Value)
                                _referenceEmail = "";
                        }
                        catch (Exception)
                        {
                            _referenceEmail = "";
                        }

                        try
                        {
                            _web = iniProvider.GetValue("PROJECT", "Web", "", true);
                            if (_web == null || _web == System.DBNull.Value)
                                _web = "";
                        }
                        catch (Exception)
                        {
                            _web = "";
                        }

                        try
                        {
                            _note = iniProvider.GetValue("PROJECT", "Note", "", true);
                            if (_note == null || _note == System.DBNull.Value)
                                _note = "";
                        }
                        catch (Exception)
                        {
                            _note = "";
                        }

                        try
                        {
                            _bank = iniProvider.GetValue("PROJECT", "Bank", "", true);
                            if (_bank == null || _bank == System.DBNull.Value)
                                _bank = "";
                        }
                        catch (Exception)
                        {
                            _bank = "";
                        }

                        try
                        {
                            _aBIBank = iniProvider.GetValue("PROJECT", "ABIBank", "", true);
                            if (_aBIBank == null || _aBIBank == System.DBNull.Value)
                                _aBIBank = "";
                        }
                        catch (Exception)
                        {
                            _aBIBank = "";
                        }

                        try
                        {
                            _cABBank = iniProvider.GetValue("PROJECT", "CABBank", "", true);
                            if (_cABBank == null || _cABBank == System.DBNull.Value)
                                _cABBank = "";
                        }
                        catch (Exception)
                        {
                            _cABBank = "";
                        }

                        try
                        {
                            _currency = iniProvider.GetValue("PROJECT", "Currency", "", true);
                            if (_currency == null || _currency == System.DBNull.Value)
                                _currency = "";
                        }
                        catch (Exception)
                        {
                            _currency = "";
                        }

                        try
                        {
                            _extimatedValue = iniProvider.GetValue("PROJECT", "ExtimatedValue", "", true);
                            if (_extimatedValue == null || _extimatedValue == System.DBNull.Value)
                                _extimatedValue = "";
                        }
                        catch (Exception)
                        {
                            _extimatedValue = "";
                        }

                        try
                        {
                            _projectNotes = iniProvider.GetValue("PROJECT", "ProjectNotes", "", true);
                            if (_projectNotes == null || _projectNotes == System.DBNull.Value)
                                _projectNotes = "";
                        }
                        catch (Exception)
                        {
                            _projectNotes = "";
                        }

                        try
                        {
                            // Deleted arrives as ini text and reaches BoolParse unchanged when the
                            // project is created, so whatever spellings that helper accepts decide
                            // the flag.
                            _deleted = iniProvider.GetValue("PROJECT", "Deleted", "", true);
                            if (_deleted == null || _deleted == System.DBNull.Value)
                                _deleted = "";
                        }
                        catch (Exception)
                        {
                            _deleted = "";
                        }

                        try
                        {
                            _designer = iniProvider.GetValue("PROJECT", "Designer", "", true);
                            if (_designer == null || _designer == System.DBNull.Value)
                                _designer = "";
                        }
                        catch (Exception)
                        {
                            _designer = "";
                        }

                        try
                        {
                            _language = iniProvider.GetValue("PROJECT", "Language", "", true);
                            if (_language == null || _language == System.DBNull.Value)
                                _language = "";
                        }
                        catch (Exception)
                        {
                            _language = "";
                        }

                        try
                        {
                            _gasPower = iniProvider.GetValue("PROJECT", "GasPower", "", true);
                            if (_gasPower == null || _gasPower == System.DBNull.Value)
                                _gasPower = "";
                        }
                        catch (Exception)
                        {
                            _gasPower = "";
                        }

                        try
                        {
                            _customerCode = iniProvider.GetValue("PROJECT", "CustomerCode", "", true);
                            if (_customerCode == null || _customerCode == System.DBNull.Value)
                                _customerCode = "";
                        }
                        catch (Exception)
                        {
                            _customerCode = "";
                        }

                        try
                        {
                            _idCustomer = iniProvider.GetValue("PROJECT", "IDCustomer", "", true);
                            if (_idCustomer == null || _idCustomer == System.DBNull.Value)
                                _idCustomer = "";
                        }
                        catch (Exception)
                        {
                            _idCustomer = "";
                        }

                        try
                        {
                            _projectState = iniProvider.GetValue("PROJECT", "ProjectState", "", true);
                            if (_projectState == null || _projectState == System.DBNull.Value)
                                _projectState = "";
                        }
                        catch (Exception)
                        {
                            _projectState = "";
                        }

                        try
                        {
                            _lifetime = iniProvider.GetValue("PROJECT", "Lifetime", "", true);
                            if (_lifetime == null || _lifetime == System.DBNull.Value)
                                _lifetime = "";
                        }
                        catch (Exception)
                        {
                            _lifetime = "";
                        }

                        try
                        {
                            _owner = iniProvider.GetValue("PROJECT", "Owner", "", true);
                            if (_owner == null || _owner == System.DBNull.Value)
                                _owner = "";
                        }
                        catch (Exception)
                        {
                            _owner = "";
                        }

                        try
                        {
                            // Keys Owner_0 through Owner_98 of the OWNERS section are probed, 99
                            // keys in all. Blank or absent keys are skipped, so gaps in the
                            // numbering are allowed. An exception on one key abandons the keys
                            // after it but keeps those already collected.
                            string owner;
                            for (int i = 0; i < 99; i++)
                            {
                                owner = iniProvider.GetValue("OWNERS", "Owner_" + i.ToString(), "", true);
                                if(!String.IsNullOrWhiteSpace(owner))
                                    users.Add(owner);
                            }
                        }
                        catch (Exception) { }

                        // Reaching this point means the ini counted as a source, even if every key
                        // came back empty.
                        _result = true;
                    }
                    catch (Exception) { }
                }

                // At this point _result can be false only when the ini read threw past its inner
                // catches; every other failed path has already returned.
                if (!_result)
                {
                    log("Cannot intialize values for project '" + folder_project_code + "'", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }

                // A blank code, as produced by a folder path ending in a separator, stops the
                // conversion here without a log message.
                if (String.IsNullOrWhiteSpace(folder_project_code))
                    return false;

                //create the customer

                Progress("creating customer...", 3);

                // The target must be reachable before any lookup. Nothing has been written to it
                // yet, so returning here leaves the target unchanged.
                if (!_provider.CanConnect)
                {
                    log("Unable to connect to provider", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }

                // These six variables carry the results of the customer step into contact,
                // project, plant and document creation. Any of them may still be null afterwards,
                // and the later code passes -1 or uses defaults where that happens.
                Databases.Provider.Com.Entities.ComContactsEntity contactEntity = null;
                Databases.Provider.Com.Entities.ComProjectsEntity projectEntity = null;
                Databases.Provider.Com.Entities.ComProjectPlantEntity plantEntity = null;
                Databases.Provider.Com.Entities.ComCompaniesEntity companyEntity = null;
                Databases.Provider.Com.Entities.ComCompanyLocationsEntity locationEntity = null;
                Databases.Provider.Com.Entities.ComUsersEntity userEntity = null;


                // The folder's code is the key that links the legacy project to the target. A hit
                // means a project with this code already exists there.
                projectEntity = _provider.Projects.GetRowByCode(folder_project_code);

                if (projectEntity != null)
                {
                    // An existing project is reused as it is. Its owner user, company and that
                    // company's default location are loaded, and the whole customer-matching
                    // branch is skipped. The contact, plant, document and ownage steps below still
                    // run for this project.
                    log("A project with the same code already exists! trying to merge it with new data ", DescriptionUpdatedEventArgs.Severity.Warning);
                    // The owner loaded here becomes the starting uploader for documents. A row
                    // whose Owner login resolves replaces it.
                    userEntity = _provider.Users.GetRowById(projectEntity.IdUserOwner);
                    companyEntity = _provider.Companies.GetRowById(projectEntity.IdCompany);
                    if (companyEntity != null)
                        locationEntity = companyEntity.DefaultLocation;
                }
                else
                {
                    // Each blank corporate name is filled from the other, so the lookups get two
                    // values. Example: name1 "" and name2 "Mill" both become "Mill"; name1 "Mill"
                    // and name2 "" also both become "Mill"; two blanks stay blank.
                    if (String.IsNullOrWhiteSpace(_corporateName1.ToString()) && !String.IsNullOrWhiteSpace(_corporateName2.ToString()))
                        _corporateName1 = _corporateName2.ToString();

                    if (String.IsNullOrWhiteSpace(_corporateName2.ToString()))
                        _corporateName2 = _corporateName1.ToString();

                    Progress("Got corporates: " + _corporateName1.ToString() + " - " + _corporateName2.ToString(), 3);

                    // Customer matching needs a customer code or a first corporate name. With both
                    // blank, no company or location is resolved and the project is created with
                    // company id -1.
                    if (!String.IsNullOrWhiteSpace(_customerCode.ToString())
                        || !String.IsNullOrWhiteSpace(_corporateName1.ToString()))
                    {

                        // The first attempt looks for a company whose ERP code equals the customer
                        // code, and failing that one whose internal code does. This attempt is
                        // made only when the code is non-blank.
                        if (!String.IsNullOrWhiteSpace(_customerCode.ToString()))
                            companyEntity = _provider.Companies.GetRowByCompanyErpCode(_customerCode.ToString())
                                ?? _provider.Companies.GetRowByCompanyInternalMscCode(_customerCode.ToString());

                        // No company was found by code. The fallback order from here is: a
                        // location by ERP code, a company by the first corporate name, a location
                        // carrying both corporate names, and finally a newly created company.
                        if (companyEntity == null)
                        {
                            Progress("Attempt to get company by code failed (maybe the code is empty)", 3);
                            //second thing to do is to check for location erpcode
                            if (!String.IsNullOrWhiteSpace(_customerCode.ToString()))
                                locationEntity = _provider.Companies.GetLocationByErpCode(_customerCode.ToString());

                            // No location by code either, so matching moves on to the corporate
                            // names.
                            if (locationEntity == null)
                            {
                                Progress("Attempt to get location by code failed (maybe the code is empty)", 3);
                                //check for company and location entity with corporate name 1
                                if (!String.IsNullOrWhiteSpace(_corporateName1.ToString()))
                                    companyEntity = _provider.Companies.GetCompanyByCorporateName(_corporateName1.ToString());

                                // No company has the first corporate name, so the next attempt
                                // looks for any location carrying both names.
                                if (companyEntity == null)
                                {
                                    Progress("Attempt to get company by corporate name 1 failed", 3);
                                    locationEntity = _provider.Companies.GetLocationByCorporates(_corporateName1.ToString(), _corporateName2.ToString());

                                    if (locationEntity == null)
                                    {
                                        // Every lookup failed, so a company is created from the
                                        // header values. The fiscal code is passed in two
                                        // positions, and the bank value is ABI followed by CAB:
                                        // for example "12345" and "67890" give "1234567890". State
                                        // and currency are the provider's defaults rather than
                                        // legacy values.
                                        Progress("Attempt to get company by both corporates failed", 3);
                                        //no location, no company, all these info can be possibly wrong
                                        //we have to create an entry for company and location

                                        //now try to create all the informations as new
                                        companyEntity = _provider.Companies.CreateNew(_customerCode.ToString(), _corporateName1.ToString(), _corporateName2.ToString()
                                            , _fiscalCode.ToString(), _fiscalCode.ToString(), _VAT.ToString(), _address.ToString(), "", "", ""
                                            , _provider.States.GetDefaultState().ID, _telNumber.ToString(), _faxNumber.ToString()
                                            , _email.ToString(), _web.ToString(), _aBIBank.ToString() + _cABBank.ToString(), "", _provider.Currencies.GetDefaultCurrency().ID
                                            , false, "", "", "", "", "", 0d, 0d, _customerCode.ToString());

                                        // A new company already has a default location, and that
                                        // location becomes the project's location. A blank
                                        // customer code is then taken from that location's ERP
                                        // code.
                                        locationEntity = companyEntity.DefaultLocation;

                                        if (String.IsNullOrWhiteSpace(_customerCode.ToString()))
                                            _customerCode = locationEntity.LocationErpCode;
                                    }
                                    else
                                    {
                                        // A location found by the two corporate names decides the
                                        // company through its IdCompany.
                                        companyEntity = _provider.Companies.GetRowById(locationEntity.IdCompany);
                                    }
                                }
                                else
                                {
                                    Progress("got customer company using corporate name1", 3);

                                    // For a company found by name, a blank customer code is taken
                                    // from the company's ERP code. That code is then passed to any
                                    // location created for it below.
                                    if (String.IsNullOrWhiteSpace(_customerCode.ToString()))
                                    {
                                        // A company without a default location is only reported,
                                        // at progress 3, and the conversion goes on.
                                        if (companyEntity.DefaultLocation == null)
                                            Progress("ERROR: default location is null for company with id: " + companyEntity.ID.ToString(), 3);
                                        _customerCode = companyEntity.CompanyErpCode;
                                        Progress("got customer code using company code: " + _customerCode.ToString(), 3);
                                    }

                                    // The company found by name may still lack a location with
                                    // these two names. In that case a new location is created for
                                    // the company, named after the second corporate name, with
                                    // default state and currency and the status that
                                    // GetStatusLocation(1) returns.
                                    locationEntity = _provider.Companies.GetLocationByCorporates(_corporateName1.ToString(), _corporateName2.ToString());
                                    if (locationEntity == null)
                                    {
                                        Progress("need to create the new location", 3);
                                        locationEntity = _provider.Companies.CreateNewLocationForACompany(companyEntity.ID, _customerCode.ToString()
                                            , _corporateName2.ToString(), _fiscalCode.ToString(), _fiscalCode.ToString(), _VAT.ToString(), _address.ToString(), ""
                                            , "", "", _provider.States.GetDefaultState().ID, _telNumber.ToString(), _faxNumber.ToString(), _email.ToString()
                                            , _web.ToString(), _aBIBank.ToString() + _cABBank.ToString(), "", _provider.Currencies.GetDefaultCurrency().ID
                                            , "", "", "", "", "", "", _provider.ApplicationTables.GetStatusLocation(1), 0d, 0d, 0d, 0d, _customerCode.ToString());

                                    }
                                }
                            }
                            else
                            {
                                // A location found by ERP code decides the company through its
                                // IdCompany.
                                companyEntity = _provider.Companies.GetRowById(locationEntity.IdCompany);
                            }
                            Progress("Got customer company", 3);
                        }
                        else
                        {
                            //got customer by customercode/erpcode
                            //attempt to find location assinged to company with corporate name

                            var companyLocations = _provider.Companies.GetAllLocationsEntityForACompany(companyEntity.ID);
                            // The company was found by code. Its first location whose first
                            // corporate name equals the second legacy name, ignoring case, is
                            // picked. Example: legacy name2 "mill east" matches a location named
                            // "Mill East"; with no match, a new location is created below.
                            for (int i = 0; i < companyLocations.Count; i++)
                                if (companyLocations[i].CorporateName1.Equals(_corporateName2.ToString(), StringComparison.OrdinalIgnoreCase))
                                {
                                    locationEntity = companyLocations[i];
                                    break;
                                }

                            // This fills a blank customer code from the company before it is
                            // handed to a new location.
                            if (String.IsNullOrWhiteSpace(_customerCode.ToString()))
                            {
                                _customerCode = companyEntity.CompanyErpCode;
                            }

                            // No location of this company matched the second name, so one is
                            // created with the same default state, currency and status as in the
                            // name branch above.
                            if (locationEntity == null)
                            {
                                //create the location
                                locationEntity = _provider.Companies.CreateNewLocationForACompany(companyEntity.ID, _customerCode.ToString()
                                            , _corporateName2.ToString(), _fiscalCode.ToString(), _fiscalCode.ToString(), _VAT.ToString(), _address.ToString(), ""
                                            , "", "", _provider.States.GetDefaultState().ID, _telNumber.ToString(), _faxNumber.ToString(), _email.ToString()
                                            , _web.ToString(), _aBIBank.ToString() + _cABBank.ToString(), "", _provider.Currencies.GetDefaultCurrency().ID
                                            , "", "", "", "", "", "", _provider.ApplicationTables.GetStatusLocation(1), 0d, 0d, 0d, 0d, _customerCode.ToString());
                            }
                        }

                    }
                }

                // The legacy reference person becomes a contact, both for new projects and for
                // reused ones. Only non-blank names are handled; with a blank reference the
                // contact stays null and is passed as -1 to documents.
                if (!String.IsNullOrWhiteSpace(_reference.ToString()))
                {
                    contactEntity = _provider.Contacts.GetEntityByName(_reference.ToString());
                    // && binds tighter than ||, so a new contact is created when none has this
                    // name, or when phone, email and fax all differ exactly from the legacy
                    // values. Example: the same name and email but a new phone number reuses the
                    // existing contact.
                    if (contactEntity == null || !contactEntity.PhoneNumber.Equals(_referenceTelNumber.ToString())
                        && !contactEntity.EmailContact.Equals(_referenceEmail.ToString()) && !contactEntity.FaxNumber.Equals(_referenceFaxNumber.ToString()))
                    {
                        contactEntity = _provider.Contacts.CreateNew(_reference.ToString(), _referenceEmail.ToString(), _referenceTelNumber.ToString(), ""
                            , _referenceFaxNumber.ToString(), 0);
                    }
                }

                // The contact is linked to the resolved location only when both exist, whether the
                // contact was just created or reused.
                if (locationEntity != null && contactEntity != null)
                {
                    //attiva il contatto
                    _provider.Contacts.AddAssociatedLocationToContact(contactEntity, locationEntity.ID, true, false);
                }
                // Every contact found or created here is also given the customers category.
                if (contactEntity != null)
                {
                    //assegna la categoria cliente
                    _provider.Contacts.AddAssociatedCategoryToContact(contactEntity, _provider.Categories.GetCustomersCategory());
                }

                // A new project is created only when no project with this code existed. A reused
                // project keeps its stored values, and none of the header values are written to
                // it.
                if (projectEntity == null)
                {

                    Progress("creating project...", 10);

                    //create the project
                    userEntity = _provider.Users.GetRowByLoginName(_owner.ToString());

                    // The legacy creation date falls back to the current UTC time when it is empty
                    // or not parseable by DateTime.TryParse under the current culture. This single
                    // value is used for the three start dates and, one year later, for the two end
                    // dates.
                    DateTime dt;
                    if (!DateTime.TryParse(_creationDate.ToString(), out dt))
                        dt = DateTime.UtcNow;

                    // -1 is passed when there is no location; if the lookup returns null, the
                    // default state is used. The state matters here only as a source for the
                    // language fallback.
                    Databases.Provider.Com.Entities.ComStatesEntity state = _provider.States.GetRowById(locationEntity == null ? -1 : locationEntity.IdState);
                    if (state == null)
                        state = _provider.States.GetDefaultState();

                    // The language is chosen in this order: the legacy language by description,
                    // then the state's language, then the default language. This keeps langRow
                    // non-null whenever the default exists.
                    Databases.Provider.Com.Entities.ComLanguagesEntity langRow = _provider.Languages.GetRowByDescription(_language.ToString());
                    if (langRow == null)
                        langRow = _provider.Languages.GetRowById(state.IdLanguage);
                    if (langRow == null)
                        langRow = _provider.Languages.GetDefaultLanguage();

                    // The company id is -1 when there is none. The currency comes from the
                    // location, or the default without one. The owner user may be null when _owner
                    // names an unknown login. The deleted flag and the estimated value go through
                    // the shared parse helpers.
                    projectEntity = _provider.Projects.CreateNew(folder_project_code, companyEntity == null ? -1 : companyEntity.ID
                        , _title.ToString(), _description.ToString(), dt, dt, dt, dt.AddYears(1), dt.AddYears(1), userEntity
                        , contactEntity, locationEntity == null ? _provider.Currencies.GetDefaultCurrency() : _provider.Currencies.GetRowById(locationEntity.IdCurrency)
                        , langRow, Utils.BaseUtils.BoolParse(_deleted.ToString())
                        , false, false, 0, Utils.BaseUtils.DoubleParse(_extimatedValue.ToString())
                        , _projectNotes.ToString(), _author.ToString(), _designer.ToString(), "", "",
                        Databases.Constants.FieldConstrains.PlantDocumentState.NA);

                    // A failed creation stops before any plant, document or ownage record is
                    // written. A company, location or contact created above stays in place.
                    if (projectEntity == null)
                        return false;

                    // The last access time is set to the legacy creation date dt rather than to
                    // the time of conversion, and the entity is then saved with it.
                    projectEntity.LastAccessedTime = new Databases.Provider.DBDateTime(dt);


                    projectEntity.Save();

                }

                try
                {
                    // The user running the conversion is made an owner of the project, whether new
                    // or reused. Any exception from this step is swallowed, so it cannot stop the
                    // document scan.
                    _provider.UserOwnage.CreateNew(projectEntity.ID, _provider.Users.GetCurrentUserEntity().ID, Databases.Constants.FieldConstrains.UsersOwnageItemType.Project);
                }
                catch { }

                //create the plant
                Progress("scanning documents...", 20);
                // converterOk is the method's result when nothing throws, and only a failed offer
                // conversion clears it. Missing source files, skipped rows and failed attachment
                // copies only log or pass silently.
                bool converterOk = true;
                //case 1: there is a database provided
                if (System.IO.File.Exists(_projectDBPath))
                {
                    // Documents come only from the database, so this block is skipped for ini-only
                    // projects. A fresh connection is opened because the first one was closed by
                    // its using block.
                    using (OleDbConnection con = new OleDbConnection(_connectionString.Replace("?", _projectDBPath)))
                    {
                        con.Open();
                        // If this connection is not open, the document scan is skipped without a
                        // message and the method still goes on to the ownage step.
                        if (con.State == System.Data.ConnectionState.Open)
                        {
                            // Holds the highest revision of each document name, so the second pass
                            // can tell head revisions from older ones. Example: rows for D1 with
                            // revisions 0, 2 and 1 leave D1 mapped to 2.
                            Dictionary<string, int> docsRevisions = new Dictionary<string, int>();

                            //prefetch document revisions
                            using (OleDbCommand commandClientiComplessivo = new OleDbCommand("SELECT * FROM tbl_ProjectDocuments WHERE [ProjectCode] = ?"
                                + (FieldExists(con, "tbl_ProjectDocuments", "Deleted") ? " AND [Deleted] = 0" : ""), con))
                            {
                                // The deleted filter depends on its own column check on
                                // tbl_ProjectDocuments, and the code is bound by position to the
                                // '?' just as in the project query.
                                commandClientiComplessivo.Parameters.AddWithValue("@ProjectCode", folder_project_code);
                                using (OleDbDataReader r = commandClientiComplessivo.ExecuteReader())
                                {
                                    while (r.Read())
                                    {
                                        string docName;
                                        try
                                        {
                                            // A DBNull name becomes "" through ToString, so rows
                                            // without a name share the "" key. The second pass
                                            // never creates plants for those rows.
                                            docName = r["DocName"].ToString();
                                        }
                                        catch (Exception)
                                        {
                                            docName = "";
                                        }

                                        int revision;
                                        try
                                        {
                                            // Parsing is left to IntParse; only an absent column
                                            // or an exception from that helper yields 0.
                                            revision = Utils.BaseUtils.IntParse(r["Revision"].ToString());
                                        }
                                        catch (Exception)
                                        {
                                            revision = 0;
                                        }

                                        // On a repeated name the entry is raised only when the new
                                        // revision is larger; the first occurrence of a name is
                                        // inserted as it is.
                                        if (docsRevisions.ContainsKey(docName) && docsRevisions[docName] < revision)
                                            docsRevisions[docName] = revision;
                                        else if (!docsRevisions.ContainsKey(docName))
                                            docsRevisions.Add(docName, revision);

                                    }
                                }

                                //actual doc iteration
                                using (OleDbDataReader result = commandClientiComplessivo.ExecuteReader())
                                {
                                    // Second pass: the same command is executed again, which works
                                    // because the first reader was closed by its using block. Each
                                    // row yields one plant and up to two documents, described by
                                    // the columns suffixed 1 and 2.
                                    object owner;
                                    object docName;
                                    object revision;
                                    object creationDate1;
                                    object documentType1;
                                    object title1;
                                    object author1;
                                    object description_1;
                                    object documentState_1;
                                    object documentFile_1;
                                    object revisionDescription_1;
                                    object expirationDate_1;
                                    object documentType2;
                                    object title2;
                                    object author2;
                                    object description2;
                                    object documentState_2;
                                    object documentFile_2;
                                    object revisionDescription_2;
                                    object layoutNumber; 
                                    object expirationDate_2;
                                    object dwgTemplate;
                                    object scale;
                                    object unit;
                                    object deleted;
                                    // All locals are reassigned for every row, so no value from a
                                    // previous row carries over. userEntity is the exception: it
                                    // lives outside the loop.
                                    while (result.Read())
                                    {
                                        try
                                        {
                                            // Every column below uses the same pattern: an absent
                                            // column becomes "" in its catch, and the
                                            // normalization pass after the reads also turns
                                            // database nulls into "".
                                            owner = result["Owner"];
                                        }
                                        catch (Exception)
                                        {
                                            owner = "";
                                        }

                                        try
                                        {
                                            docName = result["DocName"];
                                        }
                                        catch (Exception)
                                        {
                                            docName = "";
                                        }

                                        try
                                        {
                                            revision = result["Revision"];
                                        }
                                        catch (Exception)
                                        {
                                            revision = "";
                                        }

                                        try
                                        {
                                            creationDate1 = result["CreationDate1"];
                                        }
                                        catch (Exception)
                                        {
                                            creationDate1 = "";
                                        }

                                        try
                                        {
                                            documentType1 = result["DocumentType1"];
                                        }
                                        catch (Exception)
                                        {
                                            documentType1 = "";
                                        }

                                        try
                                        {
                                            title1 = result["Title1"];
                                        }
                                        catch (Exception)
                                        {
                                            title1 = "";
                                        }

                                        try
                                        {
                                            author1 = result["Author1"];
                                        }
                                        catch (Exception)
                                        {
                                            author1 = "";
                                        }

                                        try
                                        {
                                            description_1 = result["Description1"];
                                        }
                                        catch (Exception)
                                        {
                                            description_1 = "";
                                        }

                                        try
                                        {
                                            documentState_1 = result["DocumentState1"];
                                        }
                                        catch (Exception)
                                        {
                                            documentState_1 = "";
                                        }

                                        try
                                        {
                                            documentFile_1 = result["DocumentFile1"];
                                        }
                                        catch (Exception)
                                        {
                                            documentFile_1 = "";
                                        }

                                        try
                                        {
                                            expirationDate_1 = result["ExpirationDate1"];
                                        }
                                        catch (Exception)
                                        {
                                            expirationDate_1 = "";
                                        }

                                        try
                                        {
                                            documentType2 = result["DocumentType2"];
                                        }
                                        catch (Exception)
                                        {
                                            documentType2 = "";
                                        }

                                        try
                                        {
                                            title2 = result["Title2"];
                                        }
                                        catch (Exception)
                                        {
                                            title2 = "";
                                        }

                                        try
                                        {
                                            author2 = result["Author2"];
                                        }
                                        catch (Exception)
                                        {
                                            author2 = "";
                                        }

                                        try
                                        {
                                            description2 = result["Description2"];
                                        }
                                        catch (Exception)
                                        {
                                            description2 = "";
                                        }

                                        try
                                        {
                                            documentState_2 = result["DocumentState2"];
                                        }
                                        catch (Exception)
                                        {
                                            documentState_2 = "";
                                        }

                                        try
                                        {
                                            documentFile_2 = result["DocumentFile2"];
                                        }
                                        catch (Exception)
                                        {
                                            documentFile_2 = "";
                                        }

                                        try
                                        {
                                            revisionDescription_2 = result["RevisionDescription2"];
                                        }
                                        catch (Exception)
                                        {
                                            revisionDescription_2 = "";
                                        }

                                        try
                                        {
                                            revisionDescription_1 = result["RevisionDescription1"];

                                        }
                                        catch (Exception)
                                        {
                                            revisionDescription_1 = "";
                                        }

                                        try
                                        {
                                            // layoutNumber is read from the LayoutNumber2 column.
                                            layoutNumber = result["LayoutNumber2"];
                                        }
                                        catch (Exception)
                                        {
                                            layoutNumber = "";
                                        }

                                        try
                                        {
                                            expirationDate_2 = result["ExpirationDate2"];
                                        }
                                        catch (Exception)
                                        {
                                            expirationDate_2 = "";
                                        }

                                        try
                                        {
                                            dwgTemplate = result["DWGTemplate"];
                                        }
                                        catch (Exception)
                                        {
                                            dwgTemplate = "";
                                        }

                                        try
                                        {
                                            scale = result["Scale"];
                                        }
                                        catch (Exception)
                                        {
                                            scale = "";
                                        }

                                        try
                                        {
                                            unit = result["Unit"];
                                        }
                                        catch (Exception)
                                        {
                                            unit = "";
                                        }

                                        try
                                        {
                                            deleted = result["Deleted"];
                                        }
                                        catch (Exception)
                                        {
                                            deleted = "";
                                        }

                                        // After this pass every value is either the raw column
                                        // value or "", never null or DBNull, so the ToString calls
                                        // below cannot fail on a null reference.
                                        if (owner == null || owner == System.DBNull.Value)
                                            owner = "";
                                        if (docName == null || docName == System.DBNull.Value)
                                            docName = "";
                                        if (revision == null || revision == System.DBNull.Value)
                                            revision = "";
                                        if (creationDate1 == null || creationDate1 == System.DBNull.Value)
                                            creationDate1 = "";
                                        if (documentType1 == null || documentType1 == System.DBNull.Value)
                                            documentType1 = "";
                                        if (title1 == null || title1 == System.DBNull.Value)
                                            title1 = "";
                                        if (author1 == null || author1 == System.DBNull.Value)
                                            author1 = "";
                                        if (description_1 == null || description_1 == System.DBNull.Value)
                                            description_1 = "";
                                        if (documentState_1 == null || documentState_1 == System.DBNull.Value)
                                            documentState_1 = "";
                                        if (documentFile_1 == null || documentFile_1 == System.DBNull.Value)
                                            documentFile_1 = "";
                                        if (expirationDate_1 == null || expirationDate_1 == System.DBNull.Value)
                                            expirationDate_1 = "";
                                        if (documentType2 == null || documentType2 == System.DBNull.Value)
                                            documentType2 = "";
                                        if (title2 == null || title2 == System.DBNull.Value)
                                            title2 = "";
                                        if (author2 == null || author2 == System.DBNull.Value)
                                            author2 = "";
                                        if (description2 == null || description2 == System.DBNull.Value)
                                            description2 = "";
                                        if (documentState_2 == null || documentState_2 == System.DBNull.Value)
                                            documentState_2 = "";
                                        if (documentFile_2 == null || documentFile_2 == System.DBNull.Value)
                                            documentFile_2 = "";
                                        if (revisionDescription_2 == null || revisionDescription_2 == System.DBNull.Value)
                                            revisionDescription_2 = "";
                                        if (revisionDescription_1 == null || revisionDescription_1 == System.DBNull.Value)
                                            revisionDescription_1 = "";
                                        if (layoutNumber == null || layoutNumber == System.DBNull.Value)
                                            layoutNumber = "";
                                        if (expirationDate_2 == null || expirationDate_2 == System.DBNull.Value)
                                            expirationDate_2 = "";
                                        if (dwgTemplate == null || dwgTemplate == System.DBNull.Value)
                                            dwgTemplate = "";
                                        if (scale == null || scale == System.DBNull.Value)
                                            scale = "";
                                        if (unit == null || unit == System.DBNull.Value)
                                            unit = "";
                                        if (deleted == null || deleted == System.DBNull.Value)
                                            deleted = "";

                                        // Rows without a document name are skipped entirely: no
                                        // plant, no document and no file copies.
                                        if (!String.IsNullOrWhiteSpace(docName.ToString()))
                                        {
                                            // A plant is created for every named row, including
                                            // repeated rows of the same document name. It uses the
                                            // project's location or -1, the row's name, the first
                                            // document's title and description, and the first
                                            // creation date parsed by DateTimeParse.
                                            plantEntity = _provider.Projects.CreateNewPlant(projectEntity.ID, locationEntity == null ? -1 : locationEntity.ID,
                                                    docName.ToString(), title1.ToString(), description_1.ToString(), Utils.BaseUtils.DateTimeParse(creationDate1.ToString()), "", "");

                                            // A null plant skips both the attachment copying and
                                            // both documents for this row. Note that the folder
                                            // listing on the next line sits outside the try below,
                                            // so an error while listing _folder ends the
                                            // conversion through the outer handler.
                                            if (plantEntity != null)
                                            {
                                                //copy all non mdb files into plant folder
                                                string[] fileList = System.IO.Directory.GetFiles(_folder);
                                                // This try guards the destination setup. If building
                                                // or creating the plant folder fails, every
                                                // attachment copy for this plant is skipped, but its
                                                // documents are still created.
                                                try
                                                {
                                                    // The destination is PROJECTS_PATH, then the project
                                                    // code, then the plant code. The root comes from the
                                                    // software ini setting read at this moment.
                                                    string destPlantFolder = Tools.FileTools.PathsCombine(Tools.SettingsProvider.Software.Ini.GetValue(Elvero.Constants.SoftwareIniValues.PROJECTS_PATH)
                                                        , projectEntity.ProjectCode, false);
                                                    destPlantFolder = Tools.FileTools.PathsCombine(destPlantFolder, plantEntity.PlantCode, false);

                                                    if (!System.IO.Directory.Exists(destPlantFolder))
                                                        System.IO.Directory.CreateDirectory(destPlantFolder);

                                                    for (int i = 0; i < fileList.Length; i++)
                                                    {
                                                        try
                                                        {
                                                            // Every file in the legacy folder is copied except
                                                            // backups ending in .BAK or .BAK_1 to .BAK_5, .MDB
                                                            // databases and .DWG drawings, compared
                                                            // case-insensitively through ToUpper. A file already
                                                            // present in the plant folder is never overwritten.
                                                            // Example: notes.txt is copied, while plan.dwg and
                                                            // data.bak_2 are not. Each plant folder gets its own
                                                            // copies.
                                                            if (!fileList[i].ToUpper().EndsWith(".BAK")
                                                                && !fileList[i].ToUpper().EndsWith(".BAK_1")
                                                                && !fileList[i].ToUpper().EndsWith(".BAK_2")
                                                                && !fileList[i].ToUpper().EndsWith(".BAK_3")
                                                                && !fileList[i].ToUpper().EndsWith(".BAK_4")
                                                                && !fileList[i].ToUpper().EndsWith(".BAK_5")
                                                                && !fileList[i].ToUpper().EndsWith(".MDB")
                                                                && !fileList[i].ToUpper().EndsWith(".DWG")
                                                                && !Tools.FileTools.PathExists(Tools.FileTools.PathsCombine(destPlantFolder, System.IO.Path.GetFileName(fileList[i]), false))
                                                                )
                                                            {
                                                                // Each copy has its own empty catch, so one locked
                                                                // or unreadable file does not stop the others and
                                                                // leaves no log entry.
                                                                System.IO.File.Copy(fileList[i], Tools.FileTools.PathsCombine(destPlantFolder, System.IO.Path.GetFileName(fileList[i]), false));
                                                                log("Attachment copied: " + fileList[i], DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                            }
                                                        }
                                                        catch { }
                                                    }
                                                }
                                                catch { }

                                                // documentEntity holds the row's first document, and
                                                // the second document uses its id as its father. It
                                                // starts null for each row, so without a first
                                                // document the father is -1.
                                                Databases.Provider.Com.Entities.ComPlantDocumentsEntity documentEntity = null;

                                                string docSuffix = "";

                                                // The document uploader becomes the row's Owner
                                                // login when that user exists; otherwise the
                                                // previous user stays. Example: project owner U and
                                                // an unknown row owner keep U; a known row owner Y
                                                // replaces U and then stays for later rows whose
                                                // owner is unknown.
                                                if (userEntity == null || _provider.Users.GetRowByLoginName(owner.ToString()) != null)
                                                    userEntity = _provider.Users.GetRowByLoginName(owner.ToString());

                                                Databases.Provider.Com.Entities.ComDocumentTypeEntity docType = null;

                                                bool isOffer = false;
                                                //try to detect filename
                                                switch (Utils.BaseUtils.IntParse(documentType1.ToString()))
                                                {
                                                    case 1:
                                                        docType = _provider.DocumentType.GetRowById(_provider.DocumentType.GetIdOfOfferType());
                                                        isOffer = true;
                                                        docSuffix = Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.Offer)[0];
                                                        break;
                                                    case 2:
                                                        docType = _provider.DocumentType.GetRowById(_provider.DocumentType.GetIdOfDrawingType());
                                                        docSuffix = Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.Drawing)[0];
                                                        isOffer = false;
                                                        break;
                                                    case 3:
                                                        docType = _provider.DocumentType.GetRowById(_provider.DocumentType.GetIdOfSketchType());
                                                        docSuffix = Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.HandSketch)[0];
                                                        isOffer = false;
                                                        break;
                                                    default:
                                                        docType = null;
                                                        isOffer = false;
                                                        break;
                                                }

                                                if (docType != null)
                                                {

                                                    // A blank first title falls back to the document
                                                    // name, so every created document has a title.
                                                    if (String.IsNullOrWhiteSpace(title1.ToString()))
                                                        title1 = docName.ToString();

                                                    // This is the target file name: the document name
                                                    // plus the extension of its type. Example: "D1" plus
                                                    // the offer extension for a code 1 row.
                                                    string fileName = docName.ToString() + docSuffix;


                                                    // The first document is created with father -1, the
                                                    // row's revision and deleted flag, the template, the
                                                    // contact id or -1, the user id or -1, and the first
                                                    // creation date.
                                                    documentEntity = _provider.Projects.CreateNewDocumentForAPlant(projectEntity.ID, plantEntity.ID, userEntity == null ? -1 : userEntity.ID
                                                        , fileName, title1.ToString(), Utils.BaseUtils.IntParse(revision.ToString()), Utils.BaseUtils.BoolParse(deleted.ToString())
                                                    , dwgTemplate.ToString(), contactEntity == null ? -1 : contactEntity.ID, docType.ID, Utils.BaseUtils.DateTimeParse(creationDate1.ToString()), ""
                                                    , -1, description_1.ToString(), revisionDescription_1.ToString(), author1.ToString(), -1);



                                                    // Files are placed only for documents that were
                                                    // actually created; a null entity skips the copy or
                                                    // conversion.
                                                    if (documentEntity != null)
                                                    {
                                                        //for head revisions, copy file
                                                        if (docsRevisions.ContainsKey(docName.ToString()))
                                                        {
                                                            // Head revisions go straight into the plant folder,
                                                            // and older revisions go into .revs/<revision> below
                                                            // it. Example: with D1's highest revision 2, the row
                                                            // with revision 1 goes to
                                                            // <root>/<code>/<plant>/.revs/1. The row with
                                                            // revision 2 goes to <root>/<code>/<plant>, unless
                                                            // the created entity reports that it is not the head
                                                            // revision.
                                                            string destPath = Tools.SettingsProvider.Software.Ini.GetValue(Elvero.Constants.SoftwareIniValues.PROJECTS_PATH);

                                                            // The root folder structure is made to exist before
                                                            // the project and plant levels are combined onto it.
                                                            Tools.FileTools.DirectoryCreateStructure(destPath);

                                                            destPath = Tools.FileTools.PathsCombine(destPath, projectEntity.ProjectCode, false);
                                                            destPath = Tools.FileTools.PathsCombine(destPath, plantEntity.PlantCode, false);

                                                            if (docsRevisions[docName.ToString()] != Utils.BaseUtils.IntParse(revision.ToString()) || !documentEntity.isHeadRevision)
                                                            {
                                                                //old revision
                                                                destPath = Tools.FileTools.PathsCombine(destPath, ".revs", Utils.BaseUtils.IntParse(revision.ToString()).ToString(), false);
                                                            }

                                                            // Project.ini, when present, is copied into the same
                                                            // folder as the first document's file. The second
                                                            // document's block does not copy it.
                                                            string iniPath = Tools.FileTools.PathsCombine(_folder, "Project.ini", false);
                                                            if (Tools.FileTools.PathExists(iniPath))
                                                            {
                                                                Tools.FileTools.FileCopyToFolder(iniPath, destPath, true, false, false);
                                                            }

                                                            string sourcePath = _folder;
                                                            string tempFileName = "";
                                                            // The source name is rebuilt from the row: owner,
                                                            // project code, document name and revision joined by
                                                            // '-', followed by the extension of DocumentFile1
                                                            // from its last dot. Example: owner "u1", code "P1",
                                                            // document "D1", revision 2 and DocumentFile1
                                                            // "a.b.pdf" give "u1-P1-D1-2.pdf". A DocumentFile1
                                                            // without a dot means no file is looked for.
                                                            if (!String.IsNullOrWhiteSpace(documentFile_1.ToString()) && documentFile_1.ToString().LastIndexOf(".") >= 0)
                                                            {
                                                                tempFileName = owner.ToString() + "-" + folder_project_code + "-" + docName.ToString() + "-" + revision.ToString() + documentFile_1.ToString().Substring(documentFile_1.ToString().LastIndexOf("."));

                                                                sourcePath = Tools.FileTools.PathsCombine(sourcePath, tempFileName, false);
                                                                if (!Tools.FileTools.PathExists(sourcePath))
                                                                {
                                                                    // A missing source file is only logged as a warning;
                                                                    // the document entity stays in place without its
                                                                    // file.
                                                                    log("Unable to find file: " + sourcePath, DescriptionUpdatedEventArgs.Severity.Warning);
                                                                }
                                                                else
                                                                {
                                                                    log("converting: " + sourcePath, DescriptionUpdatedEventArgs.Severity.Warning);

                                                                    //creat offer converter and start conversion
                                                                    if (!isOffer)
                                                                    {
                                                                        log("not offer, just copy", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                                        // Drawings and sketches are copied under the target
                                                                        // name fileName into the chosen folder.
                                                                        Tools.FileTools.FileCopyToFile(sourcePath, Tools.FileTools.PathsCombine(destPath, fileName,false), true, false, false);

                                                                    }
                                                                    else
                                                                    {
                                                                        // Offer files are converted rather than copied.
                                                                        // Reporting 0% here comes after the 20% of the scan,
                                                                        // so a progress display moves back for each offer.
                                                                        Progress("Converting offer: " + sourcePath, 0);
                                                                        // The offer converter receives the source file, this
                                                                        // converter's connection string as passed to the
                                                                        // constructor, and the project, plant and document
                                                                        // the offer belongs to.
                                                                        OfferConverter converter = new OfferConverter(sourcePath, this._connectionString
                                                                            , false, projectEntity
                                                                            , plantEntity, documentEntity);
                                                                        if (converter != null)
                                                                        {
                                                                            // Relaying the nested converter's events through the
                                                                            // handlers at the end of the class makes its
                                                                            // messages and progress reach this converter's
                                                                            // subscribers.
                                                                            converter.DescriptionUpdated += new DescriptionUpdatedEventHandler(c_DescriptionUpdated);
                                                                            log("adding event1", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                                            converter.ProgressChanged += new ProgressChangeEventHandler(c_ProgressChanged);
                                                                            log("adding event2", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                                                                            // A false result is logged and makes ConvertAll
                                                                            // return false at the end, but the remaining rows
                                                                            // and documents are still converted.
                                                                            if (!converter.BeginConversion())
                                                                            {
                                                                                log("begin conversion false", DescriptionUpdatedEventArgs.Severity.Log);
                                                                                converterOk = false;
                                                                            }

                                                                        }
                                                                        else
                                                                        {
                                                                            log("converter is null!", DescriptionUpdatedEventArgs.Severity.Warning);
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                }

                                                // The second document of the row starts with a reset
                                                // suffix, and DocumentType2 is classified with the
                                                // same codes as the first. isOffer is reassigned in
                                                // every case, so the first document's type does not
                                                // carry over.
                                                docSuffix = "";
                                                switch (Utils.BaseUtils.IntParse(documentType2.ToString()))
                                                {
                                                    case 1:
                                                        docType = _provider.DocumentType.GetRowById(_provider.DocumentType.GetIdOfOfferType());
                                                        isOffer = true;
                                                        docSuffix = Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.Offer)[0];
                                                        break;
                                                    case 2:
                                                        docType = _provider.DocumentType.GetRowById(_provider.DocumentType.GetIdOfDrawingType());
                                                        docSuffix = Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.Drawing)[0];
                                                        isOffer = false;
                                                        break;
                                                    case 3:
                                                        docType = _provider.DocumentType.GetRowById(_provider.DocumentType.GetIdOfSketchType());
                                                        docSuffix = Documents.DocumentTools.ToExtension(Documents.DocumentTools.DocumentType.HandSketch)[0];
                                                        isOffer = false;
                                                        break;
                                                    default:
                                                        docType = null;
                                                        isOffer = false;
                                                        break;
                                                }

                                                if (docType != null)
                                                {

                                                    // A blank second title also falls back to the
                                                    // document name.
                                                    if (String.IsNullOrWhiteSpace(title2.ToString()))
                                                        title2 = docName.ToString();

                                                    string fileName = docName.ToString() + docSuffix;

                                                    // The second document is linked to the first one of
                                                    // the same row when that was created; otherwise its
                                                    // father is -1.
                                                    long docFatherId = documentEntity == null ? -1 : documentEntity.ID;

                                                    // The second document uses its own title,
                                                    // description, revision description and author. It
                                                    // shares the row's revision, deleted flag, template
                                                    // and first creation date, and its file name is
                                                    // built the same way from the second type's
                                                    // extension.
                                                    documentEntity = _provider.Projects.CreateNewDocumentForAPlant(projectEntity.ID, plantEntity.ID, userEntity == null ? -1 : userEntity.ID
                                                        , fileName, title2.ToString(), Utils.BaseUtils.IntParse(revision.ToString()), Utils.BaseUtils.BoolParse(deleted.ToString())
                                                    , dwgTemplate.ToString(), contactEntity == null ? -1 : contactEntity.ID, docType.ID, Utils.BaseUtils.DateTimeParse(creationDate1.ToString()), ""
                                                    , docFatherId, description2.ToString(), revisionDescription_2.ToString(), author2.ToString(), -1);


                                                    if (documentEntity != null)
                                                    {
                                                        //for head revisions, copy file
                                                        if (docsRevisions.ContainsKey(docName.ToString()))
                                                        {
                                                            // The destination rule is the same as for the first
                                                            // document: head revisions go in the plant folder,
                                                            // older ones under .revs/<revision>. Here the check
                                                            // uses the second entity's head-revision state.
                                                            string destPath = Tools.SettingsProvider.Software.Ini.GetValue(Elvero.Constants.SoftwareIniValues.PROJECTS_PATH);

                                                            Tools.FileTools.DirectoryCreateStructure(destPath);

                                                            destPath = Tools.FileTools.PathsCombine(destPath, projectEntity.ProjectCode, false);
                                                            destPath = Tools.FileTools.PathsCombine(destPath, plantEntity.PlantCode, false);

                                                            if (docsRevisions[docName.ToString()] != Utils.BaseUtils.IntParse(revision.ToString()) || !documentEntity.isHeadRevision)
                                                            {
                                                                //old revision
                                                                destPath = Tools.FileTools.PathsCombine(destPath, ".revs", Utils.BaseUtils.IntParse(revision.ToString()).ToString(), false);
                                                            }

                                                            string sourcePath = _folder;
                                                            string tempFileName = "";
                                                            // The source name is built as for the first
                                                            // document, but takes its extension from
                                                            // DocumentFile2. Example: DocumentFile2 "x.dwg" with
                                                            // the values above gives "u1-P1-D1-2.dwg".
                                                            if (!String.IsNullOrWhiteSpace(documentFile_2.ToString()) && documentFile_2.ToString().LastIndexOf(".") >= 0)
                                                            {
                                                                tempFileName = owner.ToString() + "-" + folder_project_code + "-" + docName.ToString() + "-" + revision.ToString() + documentFile_2.ToString().Substring(documentFile_2.ToString().LastIndexOf("."));

                                                                sourcePath = Tools.FileTools.PathsCombine(sourcePath, tempFileName, false);
                                                                if (!Tools.FileTools.PathExists(sourcePath))
                                                                {
                                                                    // As for the first document, a missing file only
                                                                    // produces a warning.
                                                                    log("Unable to find file: " + sourcePath, DescriptionUpdatedEventArgs.Severity.Warning);
                                                                }
                                                                else
                                                                {
                                                                    log("converting: " + sourcePath, DescriptionUpdatedEventArgs.Severity.Warning);

                                                                    //creat offer converter and start conversion
                                                                    if (!isOffer)
                                                                    {
                                                                        log("not offer, just copy", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                                        // The copy goes to destPath under the name derived
                                                                        // from the second document type.
                                                                        Tools.FileTools.FileCopyToFile(sourcePath, Tools.FileTools.PathsCombine(destPath, fileName,false), true, false, false);

                                                                    }
                                                                    else
                                                                    {
                                                                        // A second offer on the same row is converted
                                                                        // separately and again reports 0%.
                                                                        Progress("Converting offer: " + sourcePath, 0);
                                                                        OfferConverter converter = new OfferConverter(sourcePath, this._connectionString
                                                                            , false, projectEntity
                                                                            , plantEntity, documentEntity);
                                                                        if (converter != null)
                                                                        {
                                                                            log("adding event1", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                                            converter.DescriptionUpdated += new DescriptionUpdatedEventHandler(c_DescriptionUpdated);
                                                                            log("adding event2", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                                                                            converter.ProgressChanged += new ProgressChangeEventHandler(c_ProgressChanged);
                                                                            // A failed second offer also clears converterOk,
                                                                            // without stopping later rows.
                                                                            if (!converter.BeginConversion())
                                                                            {
                                                                                log("begin conversion false", DescriptionUpdatedEventArgs.Severity.Log);
                                                                                converterOk = false;
                                                                            }

                                                                        }
                                                                        else
                                                                        {
                                                                            log("converter is null!", DescriptionUpdatedEventArgs.Severity.Warning);
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                }

                                            }


                                        }
                                    }
                                }
                            }

                        }

                    }

                }

                // Each extra owner collected from tbl_Owners or the OWNERS section becomes an
                // owner of the project when its login resolves; unknown logins are skipped.
                // Exceptions here are not caught locally, so they reach the outer handler and make
                // the result false after the documents have already been created.
                for (int i = 0; i < users.Count; i++)
                {
                    userEntity = _provider.Users.GetRowByLoginName(users[i]);

                    if (userEntity != null)
                    {
                        _provider.UserOwnage.CreateNew(projectEntity.ID, userEntity.ID, Databases.Constants.FieldConstrains.UsersOwnageItemType.Project);
                    }
                }

                // Reporting 100% happens only on the path that reaches the end without an
                // exception.
                Progress("converted", 100);
                // true unless an offer conversion reported failure. Skipped rows, missing files
                // and a skipped document scan do not affect it.
                return converterOk;
            }
            catch (Exception ex)
            {
                // The message and stack trace are joined without a separator and sent at Log
                // severity. Subscribers get the only record of the failure, since the method
                // itself just returns false.
                this.log(ex.Message + ex.StackTrace, DescriptionUpdatedEventArgs.Severity.Log);
                return false;
            }
        }

        private void c_ProgressChanged(object sender, ProgressChangeEventArgs e)
        {
            // Relays a nested converter's progress. Because it goes through Progress, each step is
            // also echoed as a LowLevelLog message to DescriptionUpdated subscribers.
            Progress(e.Description, e.Percentage);
        }

        private void c_DescriptionUpdated(object sender, DescriptionUpdatedEventArgs e)
        {
            // Relays a nested converter's message with its original severity to this converter's
            // subscribers; without a subscriber it is dropped.
            log(e.Description, e.SeverityLevel);
        }
    }
}
