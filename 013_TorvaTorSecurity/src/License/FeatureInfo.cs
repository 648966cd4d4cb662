using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using TorvaTor.Security.License.Readers;

namespace TorvaTor.Security.License
{
    /// <summary>
    /// Serialized through data contracts. The trial periods are exposed both through TrialPeriods
    /// and through the legacy TrialInfo property.
    /// </summary>
    [DataContract]
    public class FeatureInfo
    {
        #region members

        /// <summary>
        /// Keyed by the start ticks of each period. Created lazily by the TrialPeriods getter, so
        /// it can be null until that getter first runs.
        /// </summary>
        private SortedList<long, ExpirationInfo>                _trialPeriods;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes the instance of the <see cref="FeatureInfo"/> class with specified parameters.
        /// </summary>
        /// <param name="parent">The parent <see cref="LicenseReader"/> storage for the <see cref="FeatureInfo"/>.</param>
        public FeatureInfo(LicenseReader parent)
        {
            // Every FeatureInfo needs a reader, because Save and Remove go through Parent.
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            // The defaults describe the free feature of the MSC3 release with an unknown
            // expiration, until they are set later.
            Parent = parent;
            Release = Releases.MSC3;
            Feature = Feautures.MasterChefFree;
            Expiration = ExpirationType.Unknown;
        }

        /// <summary>
        /// Initializes the instance of the <see cref="FeatureInfo"/> class with specified parameters.
        /// </summary>
        /// <param name="parentFeature">The parent <see cref="FeatureInfo"/> with some of the parameters.</param>
        /// <param name="feature">The specified <see cref="Feautures"/>.</param>
        public FeatureInfo(FeatureInfo parentFeature, Feautures feature)
        {
            // A child feature borrows its reader, release, expiration and trial periods from the
            // given feature.
            if (parentFeature == null)
            {
                throw new ArgumentNullException("parentFeature");
            }

            // The reader is taken from the parent feature, so Save and Remove on the child reach
            // the same store.
            Parent = parentFeature.Parent;
            ParentFeature = parentFeature;
            Release = parentFeature.Release;
            Feature = feature;
            Expiration = parentFeature.Expiration;

            // This shares the parent's list rather than copying it. Adding a period through the
            // child also changes the parent's TrialPeriods.
            _trialPeriods = parentFeature.TrialPeriods ?? new SortedList<long, ExpirationInfo>();
        }

