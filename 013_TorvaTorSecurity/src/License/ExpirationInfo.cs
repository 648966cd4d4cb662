using System;
using TorvaTor.Security.License;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace TorvaTor.Security.License
{

    /// <summary>
    /// A single trial period: a start in ticks plus a list of day counts that add up to its length.
    /// </summary>
    public class ExpirationInfo
    {
        /// <summary>
        /// -1 marks a start that has not been set. The Start getter replaces any value of 0 or less
        /// with the current time.
        /// </summary>
        private long _start = -1;

        #region constructors

        /// <summary>
        /// With no arguments, the period is one Days0 entry long and is not renewable.
        /// </summary>
        public ExpirationInfo()
        {
            Start = -1;
            IsRenewable = false;
            EvaluationPeriod = new List<TrialPeriods> {TrialPeriods.Days0};
        }
        /// <summary>
        /// Days0 is added only when trials is null. An empty sequence gives an empty list with a
        /// total of 0 days.
        /// </summary>
        public ExpirationInfo(IEnumerable<TrialPeriods> trials = null, long start = -1, bool isRenewable = false)
        {
            Start = start;
            IsRenewable = isRenewable;
            EvaluationPeriod = trials == null ? new List<TrialPeriods>() : new List<TrialPeriods>(trials);
            if (trials == null)
            {
                EvaluationPeriod.Add(TrialPeriods.Days0);
            }
        }

        #endregion

        #region propeties

        /// <summary>
        /// Gets the period's start expiration date.
        /// </summary>
        /// <value>The start period value (as <see cref="long"/> ticks) if any; otherwise, -1 to indicate
        /// there is currently no strict expiration period.</value>
        /// <remarks>The units are measured in ticks, where one tick is equal to 100 nanoseconds.</remarks>
        [DataMember]
        // ReSharper disable once ConvertPropertyToExpressionBody
        public long Start
        {
            get
            {
                // Reading Start fixes an unset value to the current time, and that value then
                // stays. The -1 described in the docs is never returned.
                if (_start <= 0)
                    _start = DateTime.Now.Ticks;

                return _start;
            }
            set { _start = value; }
        }

        /// <summary>
        /// Gets the expiration hardlock's start date for the current license trial.
        /// </summary>
        /// <value>The expiration value as <see cref="long"/> value if any license apply to the scanned hardlocks; 
        /// otherwise, -1 to indicate there is currently no strict expiration period.</value>
        public DateTime StartDate => new DateTime(Start);

        /// <summary>
        /// Gets the period's end expiration date.
        /// </summary>
        /// <value>The end period value (as <see cref="long"/> ticks) if any; otherwise, -1 to indicate
        /// there is currently no strict expiration period.</value>
        /// <remarks>The units are measured in ticks, where one tick is equal to 100 nanoseconds.</remarks>
        [XmlIgnore]
        public long End
        {
            get
            {
                var value = new DateTime(Start);
                // Each period's numeric value is taken as a number of days. For example, values 30
                // and 15 move the start forward by 45 days.
                value = value.AddDays(EvaluationPeriod.Sum(c => (int)c));
                return value.Ticks;
            }
        }

        /// <summary>
        /// Gets the expiration hardlock's end date for the current license trial.
        /// </summary>
        /// <value>The expiration value as <see cref="long"/> value if any license apply to the scanned hardlocks; 
        /// otherwise, -1 to indicate there is currently no strict expiration period.</value>
        public DateTime EndDate => new DateTime(End);

        /// <summary>
        /// Indicates if the license is expired or not.
        /// </summary>
        [XmlIgnore]
        public bool IsExpired => End <= DateTime.Now.Ticks;

        /// <summary>
        /// Gets the expiration type associated to this license.
        /// </summary>
        /// <value>The <see cref="Security.License.FeatureInfo.ExpirationType"/> - e.a. Perpetual or not.</value>
        [XmlIgnore]
        public FeatureInfo.ExpirationType ExpirationType => Parent.Expiration;

        /// <summary>
        /// Indicates if the license can expire or not.
        /// </summary>
        [XmlIgnore]
        public bool CanExpire => ExpirationType == FeatureInfo.ExpirationType.TimeLimited;

        /// <summary>
        /// Gets the parent <see cref="FeatureInfo"/> storage for this key.
        /// </summary>
        /// <value>The <see cref="FeatureInfo"/> associated to this instance.</value>
        [XmlIgnore]
        [JsonIgnore]
        public FeatureInfo Parent { get; internal set; }

        /// <summary>
        /// Gets the eevaluation period in days.
        /// </summary>
        public int EvaluationPeriodInDays => EvaluationPeriod.Sum(x => (int)x);

        /// <summary>
        /// Gets the remaining days if this expiration is valid; otherwise, -1 to indicate the expiration is expired.
        /// </summary>
        public int RemainingDays => IsExpired ? -1 : (int)Math.Round(Dates.DiffDays(EndDate, DateTime.Now), MidpointRounding.AwayFromZero);

        /// <summary>
        /// Gets the period evaluation days in the trial before the license expiration.
        /// </summary>
        [DataMember]
        public List<TrialPeriods> EvaluationPeriod { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current expiration can be renewable through the network, or is non-recoverable.
        /// </summary>
        [DataMember]
        public bool IsRenewable { get; set; }
        #endregion

        #region methods

        #region overloads

        /// <summary>
        /// Null and same-instance checks come first. The type must match exactly.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return obj.GetType() == GetType() && Equals((ExpirationInfo) obj);
        }

        internal bool Equals(ExpirationInfo other)
        {
            // Object.Equals on the two lists compares references. Two separate lists with the same
            // contents are not equal here.
            return _start == other._start &&
                Equals(EvaluationPeriod, other.EvaluationPeriod) &&
                IsRenewable.Equals(other.IsRenewable);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses _start as stored, without going through the Start getter.
                var hashCode = _start.GetHashCode();
                hashCode = (hashCode * 397) ^ (IsRenewable ? 1 : 0);
                if (EvaluationPeriod != null)
                {
                    // The order of the day counts affects the hash.
                    hashCode = EvaluationPeriod.Aggregate(hashCode, (current, ep) => (current*397) ^ (int) ep);
                }
                return hashCode;
            }
        }

        #endregion

        #endregion
    }
}
