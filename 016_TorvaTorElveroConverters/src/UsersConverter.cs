/*
 * Reads every row of a Users table from a database file through OLE DB and copies each named user
 * into the provider's contacts and users stores. ConvertAll drives the whole path: it checks the
 * file, opens the connection, reads ID, PWD and Privileges for each row, maps the privileges text
 * to a numeric level, then creates a contact and a user only where no existing record matches the
 * ID. Progress and log raise the ProgressChanged and DescriptionUpdated events, and Progress also
 * forwards its message to the log at low-level severity. The connection string given to the
 * constructor needs a "?" where the file path goes.
 */
namespace TorvaTor.Elvero.Converters
{
    using System;
    using System.Linq;

    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using TorvaTor.Tools;


    public class UsersConverter
    {
        private string _originalDbFilePath;
        private string _connectionString;
        private TorvaTor.Databases.Provider.DataBaseProvider _provider;

        public event ProgressChangeEventHandler ProgressChanged;
        public event DescriptionUpdatedEventHandler DescriptionUpdated;


    

        #region StaticStuff

        public UsersConverter(TorvaTor.Databases.Provider.DataBaseProvider dbProvider, string uamdbCompleteFilePath, string connectionString)
        {

            this._provider = dbProvider;
            // The Jet password option is appended with no separator, so the given string is
            // expected to end with a semicolon.
            this._connectionString = connectionString + "Jet OLEDB:Database Password=<uamdb-password>;";
            this._originalDbFilePath = uamdbCompleteFilePath;

        }


        #endregion



        #region Event Invokers
        /// <summary>
        /// Raises DescriptionUpdated only when a handler is attached; with no subscribers the
        /// message is dropped.
        /// </summary>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            if (this.DescriptionUpdated != null)
            {
                this.DescriptionUpdated(this, new DescriptionUpdatedEventArgs(msg, sev));
            }
        }

        private void Progress(string msg, int percentage)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, new ProgressChangeEventArgs(percentage, msg));
            }
            this.log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        #endregion


        /// <summary>
        /// Perform Conversion - The all in one whopper
        /// </summary>
        #region Main Methods
        public bool ConvertAll()
        {
          
            // A missing file is reported as an Error event and returns false before any connection
            // is attempted.
            if (!File.Exists(this._originalDbFilePath))
            {
                this.log("Unable to locate UAMDB file! Path '" + this._originalDbFilePath + "' is invalid", DescriptionUpdatedEventArgs.Severity.Error);
                return false;
            }
            // Every "?" in the stored connection string is replaced with the file path at call
            // time, so the stored string itself keeps the placeholder.
            using (OleDbConnection oleCon = new OleDbConnection(this._connectionString.Replace("?", this._originalDbFilePath)))
            {
                oleCon.Open();
                if (oleCon.State != ConnectionState.Open)
                {
                    this.log("Cannot open connection to file '" + this._originalDbFilePath + "'", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }

                #region Users Reader
                using (OleDbCommand cmd = new OleDbCommand("SELECT * FROM Users", oleCon))
                {
                    using (OleDbDataReader myReader = cmd.ExecuteReader())
                    {

                        // Progress goes to 20 once the reader is open and to 100 only after the
                        // last row, with no per-row updates in between.
                        this.Progress("ready to convert, begin iteration", 20);
                        while (myReader.Read())
                        {
                            
                            // Obtain Users into attributes
                            #region Obtain Users From Database

                            object id;
                            // A column missing from the table makes the indexer throw; the catch
                            // substitutes an empty string so the row is still handled.
                            try
                            {
                                id = myReader["ID"];
                            }
                            catch (Exception)
                            {
                                id = "";
                            }

                            object pw;
                            try
                            {
                                pw = myReader["PWD"];
                            }
                            catch (Exception)
                            {
                                pw = "";
                            }

                            object privs;
                            try
                            {
                                privs = myReader["Privileges"];
                            }
                            catch (Exception)
                            {
                                privs = "";
                            }

                            // Null and DBNull are folded to an empty string so the later ToString
                            // calls yield empty text.
                            if ((id == null) || (id == DBNull.Value)) id = "";
                            if ((pw == null) || (pw == DBNull.Value)) pw = "";
                            if ((privs == null) || (privs == DBNull.Value)) privs = "";
                            #endregion

                            // Rows whose ID is empty or whitespace, including rows where the ID
                            // column was missing, are skipped entirely.
                            if (!string.IsNullOrWhiteSpace(id.ToString()))
                            {
                                // "admin" is tested first, so "SuperAdmin" lowered to "superadmin"
                                // gives 10, "SuperUser" gives 5, and empty or any other text gives
                                // 1.
                                int newLevel = privs.ToString().ToLower().Contains("admin") ? 10 : (privs.ToString().ToLower().Contains("super") ? 5 : 1);

                                // determine if they didnt exist already in the contacts table...
                                Databases.Provider.Com.Entities.ComContactsEntity newContact = this._provider.Contacts.GetEntityByName(id.ToString());
                                // The contact is looked up by the ID text and reused if found, so
                                // rerunning the conversion does not add duplicate contacts.
                                if (newContact == null)
                                {
                                    newContact = this._provider.Contacts.CreateNew(id.ToString(), string.Empty, string.Empty, string.Empty, 0);
                                }


                                // now, check to see if they exist as a user already
                                if (this._provider.Users.GetRowByLoginName(id.ToString()) == null)
                                {
                                    // The user is linked to the contact's ID whether that contact
                                    // was found or just created; an existing login name is left as
                                    // it is, keeping its password and level.
                                    this._provider.Users.CreateNew(id.ToString(), pw.ToString(), newContact.ID, true, newLevel );
                                }
                            }

                        }
                        this.Progress("conversion complete", 100);
                    }
                }
                #endregion

            }

            // True only means the reader finished; it does not report how many rows produced new
            // users.
            return true;
        }


        #endregion

    }

    /// <summary>
    /// Signature for DescriptionUpdated handlers, which receive the converter as sender.
    /// </summary>
    public delegate void DescriptionUpdatedEventHandler(object sender, DescriptionUpdatedEventArgs e);

}
