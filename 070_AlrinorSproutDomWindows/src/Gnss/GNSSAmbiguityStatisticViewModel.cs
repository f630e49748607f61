using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using TimeSpan = System.TimeSpan;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(GNSSAmbiguityStatisticMetadata))]
    public class GNSSAmbiguityStatisticViewModel : SproutDomainViewModel, IGNSSAmbiguityStatistic, IMetadataProvider, IEquatable<IGNSSAmbiguityStatistic>
    {
        #region Instance Constructors

        public GNSSAmbiguityStatisticViewModel(GNSSAmbiguityStatistic boxedObject) : this()
        {
            if (boxedObject == null) throw new ArgumentNullException(nameof(boxedObject));
            BoxedObject = boxedObject;
        }

        protected GNSSAmbiguityStatisticViewModel()
        {
        }

        #endregion
    
        #region Private Fields

        private TimeSpan timeForIndependentFix;
        private double percentageOfFixedAmbiguities;
        private double percentageOfNotFixedAmbiguities;
        private double percentageOfNotUsedAmbiguities;
        private List<GNSSAmbiguityStatus> ambiguityStatus;
        private Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>> satelliteAmbiguityStatus;
        private Dictionary<SatelliteSystem, GNSSAmbiguityNumeration> ambiguityNumeration;
        private Dictionary<FrequencyBand, GNSSAmbiguityCoverage> ambiguityFrequencyBandCoverage;
        private Dictionary<GNSSFrequency, GNSSAmbiguityCoverage> ambiguityFrequencyCoverage;

        #endregion

        #region Public Properties
 
        public TimeSpan TimeForIndependentFix
        {
            get { return timeForIndependentFix; }
            set
            {
                if (Equals(value, timeForIndependentFix)) return;
                timeForIndependentFix = value;
                RaisePropertyChangedEvent(nameof(TimeForIndependentFix));
            }
        }
	
        public double PercentageOfFixedAmbiguities
        {
            get { return percentageOfFixedAmbiguities; }
            set
            {
                if (Equals(value, percentageOfFixedAmbiguities)) return;
                percentageOfFixedAmbiguities = value;
                RaisePropertyChangedEvent(nameof(PercentageOfFixedAmbiguities));
            }
        }
	
        public double PercentageOfNotFixedAmbiguities
        {
            get { return percentageOfNotFixedAmbiguities; }
            set
            {
                if (Equals(value, percentageOfNotFixedAmbiguities)) return;
                percentageOfNotFixedAmbiguities = value;
                RaisePropertyChangedEvent(nameof(PercentageOfNotFixedAmbiguities));
            }
        }
	
        public double PercentageOfNotUsedAmbiguities
        {
            get { return percentageOfNotUsedAmbiguities; }
            set
            {
                if (Equals(value, percentageOfNotUsedAmbiguities)) return;
                percentageOfNotUsedAmbiguities = value;
                RaisePropertyChangedEvent(nameof(PercentageOfNotUsedAmbiguities));
            }
        }
	
        public List<GNSSAmbiguityStatus> AmbiguityStatus
        {
            get { return ambiguityStatus; }
            set
            {
                if (Equals(value, ambiguityStatus)) return;
                ambiguityStatus = value;
                RaisePropertyChangedEvent(nameof(AmbiguityStatus));
            }
        }
	
        public Dictionary<GNSSSatelliteId, Dictionary<FrequencyBand, List<GNSSAmbiguityStatus>>> SatelliteAmbiguityStatus
        {
            get { return satelliteAmbiguityStatus; }
            set
            {
                if (Equals(value, satelliteAmbiguityStatus)) return;
                satelliteAmbiguityStatus = value;
                RaisePropertyChangedEvent(nameof(SatelliteAmbiguityStatus));
            }
        }
	
        public Dictionary<SatelliteSystem, GNSSAmbiguityNumeration> AmbiguityNumeration
        {
            get { return ambiguityNumeration; }
            set
            {
                if (Equals(value, ambiguityNumeration)) return;
                ambiguityNumeration = value;
                RaisePropertyChangedEvent(nameof(AmbiguityNumeration));
            }
        }
	
        public Dictionary<FrequencyBand, GNSSAmbiguityCoverage> AmbiguityFrequencyBandCoverage
        {
            get { return ambiguityFrequencyBandCoverage; }
            set
            {
                if (Equals(value, ambiguityFrequencyBandCoverage)) return;
                ambiguityFrequencyBandCoverage = value;
                RaisePropertyChangedEvent(nameof(AmbiguityFrequencyBandCoverage));
            }
        }
	
        public Dictionary<GNSSFrequency, GNSSAmbiguityCoverage> AmbiguityFrequencyCoverage
        {
            get { return ambiguityFrequencyCoverage; }
            set
            {
                if (Equals(value, ambiguityFrequencyCoverage)) return;
                ambiguityFrequencyCoverage = value;
                RaisePropertyChangedEvent(nameof(AmbiguityFrequencyCoverage));
            }
        }

        #endregion

        #region Public Methods

        public bool Equals(IGNSSAmbiguityStatistic other)
        {
            return GNSSAmbiguityStatisticMetadata.AreEqual(this, other);
        }

        #endregion

    }
}
