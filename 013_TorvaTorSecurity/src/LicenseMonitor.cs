#region Using Directives

using TorvaTor.App;
using TorvaTor.Security.License;
using TorvaTor.Security.License.Readers;
using TorvaTor.Security.License.Readers.Hardware;
using TorvaTor.Security.License.Readers.Software;
using TorvaTor.Tools;
using TorvaTor.Utils.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

#endregion Using Directives

namespace TorvaTor.Security
{
    /// <summary>
    /// Monitors the license sources and keeps the license hub up to date.
    /// </summary>
    public sealed class LicenseMonitor : IDisposable, IDaemonable
    {
        public const FeatureInfo.Releases DefaultRelease = FeatureInfo.Releases.ELVERO;

        #region Delegates

        public delegate void LicenseMonitorFirstExecutionHandler(object sender, MonitorExecutionEventArgs args);
        public delegate void LicenseNotFoundHandler(object sender, EventArgs args);
        public delegate void LicenseStateChangedHandler(object sender, LicenseChangeEventArgs args);

        #endregion Delegates

        #region Events

        #region General License Events

        private event LicenseStateChangedHandler _onLicenseFound;
        public event LicenseStateChangedHandler OnLicenseFound
        {
            add { _onLicenseFound += value; }
            remove { _onLicenseFound -= value; }
        }

        private event LicenseNotFoundHandler _onLicenseNotFound;
        public event LicenseNotFoundHandler OnLicenseNotFound
        {
            add { _onLicenseNotFound += value; }
            remove { _onLicenseNotFound -= value; }
        }

        /// <summary>
        /// These events subscribe straight onto the static hub. Handlers added through any monitor
        /// instance are shared, and Dispose does not remove them.
        /// </summary>
        public event LicenseStateChangedHandler OnLicenseTypeChanged
        {
            add { LicenseProvider.Hub.OnLicenseTypeChanged += value; }
            remove { LicenseProvider.Hub.OnLicenseTypeChanged -= value; }
        }

        public event LicenseStateChangedHandler OnLicenseConnected
        {
            add { LicenseProvider.Hub.OnLicenseConnected += value; }
            remove { LicenseProvider.Hub.OnLicenseConnected -= value; }
        }

        public event LicenseStateChangedHandler OnLicenseDisconnected
        {
            add { LicenseProvider.Hub.OnLicenseDisconnected += value; }
            remove { LicenseProvider.Hub.OnLicenseDisconnected -= value; }
        }

        #endregion
        
        #region LicenseMon Initialization Event

        private event LicenseMonitorFirstExecutionHandler _onFirstExecutionEnded;
        public event LicenseMonitorFirstExecutionHandler OnFirstExecutionEnded
        {
            add { _onFirstExecutionEnded += value; }
            remove { _onFirstExecutionEnded -= value; }
        }

        #endregion

        #endregion Events

        #region Variables

        readonly LicenseProvider.Mode _mode;
        readonly LicenseProvider.PollingFrequency _pollFreq;

        LicenseProvider.Merge _mergeMode;
        readonly LicenseProvider.EvalLicenses _evalLicenses;

        internal LicenseReader ActiveLicenseReader = null;
        #endregion Variables

        #region Constructor

