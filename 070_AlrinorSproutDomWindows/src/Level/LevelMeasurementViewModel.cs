namespace Alrinor.Sprout.Dom.Windows.Level
{
    #region using

    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Level;
    using static Alrinor.Sprout.Dom.Measurement;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Dom.Extended.Level;

    #endregion

    /// <summary>
    /// Defines the LevelMeasurementViewModel class.
    /// </summary>
    [MetadataType(typeof(LevelMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public partial class LevelMeasurementViewModel : MeasurementViewModel, ILevelMeasurement
    {
        #region Fields

        private bool isActive;
        private Lazy<EnumViewModel> kindViewModel;
        private LevelMeasurementKind kind;
        private Lazy<EnumViewModel> sourceKindViewModel;
        private LevelMeasurementSourceKind sourceKind;
        private Lazy<EnumViewModel> modeViewModel;
        private LevelMeasureMode mode;
        private double staffReading;
        private double horizontalDistance;
        private double azimuth;
        private IOffset offset;
        private double sequentialHeightDifference;
        private ILevelSetoutResult setoutResult;
        private double heightSpread;
        private double standardDeviation;
        private double meanStandardDeviation;
        private int numberOfMeasurements;
        private string description;
        private bool applyEarthCurvatureCorrection;
        private ILevelStaffCorrection staffCorrection;
        private bool upsideDownStaff;
        private object displayLayer;
        private double offsetLength;
        private double offsetRight;
        private double offsetUp;

        #endregion

        protected LevelMeasurementViewModel()
        {
            this.kindViewModel = new Lazy<EnumViewModel>(this.CreateKindViewModel);
            this.sourceKindViewModel = new Lazy<EnumViewModel>(this.CreateSourceKindViewModel);
            this.modeViewModel = new Lazy<EnumViewModel>(this.CreateModeViewModel);
        }

        /// <summary>Initializes a new instance of the <see cref="LevelMeasurementViewModel" /> class.</summary>
        /// <param name="boxedObject">The boxed object.</param>
        /// <exception cref="ArgumentNullException">boxedObject</exception>
        public LevelMeasurementViewModel(LevelMeasurement boxedObject)
            : this()
        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            BoxedObject = boxedObject;
        }

        #region ILevelMeasurement Members

        /// <summary>Gets or sets is active.</summary>
        public bool IsActive
        {
            get
            {
                return this.isActive;
            }

            set
            {
                if (!Equals(value, this.isActive))
                {
                    this.isActive = value;
                    this.RaisePropertyChangedEvent("IsActive");
                }
            }
        }

        /// <summary>Gets the kind view model.</summary>
        public EnumViewModel KindViewModel
        {
            get
            {
                return this.kindViewModel.Value;
            }
        }

        /// <summary>Gets or sets the kind.</summary>
        public LevelMeasurementKind Kind
        {
            get
            {
                return this.kind;
            }

            set
            {
                this.kind = value;
                this.RaisePropertyChangedEvent("Kind");

                if (this.kindViewModel.IsValueCreated)
                {
                    this.kindViewModel.Value.Value = this.kind;
                }
            }
        }

        /// <summary>Gets the source kind view model.</summary>
        public EnumViewModel SourceKindViewModel
        {
            get
            {
                return this.sourceKindViewModel.Value;
            }
        }

        /// <summary>Gets or sets the source kind.</summary>
        public LevelMeasurementSourceKind SourceKind
        {
            get
            {
                return this.sourceKind;
            }

            set
            {
                this.sourceKind = value;
                this.RaisePropertyChangedEvent("SourceKind");

                if (this.sourceKindViewModel.IsValueCreated)
                {
                    this.sourceKindViewModel.Value.Value = this.sourceKind;
                }
            }
        }

        /// <summary>Gets the mode view model.</summary>
        public EnumViewModel ModeViewModel
        {
            get
            {
                return this.modeViewModel.Value;
            }
        }

        /// <summary>Gets or sets the mode.</summary>
        public LevelMeasureMode Mode
        {
            get
            {
                return this.mode;
            }

            set
            {
                this.mode = value;
                this.RaisePropertyChangedEvent("Mode");

                if (this.modeViewModel.IsValueCreated)
                {
                    this.modeViewModel.Value.Value = this.mode;
                }
            }
        }

        /// <summary>Gets or sets the staff reading.</summary>
        public double StaffReading
        {
            get
            {
                return this.staffReading;
            }

            set
            {
                if (Equals(value, this.staffReading))
                {
                    return;
                }

                this.staffReading = value;
                this.RaisePropertyChangedEvent("StaffReading");
            }
        }

        /// <summary>Gets or sets the distance from the fore to foresight station</summary>
        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }

            set
            {
                if (Equals(value, this.horizontalDistance))
                {
                    return;
                }

                this.horizontalDistance = value;
                this.RaisePropertyChangedEvent("HorizontalDistance");
            }
        }

        /// <summary>Gets or sets the azimuth.</summary>
        public double Azimuth
        {
            get
            {
                return this.azimuth;
            }

            set
            {
                DoubleWrapConstraint.Ensure(ref value, 0, 2 * Math.PI);

                if (Equals(value, this.azimuth))
                {
                    return;
                }

                this.azimuth = value;
                this.RaisePropertyChangedEvent("Azimuth");
            }
        }

        /// <summary>Gets the offset for the Nxx.VIZ feature</summary>
        public IOffset Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                if (value == this.offset)
                {
                    return;
                }

                this.offset = value;
                this.RaisePropertyChangedEvent("Offset");
            }
        }

        /// <summary>Gets the sequential height difference.</summary>
        public double SequentialHeightDifference
        {
            get
            {
                return this.sequentialHeightDifference;
            }

            set
            {
                if (Equals(value, this.sequentialHeightDifference))
                {
                    return;
                }

                this.sequentialHeightDifference = value;
                this.RaisePropertyChangedEvent("SequentialHeightDifference");
            }
        }

        /// <summary>Gets the setout result.</summary>
        public ILevelSetoutResult SetoutResult
        {
            get
            {
                return this.setoutResult;
            }

            set
            {
                if (value == this.setoutResult)
                {
                    return;
                }

                this.setoutResult = value;
                this.RaisePropertyChangedEvent("SetoutResult");
            }
        }

        /// <summary>Gets or sets the height spread.</summary>
        public double HeightSpread
        {
            get
            {
                return this.heightSpread;
            }

            set
            {
                if (Equals(value, this.heightSpread))
                {
                    return;
                }

                this.heightSpread = value;
                this.RaisePropertyChangedEvent("HeightSpread");
            }
        }

        /// <summary>Gets or sets the standard deviation.</summary>
        public double StandardDeviation
        {
            get
            {
                return this.standardDeviation;
            }

            set
            {
                if (object.Equals(value, this.standardDeviation))
                {
                    return;
                }

                this.standardDeviation = value;
                this.RaisePropertyChangedEvent("StandardDeviation");
            }
        }

        /// <summary>Gets or sets the mean standard deviation.</summary>
        public double MeanStandardDeviation
        {
            get
            {
                return this.meanStandardDeviation;
            }

            set
            {
                if (Equals(value, this.meanStandardDeviation))
                {
                    return;
                }

                this.meanStandardDeviation = value;
                this.RaisePropertyChangedEvent("MeanStandardDeviation");
            }
        }

        /// <summary>Gets or sets the number of measurements.</summary>
        public int NumberOfMeasurements
        {
            get
            {
                return this.numberOfMeasurements;
            }

            set
            {
                if (object.Equals(value, this.numberOfMeasurements))
                {
                    return;
                }

                this.numberOfMeasurements = value;
                this.RaisePropertyChangedEvent("NumberOfMeasurements");
            }
        }

        /// <summary>Gets or sets the description.</summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (Equals(value, this.description))
                {
                    return;
                }

                this.description = value;
                this.RaisePropertyChangedEvent("Description");
            }
        }

        /// <summary>Gets or sets a value indicating whether apply earth curvature correction.</summary>
        public bool ApplyEarthCurvatureCorrection
        {
            get
            {
                return this.applyEarthCurvatureCorrection;
            }

            set
            {
                if (Equals(value, this.applyEarthCurvatureCorrection))
                {
                    return;
                }

                this.applyEarthCurvatureCorrection = value;
                this.RaisePropertyChangedEvent("ApplyEarthCurvatureCorrection");
            }
        }

        /// <summary>staff corrections for level measurements.</summary>
        public ILevelStaffCorrection StaffCorrection
        {
            get
            {
                return this.staffCorrection;
            }

            set
            {
                if (value == this.staffCorrection)
                {
                    return;
                }

                this.staffCorrection = value;
                this.RaisePropertyChangedEvent("StaffCorrection");
            }
        }

        /// <summary>Gets or sets a value indicating whether upside down staff.</summary>
        public bool UpsideDownStaff
        {
            get
            {
                return this.upsideDownStaff;
            }

            set
            {
                if (Equals(value, this.upsideDownStaff))
                {
                    return;
                }

                this.upsideDownStaff = value;
                this.RaisePropertyChangedEvent("UpsideDownStaff");
            }
        }

        /// <summary>Determines whether the specified ILevelMeasurement is equal to this instance.</summary>
        /// <param name="other">The other.</param>
        /// <returns>True if the specified ILevelMeasurement is equal to this instance.</returns>
        public bool Equals(ILevelMeasurement other)
        {
            return LevelMeasurementMetadata.AreEqual(this, other);
        }

        private void UpdateKind(object sender, PropertyChangedEventArgs e)
        {
            this.kind = (LevelMeasurementKind)this.kindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("Kind");
        }

        private EnumViewModel CreateKindViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(LevelMeasurementKind), this.kind);
            enumViewModel.PropertyChanged += this.UpdateKind;
            return enumViewModel;
        }

        private void UpdateSourceKind(object sender, PropertyChangedEventArgs e)
        {
            this.sourceKind = (LevelMeasurementSourceKind)this.sourceKindViewModel.Value.Value;
            this.RaisePropertyChangedEvent("SourceKind");
        }

        private EnumViewModel CreateSourceKindViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(LevelMeasurementSourceKind), this.sourceKind);
            enumViewModel.PropertyChanged += this.UpdateSourceKind;
            return enumViewModel;
        }

        private void UpdateMode(object sender, PropertyChangedEventArgs e)
        {
            this.mode = (LevelMeasureMode)this.modeViewModel.Value.Value;
            this.RaisePropertyChangedEvent("Mode");
        }

        private EnumViewModel CreateModeViewModel()
        {
            var enumViewModel = new EnumViewModel(typeof(LevelMeasureMode), this.mode);
            enumViewModel.PropertyChanged += this.UpdateMode;
            return enumViewModel;
        }

        #endregion

        #region Non-generated code

        /// <summary>
        /// Gets the apply earth curvature correction information
        /// </summary>
        public string ApplyEarthCurvatureCorrectionInfo => this.GetApplyEarthCurvatureCorrectionInfo();

        /// <summary>
        /// A layer on which this IMeasurement might be displayed.
        /// </summary>
        public object DisplayLayer
        {
            get
            {
                return this.displayLayer;
            }

            set
            {
                if (Equals(this.displayLayer, value))
                {
                    return;
                }

                this.displayLayer = value;
                this.RaisePropertyChangedEvent("DisplayLayer");
            }
        }

        /// <summary>
        /// Gets or sets the offset in the heading direction.
        /// </summary>
        public double OffsetLength
        {
            get
            {
                return this.offsetLength;
            }

            set
            {
                if (Equals(value, this.offsetLength))
                {
                    return;
                }

                this.offsetLength = value;
                this.RaisePropertyChangedEvent("OffsetLength");
            }
        }

        /// <summary>
        /// Gets or sets the offset to the right direction.
        /// </summary>
        public double OffsetRight
        {
            get
            {
                return this.offsetRight;
            }

            set
            {
                if (Equals(value, this.offsetRight))
                {
                    return;
                }

                this.offsetRight = value;
                this.RaisePropertyChangedEvent("OffsetRight");
            }
        }

        /// <summary>
        /// Gets or sets the offset to the up direction.
        /// </summary>
        public double OffsetUp
        {
            get
            {
                return this.offsetUp;
            }

            set
            {
                if (Equals(value, this.offsetUp))
                {
                    return;
                }

                this.offsetUp = value;
                this.RaisePropertyChangedEvent("OffsetUp");
            }
        }

        /// <summary>
        /// Gets the station Id.
        /// </summary>
        /// <value>The station Id.</value>
        public string StationId
        {
            get
            {
                if (this.Source as ILevelSetup == null)
                {
                    return this.SourcePointId();
                }

                return ((ILevelSetup)this.Source).StationId;
            }
        }

        /// <summary>
        /// Gets the target technical point.
        /// </summary>
        public ITechnicalPoint TargetTechnicalPoint
        {
            get
            {
                var extendedLevelMeasurement = this.Extended as ExtendedLevelMeasurement;
                if (extendedLevelMeasurement == null)
                {
                    return null;
                }

                return extendedLevelMeasurement.TargetTechnicalPoint;
            }
        }

        #endregion
    }
}
