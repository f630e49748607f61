using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Utility;



namespace Alrinor.Sprout.Dom.Windows.Gnss
{
	[MetadataType(typeof(GNSSInstrumentSetupMetadata))]
	[GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
	public class GNSSInstrumentSetupEntityViewModel : SetupEntityViewModel, IGNSSInstrumentSetup
	{
        #region typed value referencess

        IEnumerable<IGNSSAntennaInfo> availableAntennas;

        /// <summary>
        ///  The available gnss antenna infos.
        /// </summary>
        public IEnumerable<IGNSSAntennaInfo> AvailableAntennas
        {
            get { return availableAntennas; }
            set
            {
                availableAntennas = value;
                RaisePropertyChangedEvent("AvailableAntennas");
            }
        }

        IGNSSAntennaInfo selectedAntenna;

        /// <summary>
        ///  The gnss antenna info used.
        /// </summary>
        public IGNSSAntennaInfo SelectedAntenna
        {
            get { return selectedAntenna; }
            set
            {
                if (!GNSSAntennaInfoComparer.Instance.Equals(selectedAntenna, value))
                {
                    selectedAntenna = value;
                    RaisePropertyChangedEvent("SelectedAntenna");
                }
            }
        }

        private Alrinor.Sprout.Math.Units.GPSTime startOfOccupation;

        /// <summary>
        ///  The start of occupation.
        /// </summary>
        public Alrinor.Sprout.Math.Units.GPSTime StartOfOccupation
        {
            get { return startOfOccupation; }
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
        ///  The occupation time.
        /// </summary>
        public System.TimeSpan OccupationTime
        {
            get { return occupationTime; }
            set
            {
                if (!object.Equals(value, occupationTime))
                {
                    occupationTime = value;
                    RaisePropertyChangedEvent("OccupationTime");
                }
            }
        }

        /// <summary>
        /// Backing field for ViewModel property OccupationKindViewModel.
        /// </summary>
        private Lazy<EnumViewModel> occupationKindViewModel;

        private void UpdateOccupationKind(object sender,
            global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            occupationKind = (OccupationKind) occupationKindViewModel.Value.Value;
            RaisePropertyChangedEvent("OccupationKind");
        }

        /// <summary>
        /// Factory method for ViewModel OccupationKindViewModel.
        /// </summary>
        private EnumViewModel CreateOccupationKindViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(
                typeof (OccupationKind),
                occupationKind);
            viewModel.PropertyChanged += UpdateOccupationKind;
            return viewModel;
        }

        /// <summary>
        ///  The occupation kind of the setup.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel
            OccupationKindViewModel
        {
            get { return occupationKindViewModel.Value; }
        }

        OccupationKind occupationKind;

        public OccupationKind OccupationKind
        {
            get { return occupationKind; }
            set
            {
                occupationKind = value;
                RaisePropertyChangedEvent("OccupationKind");
                if (occupationKindViewModel.IsValueCreated)
                    occupationKindViewModel.Value.Value = occupationKind;
            }
        }

        /// <summary>
        /// Backing field for ViewModel property OccupationModeViewModel.
        /// </summary>
        private Lazy<EnumViewModel> occupationModeViewModel;

        private void UpdateOccupationMode(object sender,
            global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            occupationMode = (OccupationMode) occupationModeViewModel.Value.Value;
            RaisePropertyChangedEvent("OccupationMode");
        }

        /// <summary>
        /// Factory method for ViewModel OccupationModeViewModel.
        /// </summary>
        private EnumViewModel CreateOccupationModeViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(
                typeof (OccupationMode),
                occupationMode);
            viewModel.PropertyChanged += UpdateOccupationMode;
            return viewModel;
        }

        /// <summary>
        ///  The occupation mode of the setup.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel
            OccupationModeViewModel
        {
            get { return occupationModeViewModel.Value; }
        }

        OccupationMode occupationMode;

        public OccupationMode OccupationMode
        {
            get { return occupationMode; }
            set
            {
                occupationMode = value;
                RaisePropertyChangedEvent("OccupationMode");
                if (occupationModeViewModel.IsValueCreated)
                    occupationModeViewModel.Value.Value = occupationMode;
            }
        }

        private double antennaCarrierOffset = double.NaN;

        /// <summary>
        ///  The difference between the antenna phase center and the reference
        ///  point of the antenna (usually antenna bottom plate center). Can be
        ///  added to the vertical antenna height ("Antenna Height") to get the
        ///  true antenna height.
        /// </summary>
        public double AntennaCarrierOffset
        {
            get { return antennaCarrierOffset; }
            set
            {
                if (!object.Equals(value, antennaCarrierOffset))
                {
                    antennaCarrierOffset = value;
                    RaisePropertyChangedEvent("AntennaCarrierOffset");
                }
            }
        }

        private double antennaHeight = double.NaN;

        /// <summary>
        ///  The vertial height of the antenna in meter.
        /// </summary>
        public double AntennaHeight
        {
            get { return antennaHeight; }
            set
            {
                if (!object.Equals(value, antennaHeight))
                {
                    antennaHeight = value;
                    RaisePropertyChangedEvent("AntennaHeight");
                }
            }
        }

        private double antennaHeightOffset = double.NaN;

        /// <summary>
        ///  An additional height offset in meter.
        /// </summary>
        public double AntennaHeightOffset
        {
            get { return antennaHeightOffset; }
            set
            {
                if (!object.Equals(value, antennaHeightOffset))
                {
                    antennaHeightOffset = value;
                    RaisePropertyChangedEvent("AntennaHeightOffset");
                }
            }
        }

        /// <summary>
        /// Backing field for ViewModel property AntennaHeightKindViewModel.
        /// </summary>
        private Lazy<EnumViewModel> antennaHeightKindViewModel;

        private void UpdateAntennaHeightKind(object sender,
            global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            antennaHeightKind = (AntennaHeightKind) antennaHeightKindViewModel.Value.Value;
            RaisePropertyChangedEvent("AntennaHeightKind");
        }

        /// <summary>
        /// Factory method for ViewModel AntennaHeightKindViewModel.
        /// </summary>
        private EnumViewModel CreateAntennaHeightKindViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(
                typeof (AntennaHeightKind),
                antennaHeightKind);
            viewModel.PropertyChanged += UpdateAntennaHeightKind;
            return viewModel;
        }

