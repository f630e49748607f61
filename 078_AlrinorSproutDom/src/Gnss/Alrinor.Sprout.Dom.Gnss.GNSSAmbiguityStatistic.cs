namespace Alrinor.Sprout.Dom.Gnss
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;

    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAmbiguityStatisticMetadata))]
    [Serializable]
    public sealed class GNSSAmbiguityStatistic : DomainObject, IGNSSAmbiguityStatistic, IMetadataProvider, IEquatable<IGNSSAmbiguityStatistic>, IEquatable<GNSSAmbiguityStatistic>
    {
        private static EqualsBuilder<GNSSAmbiguityStatistic> EqualsBuilder;
        private static HashCodeBuilder<GNSSAmbiguityStatistic> HashCodeBuilder;

        [DataMember(Name = "tif")]
        private TimeSpan timeForIndependentFix;
        [DataMember(Name = "fa")]
        private double percentageOfFixedAmbiguities;
        [DataMember(Name = "nfa")]
        private double percentageOfNotFixedAmbiguities;
        [DataMember(Name = "nua")]
        private double percentageOfNotUsedAmbiguities;
        [DataMember(Name = "AS")]
        private List<GNSSAmbiguityStatus> ambiguityStatus;
        [DataMember(Name = "SAS")]
        private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>> satelliteAmbiguityStatus;
        [DataMember(Name = "ua")]
        private Dictionary<SatelliteSystem, GNSSAmbiguityNumeration> ambiguityNumeration;
        [DataMember(Name = "afbc")]
        private Dictionary<FrequencyBand, GNSSAmbiguityCoverage> ambiguityFrequencyBandCoverage;
        [DataMember(Name = "afc")]
        private Dictionary<GNSSFrequency, GNSSAmbiguityCoverage> ambiguityFrequencyCoverage;

        public GNSSAmbiguityStatistic()
        {
        }

        public GNSSAmbiguityStatistic(GNSSAmbiguityStatistic other)
        {
            CloneFrom(other);
        }

        public TimeSpan TimeForIndependentFix
        {
            get { return timeForIndependentFix; }
            set
            {
                ThrowIfReadOnly();
                timeForIndependentFix = value;
            }
        }

        public double PercentageOfFixedAmbiguities
        {
            get { return percentageOfFixedAmbiguities; }
            set
            {
                ThrowIfReadOnly();
                percentageOfFixedAmbiguities = value;
            }
        }

        public double PercentageOfNotFixedAmbiguities
        {
            get { return percentageOfNotFixedAmbiguities; }
            set
            {
                ThrowIfReadOnly();
                percentageOfNotFixedAmbiguities = value;
            }
        }

        public double PercentageOfNotUsedAmbiguities
        {
            get { return percentageOfNotUsedAmbiguities; }
            set
            {
                ThrowIfReadOnly();
                percentageOfNotUsedAmbiguities = value;
            }
        }

        public List<GNSSAmbiguityStatus> AmbiguityStatus
        {
            get { return ambiguityStatus; }
            set
            {
                ThrowIfReadOnly();
                ambiguityStatus = value;
            }
        }

        public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>> SatelliteAmbiguityStatus
        {
            get { return satelliteAmbiguityStatus; }
            set
            {
                ThrowIfReadOnly();
                satelliteAmbiguityStatus = value;
            }
        }

        public Dictionary<SatelliteSystem, GNSSAmbiguityNumeration> AmbiguityNumeration
        {
            get { return ambiguityNumeration; }
            set
            {
                ThrowIfReadOnly();
                ambiguityNumeration = value;
            }
        }

        public Dictionary<FrequencyBand, GNSSAmbiguityCoverage> AmbiguityFrequencyBandCoverage
        {
            get { return ambiguityFrequencyBandCoverage; }
            set
            {
                ThrowIfReadOnly();
                ambiguityFrequencyBandCoverage = value;
            }
        }

        public Dictionary<GNSSFrequency, GNSSAmbiguityCoverage> AmbiguityFrequencyCoverage
        {
            get { return ambiguityFrequencyCoverage; }
            set
            {
                ThrowIfReadOnly();
                ambiguityFrequencyCoverage = value;
            }
        }

        public bool Equals(GNSSAmbiguityStatistic other)
        {
            if (other != null && other.GetType() == GetType())
            {
                return EqualsBuilder.AreEqual(this, other);
            }
            return false;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as GNSSAmbiguityStatistic);
        }

        public bool Equals(IGNSSAmbiguityStatistic other)
        {
            return GNSSAmbiguityStatisticMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, GetType().GetHashCode());
        }

        public GNSSAmbiguityStatistic AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        public GNSSAmbiguityStatistic AsConstant()
        {
            MakeConstant();
            return this;
        }

        public GNSSAmbiguityStatistic CreateWritableClone()
        {
            return new GNSSAmbiguityStatistic(this);
        }

        static GNSSAmbiguityStatistic()
        {
            EqualsBuilder = new EqualsBuilder<GNSSAmbiguityStatistic>()
                .Include(p => p.TimeForIndependentFix)
                .Include(p => p.PercentageOfFixedAmbiguities)
                .Include(p => p.PercentageOfNotFixedAmbiguities)
                .Include(p => p.PercentageOfNotUsedAmbiguities)
                .Include(p => p.AmbiguityStatus)
                .Compile();
            HashCodeBuilder = new HashCodeBuilder<GNSSAmbiguityStatistic>()
                .Include(p => p.TimeForIndependentFix)
                .Include(p => p.PercentageOfFixedAmbiguities)
                .Include(p => p.PercentageOfNotFixedAmbiguities)
                .Include(p => p.PercentageOfNotUsedAmbiguities)
                .Include(p => p.AmbiguityStatus)
                .Compile();
        }
    }
}
