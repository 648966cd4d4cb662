/*
 * Copies currency rows from an OLE DB source file into the provider's currency store, then marks
 * one currency as default with a change value of 1.0. The constructor only stores its inputs.
 * ConvertAll does all the work on one open connection: it counts rows to scale progress, creates a
 * currency per readable row, then runs a second query over rows flagged Default to pick the
 * default. Messages and progress go out through two events, raised only when a handler is
 * attached, and every failure ends in a false return rather than a thrown exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Collections.ObjectModel;

using TorvaTor.Database.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Documents.Parser;
using TorvaTor.Tools;
using TorvaTor.Utils;


namespace TorvaTor.Elvero.Converters
{
    public class CurrenciesConverter
    {
        private string _originalDbFilePath;
        /// <summary>
        /// Template for the OLE DB connection; each "?" in it is replaced by the source file path
        /// when ConvertAll opens the connection.
        /// </summary>
        private string _connectionString;


        private DataBaseProvider _provider;

        public CurrenciesConverter(DataBaseProvider dbProvider, string currenciesDBCompleteFilePath, string connectionString)
        {
            _provider = dbProvider;
            _connectionString = connectionString;
            _originalDbFilePath = currenciesDBCompleteFilePath;
        }

        public event ProgressChangeEventHandler ProgressChanged;
        public event DescriptionUpdatedEventHandler DescriptionUpdated;
        /// <summary>
        /// Raises DescriptionUpdated only when a handler is subscribed; with no subscriber the
        /// message is simply dropped.
        /// </summary>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            if (DescriptionUpdated != null)
                DescriptionUpdated.Invoke(this, new DescriptionUpdatedEventArgs(msg, sev));
        }

        /// <summary>
        /// Sends the same text both as a progress event and as a LowLevelLog message, so each
        /// created currency appears in both streams.
        /// </summary>
        private void Progress(string msg, int percentage)
        {
            if (ProgressChanged != null)
                ProgressChanged.Invoke(this, new ProgressChangeEventArgs(percentage, msg));
            log(msg, DescriptionUpdatedEventArgs.Severity.LowLevelLog);
        }

        /// <summary>
        /// Converts the currencies
        /// </summary>
        public bool ConvertAll()
        {
            try
            {
                // Checking the path first gives a readable error and a false return instead of an
                // exception from the OLE DB provider.
                if (!File.Exists(_originalDbFilePath))
                {
                    log("Unable to locate currencies file! Path '" + _originalDbFilePath + "' is invalid", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }
                // String.Replace swaps every "?" in the template, so the template should contain
                // the placeholder only where the path belongs.
                using (OleDbConnection conn = new OleDbConnection(_connectionString.Replace("?", _originalDbFilePath)))
                {
                    conn.Open();
                    if (conn.State != ConnectionState.Open)
                    {
                        log("Cannot open connection to file '" + _originalDbFilePath + "'", DescriptionUpdatedEventArgs.Severity.Error);
                        return false;
                    }
                    log("Starting conversion of currencies", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                    int numberOfEntries;
                    // The count only scales the progress percentage; if the scalar comes back
                    // null, 100 is assumed as the total.
                    using (OleDbCommand countCommand = new System.Data.OleDb.OleDbCommand("SELECT Count(*) AS Espr1 FROM tbl_Currencies", conn))
                    {
                        object cnt = countCommand.ExecuteScalar();
                        if (cnt != null)
                            numberOfEntries = BaseUtils.IntParse(cnt.ToString());
                        else
                            numberOfEntries = 100;
                    }
                    log("number of entries found: " + numberOfEntries.ToString(), DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                    using (OleDbCommand command = new System.Data.OleDb.OleDbCommand("SELECT * FROM tbl_Currencies", conn))
                    {
                        using (OleDbDataReader dr = command.ExecuteReader())
                        {
                            int iterNum = 0;
                            while (dr.Read())
                            {
                                // Stays null when the row lacks a code or name or when CreateNew
                                // returns nothing, which selects the failure message below.
                                ComCurrenciesEntity currentCurrency = null;
                                object code = dr["CodCurrency"];
                                object name = dr["Currency"];
                                object value = dr["ChangeValue"];

                                // Rows with a missing code or name are skipped; a missing
                                // ChangeValue is taken as 1.0 rather than rejecting the row.
                                if (code != null && name != null && code != DBNull.Value && name != DBNull.Value)
                                {
                                    currentCurrency = _provider.Currencies.CreateNew(code.ToString(), name.ToString(), value == null || value==DBNull.Value ? 1.0 : BaseUtils.DoubleParse(value.ToString()));
                                }
                                // Blanks replace null or DBNull here only so the failure message
                                // can call ToString on both values.
                                if (code == null || code == DBNull.Value)
                                    code = "";
                                if (name == null || name == DBNull.Value)
                                    name = "";

                                iterNum++;
                                // Percentage uses integer division, e.g. the 7th of 20 rows gives
                                // 7 * 100 / 20 = 35; a zero count reports 100 instead of dividing
                                // by zero.
                                if (currentCurrency == null)
                                    log("Unable to create new currency '" + code.ToString() + ", " + name.ToString(), DescriptionUpdatedEventArgs.Severity.Log);
                                else
                                    Progress("Currency with ID: " + currentCurrency.ID.ToString() + " created: '" + currentCurrency.CodeCurrency + ", " + currentCurrency.CurrencyDescription,
                                           numberOfEntries > 0 ? iterNum * 100 / numberOfEntries : 100);
                            }

                        }
                    }
                    // Now define default currency!
                    using (OleDbCommand comm = new OleDbCommand("SELECT * FROM tbl_Currencies Where [Default] <> 0", conn))
                    {
                        // The default is chosen by a fallback chain: a Default-flagged source row
                        // with rate 1.0, then any stored currency at 1.0, then the provider's own
                        // default.
                        using (OleDbDataReader sdr = comm.ExecuteReader())
                        {
                            ComCurrenciesEntity newCurrency = null;
                            if (sdr.HasRows)
                            {
                                while (sdr.Read())
                                {
                                    // A flagged row counts only if its ChangeValue parses to
                                    // exactly 1.0 and it has a code; the code is looked up among
                                    // currencies created in the first pass, and the first match
                                    // ends the loop.
                                    if (sdr["ChangeValue"] != null && sdr["ChangeValue"] != DBNull.Value &&
                                        BaseUtils.DoubleParse(sdr["ChangeValue"].ToString()) == 1.0
                                        && sdr["CodCurrency"] != null && sdr["CodCurrency"] != DBNull.Value)
                                    {
                                        newCurrency = _provider.Currencies.GetCurrencyByCode(sdr["CodCurrency"].ToString());
                                        if (newCurrency != null)
                                            break;
                                    }

                                }
                            }
                            if (newCurrency == null)
                            {
                                // Second fallback walks the provider's collection in its returned
                                // order and takes the first currency whose rate is exactly 1.0.
                                Collection<ComCurrenciesEntity> currencies = _provider.Currencies.GetAllCurrencies();
                                for (int i = 0; i < currencies.Count; i++)
                                {
                                    if (currencies[i].ChangeValue == 1.0)
                                    {
                                        newCurrency = currencies[i];
                                        break;
                                    }
                                }
                            }
                            if (newCurrency == null)
                            {
                                // Last fallback; this currency may have a rate other than 1.0,
                                // which is overwritten below.
                                newCurrency = _provider.Currencies.GetDefaultCurrency();
                            }
                            if (newCurrency == null)
                            {
                                log("Unable to find a default currency! Possibily empty DataBase!", DescriptionUpdatedEventArgs.Severity.Warning);
                            }
                            else
                            {
                                log("Setted " + newCurrency.CodeCurrency + " as default currency in DB", DescriptionUpdatedEventArgs.Severity.Log);
                                // The chosen currency is flagged default and forced to a rate of
                                // 1.0 before saving, so the default always ends up at 1.0.
                                newCurrency.ISDefault = true;
                                newCurrency.ChangeValue = 1.0;
                                newCurrency.Save();
                            }

                        }
                    }

                    // Raised directly rather than through Progress, so this final 100 percent step
                    // produces no LowLevelLog message.
                    if (ProgressChanged != null)
                        ProgressChanged.Invoke(this, new ProgressChangeEventArgs(100, "Currencies converted."));

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, from opening the connection, reading columns or parsing values,
                // is reported as a Warning with its message and turns into a false return.
                if (DescriptionUpdated != null)
                    DescriptionUpdated.Invoke(this, new DescriptionUpdatedEventArgs("Exception occurred while converting currencies: '" + ex.Message + "'", DescriptionUpdatedEventArgs.Severity.Warning));

                return false;
            }
        }

    }
}