        /// <summary>
        ///  An indicator from which reference the antenna height (vertical
        ///  height) was measured.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel
            AntennaHeightKindViewModel
        {
            get { return antennaHeightKindViewModel.Value; }
        }

        AntennaHeightKind antennaHeightKind;

        public AntennaHeightKind AntennaHeightKind
        {
            get { return antennaHeightKind; }
            set
            {
                antennaHeightKind = value;
                RaisePropertyChangedEvent("AntennaHeightKind");
                if (antennaHeightKindViewModel.IsValueCreated)
                    antennaHeightKindViewModel.Value.Value = antennaHeightKind;
            }
        }

        private bool isTiltCompensated = false;

        /// <summary>
        ///  Indicate a tilt-compensated measurement. Could happen on Viva GS18
        ///  receivers.
        /// </summary>
        public bool IsTiltCompensated
        {
            get { return isTiltCompensated; }
            set
            {
                if (!object.Equals(value, isTiltCompensated))
                {
                    isTiltCompensated = value;
                    RaisePropertyChangedEvent("IsTiltCompensated");
                }
            }
        }

        private Alrinor.Sprout.Dom.Gnss.IGNSSInterval interval;

        /// <summary>
        ///  The measured dataset that belongs to this setup.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSInterval Interval
        {
            get { return interval; }
            set
            {
                if ((value != interval))
                {
                    interval = value;
                    RaisePropertyChangedEvent("Interval");
                }
            }
        }

