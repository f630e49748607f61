using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Alrinor.Sprout.Dom.Level;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;

namespace Alrinor.Sprout.Dom.Windows.Level
{
    [MetadataType(typeof(LevelSetupResultMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class LevelSetupResultViewModel : SproutDomainViewModel, ILevelSetupResult, IMetadataProvider, IEquatable<ILevelSetupResult>
    {
        private double instrumentHorizon;

        private double heightDifference;

        private double heightDifferenceCorrection;

        private double stationDistance;

        private double stationDistanceBalance;

        private double totalDistance;

        private double totalDistanceBalance;

        private double stationDifference;

        private double totalStationDifference;

        private double stationBacksigthsDifference;

        private double stationForesigthsDifference;

        [ExcludeFromCodeCoverage]
        public LevelSetupResultViewModel(LevelSetupResult boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }
            base.BoxedObject = boxedObject;
        }

        [ExcludeFromCodeCoverage]
        protected LevelSetupResultViewModel()
        {
            heightDifference = Double.NaN;
            heightDifferenceCorrection = Double.NaN;
            stationDistance = Double.NaN;
            stationDistanceBalance = Double.NaN;
            totalDistance = Double.NaN;
            totalDistanceBalance = Double.NaN;
            stationDifference = Double.NaN;
            totalStationDifference = Double.NaN;
            stationBacksigthsDifference = Double.NaN;
            stationForesigthsDifference = Double.NaN;
        }

        public double InstrumentHorizon
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return instrumentHorizon;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, instrumentHorizon))
                {
                    return;
                }
                instrumentHorizon = value;
                RaisePropertyChangedEvent(nameof(InstrumentHorizon));
            }
        }

        public double HeightDifference
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return heightDifference;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, heightDifference))
                {
                    return;
                }
                heightDifference = value;
                RaisePropertyChangedEvent(nameof(HeightDifference));
            }
        }

        public double HeightDifferenceCorrection
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return heightDifferenceCorrection;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, heightDifferenceCorrection))
                {
                    return;
                }
                heightDifferenceCorrection = value;
                RaisePropertyChangedEvent(nameof(HeightDifferenceCorrection));
            }
        }

        public double StationDistance
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return stationDistance;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, stationDistance))
                {
                    return;
                }
                stationDistance = value;
                RaisePropertyChangedEvent(nameof(StationDistance));
            }
        }

        public double StationDistanceBalance
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return stationDistanceBalance;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, stationDistanceBalance))
                {
                    return;
                }
                stationDistanceBalance = value;
                RaisePropertyChangedEvent(nameof(StationDistanceBalance));
            }
        }

        public double TotalDistance
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return totalDistance;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, totalDistance))
                {
                    return;
                }
                totalDistance = value;
                RaisePropertyChangedEvent(nameof(TotalDistance));
            }
        }

        public double TotalDistanceBalance
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return totalDistanceBalance;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, totalDistanceBalance))
                {
                    return;
                }
                totalDistanceBalance = value;
                RaisePropertyChangedEvent(nameof(TotalDistanceBalance));
            }
        }

        public double StationDifference
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return stationDifference;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, stationDifference))
                {
                    return;
                }
                stationDifference = value;
                RaisePropertyChangedEvent(nameof(StationDifference));
            }
        }

        public double TotalStationDifference
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return totalStationDifference;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, totalStationDifference))
                {
                    return;
                }
                totalStationDifference = value;
                RaisePropertyChangedEvent(nameof(TotalStationDifference));
            }
        }

        public double StationBacksigthsDifference
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return stationBacksigthsDifference;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, stationBacksigthsDifference))
                {
                    return;
                }
                stationBacksigthsDifference = value;
                RaisePropertyChangedEvent(nameof(StationBacksigthsDifference));
            }
        }

        public double StationForesigthsDifference
        {
            [ExcludeFromCodeCoverage]
            get
            {
                return stationForesigthsDifference;
            }
            [ExcludeFromCodeCoverage]
            set
            {
                if (Equals(value, stationForesigthsDifference))
                {
                    return;
                }
                stationForesigthsDifference = value;
                RaisePropertyChangedEvent(nameof(StationForesigthsDifference));
            }
        }

        [ExcludeFromCodeCoverage]
        public bool Equals(ILevelSetupResult other)
        {
            return LevelSetupResultMetadata.AreEqual(this, other);
        }
    }
}