        /// <summary>
        /// Initializes the instance of the <see cref="FeatureInfo"/> class with specified parameters.
        /// </summary>
        /// <param name="parent">The parent <see cref="LicenseReader"/> storage for the <see cref="FeatureInfo"/>.</param>
        /// <param name="release">The release of the application.</param>
        /// <param name="feature">The key features of the application.</param>
        /// <param name="expiration">The key expiration.</param>
        public FeatureInfo(LicenseReader parent, Releases release, Feautures feature, 
            ExpirationType expiration = ExpirationType.Unknown)
        {
            // Unlike the first constructor, this one leaves _trialPeriods null. The TrialPeriods
            // getter creates it on first access.
            if (parent == null)
            {
                throw new ArgumentNullException("parent");
            }

            Parent = parent;
            Release = release;
            Feature = feature;
            Expiration = expiration;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the list of trial periods (<see cref="TimeSpan"/>) stored in the hardlock.
        /// </summary>
        /// <value>A list of expiration dates (<see cref="TrialInfo"/>) that can be read from the hardlock.</value>
        [DataMember]
        // ReSharper disable once ConvertPropertyToExpressionBody
        public SortedList<long, ExpirationInfo> TrialPeriods
        {
            // This getter changes state. It creates the list, moves legacy entries across, and
            // sets Parent on entries that lack one. GetHashCode, TryGetExpiration and Add all go
            // through it.
            get
            {
                // Lazy creation means callers never receive null from this getter.
                if (_trialPeriods == null)
                {
                    _trialPeriods = new SortedList<long, ExpirationInfo>();
                }

                // Legacy data read through the TrialInfo member is moved once into _trialPeriods,
                // and TrialInfo is then cleared so the move does not repeat.
                if (TrialInfo != null)
                {

                    // copy legacy settings
                    foreach (var key in TrialInfo.Keys)
                    {
                        // SortedList.Add throws ArgumentException when the key is already present.
                        // A legacy key that matches a start tick already in the list stops the
                        // migration at that point.
                        _trialPeriods.Add(key, TrialInfo[key]);
                    }

                    // deprecate
                    TrialInfo = null;
                }
                else if (_trialPeriods.Any())
                {
                    // hook up internal parents
                    foreach (var k in _trialPeriods.Where(x => x.Value.Parent == null).Select(x => x.Key))
                    {
                        // Parents are filled in only on the branch that does not migrate. Entries
                        // copied from TrialInfo get their Parent on the next read of this getter,
                        // once TrialInfo is null.
                        _trialPeriods[k].Parent = this;
                    }
                }
                // The live internal list is returned, so callers that change it change this
                // feature.
                return _trialPeriods;
            }
        }

        /// <summary>
        /// Gets the revision of the license library.
        /// </summary>
        /// <value>The <see cref="Releases"/> value representing the revision of the license library.</value>
        [DataMember]
        public Releases Release { get; set; }

        /// <summary>
        /// Gets the feature key related to the specified license application.
        /// </summary>
        /// <value>The <see cref="Feautures"/> value for the particular license application.</value>
        [DataMember]
        public Feautures Feature { get; set; }

        /// <summary>
        /// Contains information related to the specified license key.
        /// </summary>
        [DataMember]
        public ExpirationType Expiration { get; set; }

        /// <summary>
        /// Gets the parent <see cref="LicenseReader"/>.
        /// </summary>
        /// <value>The parent <see cref="LicenseReader"/>.</value>
        public LicenseReader Parent { get; internal set; }

        /// <summary>
        /// Gets the parent <see cref="FeatureInfo"/> if any: in this case the parent 
        /// <see cref="Parent"/> will be initialized with the parent's one
        /// </summary>
        /// <value>The parent <see cref="FeatureInfo"/>.</value>
        public FeatureInfo ParentFeature { get; internal set; }

        /// <summary>
        /// Gets the unique identifier that unambiguously identifies the current license key.
        /// </summary>
        /// <value>An <see cref="int"/> that uniquely identify the current license key.</value>
        public int ID => ParentFeature == null ? GetHashCode() : ParentFeature.GetHashCode();

        #endregion

        #region methods

        #region public

        #region overloads

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The object to compare with the current object.</param>
        public override bool Equals(object obj)
        {
            // Null and same-instance checks come first. Instances of a derived type never compare
            // equal to a FeatureInfo.
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // The cast picks the internal Equals(FeatureInfo) overload, not this one.
            return obj.GetType() == GetType() && Equals((FeatureInfo) obj);
        }

        /// <summary>
        /// Determines wheter the specified <see cref="FeatureInfo"/> is functionally equal to the current one.
        /// </summary>
        /// <param name="other">The <see cref="FeatureInfo" /> to compare with the current <see cref="FeatureInfo"/>.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        internal bool Equals(FeatureInfo other)
        {
            // Equality here is decided only by hash codes. Release, Feature, Expiration and every
            // trial period feed that hash; Parent and ParentFeature do not.
            if (other == null)
            {
                return false;
            }
            // Two features whose values happen to produce the same hash are treated as equal.
            return GetHashCode() == other.GetHashCode();
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        public override int GetHashCode()
        {
            // Multiplying by 397 is allowed to overflow. The unchecked block keeps that from
            // throwing.
            unchecked
            {
                // The hash is built from the same fields that Equals compares, so two equal
                // features always hash the same.
                var hashCode = 0;
                hashCode = (hashCode * 397) ^ (int)Release;
                hashCode = (hashCode * 397) ^ (int)Feature;
                hashCode = (hashCode * 397) ^ (int)Expiration;
                // TrialPeriods is never null when read through its getter. Reading it here can
                // still migrate legacy entries and set parents as a side effect.
                if (TrialPeriods != null)
                {
                    // The periods are visited in ascending start-tick order, so the result is
                    // deterministic for the same contents.
                    hashCode = TrialPeriods.Aggregate(hashCode, (current, tp) => (current*397) ^ tp.Value.GetHashCode());
                }
                return hashCode;
            }
        }
        
        #endregion

        /// <summary>
        /// Tries to extract the end expiration timestamp (as <see cref="long"/>).
        /// </summary>
        /// <param name="expiration">The single non-expired <see cref="ExpirationInfo"/>, if any.</param>
        /// <returns><c>true</c> if an end expiration timestamp is set; otherwise, <c>false</c>.</returns>
        public bool TryGetExpiration(out ExpirationInfo expiration)
        {
            // The out value stays null on every false return.
            expiration = null;
            // The getter never returns null, so this branch does not return false in practice.
            if (TrialPeriods == null)
            {
                return false;
            }

            // IsExpired uses DateTime.Now. Calling this twice can give different answers near a
            // period's end.
            var validPeriods = TrialPeriods.Where(x => !x.Value.IsExpired).Select(x => x.Value).ToList();
            // This succeeds only when exactly one period is still running. Zero or several running
            // periods both give false.
            if (!validPeriods.Any() || validPeriods.Count() > 1)
            {
                return false;
            }

            // The single entry cannot be missing after the count check. The null test only catches
            // an entry whose value is null.
            expiration = validPeriods.FirstOrDefault();
            if (expiration == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the <see cref="FeatureInfo"/> to the storage specified in the parent <see cref="LicenseReader"/>.
        /// </summary>
        /// <returns><c>true</c> if the save has been done correctly; otherwise, <c>false</c>.</returns>
        public bool Save() => ParentFeature == null ? Parent.Save(this, true) : Parent.Save(ParentFeature, true);

        /// <summary>
        /// Removes the <see cref="FeatureInfo"/> from the storage specified in the parent <see cref="LicenseReader"/>.
        /// </summary>
        /// <returns><c>true</c> if the removal has been successfully done; otherwise, <c>false</c>.</returns>
        public bool Remove() => ParentFeature == null ? Parent.Remove(this) : Parent.Remove(ParentFeature);

        /// <summary>
        /// Adds an object to the current <see cref="TrialPeriods"/> using the first available key.
        /// </summary>
        /// <param name="key">The key of the expiration info.</param>
        /// <param name="value">The <see cref="ExpirationInfo"/> that represents the entry.</param>
        public void Add(long key, ExpirationInfo value)
        {
            // Only positive keys are accepted. An ExpirationInfo whose Start getter has returned
            // the current ticks always passes this check.
            if (key <= 0)
            {
                throw new ArgumentException("key");
            }
            // An entry with the same start ticks is replaced rather than added twice.
            if (TrialPeriods.Keys.Contains(key))
            {
                TrialPeriods[key] = value;
            }
            else
            {
                TrialPeriods.Add(key, value);
            }

            // Parent is set on whichever entry is now stored, so its ExpirationType can read this
            // feature's Expiration.
            TrialPeriods[key].Parent = this;
        }

        /// <summary>
        /// Adds an object to the current <see cref="TrialPeriods"/> using the start key.
        /// </summary>
        /// <param name="value">The <see cref="ExpirationInfo"/> that represents the entry.</param>
        public void Add(ExpirationInfo value)
        {
            // Start is read through its getter. An unset start (-1 or 0) is first replaced by the
            // current ticks, which then becomes the key.
            Add(value.Start, value);
        }

        /// <summary>
        /// Removes all items from the <see cref="TrialPeriods"/>.
        /// </summary>
        internal void Clear()
        {
            // The list is not created here if it does not exist yet.
            if (_trialPeriods != null && _trialPeriods.Any())
            {
                _trialPeriods.Clear();
            }
        }

        /// <summary>
        /// Try to extract the next evaluation start ticks.
        /// </summary>
        /// <param name="ticks">The ticks representing the next allowed evaluation start of the current feature.</param>
        /// <returns><c>true</c> if the out parameter can be filled; otherwise, <c>false</c>.</returns>
        public bool TryGetNextEvaluationStart(out long ticks)
        {
            // The out value is -1 on every false return.
            ticks = -1;
            // The same rule as TryGetExpiration applies: exactly one period must still be running.
            var validPeriods = TrialPeriods.Where(x => !x.Value.IsExpired).Select(x => x.Value).ToList();
            if (!validPeriods.Any() || validPeriods.Count() > 1)
            {
                return false;
            }

            var expiration = validPeriods.FirstOrDefault();
            if (expiration == null)
            {
                return false;
            }

            // compute the next evaluation date
            var startEvaluationPeriod = new DateTime(expiration.Start).AddDays(expiration.EvaluationPeriodInDays);

            ticks = startEvaluationPeriod.Ticks;
            return true;
        }

        #endregion

        /// <summary>
        /// Gets the list of trial periods (<see cref="DateTime"/>) stored in the hardlock.
        /// </summary>
        /// <value>A list of expiration dates (<see cref="DateTime"/>) that can be read from the hardlock.</value>
        /// <remarks>This property has been deprecated in favour of <see cref="TrialPeriods"/>. Please use the latter 
        /// to access (SetValue and GetValue methods) the trial license informations.</remarks>
        [DataMember]
        public TrialInfo TrialInfo { get; set; }

        #endregion

        #region enumerations

        /// <summary>
        /// The list of possibles license expiration types. It depends on the expiration dates stored 
        /// into a credential protection device.
        /// </summary>
        public enum ExpirationType
        {
            /// <summary>
            /// The license has expiration date limit configuration.
            /// </summary>
            TimeLimited = 0,

            /// <summary>
            /// The name the monitor uses for TimeLimited.
            /// </summary>
            Expires = TimeLimited,

            /// <summary>
            /// The license has a perpetual expiration date limit configuration.
            /// </summary>
            Perpetual = 1,

            /// <summary>
            /// The license expiration date is unknown.
            /// </summary>
            Unknown = -1
        }

        /// <summary>
        /// The list of possibles license feature types. It depends on the expiration dates stored 
        /// into a credential protection device.
        /// </summary>
        public enum Feautures
        {
            #region features

            /// <summary>
            /// The license for the free version of MasterC3
            /// </summary>
            [Description("FREE")]
            MasterChefFree = 0,

            /// <summary>
            /// The license for purchasable modules of MasterC3
            /// </summary>
            [Description("MPDM")]
            MasterChefPdm = 1,

            /// <summary>
            /// The MasterC3 base license for new format 5.2.0+
            /// </summary>
            [Description("M3BA")]
            MasterChefBase = 4,

            /// <summary>
            /// The MasterC3 full package license for new format 5.2.0+
            /// </summary>
            [Description("M3FU")]
            MasterChefFull = 5,

            /// <summary>
            /// The MasterC3 composer license for new format 5.2.0+
            /// </summary>
            [Description("M3CO")]
            MasterChefComposer = 6,

            /// <summary>
            /// The MasterC3 organizer license for new format 5.2.0+
            /// </summary>
            [Description("M3OR")]
            MasterChefOrganizerStandalone = 7,

            /// <summary>
            /// Obsolete: used in versions < 4.0 to flag service license
            /// </summary>
            [Description("SERV")]
            MasterObsolete = 2,

            /// <summary>
            /// The license for the data-warehouse plugin of MasterC3
            /// </summary>
            [Description("MSCW")]
            MasterChefWarehousePlugin = 8,

            /// <summary>
            /// The license for the MasterC3 Organizer plugin of MasterC3
            /// </summary>
            [Description("MSCL")]
            MasterChefOrganizerPluginLight = 29,

            /// <summary>
            /// The license for the data-warehouse plugin of MasterC3 for BricsCAD
            /// </summary>
            [Description("CADB")]
            MasterChefForBricsCAD = 10,

            /// <summary>
            /// The license for the data-warehouse plugin of MasterC3 for AutoCAD
            /// </summary>
            [Description("CADA")]
            MasterChefForAutoCAD = 11,

            /// <summary>
            /// The license for the data-warehouse plugin of MasterC3 for Autodesk Revit
            /// </summary>
            [Description("CADR")]
            MasterChefForRevit = 12,

            /// <summary>
            /// The license for the data-warehouse plugin of MasterC3 for Sketch (discontinued)
            /// </summary>
            [Description("SKET")]
            MasterChefSketch = 16,

            /// <summary>
            /// The license for the data-warehouse plugin of MasterC3 for MSC 4.0 (discontinued)
            /// </summary>
            [Description("OEM4")]
            MasterChefForMscCAD4 = 17,

            /// <summary>
            /// The license for the CAD of MasterC3 of product class type A/C
            /// </summary>
            [Description("CAIR")]
            MasterChefCADAir = 14,

            /// <summary>
            /// The license for the CAD of MasterC3 of product class type Monoblocks
            /// </summary>
            [Description("CMON")]
            MasterChefCADMonoblock = 15,

            /// <summary>
            /// The license for the temporary unlocked editing ability when the MasterC3 standard exp. period expired
            /// </summary>
            [Description("FEBA")]
            FebartDesign = 18,

            /// <summary>
            /// Specialized module for Bravo version
            /// </summary>
            [Description("EXQU")]
            ExcludeQuote = 19,

            /// <summary>
            /// The license for the installed italian language pack
            /// </summary>
            [Description("LPIT")]
            [DefaultValue("it")]
            LanguagePackItalian = 20,

            /// <summary>
            /// The license for the installed english language pack
            /// </summary>
            [Description("LPEN")]
            [DefaultValue("en")]
            LanguagePackEnglish = 21,

            /// <summary>
            /// The license for the installed french language pack
            /// </summary>
            [Description("LPFR")]
            [DefaultValue("fr")]
            LanguagePackFrench = 22,

            /// <summary>
            /// The license for the installed russian language pack
            /// </summary>
            [Description("LPRU")]
            [DefaultValue("ru")]
            LanguagePackRussian = 23,

            /// <summary>
            /// The license for the installed spanish language pack
            /// </summary>
            [Description("LPSP")]
            [DefaultValue("es")]
            LanguagePackSpanish = 24,

            /// <summary>
            /// The license for the installed chinese language pack
            /// </summary>
            [Description("LPCH")]
            [DefaultValue("ch")]
            LanguagePackChinese = 25,

            /// <summary>
            /// The license for the installed portugese language pack
            /// </summary>
            [Description("LPPO")]
            [DefaultValue("po")]
            LanguagePackPortuguese = 26,

            /// <summary>
            /// The license for the installed german language pack
            /// </summary>
            [Description("LPGE")]
            [DefaultValue("de")]
            LanguagePackGerman = 27,

            /// <summary>
            /// The plugin for the Elvero® Invoces feature
            /// </summary>
            [Description("INVO")]
            ElveroInvocingPlugin = 200,

            /// <summary>
            /// The plugin for the Elvero® Service feature
            /// </summary>
            [Description("SERVICE")]
            ElveroServicePlugin = 201,

            /// <summary>
            /// The plugin for the Elvero® Vault feature
            /// </summary>
            [Description("VAULT")]
            ElveroVaultPlugin = 202,

            /// <summary>
            /// The plugin for the Elvero® Sketch feature
            /// </summary>
            [Description("SKT_ENT")]
            ElveroSkectPlugin = 203,

            /// <summary>
            /// The plugin for the elvero Apps reader for AutoCad
            /// </summary>
            [Description("AUTOCAD")]
            ElveroAutoCadPlugin = 205,

            /// <summary>
            /// The plugin for the elvero Apps reader for Bricscad
            /// </summary>
            [Description("BRICSCAD")]
            ElveroBricscadPlugin = 206,

            /// <summary>
            /// The plugin for the elvero Api desktop and data sync
            /// </summary>
            [Description("TRADEP")]
            ElveroTradePlugin = 207,

            /// <summary>
            /// The plugin for the elvero Apps reader for revit
            /// </summary>
            [Description("REVIT")]
            ElveroRevitPlugin = 208,

            /// <summary>
            /// The plugin for the ElveroTrade® Apps
            /// </summary>
            [Description("SPTRADE")]
            ElveroTrade = 100,

            /// <summary>
            /// The plugin for the ElveroService® Apps
            /// </summary>
            [Description("SPSERVICE")]
            ElveroService = 101,

            /// <summary>
            /// The plugin for the ElveroVault® Apps
            /// </summary>
            [Description("SPVAULT")]
            ElveroVault = 102,

            /// <summary>
            /// The plugin for the ElveroDesign Enterprise® Apps
            /// </summary>
            [Description("SPDESIGNENT")]
            ElveroDesignEnt = 103,

            /// <summary>
            /// The plugin for the ElveroDesign Pro® Apps
            /// </summary>
            [Description("SPDESIGNPRO")]
            ElveroDesignPro = 104,
            
            /// <summary>
            /// The plugin for the ElveroDesign Expert® Apps
            /// </summary>
            [Description("SPDESIGNEXP")]
            ElveroDesignExp = 105,

            /// <summary>
            /// The developer key to unlock all
            /// </summary>
            [Description("GODM")]
            MasterChefGodMode = 999,

            /// <summary>
            /// No feature: always licensed.
            /// </summary>
            None = -1,

            /// <summary>
            /// Dongle features that also grant the ElveroTradePlugin.
            /// </summary>
            BlockQuant = 1001,
            BySNP = 1002,
            GIMS = 1003
            #endregion
        }

        /// <summary>
        /// The list of possibles license releases. It depends on the expiration dates stored 
        /// into a credential protection device.
        /// </summary>
        public enum Releases
        {
            #region releases

            /// <summary>
            /// The MasterChef library version 7 value
            /// </summary>
            [Description("7")]
            MSC3 = 2010,

            /// <summary>
            /// The MasterChef library version 14 value
            /// </summary>
            [Description("14")]
            MSC4 = 2012,

            /// <summary>
            /// The MasterChef library value for the new library release from 17th 2014 and on
            /// </summary>
            MSC5 = 2014,

            /// <summary>
            /// The library version value for elveroApps
            /// </summary>
            ELVERO = 2016,

            /// <summary>
            /// The names the SmartKey reader uses for ELVERO and MSC3.
            /// </summary>
            ELVERO_2016 = ELVERO,
            ELVERO_2010 = MSC3

            #endregion
        }

        #endregion
    }
}