        private Alrinor.Sprout.Dom.Gnss.IGNSSEventDescriptor eventDescriptor;

        /// <summary>
        ///  The event descriptor from the interval.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSEventDescriptor EventDescriptor
        {
            get { return eventDescriptor; }
            set
            {
                if (value != eventDescriptor)
                {
                    eventDescriptor = value;
                    RaisePropertyChangedEvent("EventDescriptor");
                }
            }
        }

        private long eventTimeOffset;

        /// <summary>
        ///  The event dataset time offset.
        /// </summary>
        public long EventTimeOffset
        {
            get { return eventTimeOffset; }
            set
            {
                if (!object.Equals(value, eventTimeOffset))
                {
                    eventTimeOffset = value;
                    RaisePropertyChangedEvent("EventTimeOffset");
                }
            }
        }

        /// <summary>
        /// Backing field for ViewModel property PositionReferenceKindViewModel.
        /// </summary>
        private Lazy<EnumViewModel> positionReferenceKindViewModel;

        private void UpdatePositionReferenceKind(object sender,
            global::System.ComponentModel.PropertyChangedEventArgs e)
        {
            positionReferenceKind =
                (global::Alrinor.Sprout.Dom.Gnss.PositionReferenceKind) positionReferenceKindViewModel.
                    Value.
                    Value;
            RaisePropertyChangedEvent("PositionReferenceKind");
        }

        /// <summary>
        /// Factory method for PositionReferenceKindViewModel.
        /// </summary>
        private EnumViewModel CreatePositionReferenceKindViewModel()
        {
            EnumViewModel viewModel = new EnumViewModel(
                typeof (global::Alrinor.Sprout.Dom.Gnss.PositionReferenceKind),
                positionReferenceKind);
            viewModel.PropertyChanged += UpdatePositionReferenceKind;
            return viewModel;
        }

        /// <summary>
        ///  The kind of position used.
        /// </summary>
        public Alrinor.Sprout.ComponentModel.ViewModels.EnumViewModel
            PositionReferenceKindViewModel
        {
            get { return positionReferenceKindViewModel.Value; }
        }

        /// <summary>
        ///  The kind of position used.
        /// </summary>
        private Dom.Gnss.PositionReferenceKind positionReferenceKind;

        public global::Alrinor.Sprout.Dom.Gnss.PositionReferenceKind
            PositionReferenceKind
        {
            get { return positionReferenceKind; }
            set
            {
                positionReferenceKind = value;
                RaisePropertyChangedEvent("PositionReferenceKind");
                if (positionReferenceKindViewModel.IsValueCreated)
                    positionReferenceKindViewModel.Value.Value = positionReferenceKind;
            }
        }

        Alrinor.Sprout.Dom.Gnss.IGNSSRtkReferenceInfo rtkReferenceInfo;

        /// <summary>
        ///  The setups reference dataset info.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSRtkReferenceInfo RtkReferenceInfo
        {
            get { return rtkReferenceInfo; }
            set
            {
                if (value != rtkReferenceInfo)
                {
                    rtkReferenceInfo = value;
                    RaisePropertyChangedEvent("RtkReferenceInfo");
                }
            }
        }

        private Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo rtkRoverInfo;

        /// <summary>
        ///  The setup rover dataset info.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSRtkRoverInfo RtkRoverInfo
        {
            get { return rtkRoverInfo; }
            set
            {
                if (value != rtkRoverInfo)
                {
                    rtkRoverInfo = value;
                    RaisePropertyChangedEvent("RtkRoverInfo");
                }
            }
        }

        private Alrinor.Sprout.Dom.Gnss.IGNSSAttitudeInfo attitudeInfo;

        /// <summary>
        ///  Attitude infos.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSAttitudeInfo AttitudeInfo
        {
            get { return attitudeInfo; }
            set
            {
                if (value != attitudeInfo)
                {
                    attitudeInfo = value;
                    RaisePropertyChangedEvent("AttitudeInfo");
                }
            }
        }

