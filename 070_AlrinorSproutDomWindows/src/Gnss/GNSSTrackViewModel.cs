using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Model;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Dom.Windows.Properties;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geomatics.Contracts;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Workspace;
using System.ComponentModel;

namespace Alrinor.Sprout.Dom.Windows.Gnss
{
    [MetadataType(typeof(GNSSTrackMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class GNSSTrackViewModel : GroupableViewModel, IValidationRuleProvider, IGNSSTrack
    {
        public double AntennaHeight
        {
            get
            {
                double height = (Double.IsNaN(CarrierOffset)) ? 0.0 : this.CarrierOffset; 
                height += (Double.IsNaN(HeightReading)) ? 0.0 : this.HeightReading;
                return height; 
            }
        }
        
        private Int32 autoPointCount; 
        public Int32 AutoPointCount
        { 
            get
            {
                return this.autoPointCount;
            }

            set
            {
                if ((this.autoPointCount == value))
                {
                    return;
                }

                this.autoPointCount = value;
                this.RaisePropertyChangedEvent("AutoPointCount");
            }
        }

        private IEnumerable<IGNSSAntennaInfo> availableAntennas;
        public IEnumerable<IGNSSAntennaInfo> AvailableAntennas
        { 
            get
            {
                return this.availableAntennas;
            }

            set
            {
                this.availableAntennas = value;
                this.RaisePropertyChangedEvent("AvailableAntennas");
            }
        }

        private Double carrierOffset; 
        public Double CarrierOffset
        { 
            get
            {
                return this.carrierOffset;
            }

            set
            {
                if (MathPrecision.AlmostEqual(this.carrierOffset, value))
                {
                    return;
                }

                this.carrierOffset = value;
                this.RaisePropertyChangedEvent("CarrierOffset");
                this.RaisePropertyChangedEvent("AntennaHeight");
            }
        }

        private Object displayLayer; 
        public Object DisplayLayer
        { 
            get
            {
                return this.displayLayer;
            }

            set
            {
                if (Object.Equals(this.displayLayer, value))
                {
                    return;
                }

                this.displayLayer = value;
                this.RaisePropertyChangedEvent("DisplayLayer");
            }
        }

        public String DisplayName
        { 
            get
            {
                return GNSSTrackExtensions.Name(this);
            }

            set
            {
                if (Object.Equals(this.DisplayName, value))
                {
                    return;
                }

                this.Name = (String.IsNullOrEmpty(value) || string.Equals(value, GNSSTrackExtensions.CreateName(this))) ? null : value;
                this.RaisePropertyChangedEvent("DisplayName");
            }
        }
        
        public DateTime EndTime
        {
            get
            {
               return (this.EndOfOccupation()).ToDateTime(DateTimeKind.Local);
            }
        }

        private Int32 epochCount; 
        public Int32 EpochCount
        { 
            get
            {
                return this.epochCount;
            }

            set
            {
                if (this.epochCount == value)
                {
                    return;
                }

                this.epochCount = value;
                this.RaisePropertyChangedEvent("EpochCount");
            }
        }

        private Int32 eventCount; 
        public Int32 EventCount
        { 
            get
            {
                return this.eventCount;
            }

            set
            {
                if (this.eventCount == value)
                {
                    return;
                }

                this.eventCount = value;
                this.RaisePropertyChangedEvent("EventCount");
            }
        }
        
        private IGNSSInstrumentSetup gnssInstrumentSetup; 
        public IGNSSInstrumentSetup GNSSInstrumentSetup
        { 
            get
            {
                return this.gnssInstrumentSetup;
            }

            set
            {
                if (Object.Equals(this.gnssInstrumentSetup, value))
                {
                    return;
                }

                this.gnssInstrumentSetup = value;

                this.RaisePropertyChangedEvent("GNSSInstrumentSetup");
                this.RaisePropertyChangedEvent("TechnicalPoint");
                this.RaisePropertyChangedEvent("PointId");
            }
        }

        private Double heightReading; 
        public Double HeightReading
        { 
            get
            {
                return this.heightReading;
            }

            set
            {
                if (MathPrecision.AlmostEqual(this.heightReading, value))
                {
                    return;
                }

                this.heightReading = value;
                this.RaisePropertyChangedEvent("HeightReading");
                this.RaisePropertyChangedEvent("AntennaHeight");
            }
        }
        
        private String occupationMode; 
        public String OccupationMode
        { 
            get
            {
                return this.occupationMode;
            }

            set
            {
                if (string.Equals(this.occupationMode, value))
                {
                    return;
                }

                this.occupationMode = value;
                this.RaisePropertyChangedEvent("OccupationMode");
            }
        }

        public String PointId
        {
            get
            {
                var technicalPoint = this.TechnicalPoint;
                if (technicalPoint == null)
                {
                    return String.Empty;
                }

                return technicalPoint.PointId();
            }

            set
            {
                var technicalPoint = this.TechnicalPoint;
                var abstractPoint = technicalPoint?.AbstractPoint;
                if (abstractPoint == null)
                {
                    return;
                }

                if (Object.Equals(technicalPoint.PointId(), value))
                {
                    return;
                }

                abstractPoint.PointId = value;
                this.RaisePropertyChangedEvent("PointId");
            }
        }
        
        private string loggingRate;
        public string LoggingRate
        {
            get
            {
                return this.loggingRate;
            }

            set
            {
                if (string.Equals(this.loggingRate, value))
                {
                    return;
                }

                this.loggingRate = value;
                this.RaisePropertyChangedEvent("LoggingRate");
            }
        }


        public string SatelliteSystems
        {
            get
            {
                if(Observations == null)
                {
                    return Resources.Dash;
                }

                return EnumTranslationProvider.GetFlagsTranslation(Observations.System);
            }
        }

        public DateTime StartTime
        {
            get
            {
                return this.StartOfOccupation.ToDateTime(DateTimeKind.Local);

            }

        }

        private Int32 staticPointCount; 
        public Int32 StaticPointCount
        { 
            get
            {
                return this.staticPointCount;
            }

            set
            {
                if (this.staticPointCount == value)
                {
                    return;
                }

                this.staticPointCount = value;
                RaisePropertyChangedEvent("StaticPointCount");
            }
        }

        public ITechnicalPoint TechnicalPoint
        {
            get
            {
                var setup = this.GNSSInstrumentSetup;
                if (setup == null)
                {
                    return null;
                }

                return setup.TechnicalPoint;
            }

            set
            {
                if (this.GNSSInstrumentSetup == null)
                {
                    return;
                }

                if (Object.Equals(this.GNSSInstrumentSetup.TechnicalPoint, value))
                {
                    return;
                }

                this.GNSSInstrumentSetup.TechnicalPoint = value;
                RaisePropertyChangedEvent("TechnicalPoint");
                RaisePropertyChangedEvent("PointId");

            }
        }
        private GNSSTrackKind tr; 
        public GNSSTrackKind TrackKind
        {
            get
            {
                return this.tr;
            }

            set
            {
                this.tr = value;
            }
        }

        private bool isSelectPositionSourceEnabled;
        public bool IsSelectPositionSourceEnabled
        {
            get
            {
                return this.isSelectPositionSourceEnabled;
            }

            set
            {
                if (this.isSelectPositionSourceEnabled == value)
                    return;

                this.isSelectPositionSourceEnabled = value;
                RaisePropertyChangedEvent("IsSelectPositionSourceEnabled");
            }
        }
        public string VirtualRinexProvider
        {
            get
            {
                var instr = this.GNSSInstrumentSetup;
                return instr?.VRSInfo?.DataProvider as string;
            }
        }

        public string VirtualRinexSites
        {
            get
            {
                List<string> auxSites = this.GNSSInstrumentSetup?.VRSInfo?.AuxiliarySiteNames;
                if (auxSites != null)
                {
                    return string.Join(" ", auxSites);
                }

                return string.Empty;

            }
        }

        public string VirtualRinexMasterSite
        {
            get
            {
                var instr = this.GNSSInstrumentSetup;
                return instr?.VRSInfo?.MasterSiteName as string;

            }

        }

        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            yield return ValidationRuleContainer.Simple(this, () => this.PointId, this.ValidatePointId);
        }

        private string ValidatePointId()
        {
            if(this.TrackKind == GNSSTrackKind.GNSSArray && this.TechnicalPoint != null)
            {
                if (string.IsNullOrEmpty(this.PointId))
                {
                    return Properties.Resources.AbstractPointViewModel_CheckPointIdNotEmpty_Point_Id_must_be_set;
                }
            }

            return null;
        }
        public GNSSTrackViewModel(GNSSTrack boxedObject) : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException("boxedObject");
            }

          this.BoxedObject = boxedObject;
        }

        protected GNSSTrackViewModel() : base()
        {
            this.isSelectPositionSourceEnabled = true; 
        }

        private String name;
        public String Name
        {
            get
            {
                return this.name;
            }

            set
            {
                if(Object.Equals(value, this.name))
                {
                    return;
                }

                this.name = value;
                this.RaisePropertyChangedEvent("Name");
            }
        }

        private GPSTime startOfOccupation;
        public GPSTime StartOfOccupation
        {
            get
            {
                return this.startOfOccupation;
            }

            set
            {
                if (Object.Equals(value, this.startOfOccupation))
                {
                    return;
                }

                this.startOfOccupation = value;
                this.RaisePropertyChangedEvent("StartOfOccupation");
            }
        }

        private TimeSpan occupationTime;
        public TimeSpan OccupationTime
        {
            get
            {
                return this.occupationTime;
            }

            set
            {
                if (Object.Equals(value, this.occupationTime))
                {
                    return;
                }

                this.occupationTime = value;
                this.RaisePropertyChangedEvent("OccupationTime");
            }
        }

        private IPosition initialPosition;
        public IPosition InitialPosition
        {
            get
            {
                return this.initialPosition;
            }

            set
            {
                if (value == this.initialPosition)
                {
                    return;
                }

                this.initialPosition = value;
                this.RaisePropertyChangedEvent("InitialPosition");
            }
        }

        private IGNSSAntennaInfo antennaInfo;
        public IGNSSAntennaInfo AntennaInfo
        {
            get
            {
                return this.antennaInfo;
            }

            set
            {
                if (value == this.antennaInfo)
                {
                    return;
                }

                this.antennaInfo = value;
                this.RaisePropertyChangedEvent("AntennaInfo");
            }
        }

        private IGNSSInstrumentInfo instrumentInfo;
        public IGNSSInstrumentInfo InstrumentInfo
        {
            get
            {
                return this.instrumentInfo;
            }

            set
            {
                if (value == this.instrumentInfo)
                {
                    return;
                }

                this.instrumentInfo = value;
                this.RaisePropertyChangedEvent("InstrumentInfo");
            }
        }

        private IGNSSDiagnostic diagnostic;
        public IGNSSDiagnostic Diagnostic
        {
            get
            {
                return this.diagnostic;
            }

            set
            {
                if (value == this.diagnostic)
                {
                    return;
                }

                this.diagnostic = value;
                this.RaisePropertyChangedEvent("Diagnostic");
            }
        }

        private IGNSSObservations observations;
        public IGNSSObservations Observations
        {
            get
            {
                return this.observations;
            }

            set
            {
                if (value == this.observations)
                {
                    return;
                }

                this.observations = value;
                this.RaisePropertyChangedEvent("Observations");
            }
        }

        public bool Equals(IGNSSTrack other)
        {
            return GNSSTrackMetadata.AreEqual(this, other);
        }
    }
}
