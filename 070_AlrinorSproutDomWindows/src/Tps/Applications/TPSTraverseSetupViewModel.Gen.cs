using System;
using System.ComponentModel;
using System.CodeDom.Compiler;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom.Windows.Tps.Applications;
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom.Tps;
namespace Alrinor.Sprout.Dom.Windows.Tps.Applications
{
    /// <summary>
    /// ViewModel associated with a ITPSTraverseSetup instance.
    /// </summary>
    [MetadataType(typeof(TPSTraverseSetupMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSTraverseSetupViewModel : SproutDomainViewModel,
                                             ITPSTraverseSetup
    {
        /// <summary>
        /// Creates an instance of a "TPSTraverseSetupViewModel" wrapping a "TPSTraverseSetup".
        /// </summary>
        /// <param name="boxedObject">The boxed object.</param>
        public TPSTraverseSetupViewModel(TPSTraverseSetup boxedObject) : this()
        {
            if ((object)boxedObject == null)
            {
                throw new ArgumentNullException((string)(nameof(boxedObject)));
            }
            base.BoxedObject = (IDomainObject)(object)boxedObject;
        }
        /// <summary>
        /// Parameterless constructor
        /// </summary>
        protected TPSTraverseSetupViewModel() : base()
        {
            ((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSourceViewModel = new Lazy<EnumViewModel>(() => ((TPSTraverseSetupViewModel)this).CreateStationOrientationAzimuthSourceViewModel());
            ((TPSTraverseSetupViewModel)this).stationOrientationAzimuth = Double.NaN;
        }
        private ITPSInstrumentSetup instrumentSetup = (ITPSInstrumentSetup)null;
        /// <summary>
        /// Gets/sets a value of type "ITPSInstrumentSetup" that defines the instrument and data to use to process a measurement.
        /// </summary>
        public ITPSInstrumentSetup InstrumentSetup
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).instrumentSetup;
            }
            set
            {
                if ((object)value == (object)((TPSTraverseSetupViewModel)this).instrumentSetup)
                {
                    return;
                }
                ((TPSTraverseSetupViewModel)this).instrumentSetup = value;
                base.RaisePropertyChangedEvent(nameof(InstrumentSetup));
            }
        }
        private ITPSMeasurement foresight = (ITPSMeasurement)null;
        /// <summary>
        /// Gets/sets a value of type "ITPSMeasurement" that specifies the foresight measurement data.
        /// </summary>
        public ITPSMeasurement Foresight
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).foresight;
            }
            set
            {
                if ((object)value == (object)((TPSTraverseSetupViewModel)this).foresight)
                {
                    return;
                }
                ((TPSTraverseSetupViewModel)this).foresight = value;
                base.RaisePropertyChangedEvent(nameof(Foresight));
            }
        }
        private ITPSMeasurement backsight = (ITPSMeasurement)null;
        /// <summary>
        /// Gets/sets a value of type "ITPSMeasurement" that specifies the backsight measurement data.
        /// </summary>
        public ITPSMeasurement Backsight
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).backsight;
            }
            set
            {
                if ((object)value == (object)((TPSTraverseSetupViewModel)this).backsight)
                {
                    return;
                }
                ((TPSTraverseSetupViewModel)this).backsight = value;
                base.RaisePropertyChangedEvent(nameof(Backsight));
            }
        }
        private ITPSTraverseSetupResult result = (ITPSTraverseSetupResult)null;
        /// <summary>
        /// Gets/sets a value of type "ITPSTraverseSetupResult" that specifies the contextual results of the traverse setup.
        /// </summary>
        public ITPSTraverseSetupResult Result
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).result;
            }
            set
            {
                if ((object)value != (object)((TPSTraverseSetupViewModel)this).result)
                {
                    ((TPSTraverseSetupViewModel)this).result = value;
                    base.RaisePropertyChangedEvent(nameof(Result));
                }
            }
        }
        private ITechnicalPoint stationSource = (ITechnicalPoint)null;
        /// <summary>
        /// Gets/sets a value of type "ITechnicalPoint" containing topological point information of the StationPosition.
        /// </summary>
        public ITechnicalPoint StationSource
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).stationSource;
            }
            set
            {
                if ((object)value == (object)((TPSTraverseSetupViewModel)this).stationSource)
                {
                    return;
                }
                ((TPSTraverseSetupViewModel)this).stationSource = value;
                base.RaisePropertyChangedEvent(nameof(StationSource));
            }
        }
        IPosition stationPosition = (IPosition)null;
        /// <summary>
        /// Gets/sets a value of type "IPosition" containing the X, Y and Z coordinates of the StationPosition.
        /// </summary>
        public IPosition StationPosition
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).stationPosition;
            }
            set
            {
                if (value != ((TPSTraverseSetupViewModel)this).stationPosition)
                {
                    ((TPSTraverseSetupViewModel)this).stationPosition = value;
                    base.RaisePropertyChangedEvent(nameof(StationPosition));
                }
            }
        }
        private Lazy<EnumViewModel> stationOrientationAzimuthSourceViewModel;
        public EnumViewModel StationOrientationAzimuthSourceViewModel
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSourceViewModel.Value;
            }
        }
        private OrientationAzimuthSource stationOrientationAzimuthSource = default(OrientationAzimuthSource);
        /// <summary>
        /// Gets/sets a value of type "OrientationAzimuthSource" indicating whether the ResidualAngleCorrection and ResidualOrientationCorrection apply to the reduced or preliminary values of backsight or foresight.
        /// </summary>
        public OrientationAzimuthSource StationOrientationAzimuthSource
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSource;
            }
            set
            {
                ((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSource = value;
                base.RaisePropertyChangedEvent(nameof(StationOrientationAzimuthSource));
                if (((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSourceViewModel.IsValueCreated)
                {
                    ((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSourceViewModel.Value.Value = (object)((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSource;
                }
            }
        }
        private double stationOrientationAzimuth = double.NaN;
        /// <summary>
        /// Gets/sets a value of type "Double" representing the initial orientation azimuth of the traverse measurement.  This is the foresight azimuth angle when the backsight point is not specified.
        /// </summary>
        public double StationOrientationAzimuth
        {
            get
            {
                return ((TPSTraverseSetupViewModel)this).stationOrientationAzimuth;
            }
            set
            {
                Alrinor.Sprout.Model.Constraints.DoubleWrapConstraint.Ensure(ref value, -6.283185307179586, 6.283185307179586);
                if (!object.Equals((object)value, (object)((TPSTraverseSetupViewModel)this).stationOrientationAzimuth))
                {
                    ((TPSTraverseSetupViewModel)this).stationOrientationAzimuth = value;
                    base.RaisePropertyChangedEvent(nameof(StationOrientationAzimuth));
                }
            }
        }
        /// <summary>
        /// Determines whether an instance of "ITPSTraverseSetup" is equal to the current instance using type specific comparison.
        /// </summary>
        public bool Equals(ITPSTraverseSetup other)
        {
            return TPSTraverseSetupMetadata.AreEqual((ITPSTraverseSetup)this, (ITPSTraverseSetup)other);
        }
        private void UpdateStationOrientationAzimuthSource(object sender, PropertyChangedEventArgs e)
        {
            ((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSource = (OrientationAzimuthSource)((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSourceViewModel.Value.Value;
            base.RaisePropertyChangedEvent(nameof(StationOrientationAzimuthSource));
        }
        private EnumViewModel CreateStationOrientationAzimuthSourceViewModel()
        {
            EnumViewModel result = new EnumViewModel(typeof(OrientationAzimuthSource), (object)((TPSTraverseSetupViewModel)this).stationOrientationAzimuthSource);
            ((Caliburn.Micro.PropertyChangedBase)(object)result).PropertyChanged += new PropertyChangedEventHandler(((TPSTraverseSetupViewModel)this).UpdateStationOrientationAzimuthSource);
            return result;
        }
    }
}