        private double centeringPositionAccuracy = double.NaN;

        /// <summary>
        ///  Estimated position accuracy during centering. If the value is
        ///  unknown, it should be set to NaN.
        /// </summary>
        public double CenteringPositionAccuracy
        {
            get { return centeringPositionAccuracy; }
            set
            {
                if (!object.Equals(value, centeringPositionAccuracy))
                {
                    centeringPositionAccuracy = value;
                    RaisePropertyChangedEvent("CenteringPositionAccuracy");
                }
            }
        }

        private double centeringHeightAccuracy = double.NaN;

        /// <summary>
        ///  Estimated height accuracy during centering. If the value is
        ///  unknown, it should be set to NaN.
        /// </summary>
        public double CenteringHeightAccuracy
        {
            get { return centeringHeightAccuracy; }
            set
            {
                if (!object.Equals(value, centeringHeightAccuracy))
                {
                    centeringHeightAccuracy = value;
                    RaisePropertyChangedEvent("CenteringHeightAccuracy");
                }
            }
        }

        private Alrinor.Sprout.Dom.Gnss.IGNSSVRSInfo vRSInfo;

        /// <summary>
        ///  VRS info.
        /// </summary>
        public Alrinor.Sprout.Dom.Gnss.IGNSSVRSInfo VRSInfo
        {
            get { return vRSInfo; }
            set
            {
                if (value != vRSInfo)
                {
                    vRSInfo = value;
                    RaisePropertyChangedEvent("VRSInfo");
                }
            }
        }

        #endregion

        #region inherited & mandatory

        /// <summary>
        ///  Create a new view model with the GNSS instrument setup entity as
        ///  underlying model type.
        /// </summary>
        /// <param name="boxedObject">The GNSS instrument setup.</param>
        public GNSSInstrumentSetupEntityViewModel(
            GNSSInstrumentSetupEntity boxedObject)
            : this()
        {
            if (boxedObject == null)
                throw new ArgumentNullException("boxedObject");

            BoxedObject = boxedObject;
        }

        protected GNSSInstrumentSetupEntityViewModel()
        {
            occupationKindViewModel = new Lazy<EnumViewModel>(
                CreateOccupationKindViewModel);

            occupationModeViewModel = new Lazy<EnumViewModel>(
                CreateOccupationModeViewModel);

            antennaHeightKindViewModel = new Lazy<EnumViewModel>(
                CreateAntennaHeightKindViewModel);

            positionReferenceKindViewModel = new Lazy<EnumViewModel>(
                CreatePositionReferenceKindViewModel);
        }

        public bool HasTechnicalPoint
        {
            get { return TechnicalPoint != null; }
        }

        public IPosition SetupPosition
        {
            get { return TryBoxAdditional<IPosition>(((IGNSSInstrumentSetup)BoxedObject).SetupPosition); }
        }

        public ITechnicalPoint SetupTechnicalPoint
        {
            get
            {
                return TryBoxAdditional<ITechnicalPoint>(((IGNSSInstrumentSetup)BoxedObject).SetupTechnicalPoint);
            }
        }

        public IPosition SourcePosition
        {
            get { return TryBoxAdditional<IPosition>(((IGNSSInstrumentSetup)BoxedObject).SourcePosition); }
        }

        public ITechnicalPoint SourceTechnicalPoint
        {
            get
            {
                return TryBoxAdditional<ITechnicalPoint>(((IGNSSInstrumentSetup)BoxedObject).SourceTechnicalPoint);
            }
        }

        /// <summary>
        ///  The vertial height of the total antenna height (depends on the
        ///  "HeightKind").
        /// </summary>
        public double AntennaHeightTotal
        {
            get{ return this.TrueVerticalAntennaHeight(double.NaN); }
        }

        #endregion

        #region IEquatable

        public bool Equals(IGNSSInstrumentSetup other)
        {
            return GNSSInstrumentSetupMetadata.AreEqual(this, other);
        }

        #endregion
	}
}
