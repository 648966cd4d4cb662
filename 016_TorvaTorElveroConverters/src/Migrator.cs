using TorvaTor.Databases.Provider;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using System;
using System.IO;

using TorvaTor.Utils;

namespace TorvaTor.Elvero.Converters
{
    /// <summary>
    /// It converts the MC &lt;1.0 .mdb databases to the new MC databases
    /// including users, user languages, currencies, customers, brands, dictionary and projects.
    /// It reads the source paths from the Elvero.ini file and the folder that holds it.
    /// </summary>
    public class Migrator
    {
        #region members

        private ConfigFileProvider cfp;
        private string _connectionString;
        private string _iniFolder;
        private int _forward;

        private DataBaseProvider _provider;
        #endregion

        #region events

        /// <summary>
        /// The event for OverallProgressChanged
        /// </summary>
        public event ProgressChangeEventHandler OverallProgressChanged;

        /// <summary>
        /// The event for DetailedProgressChanged
        /// </summary>
        public event ProgressChangeEventHandler DetailedProgressChanged;

        /// <summary>
        /// The event for DescriptionUpdated
        /// </summary>
        public event DescriptionUpdatedEventHandler DescriptionUpdated;

        /// <summary>
        /// The event for PhaseChanged
        /// </summary>
        public event DescriptionUpdatedEventHandler PhaseChanged;

        #endregion

        #region constructors
        /// <summary>
        /// Constructor with initial path supplied
        /// </summary>
        /// <param name="dbProvider">The selected dataBaseProvider</param>
        /// <param name="masterChefIniFilePath">The Path of the Elvero.ini file</param>