        public LicenseMonitor(LicenseProvider.Mode mode = LicenseProvider.Mode.Async, LicenseProvider.PollingFrequency pollingFrequency = LicenseProvider.PollingFrequency.Frequent, LicenseProvider.Merge mergeLicenseMode = LicenseProvider.Merge.Unknown, LicenseProvider.EvalLicenses evalLicenses = LicenseProvider.EvalLicenses.Diabled)
        {
            IsPaused = false;
            _mode = mode;
            _pollFreq = pollingFrequency;

            _mergeMode = mergeLicenseMode;
            _evalLicenses = evalLicenses;
            

            // Unknown means the merge mode is taken from the INI key LicenseMergeMode. The default
            // there is 0, and a number outside the enum leaves Unknown in place.
            if (_mergeMode == LicenseProvider.Merge.Unknown)
            {
                //Get the value from the configuration file. If the value is not defined in the enum, keep the current mode.
                int mergemode = SettingsProvider.Software.Ini.GetValue("LICENSE", "LicenseMergeMode", 0);
                // IsDefined on the raw int rejects values that have no named member in Merge.
                if (Enum.IsDefined(typeof(LicenseProvider.Merge), mergemode))
                    _mergeMode = (LicenseProvider.Merge)mergemode;
            }

            // The order of the readers matters (the readers are checked starting from the last one created below).
            // We prefer (if present) a Sentinel license.
            // If there is no Sentinel, then SmartKey is preferred.
            // If there is no SmartKey we use the trial license.
            TrialLicenseReader trialReader = new TrialLicenseReader(this, null);
            SmartKeyLicenseReader hwReaderSmart = new SmartKeyLicenseReader(this, trialReader);
            // The fallback chain runs Sentinel, then SmartKey, then trial. The last reader created
            // becomes the head, so it is checked first.
            SentinelLicenseReader hwReaderSentinel = new SentinelLicenseReader(this, hwReaderSmart, Constants.SentinelValues.Scope.Local);

            ActiveLicenseReader = hwReaderSentinel;
        }
        /// <summary>
        /// On finalization, each software license's last-usage date is stamped with the last
        /// feature it lists. A license with no features makes Last throw, which the catch logs. The
        /// hub is static, so this covers every software license in it, not only ones this monitor
        /// read.
        /// </summary>
        ~LicenseMonitor()
        {
            try
            {
                foreach (var lic in Hub.Licenses.Values.Where(lic => lic.Parent is SoftwareLicenseReader))
                {
                    lic.Parent.SetLastUsageDate(lic.Features.Last().Feature, DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "LicenseObserver, Destructor");
            }
            finally
            {
                // Dispose calls Stop(false), which may wait up to one polling interval for the
                // thread.
                Dispose();
            }
        }
        #endregion Constructor

        #region Readers
        /// <summary>
        /// Lazily walks the chain from the active reader through each FallbackReader, in the same
        /// order ReadLicenses checks them.
        /// </summary>
        internal IEnumerable<LicenseReader> LincenseReaders
        {
            get
            {
                LicenseReader linceseReader = ActiveLicenseReader;
                while (linceseReader != null)
                {
                    yield return linceseReader;
                    linceseReader = linceseReader.FallbackReader;
                }
            }
        }
        #endregion Readers

        #region Properties
        internal static LicenseInfoHub Hub
        {
            get { return LicenseProvider.Hub; }
        }

        public bool IsPaused
        {
            get;
            private set;
        }
        public bool IsStopped
        {
            get;
            private set;
        }
        public bool IsRunning
        {
            // A paused monitor whose thread is still alive reports false here.
            get { return _baseThread != null && _baseThread.IsAlive && !IsPaused; }
        }
        public LicenseProvider.Mode Mode
        {
            get { return _mode; }
        }
        public LicenseProvider.Merge MergeMode
        {
            get { return _mergeMode; }
            set { _mergeMode = value; }
        }
        /// <summary>
        /// Becomes true only after ReadLicenses completes its first pass.
        /// </summary>
        public bool Initialized
        {
            get { return !_fistLoop; }
        }
        #endregion Properties

        #region Fields
        Thread _baseThread;
        bool _stopFlag;

        bool _fistLoop = true;
        #endregion Fields

        #region Functions

        #region Stop | Join
        /// <param name="forceWithAbort">If true, will abort the license polling.</param>
        public bool Stop(bool forceWithAbort)
        {
            //NOTE: If we abort the thread, we will not dispose the stream, the read loop nor the observer.
            //This can cause a memory leak, BUT the application will not wait for the thread to die (which
            //can take additional time after the main thread is closed)

            _stopFlag = true;

            // Stop before any Start still sets the stop flag but returns false, and the hub is
            // left untouched.
            if (_baseThread == null)
                return false;

            try
            {
                if (forceWithAbort)
                {
                    try
                    {
                        _baseThread.Abort();
                    }
                    catch { }
                }
                else
                    _baseThread.Join((int)_pollFreq);
            }
            catch
            {
                return false;
            }

            // The shared hub is cleared only when the abort or join completed without throwing. A
            // join that times out still reaches this point.
            Hub.Licenses.Clear();
            return true;
        }
        public DaemonStatus StopWithStatus()
        {
            if (!Stop(false) || !IsStopped)
            {
                // The stop is considered incomplete when Stop failed or IsStopped is not set, and
                // the current state is reported instead.
                return IsRunning ? DaemonStatus.RunningOrPaused : (IsPaused ? DaemonStatus.Paused : DaemonStatus.Unknown);
            }

            return DaemonStatus.OK;
        }
        #endregion Stop | Join

        #region Start
        public bool Start()
        {
            _stopFlag = false;

            switch (Mode)
            {
                case LicenseProvider.Mode.Async:
                    {
                        //Async mode. Monitor every once a few seconds 
                        _baseThread = new Thread(ReadLicenses)
                        {
                            //Set the thread async
                            CurrentCulture = Loader.UI_LANGUAGE_CURRENT,
                            IsBackground = true,
                            Priority = ThreadPriority.Lowest
                        };

                        if (_baseThread == null)
                            return false;

                        //Start the checking
                        _baseThread.Start(true);
                        // The result reports whether the thread is alive right after Start. A loop
                        // that ends very quickly could already read as not alive.
                        return _baseThread.IsAlive;
                    }
                case LicenseProvider.Mode.Normal:
                    {
                        //The user (program) should be the one that invokes the license start check now.
                        ReadLicenses(false);
                        return true;
                    }
                case LicenseProvider.Mode.Misc:
                    throw new NotImplementedException();
                default:
                    return false;
            }
        }
        public DaemonStatus StartWithStatus()
        {
            return Start() ? DaemonStatus.RunningOrPaused : DaemonStatus.Unknown;
        }
        #endregion Start

        #region Pause | Resume
        public bool Pause()
        {
            IsPaused = true;

            return true;
        }
        public DaemonStatus PauseWithStatus()
        {
            Pause();
            return IsPaused ? DaemonStatus.Paused : DaemonStatus.RunningOrPaused;
        }
        public bool Resume()
        {
            // Resume also clears the stop flag. A loop that has not yet checked the flag keeps
            // running after a Stop followed by Resume.
            IsPaused = false;
            _stopFlag = false;

            return true;
        }
        public DaemonStatus ResumeWithStatus()
        {
            Resume();
            return IsPaused ? DaemonStatus.Paused : DaemonStatus.RunningOrPaused;
        }
        #endregion Pause | Resume

        #region Utility Functions
        public static bool IsFeatureLicensed(FeatureInfo.Feautures feature, out LicenseInfo license)
        {
            return GetIfFeatureIsLicensed(feature, out license);
        }
        #endregion Utility Functions

        #region License Read Functions
        /// <summary>
        /// Reads the licenses from the license readers and updates the license hub.
        /// </summary>
        /// <param name="loopReading">If not true, the reading will be performed only once.</param>
        internal void ReadLicenses(object loopReading)
        {
            // The thread entry point receives an object. Start passes a boxed true for looping,
            // and Normal mode passes false for a single pass.
            if (!(loopReading is bool))
                throw new ArgumentException("loopReading must be a valid Boolean value!");
            if (ActiveLicenseReader == null)
                throw new NotSupportedException("License monitor must have at least on license reader in order to work properly.");

            long monServStartedTC = DateTime.Now.Ticks;

            do
            {
                if(!IsPaused)
                {
                    bool foundActiveLicense = false;

                    LicenseReader currReader = ActiveLicenseReader;
                    Dictionary<string, LicenseInfo> licInfoSourceList = new Dictionary<string, LicenseInfo>();

                    // The walk stops early only when Disallowed merge mode finds a reader whose
                    // license covers the current package. In the other modes every reader in the
                    // chain is asked.
                    for (; !foundActiveLicense && currReader != null; currReader = currReader.FallbackReader)
                    {
                        Logger.Debug(string.Format("Checking the following license source: {0}", currReader), "ReadLicenses, LicenseMonitor");

                        // Check the availability of the service and validate the key on the reader
                        if (!currReader.Probe() || !currReader.ValidateKey()) // continue
                        {
                            Logger.Debug(string.Format("API handshake failed on the following reader: {0}", currReader.DeviceVendor), "ReadLicenses, LicenseMonitor");
                            continue; // This orientation is done in order to keep the next if-statement with minimum cases
                        } // continue


                        LicenseInfo res;
                        if (!currReader.TryGetLicenseInfo(out res))
                        {
                            continue;
                        }

                        // A reader that answers with a null license, or with one that has no
                        // features, is treated like a failed reader and the next fallback is
                        // tried.
                        if (res == null || !res.Features.Any())
                        {
                            continue;
                        }

                        {
                            // Store the license to current list
                            licInfoSourceList.Add(res.UniqueId, res);
                            // We need the package features only if we are working in disallowed mode. In other modes we don't have to check them.
                            switch (_mergeMode)
                            {
                                case LicenseProvider.Merge.Allowed:
                                    break;
                                case LicenseProvider.Merge.Disallowed:
                                    {
                                        bool validLicenseFound = true;
                                        if (checkLicenseInfo(res, Configuration.Packages.Current.ToFeature(), ref validLicenseFound) && validLicenseFound)
                                        {
                                            /*NOTE: We may stop the search in this case since there is only one source of licenses in disallowed mode exists*/
                                            foundActiveLicense = true;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }// switch
                        }
                    }

                    // Take the licenses that were found now and are not in the hub yet.
                    // If nothing is available we take all the licenses from the hub.
                    var licInfoNewList = licInfoSourceList.Any() ? licInfoSourceList.Except(Hub.Licenses).ToDictionary(x => x.Key, x => x.Value) : 
                                               Hub.Licenses.ToDictionary(x => x.Key, x => x.Value);

                    Logger.Debug(string.Format("Collected licenses: {0}", licInfoNewList.Count), "ReadLicenses, LicenseMonitor");

                    // Plug all the licenses that were found
                    foreach (var lic in licInfoNewList) {
							LicenseProvider.Hub.Plug(lic.Value);
						}

					
						// Unplug all the licenses that are no longer present now due to an external reason. I.e. not-by-license-monintor
						foreach (var lic in Hub.Licenses.Except(licInfoSourceList).ToList()) {
							LicenseProvider.Hub.Unplug(lic.Key);
						}

                    // Evaluation and the found/not-found events run only when _evalLicenses is
                    // Diabled. Any other value skips them entirely.
                    if (_evalLicenses == LicenseProvider.EvalLicenses.Diabled)
                    {
                        Logger.Debug("Evaluating the collected licenses. Going to fire events if needed.", "ReadLicenses, LicenseMonitor");

                    FeatureInfo.Feautures feature = TorvaTor.App.Configuration.Packages.Current.ToFeature();
                    // True only when this instance is the shared LicenseProvider.Monitor. It is
                    // passed on as setLicenseAsPreferred, so only that monitor changes the hub's
                    // preferred license.
                    bool searchHigherPackagesCount = Equals(LicenseProvider.Monitor);
                    		LicenseInfo lic = null;
                        if (GetIfFeatureIsLicensed(feature, out lic, searchHigherPackagesCount, true))
                        {
                            // The found event fires only when the licensing license was newly
                            // collected this pass. A license that stays plugged does not fire it
                            // again on every poll.
                            if (licInfoNewList.ContainsKey(lic.UniqueId))
                            {
								// Found minimum required feature that is licensed. We STILL might don't have a valid license, 
								// but what we have is something to be used i.e. we have a decision maker. 
								// Furthermore, we may don't have license even if we fire this event, because of the different
								// vendors. This means for example, that even if we have a valid trial license, this doesn't mean
								// that we have a valid entry in a hardware key.

								if (lic.Parent.Type == LicenseReader.MediaType.Hardware)
								{
									HardwareLicenseReader.SetLastUsage(feature, DateTime.Now);
								}
								
								// Set the flag for NoLicenseFound as false, since we have found a
								// license for our product (with the minimum features being there).
							LicenseProvider.NoLicenseFound = false;
                            switch (Mode)
                            {
                                case LicenseProvider.Mode.Async:
                                    if (_onLicenseFound != null)
                                		{
                                        _onLicenseFound(this, new LicenseChangeEventArgs(lic));
                                    	}
                                    break;
                                case LicenseProvider.Mode.Misc:
                                    throw new NotImplementedException();
                                default:
                                    break;
                            }
                            }

                        }
                        else // no license found
                        {
                            switch (Mode)
                            {
                                case LicenseProvider.Mode.Async:
                                    // NoLicenseFound is set to true only in Async mode, while the
                                    // found branch clears it in every mode.
                                    LicenseProvider.NoLicenseFound = true;
                                    if (_onLicenseNotFound != null)
                                        _onLicenseNotFound(this, EventArgs.Empty);
                                    break;
                                case LicenseProvider.Mode.Misc:
                                    throw new NotImplementedException();
                                default:
                                    break;
                            }
                        }
                    }

                }

                Logger.Debug("Initialize license monitor if needed (fire initialization events).", "ReadLicenses, LicenseMonitor");

                // The first-execution event fires once, after the first pass, even if the monitor
                // was paused during it. The event args carry the start ticks and the end ticks, so
                // a listener can measure how long the first pass took.
                if (!Initialized)
                {
                    _fistLoop = false; 

                    if (_onFirstExecutionEnded != null)
                        _onFirstExecutionEnded(this, new MonitorExecutionEventArgs(monServStartedTC, DateTime.Now.Ticks));
                }

                // In async mode, sleep before next scan.
                if (Mode == LicenseProvider.Mode.Async)
                {
                    int time = (int)_pollFreq;
                    Logger.Debug(string.Format("Going to sleep for {0} sec", time), "ReadLicenses, LicenseMonitor");
                    // Thread.Sleep takes milliseconds, so the PollingFrequency value is used
                    // directly as a millisecond count. Stop's Join uses the same value.
                    Thread.Sleep(time);
                }
            } while ((bool)loopReading && !_stopFlag);
        }

        /// <summary>
        /// The None feature always counts as licensed, with license left null. Otherwise the hub's
        /// licenses are checked in enumeration order and the first valid one wins. An empty hub
        /// returns false.
        /// </summary>
        public static bool GetIfFeatureIsLicensed(FeatureInfo.Feautures feature, out LicenseInfo license, bool setLicenseAsPreferred = false, bool logIfNotFound = false)
        {
            license = null;
            if (feature == FeatureInfo.Feautures.None)
            {
                return true;
            }

            bool validLicenseFound = false;

            if (!Hub.Licenses.Any())
            {
                if(logIfNotFound)
                {
                    Logger.Error(string.Format("Failed to get license for {0} (no licenses in hub!)", feature), "ReadLicenses, LicenseMonitor");
                }
                return false;
            }

            //Search for the appropriate license (feature counter).
            for (int i = 0; !validLicenseFound && i < Hub.Licenses.Values.Count; i++)
            {
                license = Hub.Licenses.Values.ElementAt(i);
                if (checkLicenseInfo(license, feature, ref validLicenseFound) && validLicenseFound)
                {
                    break;
                }
                else if (logIfNotFound)
                {
                    Logger.Error(string.Format("Failed to get license for {0} (checkLicenseInfo problem!)", feature), "ReadLicenses, LicenseMonitor");
                }
            }

            if (setLicenseAsPreferred && license != null)
            {
                Hub.SetPreferedLicense(license.UniqueId);
            }
            // Callers get a non-null license only together with a true result.
            if (!validLicenseFound)
            {
                license = null;
            }
            
            return validLicenseFound;
        }
        /// <summary>
        /// The return value means the feature is present with a known expiration type. Whether it
        /// is actually usable comes back through validLicenseFound. That flag is only ever set to
        /// true here, so the caller's initial value stands when no entry qualifies.
        /// </summary>
        private static bool checkLicenseInfo(LicenseInfo license, FeatureInfo.Feautures feature, ref bool validLicenseFound)
        {
            List<FeatureInfo> filteredFeatures = license.Features.Where(fi => fi.Feature == feature).ToList();
            if (!filteredFeatures.Any())
            {
                //License does not contain the required module
                return false;
            }

            // Entries with an Unknown expiration are ignored. If only such entries exist, the
            // feature counts as absent.
            filteredFeatures = filteredFeatures.Where(li => li.Expiration != FeatureInfo.ExpirationType.Unknown).ToList();
            if (!filteredFeatures.Any())
            {
                //To have one of the following is mandatory, otherwise the feature is supposed to be invalid
                return false;
            }

            foreach (FeatureInfo fi in filteredFeatures)
            {
                //Evaluate the dates of correctly defined license files
                switch (fi.Expiration)
                {
                    case FeatureInfo.ExpirationType.Expires:
                        ExpirationInfo expInfo;
                        // An Expires entry whose expiration cannot be read ends the whole check at
                        // once, even if later entries for the same feature would qualify.
                        if (!fi.TryGetExpiration(out expInfo))
                            return false;
                        
                        validLicenseFound = true;
                        break;
                    case FeatureInfo.ExpirationType.Perpetual:
                        validLicenseFound = true;
                        break;
                    default:
                        break;
                }

                //Stop the search. No need to check other modules if already found the one we need.
                if (validLicenseFound)
                    break;
            }

            return true;
        }
        #endregion License Read Functions

        #region Evalueate Licenses
        /// <summary>
        /// Plugin features are the configured plugins plus the features of every other package.
        /// Current package features and None are removed, and duplicates are dropped. For example,
        /// package A with features f1 and f2 and package B with f2 and f3 gives, for current A, the
        /// list f3 plus plugin features.
        /// </summary>
        public static void GetProductAndPackageLicenses(out Package package, out List<FeatureInfo.Feautures> packageFaetures, out List<FeatureInfo.Feautures> pluginFeatures)
        {
            //Get ALL available packages
            List<Package> packageCollection = Configuration.Packages.All;
            package = Configuration.Packages.Current;

            //Get the product features and the plugin features
            packageFaetures = package.GetFeatures().ToList();

            //Get all the rest module names, not belonging to  product.
            pluginFeatures = Configuration.Plugins.All.Select(plugin => plugin.ToFeature())
                .Where(feat => feat != FeatureInfo.Feautures.None)
                .Except(packageFaetures).ToList();

            foreach (var iter in packageCollection)
            {
                //Exclude current (product + plugin) fetaures from the mass -> we'll try to use them as last resort
                if (iter == package) continue;

                //Add all modules names to the collection
                pluginFeatures.AddRange(iter.GetFeatures().ToList());
            }

            //Get the distinct values
            pluginFeatures = pluginFeatures.Where(feat => feat != FeatureInfo.Feautures.None)
                .Except(packageFaetures)
                .Distinct().ToList();
        }
        #endregion Evalueate Licenses

        #region IDisposable Members
        /// <summary>
        /// Only the handlers stored on this instance are cleared here. Handlers attached through
        /// the forwarding events stay on the hub.
        /// </summary>
        public void Dispose()
        {
            Stop(false);

            if (_onLicenseFound != null)
            {
                foreach (Delegate del in _onLicenseFound.GetInvocationList())
                {
                    _onLicenseFound -= (LicenseStateChangedHandler)del;
                }
                _onLicenseFound = null;
            }

            if (_onLicenseNotFound != null)
            {
                foreach (Delegate del in _onLicenseNotFound.GetInvocationList())
                {
                    _onLicenseNotFound -= (LicenseNotFoundHandler)del;
                }
                _onLicenseNotFound = null;
            }
        }
        #endregion IDisposable Members

        /// <summary>
        /// Returns the first software reader found walking from the head. With the chain built in
        /// the constructor, that is the trial reader, or null if the chain is replaced by one
        /// without a software reader.
        /// </summary>
        public LicenseReader DefaultTrialReader
        {
            get
            {
                LicenseReader currReader = ActiveLicenseReader;
                while (currReader != null)
                {
                    if (currReader is SoftwareLicenseReader)
                        break;

                    currReader = currReader.FallbackReader;
                }

                return currReader;
            }
        }
        public bool SoftwareLicenseSetLastUsage(FeatureInfo.Feautures feature, DateTime? date = null)
        {
            // A missing date means now. It is resolved here so the reader always receives a
            // concrete value.
            if (date == null)
                date = DateTime.Now;

            LicenseReader reader = DefaultTrialReader;
            return reader != null ? reader.SetLastUsageDate(feature, date.GetValueOrDefault()) : false;
        }
        /// <summary>
        /// A null feature means the current package. Without a software reader in the chain,
        /// nothing is written and false is returned.
        /// </summary>
        public bool CreateTrial(FeatureInfo.Feautures? feature = null, TrialPeriods period = TrialPeriods.Days30, bool perpetual = false)
        {
            LicenseReader reader = DefaultTrialReader;

            if (reader != null)
            {
                if (feature == null)
                {
                    feature = Configuration.Packages.Current.ToFeature();
                }

                FeatureInfo.ExpirationType exp = perpetual ? FeatureInfo.ExpirationType.Perpetual : FeatureInfo.ExpirationType.Expires;
                var featInf = new FeatureInfo(reader, FeatureInfo.Releases.ELVERO, feature.GetValueOrDefault(), exp);
                featInf.Add(new ExpirationInfo(new List<TrialPeriods>() { period }, -1, false));

                // The last-usage date is written only when writing the first-usage date succeeded.
                return reader.SetFirstUsageDate(featInf, false) &&
                    reader.SetLastUsageDate(featInf.Feature, DateTime.Now);
            }

            return false;
        }

        /// <summary>
        /// Every language-pack member of the feature enum is checked against the hub. The result is
        /// null, not an empty set, when none is licensed.
        /// </summary>
        public static HashSet<string> GetLicensedLanguages()
        {
            List<FeatureInfo.Feautures> featureList = Enum.GetValues(typeof(FeatureInfo.Feautures))
                .Cast<FeatureInfo.Feautures>().ToList();
            HashSet<string> languages = null;

            foreach (var feature in featureList.Where(f => f.IsLanguagePack()))
            {
                LicenseInfo license;
                // IsFeatureLicensed neither logs nor changes the preferred license, so this scan
                // has no side effects on the hub.
                if (IsFeatureLicensed(feature, out license))
                {
                    if (languages == null)
                        languages = new HashSet<string>();

                    if (!languages.Contains(feature.GetLanguagePackTwoLetterCulture()))
                        languages.Add(feature.GetLanguagePackTwoLetterCulture());
                }
            }

            return languages;
        }
        #endregion Functions
    }
}
