using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Alrinor.Sprout.Model.MetadataTypeAttribute(typeof(Alrinor.Sprout.Dom.Gnss.GNSSIntervalMetadata))]
    public class GNSSIntervalViewModel : EntityViewModel, Alrinor.Sprout.ComponentModel.Validation.IValidationRuleProvider, Alrinor.Sprout.Dom.Gnss.IGNSSInterval, Alrinor.Sprout.Model.IMetadataProvider, System.IEquatable<Alrinor.Sprout.Dom.Gnss.IGNSSInterval>
    {
        # region IGNSSInterval implementation

        public double AntennaHeightTotal => OccupationKind != OccupationKind.Auto ? GNSSIntervalExtensions.TrueVerticalAntennaHeight(this, double.NaN) : GNSSInstrumentSetup?.TrueVerticalAntennaHeight(double.NaN) ?? double.NaN;

        private int autoPointCount;

        /// <summary>
        /// The number of auto-generated points that belong to the GNSS interval.
        /// </summary>
        public int AutoPointCount
        {
            get
            {
                return autoPointCount;
            }
            set
            {
                if (autoPointCount != value)
                {
                    autoPointCount = value;
                    RaisePropertyChangedEvent("AutoPointCount");
                }
            }
        }

        private IEnumerable<IGNSSAntennaInfo> availableAntennas;
        public IEnumerable<IGNSSAntennaInfo> AvailableAntennas
        {
            get { return availableAntennas; }
            set
            {
                availableAntennas = value;
                RaisePropertyChangedEvent("AvailableAntennas");
            }
        }

        private string dataSourceName;

        /// <summary>
        /// The name of the raw data file that corresponds to the interval.
        /// </summary>
        public string DataSourceName
        {
            get
            {
                return dataSourceName;
            }
            set
            {
                if (!string.Equals(dataSourceName, value))
                {
                    dataSourceName = value;
                    RaisePropertyChangedEvent("DataSourceName");
                }
            }
        }

        /// <summary>
        /// The computed end time of the interval
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return this.EndOfOccupation().ToDateTime(DateTimeKind.Local);
            }
        }

        private int eventCount;

        /// <summary>
        /// The number of events that belong to the GNSS interval.
        /// </summary>
        public int EventCount
        {
            get
            {
                return eventCount;
            }
            set
            {
                if (eventCount != value)
                {
                    eventCount = value;
                    RaisePropertyChangedEvent("EventCount");
                }
            }
        }

        private IGNSSInstrumentSetup gnssInstrumentSetup;

        public IGNSSInstrumentSetup GNSSInstrumentSetup
        {
            get
            {
                return gnssInstrumentSetup;
            }
            set
            {
                if (!object.Equals(gnssInstrumentSetup, value))
                {
                    gnssInstrumentSetup = value;
                    RaisePropertyChangedEvent("GNSSInstrumentSetup");
                    RaisePropertyChangedEvent("TechnicalPoint");
                    RaisePropertyChangedEvent("PointId");
                }
            }
        }

        private string occupationMode;

        public string OccupationMode
        {
            get
            {
                return occupationMode;
            }
            set
            {
                if (!string.Equals(occupationMode, value))
                {
                    occupationMode = value;
                    RaisePropertyChangedEvent("OccupationMode");
                }
            }
        }

        public string PointId
        {
            get
            {
                return TechnicalPoint == null ? string.Empty : TechnicalPoint.PointId();
            }
            set
            {
                var point = TechnicalPoint?.AbstractPoint;
                if (point == null)
                    return;

                if (object.Equals(TechnicalPoint.PointId(), value))
                    return;

                point.PointId = value;
                RaisePropertyChangedEvent("PointId");
            }
        }

        public string SatelliteSystems
        {
            get
            {
                var track = this.Track;
                if (track == null)
                    return Properties.Resources.Dash;
                var observations = track.Observations;
                if (observations == null)
                    return Properties.Resources.Dash;

                return EnumTranslationProvider.GetFlagsTranslation(observations.System);
            }
        }

        /// <summary>
        /// The computed start time of the interval
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return StartOfOccupation.ToDateTime(DateTimeKind.Local);
            }
        }

        /// <summary>
        /// Returns the point that is observed during the interval.
        /// </summary>
        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                return GNSSInstrumentSetup?.TechnicalPoint;
            }
            set
            {
                var gnssInstrumentSetup = GNSSInstrumentSetup;
                if (gnssInstrumentSetup != null)
                {
                    if (object.Equals(gnssInstrumentSetup.TechnicalPoint, value)) return;

                    gnssInstrumentSetup.TechnicalPoint = value;
                    RaisePropertyChangedEvent("TechnicalPoint");
                    this.RaisePropertyChangedEvent("PointId");

                }
            }
        }

        private bool isSelectPositionSourceEnabled = true;

        public bool IsSelectPositionSourceEnabled
        {
            get
            {
                return isSelectPositionSourceEnabled;
            }
            set
            {
                if (isSelectPositionSourceEnabled != value)
                {
                    isSelectPositionSourceEnabled = value;
                    RaisePropertyChangedEvent("IsSelectPositionSourceEnabled");
                }
            }
        }

        public static string GetOccupationModeString(IEnumerable<IGNSSInterval> gnssIntervals)
        {
            if (gnssIntervals != null)
            {
                var set = new HashSet<Alrinor.Sprout.Dom.Gnss.OccupationKind>();
                foreach (var interval in gnssIntervals)
                {
                    set.Add(interval.OccupationKind);
                    if (set.Count >= 2)
                    {
                        break;
                    }
                }
                return String.Join(",", (from o in set orderby o select o).Select(o => EnumTranslationProvider.GetTranslation(o)));
            }
            return string.Empty;
        }

        public static string GetLoggingRateString(IGNSSInterval gnssInterval)
        {
            TimeSpan loggingRate;
            if (gnssInterval == null || gnssInterval.LoggingRate <= TimeSpan.Zero)
                return string.Empty;

            loggingRate = gnssInterval.LoggingRate;
            return FastConvert.ToString(loggingRate.TotalSeconds, 0);
        }

        public static string GetLoggingRateString(IEnumerable<IGNSSInterval> gnssIntervals)
        {
            if (gnssIntervals != null)
            {
                var set = new HashSet<TimeSpan>();
                foreach (var interval in gnssIntervals.Where(i => i.LoggingRate > TimeSpan.Zero))
                    set.Add(interval.LoggingRate);
                if (set.Count == 0)
                    return string.Empty;
                if (set.Count == 1)
                    return FastConvert.ToString(set.First().TotalSeconds, 2);
                return Resources.Dash;
            }
            return string.Empty;
        }

        #endregion IGNSSInterval implementation

        #region IValidationRuleProvider implementation
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => this.PointId, ValidatePointId);
        }

        private string ValidatePointId()
        {
            if (this.OccupationKind != OccupationKind.Auto)
                return null;

            if (this.TechnicalPoint == null)
                return null;

            if (String.IsNullOrEmpty(this.PointId))
                return Alrinor.Sprout.Dom.Windows.Properties.Resources.AbstractPointViewModel_CheckPointIdNotEmpty_Point_Id_must_be_set;
            return null;
        }

        #endregion
        public GNSSIntervalViewModel(Alrinor.Sprout.Dom.Gnss.GNSSInterval boxedObject) : this()
        {            
            if (boxedObject == null)
                throw new ArgumentNullException("model");

            BoxedObject = boxedObject;
        }

        protected GNSSIntervalViewModel()
        {
            this.antennaCarrierOffset = double.NaN;
            this.antennaHeight = double.NaN;
            this.antennaHeightOffset = double.NaN;
            this.occupationKindViewModel = new Lazy<EnumViewModel>(CreateOccupationKindViewModel);
            this.cutOffAngle = double.NaN;
            this.antennaHeightKindViewModel = new Lazy<EnumViewModel>(CreateAntennaHeightKindViewModel);
        }

        private Alrinor.Sprout.Math.Units.GPSTime startOfOccupation;

        /// <summary>
        /// The approximate start of occupation of the phase tracks that correspond to the interval.
        /// </summary>
        public Alrinor.Sprout.Math.Units.GPSTime StartOfOccupation
        {
            get
            {
                return startOfOccupation;
            }
            set
            {
                if (!object.Equals(value, startOfOccupation))
                {
                    startOfOccupation = value;
                    RaisePropertyChangedEvent("StartOfOccupation");
                }
            }
        }

        private System.TimeSpan occupationTime;

        /// <summary>
        /// The total actual occupation time of the phase tracks that correspond to the interval.
        /// </summary>
        public System.TimeSpan OccupationTime
        {
            get
            {
                return occupationTime;
            }
            set
            {
                if (!object.Equals(value, occupationTime))
                {
                    occupationTime = value;
                    RaisePropertyChangedEvent("OccupationTime");
                }
            }
        }

        private Lazy<EnumViewModel> occupationKindViewModel;

        public EnumViewModel OccupationKindViewModel
        {
            get
            {
                return occupationKindViewModel.Value;
            }
        }

        private Alrinor.Sprout.Dom.Gnss.OccupationKind occupationKind;

        public Alrinor.Sprout.Dom.Gnss.OccupationKind OccupationKind
        {
            get
            {
                return occupationKind;
            }
            set
            {
                occupationKind = value;
                RaisePropertyChangedEvent("OccupationKind");
                if (occupationKindViewModel.IsValueCreated)
                {
                    occupationKindViewModel.Value.Value = occupationKind;
                }
            }
        }

        private void UpdateOccupationKind(object sender, PropertyChangedEventArgs e)
        {
            occupationKind = (Alrinor.Sprout.Dom.Gnss.OccupationKind)occupationKindViewModel.Value.Value;
            RaisePropertyChangedEvent("OccupationKind");
        }

        private EnumViewModel CreateOccupationKindViewModel()
        {
            var vm = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.OccupationKind), this.occupationKind);
            vm.PropertyChanged += UpdateOccupationKind;
            return vm;
        }

        private Alrinor.Sprout.Dom.Gnss.IGNSSTrack track;

        /// <summary>
        /// The carrier phase GNSS tracks that correspond to the interval.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSTrack Track
        {
            get
            {
                return track;
            }
            set
            {
                if (object.ReferenceEquals(value, track))
                {
                    return;
                }
                track = value;
                RaisePropertyChangedEvent("Track");
            }
        }

        private ITechnicalPoint initOnKnownMarker;

        public ITechnicalPoint InitOnKnownMarker
        {
            get
            {
                return initOnKnownMarker;
            }
            set
            {
                if (value != initOnKnownMarker)
                {
                    initOnKnownMarker = value;
                    RaisePropertyChangedEvent("InitOnKnownMarker");
                }
            }
        }

        private double antennaCarrierOffset;

        public double AntennaCarrierOffset
        {
            get
            {
                return antennaCarrierOffset;
            }
            set
            {
                if (!object.Equals(value, antennaCarrierOffset))
                {
                    antennaCarrierOffset = value;
                    RaisePropertyChangedEvent("AntennaCarrierOffset");
                }
            }
        }

        private double antennaHeight;

        /// <summary>
        /// The raw (non-trued surface-distance) antenna height during the interval.
        /// </summary>
        public double AntennaHeight
        {
            get
            {
                return antennaHeight;
            }
            set
            {
                if (!object.Equals(value, antennaHeight))
                {
                    antennaHeight = value;
                    RaisePropertyChangedEvent("AntennaHeight");
                }
            }
        }

        private double antennaHeightOffset;

        /// <summary>
        /// The offset of the non-trued antenna height to the point for those cases where the point is
        /// located relative to the station ground mark (different to the station marker).
        /// </summary>
        public double AntennaHeightOffset
        {
            get
            {
                return antennaHeightOffset;
            }
            set
            {
                if (!object.Equals(value, antennaHeightOffset))
                {
                    antennaHeightOffset = value;
                    RaisePropertyChangedEvent("AntennaHeightOffset");
                }
            }
        }

        private Lazy<EnumViewModel> antennaHeightKindViewModel;

        public EnumViewModel AntennaHeightKindViewModel
        {
            get
            {
                return antennaHeightKindViewModel.Value;
            }
        }

        private Alrinor.Sprout.Dom.Gnss.AntennaHeightKind antennaHeightKind;

        /// <summary>
        /// Saves the method by which the antenna height was measured.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.AntennaHeightKind AntennaHeightKind
        {
            get
            {
                return antennaHeightKind;
            }
            set
            {
                antennaHeightKind = value;
                RaisePropertyChangedEvent("AntennaHeightKind");
                if (antennaHeightKindViewModel.IsValueCreated)
                {
                    antennaHeightKindViewModel.Value.Value = antennaHeightKind;
                }
            }
        }

        private void UpdateAntennaHeightKind(object sender, PropertyChangedEventArgs e)
        {
            antennaHeightKind = (Alrinor.Sprout.Dom.Gnss.AntennaHeightKind)antennaHeightKindViewModel.Value.Value;
            RaisePropertyChangedEvent("AntennaHeightKind");
        }

        private EnumViewModel CreateAntennaHeightKindViewModel()
        {
            var vm = new EnumViewModel(typeof(Alrinor.Sprout.Dom.Gnss.AntennaHeightKind), this.antennaHeightKind);
            vm.PropertyChanged += UpdateAntennaHeightKind;
            return vm;
        }

        private TimeSpan loggingRate;

        /// <summary>
        /// The rate at which measurements are collected by the GNSS antenna.
        /// </summary>
        public TimeSpan LoggingRate
        {
            get
            {
                return loggingRate;
            }
            set
            {
                if (!object.Equals(value, loggingRate))
                {
                    loggingRate = value;
                    RaisePropertyChangedEvent("LoggingRate");
                }
            }
        }

        private double cutOffAngle;

        /// <summary>
        /// The cut off angle of the phase tracks that corresponds to the interval.
        /// </summary>
        public double CutOffAngle
        {
            get
            {
                return cutOffAngle;
            }
            set
            {
                if (!object.Equals(value, cutOffAngle))
                {
                    cutOffAngle = value;
                    RaisePropertyChangedEvent("CutOffAngle");
                }
            }
        }

        private List<IMeteoSensor> meteo;

        /// <summary>
        /// Container for a list of meteo sensor
        /// </summary>
        public List<IMeteoSensor> Meteo
        {
            get
            {
                return meteo;
            }
            set
            {
                if (!object.Equals(value, meteo))
                {
                    meteo = value;
                    RaisePropertyChangedEvent("Meteo");
                }
            }
        }

        private List<ITiltSensor> tilt;

        /// <summary>
        /// Container for a list of tilt sensor
        /// </summary>
        public List<ITiltSensor> Tilt
        {
            get
            {
                return tilt;
            }
            set
            {
                if (!object.Equals(value, tilt))
                {
                    tilt = value;
                    RaisePropertyChangedEvent("Tilt");
                }
            }
        }

        public bool Equals(Alrinor.Sprout.Dom.Gnss.IGNSSInterval other)
        {
            return Alrinor.Sprout.Dom.Gnss.GNSSIntervalMetadata.AreEqual(this, other);
        }
    }
}