        public Migrator(DataBaseProvider dbProvider, string masterChefIniFilePath)
        {
            _provider = dbProvider;

            // The ini file is read with the system default ANSI code page, which matters for any
            // non-ASCII paths in it.
            cfp = new ConfigFileProvider(masterChefIniFilePath, System.Text.Encoding.Default, false);
            _forward = -1;
            _iniFolder = Path.GetDirectoryName(masterChefIniFilePath);
            // A 64-bit process always uses the fixed ACE 12.0 provider string and ignores
            // DBConnectionString from the ini file. Only a 32-bit process reads that setting,
            // falling back to the Jet 4.0 string.
            if (Environment.Is64BitProcess) _connectionString = "Provider=Microsoft Office 12.0 Access Database Engine OLE DB Provider;Data Source=?;Mode=ReadWrite|Share Deny None;Persist Security Info=False;";
            else _connectionString = cfp.GetValue("SETTINGS", "DBConnectionString", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=?;Mode=ReadWrite|Share Deny None;Persist Security Info=False;");

        }
        #endregion

        /// <summary>
        /// Does the real work of logging
        /// </summary>
        /// <param name="msg">The message to be logged</param>
        /// <param name="sev">Severity</param>
        private void log(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            this.DescriptionUpdated?.Invoke(this, new DescriptionUpdatedEventArgs(msg, sev));
        }

        /// <summary>
        /// Does the real work of phasing
        /// </summary>
        /// <param name="msg">The phase message to be logged</param>
        /// <param name="sev">Severity</param>
        private void phase(string msg, DescriptionUpdatedEventArgs.Severity sev)
        {
            this.PhaseChanged?.Invoke(this, new DescriptionUpdatedEventArgs(msg, sev));
        }

        /// <summary>
        /// Does the real work of sending progress events for the detailed progress
        /// </summary>
        /// <param name="msg">Message of the progress event</param>
        /// <param name="percentage">Percentage of the progress event</param>
        private void Detailed(string msg, int percentage)
        {
            DetailedProgressChanged?.Invoke(this, new ProgressChangeEventArgs(percentage, msg));
        }

        /// <summary>
        /// Does the real work of sending progress events for the overall progress
        /// </summary>
        /// <param name="msg">Message of the progress event</param>
        /// <param name="percentage">Percentage of the progress event</param>
        private void Overall(string msg, int percentage)
        {
            OverallProgressChanged?.Invoke(this, new ProgressChangeEventArgs(percentage, msg));
        }

        /// <summary>
        /// Converts all the databases in the Elvero folder belonging to a MC version lower or equal to 100.
        /// Use this when you want to convert also the mscBrand
        /// </summary>
        /// <param name="convertAlsoMSCLibraries">Boolean to define if it have to convert also MSC library</param>
        /// <param name="convertAlsoProducts">Optional Boolean to define if it have to convert also Products</param>
        /// <returns>True if successfull</returns>
        public bool MigrateAll(bool convertAlsoMSCLibraries, bool convertAlsoProducts = true)
        {
            // Every data phase is enabled here, and only the supplier options are passed through.
            return MigrateAll(true, true, true, true, true, true, true, convertAlsoMSCLibraries, convertAlsoProducts);
        }

        /// <summary>
        /// Converts all the databases in the master chef folder belonging to a MC version lower or equal to 100.
        /// </summary>
        /// <param name="currencies">Boolean to define if it have to convert also currencies</param>      
        /// <param name="users">Boolean to define if it have to convert also users</param>
        /// <param name="languages">Boolean to define if it have to convert also language Files</param>
        /// <param name="customers">Boolean to define if it have to convert also customers</param>
        /// <param name="brands">Boolean to define if it have to convert also brands</param>
        /// <param name="dictionary">Boolean to define if it have to convert also dictionary</param>
        /// <param name="projects">Boolean to define if it have to convert also Projects</param>
        /// <param name="convertAlsoMSCLibraries">Boolean to define if it have to convert also MSC library</param>
        /// <param name="convertAlsoProducts">Optional Boolean to define if it have to convert also Products</param>
        /// <returns>True if successful</returns>
        public bool MigrateAll(bool currencies, bool users, bool languages, bool customers, bool brands, bool dictionary, bool projects, bool convertAlsoMSCLibraries, bool convertAlsoProducts = true)
        {
            // This check happens before any event is raised, so no phase starts against a provider
            // that cannot connect.
            if (!_provider.CanConnect)
            {
                throw new InvalidOperationException("Provider is not connected! Cannot proceed");
            }

            // Progress forwarding is reset in case an earlier run was left with it set.
            _forward = -1;
            Overall("Starting conversion...", 0);
            Detailed("Starting conversion...", 0);
            phase("Starting conversion...", DescriptionUpdatedEventArgs.Severity.Log);
            log("Starting conversion...", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
            // The phases are combined with &=, so one failure makes the whole result false while
            // the later phases still run. A skipped phase counts as success. A phase whose source
            // file is missing returns false.
            var dataConversionReport = true;

            // The run order is currencies, languages, users, customers, brands, dictionary,
            // projects. The "Phase n of 7" labels raised by each method do not follow this order.
            if (currencies) dataConversionReport &= migrateCurrencies();
            if (languages) dataConversionReport &= migrateUserLanguages();
            if (users) dataConversionReport &= migrateUsers();
            if (customers) dataConversionReport &= migrateCustomers();
            if (brands) dataConversionReport &= migrateBrands(convertAlsoMSCLibraries, convertAlsoProducts);
            if (dictionary) dataConversionReport &= migrateDictionary();
            if (projects) dataConversionReport &= migrateProjects();

            return dataConversionReport;
        }     

        /// <summary>
        /// It converts the users from the UAMDB database.
        /// </summary>
        /// <returns>true if successful</returns>
        public bool migrateUsers()
        {
            log("Beginning users convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 1 of 7: Users Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            string uamdb_src_path = FileTools.PathsCombine(_iniFolder, "UAMDB.mdb");

            if (!FileTools.PathExists(uamdb_src_path))
            {
                log("UAMDB not found, no user conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                // A missing UAMDB.mdb next to the ini file counts as a failure, not as a skipped
                // phase.
                return false;
            }

            UsersConverter uamdb = new UsersConverter(_provider, uamdb_src_path, _connectionString);

            Overall("UAM found, converting...", 10);

            uamdb.ProgressChanged += conv_ProgressChanged;
            uamdb.DescriptionUpdated += conv_DescriptionUpdated;

            bool success = uamdb.ConvertAll();
            if (success)
            {
                Overall("Users converted successfully", 100);
                return success;
            }

            Overall("Error during user conversion", 100);
            return success;
        }

        /// <summary>
        /// It converts the user languages from the Profile database.
        /// </summary>
        /// <returns>true if successful</returns>
        public bool migrateUserLanguages()
        {
            log("Beginning user-languages convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 3 of 7: User Languages Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            string profile_db_filepath = FileTools.PathsCombine(_iniFolder, "Profile.mdb");

            if (!FileTools.PathExists(profile_db_filepath))
            {
                log($"Profile not found, no user language conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                // A missing Profile.mdb counts as a failure, not as a skipped phase.
                return false;
            }

            LanguagesConverter languagesConverter = new LanguagesConverter(_provider, profile_db_filepath, _connectionString);

            Overall("Profile found, converting...", 10);

            languagesConverter.ProgressChanged += conv_ProgressChanged;
            languagesConverter.DescriptionUpdated += conv_DescriptionUpdated;

            bool success = languagesConverter.ConvertAll();
            if (success)
            {
                Overall("User languages converted successfully", 100);
                return success;
            }

            Overall("Error during user languages conversion", 100);
            return success;
        }

        /// <summary>
        /// Converts the customers
        /// </summary>
        /// <returns>true if successful</returns>
        public bool migrateCustomers()
        {
            log("Beginning Customers convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 5 of 7: Customers Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            // DBCustomersFolder names a folder, and Customers.mdb is appended to it. When the key
            // is absent, the PdmDB folder beside the ini file is used.
            string masterChef_customersDb_src_path = cfp.GetValue("PATHS", "DBCustomersFolder", FileTools.PathsCombine(_iniFolder, "PdmDB"));
            masterChef_customersDb_src_path = FileTools.PathsCombine(masterChef_customersDb_src_path, "Customers.mdb");

            if (!FileTools.PathExists(masterChef_customersDb_src_path))
            {
                log("Customers DB not found, no customer conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            CustomersConverter mcc = new CustomersConverter(_provider, masterChef_customersDb_src_path, _connectionString);

            Overall("Customers DB found, converting...", 10);
            // This turns on the forwarding of customer-converter progress to the overall bar,
            // starting from the 10% just reported. It must be reset to -1 after ConvertAll, or
            // later phases would move the overall bar too.
            _forward = 10;

            mcc.ProgressChanged += conv_ProgressChanged;
            mcc.DescriptionUpdated += conv_DescriptionUpdated;

            bool success = mcc.ConvertAll();
            if (success)
            {
                Overall("Customers converted successfully", 100);
            }
            else
            {
                Overall("Error during customers conversion", 100);
            }
            // Forwarding is reset on both the success and failure paths. If ConvertAll throws,
            // this line is not reached and _forward keeps 10 until the next MigrateAll resets it.
            _forward = -1;
            return success;
        }

        /// <summary>
        /// It converts the currencies from the Currencies database.
        /// </summary>
        /// <returns>true if successful</returns>
        public bool migrateCurrencies()
        {
            log("Beginning currencies convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 2 of 7: Currencies Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            // Currencies.mdb lives in DBFolder, the same key projects use for Projects.mdb, and
            // falls back to PdmDB beside the ini file.
            string masterChef_currenciesDb_src_path = cfp.GetValue("PATHS", "DBFolder", FileTools.PathsCombine(_iniFolder, "PdmDB"));
            masterChef_currenciesDb_src_path = FileTools.PathsCombine(masterChef_currenciesDb_src_path, "Currencies.mdb");

            if (!FileTools.PathExists(masterChef_currenciesDb_src_path))
            {
                log("Currencies DB not found, no currencies conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            CurrenciesConverter mcc = new CurrenciesConverter(_provider, masterChef_currenciesDb_src_path, _connectionString);

            Overall("Currencies DB found, converting...", 10);

            mcc.ProgressChanged += conv_ProgressChanged;
            mcc.DescriptionUpdated += conv_DescriptionUpdated;

            bool success = mcc.ConvertAll();
            if (success)
            {
                Overall("Currencies converted successfully", 100);
                return success;
            }

            Overall("Error during currencies conversion", 100);
            return success;
        }

        /// <summary>
        /// Migrate Dictionaries
        /// </summary>
        /// <returns>true if successful</returns>
        public bool migrateDictionary()
        {
            log("Beginning Dictionary convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 4 of 7: Dictionary Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            // Unlike the other keys, UserProfileSettings holds the full file path, so no file name
            // is appended.
            string masterChef_dictionaryDb_src_path = cfp.GetValue("PATHS", "UserProfileSettings", FileTools.PathsCombine(_iniFolder, "PdmDB", "UserProfiles.mdb"));

            if (!FileTools.PathExists(masterChef_dictionaryDb_src_path))
            {
                log("Dictionary DB not found, no Dictionary conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            DictionaryConverter dictionaryConverter = new DictionaryConverter(_provider, masterChef_dictionaryDb_src_path, _connectionString);

            Overall("Dictionary DB found, converting...", 10);
            // This does the same as the customers phase: from here on, dictionary-converter
            // progress is scaled into 10–100 of the overall bar.
            _forward = 10;

            dictionaryConverter.ProgressChanged += conv_ProgressChanged;
            dictionaryConverter.DescriptionUpdated += conv_DescriptionUpdated;

            bool success = dictionaryConverter.ConvertAll();
            if (success)
            {
                Overall("Dictionary converted successfully", 100);
            }
            else
            {
                Overall("Error during Dictionary conversion", 100);
            }
            _forward = -1;
            return success;
        }

        /// <summary>
        /// This function converts the suppliers to Brands
        /// </summary>
        /// <param name="alsoMSCbrand">Boolean true if you want to convert also the MSC</param>
        /// <param name="alsoProducts">Boolean true if you want to convert also the Products</param>
        /// <returns>True if successful</returns>
        public bool migrateBrands(bool alsoMSCbrand, bool alsoProducts)
        {
            bool success = true;
            log("Beginning Brands convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 6 of 7: Brands Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            // DBSuppliersFolder names a folder, and the file suppliers.mc is appended to it. The
            // file is opened through the same OLE DB template as the .mdb sources.
            string suppliers_db_path = cfp.GetValue("PATHS", "DBSuppliersFolder", FileTools.PathsCombine(_iniFolder, "Brands\\DB"));
            suppliers_db_path = FileTools.PathsCombine(suppliers_db_path, "suppliers.mc");

            string pictures_path = cfp.GetValue("PATHS", "PicturesFolder", FileTools.PathsCombine(_iniFolder, "Brands"));

            // The image library path comes from the software settings rather than from the ini
            // file read by this class.
            string image_library_path = SettingsProvider.Software.Ini.GetValue(SoftwareIniValues.IMAGE_LIBRARY_PATH);

            if (!FileTools.PathExists(suppliers_db_path))
            {
                log("Suppliers DB not found, no brands conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            Overall("Suppliers DB found, converting...", 0);

            SuppliersMigration sdc = new SuppliersMigration(_provider, suppliers_db_path, pictures_path, image_library_path, _connectionString);

            sdc.ProgressChanged += conv_ProgressChanged;
            sdc.DescriptionUpdated += conv_DescriptionUpdated;

            string supplierCode = "";

            // The connection string holds "?" as the placeholder for the data source, and each
            // converter receives the same template. The supplier file is opened here only to count
            // and list codes.
            using (var conn = new System.Data.OleDb.OleDbConnection(_connectionString.Replace("?", suppliers_db_path)))
            {
                conn.Open();

                if (conn.State != System.Data.ConnectionState.Open)
                {
                    log($"Cannot open connection to file '{suppliers_db_path}'", DescriptionUpdatedEventArgs.Severity.Error);
                    return false;
                }

                int supplierCount;

                // The count query narrows to SupplierCode LIKE 'U%' when alsoMSCbrand is false,
                // but the row query below does not. Every code is passed to Convert together with
                // the alsoMSCbrand flag.
                using (System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand(alsoMSCbrand ? "SELECT Count(*) AS Espr1 FROM tbl_Suppliers" : "SELECT Count(*) AS Espr1 FROM tbl_Suppliers WHERE [SupplierCode] LIKE 'U%'", conn))
                {
                    var s = command.ExecuteScalar();

                    if (s != null)
                    {
                        supplierCount = BaseUtils.IntParse(s.ToString());
                    }
                    else
                    {
                        // A null scalar leaves the real count unknown, so a large divisor keeps
                        // the percentage small and avoids division by zero.
                        supplierCount = 10000;
                    }
                }

                log($"number of entries found: {supplierCount}", DescriptionUpdatedEventArgs.Severity.LowLevelLog);

                // A count of zero or less ends the phase as a success with nothing converted. It
                // also guards the divisor used in the loop below.
                if (supplierCount <= 0)
                {
                    log($"exiting", DescriptionUpdatedEventArgs.Severity.LowLevelLog);
                    return true;
                }

                using (System.Data.OleDb.OleDbCommand command = new System.Data.OleDb.OleDbCommand("SELECT [SupplierCode] FROM tbl_Suppliers Order BY SupplierCode", conn))
                {

                    using (System.Data.OleDb.OleDbDataReader rdr = command.ExecuteReader())
                    {
                        int cnt = 0;
                        while (rdr.Read())
                        {
                            try
                            {
                                // A code that cannot be read becomes an empty string and is still
                                // passed to Convert, so the loop never stops early on one bad row.
                                supplierCode = rdr["SupplierCode"].ToString();
                            }
                            catch (Exception)
                            {
                                supplierCode = "";
                            }

                            // The loop walks every supplier row, but supplierCount may count only
                            // the 'U' codes. When more rows than the count are read, cnt * 100 /
                            // supplierCount goes above 100, and "% 100" wraps it back into 0–99.
                            // For example, 150 rows against a count of 100 gives 120 at cnt 120,
                            // shown as 20.
                            Overall($"Converting supplier: {supplierCode}", (cnt * 100 / supplierCount) % 100);

                            if (sdc.Convert(supplierCode, alsoMSCbrand, alsoProducts, true))
                            {
                                Overall($"Supplier: {supplierCode} converted successfully", (cnt * 100 / supplierCount) % 100);
                            }
                            else
                            {
                                Overall($"Error during supplier {supplierCode} conversion", (cnt * 100 / supplierCount) % 100);
                                // A failed supplier marks the phase as failed, but the remaining
                                // suppliers are still converted.
                                success = false;
                            }
                            cnt++;
                        }
                        Overall("Supplier conversion finished", 100);
                        return success;
                    }
                }




            }
        }

        /// <summary>
        /// Converts the projects found in the projects folder
        /// </summary>
        /// <returns>True if was successful</returns>
        public bool migrateProjects()
        {
            log("Beginning Projects convertion...", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
            phase("Phase 7 of 7: Projects Conversion", DescriptionUpdatedEventArgs.Severity.UsefulMessage);

            string projects_folder_path = cfp.GetValue("PATHS", "DBProjectsFolder", "");
            string global_folder_path = cfp.GetValue("PATHS", "DBFolder", "");

            // Projects have no default folders, so both keys must be set in the ini file or the
            // phase reports failure.
            if (string.IsNullOrWhiteSpace(projects_folder_path) || string.IsNullOrWhiteSpace(global_folder_path))
            {
                log("Projects DB or Project folder not found, no Project conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            global_folder_path = FileTools.PathsCombine(global_folder_path, "Projects.mdb");

            // Each subfolder of the projects folder is treated as one project.
            // Directory.GetDirectories throws if the folder does not exist, and it returns an
            // empty array rather than null when there are no subfolders.
            if (!Directory.Exists(projects_folder_path))
            {
                log($"Projects folder not found: {projects_folder_path}, no Project conversion", DescriptionUpdatedEventArgs.Severity.Warning);
                return false;
            }

            string[] folders = Directory.GetDirectories(projects_folder_path);

            if (folders == null)
            {
                log($"No Projects found in directory: {projects_folder_path}", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
                return true;
            }

            bool success = true;

            for (int x = 0; x < folders.Length; x++)
            {

                // The project name shown is the folder path with the projects folder prefix
                // removed, compared case-insensitively by lowering both sides, so the name appears
                // in lower case.
                Overall($"Converting project: {folders[x].ToLower().Replace(projects_folder_path.ToLower(), "")}", x * 100 / folders.Length % 100);

                // Every project writes into the same Projects.mdb, which lives under DBFolder.
                ProjectsConverter projConv = new ProjectsConverter(_provider, folders[x], global_folder_path, _connectionString);

                projConv.ProgressChanged += conv_ProgressChanged;
                projConv.DescriptionUpdated += conv_DescriptionUpdated;
                if (projConv.ConvertAll())
                {
                    log($"Project {folders[x].ToLower().Replace(projects_folder_path.ToLower(), "")} converted", DescriptionUpdatedEventArgs.Severity.UsefulMessage);
                }
                else
                {
                    log($"Project {folders[x].ToLower().Replace(projects_folder_path.ToLower(), "")} haven't been converted successfully", DescriptionUpdatedEventArgs.Severity.Error);
                    // A failed project marks the phase as failed, but the remaining projects are
                    // still converted.
                    success = false;
                }

            }

            // Unlike the other phases, this one ends with an overall percentage of 0 rather than
            // 100.
            Overall("Project conversion finished", 0);
            log("Project conversion finished", DescriptionUpdatedEventArgs.Severity.Log);

            return success;
        }

        /// <summary>
        /// Handles the conversion progress event
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Progress event arguments</param>
        private void conv_ProgressChanged(object sender, ProgressChangeEventArgs e)
        {
            // Detailed progress is always forwarded, re-sent with this Migrator as the sender.
            DetailedProgressChanged?.Invoke(this, e);
            // _forward stays at -1 except while customers or dictionary are converting. For the
            // other phases, sub-converter progress only reaches the detailed bar, and the overall
            // bar keeps the values set by the phase method itself.
            if (_forward > 0)
            {
                // When _forward is positive, a sub-converter's 0–100 percentage is mapped onto the
                // part of the overall bar above _forward. With _forward = 10 and e.Percentage =
                // 50, the result is 10 + 50 * 0.9 = 55, and 100 maps to 100. The cast truncates
                // toward zero.
                Overall("Converting...", (int)(_forward + (e.Percentage * ((100 - _forward) / 100d))));
            }
        }

        /// <summary>
        /// Handles the conversion description updated event
        /// </summary>
        /// <param name="sender">Sender of the event</param>
        /// <param name="e">Description event arguments</param>
        private void conv_DescriptionUpdated(object sender, DescriptionUpdatedEventArgs e)
        {
            // The converter's own sender is forwarded, not this Migrator, so listeners can tell
            // which converter produced the message.
            this.DescriptionUpdated?.Invoke(sender, e);
        }
    }
}
