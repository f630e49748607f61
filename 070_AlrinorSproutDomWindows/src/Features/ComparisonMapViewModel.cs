namespace Alrinor.Sprout.Dom.Windows.Features
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using Alrinor.Sprout.ComponentModel;
    using Alrinor.Sprout.ComponentModel.Validation;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Utility;

    using Properties;

    /// <summary>
    ///     Represents a map of the differences between the surface model and a reference surface.
    ///     This is usually produced after a machine scan as a first check that the machine has cut or filled correctly
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [MetadataType(typeof(ComparisonMapMetadata))]
    public class ComparisonMapViewModel : FeatureEntityViewModel, IComparisonMap
    {
        private List<IComparisonMapReference> references;
        private List<IComparisonMapReference> targets;
        private double[] cutFillValues;
        private double standardDeviationCutFill;
        private double minCutFillValue;
        private double maxCutFillValue;
        private double cutVolume;
        private double fillVolume;
        private double cutVolumeByTolerance;
        private double fillVolumeByTolerance;
        private double cutArea;
        private double fillArea;
        private double cutAreaByTolerance;
        private double fillAreaByTolerance;
        private double inToleranceRatio;
        private int? inTolerance;
        private double standardDeviationCutFillByTolerance;
        private List<IContour> contours;
        private ComparisonMapCalculationOptions calculationOptions;
        private Vector3D direction;
        private double maxDistance;
        private double maxCutTolerance;
        private double maxFillTolerance;
        private double minContourLength;
        private double contourDecimationTolerance;
        private Lazy<EnumViewModel> colorModeViewModel;
        private ColorMode colorMode;
        private Lazy<EnumViewModel> colorDistributionKindViewModel;
        private ColorDistributionKind colorDistributionKind;
        private IDictionary<ColorMode, ColorRamp> colorRamps;
        private List<Bucket> histogram;
        private bool canEdit = false;

        public ComparisonMapViewModel(ComparisonMap boxedObject)
            : this()

        {
            if (boxedObject == null)
            {
                throw new ArgumentNullException(nameof(boxedObject));
            }

            this.BoxedObject = boxedObject;
        }

        protected ComparisonMapViewModel()
        {
            this.references = new List<IComparisonMapReference>();
            this.targets = new List<IComparisonMapReference>();
            this.standardDeviationCutFill = double.NaN;
            this.minCutFillValue = double.NaN;
            this.maxCutFillValue = double.NaN;
            this.cutVolume = double.NaN;
            this.fillVolume = double.NaN;
            this.cutVolumeByTolerance = double.NaN;
            this.fillVolumeByTolerance = double.NaN;
            this.cutArea = double.NaN;
            this.fillArea = double.NaN;
            this.cutAreaByTolerance = double.NaN;
            this.fillAreaByTolerance = double.NaN;
            this.inToleranceRatio = double.NaN;
            this.standardDeviationCutFillByTolerance = double.NaN;
            this.contours = new List<IContour>();
            this.direction = Vector3D.NaN;
            this.maxDistance = double.NaN;
            this.maxCutTolerance = 0.05;
            this.maxFillTolerance = -0.05;
            this.colorModeViewModel = new Lazy<EnumViewModel>(this.CreateColorModeViewModel);
            this.colorDistributionKindViewModel = new Lazy<EnumViewModel>(this.CreateColorDistributionKindViewModel);
        }

        /// <summary>
        ///     Gets or sets the references the <see cref="IComparisonMap" /> uses to calculate the cut/fill.
        /// </summary>
        public List<IComparisonMapReference> References
        {
            get => this.references;

            private set
            {
                if (!Equals(value, this.references))
                {
                    this.references = value;
                    this.RaisePropertyChangedEvent(nameof(this.References));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the target data this <see cref="IComparisonMap" /> is checking the cut/fill against.
        /// </summary>
        public List<IComparisonMapReference> Targets
        {
            get => this.targets;

            private set
            {
                if (!Equals(value, this.targets))
                {
                    this.targets = value;
                    this.RaisePropertyChangedEvent(nameof(this.Targets));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the cut fill values.
        /// </summary>
        public double[] CutFillValues
        {
            get => this.cutFillValues;

            set
            {
                if (!Equals(value, this.cutFillValues))
                {
                    this.cutFillValues = value;
                    this.RaisePropertyChangedEvent(nameof(this.CutFillValues));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the standard deviation of cut fill (for distance.)
        /// </summary>
        public double StandardDeviationCutFill
        {
            get => this.standardDeviationCutFill;

            set
            {
                if (!Equals(value, this.standardDeviationCutFill))
                {
                    this.standardDeviationCutFill = value;
                    this.RaisePropertyChangedEvent(nameof(this.StandardDeviationCutFill));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the minimum cut fill value (max cut.)
        /// </summary>
        public double MinCutFillValue
        {
            get => this.minCutFillValue;

            set
            {
                if (Equals(value, this.minCutFillValue))
                {
                    return;
                }

                this.minCutFillValue = value;
                this.RaisePropertyChangedEvent(nameof(this.MinCutFillValue));
            }
        }

        /// <summary>
        ///     Gets or sets the max cut value (max fill.)
        /// </summary>
        public double MaxCutFillValue
        {
            get => this.maxCutFillValue;

            set
            {
                if (Equals(value, this.maxCutFillValue))
                {
                    return;
                }

                this.maxCutFillValue = value;
                this.RaisePropertyChangedEvent(nameof(this.MaxCutFillValue));
            }
        }

        /// <summary>
        ///     Gets or sets the cut volume.
        /// </summary>
        public double CutVolume
        {
            get => this.cutVolume;

            set
            {
                if (Equals(value, this.cutVolume))
                {
                    return;
                }

                this.cutVolume = value;
                this.RaisePropertyChangedEvent(nameof(this.CutVolume));
            }
        }

        /// <summary>
        ///     Gets or sets the fill volume.
        /// </summary>
        public double FillVolume
        {
            get => this.fillVolume;

            set
            {
                if (Equals(value, this.fillVolume))
                {
                    return;
                }

                this.fillVolume = value;
                this.RaisePropertyChangedEvent(nameof(this.FillVolume));
            }
        }

        /// <summary>
        ///     Gets or sets the cut volume based upon <see cref="IComparisonMap.MaxCutTolerance" /> or the absolute value of
        ///     <see cref="IComparisonMap.MaxFillTolerance" />.
        /// </summary>
        public double CutVolumeByTolerance
        {
            get => this.cutVolumeByTolerance;

            set
            {
                if (object.Equals(value, this.cutVolumeByTolerance))
                {
                    return;
                }

                this.cutVolumeByTolerance = value;
                this.RaisePropertyChangedEvent(nameof(this.CutVolumeByTolerance));
            }
        }

        /// <summary>
        ///     Gets or sets the fill volume based upon <see cref="IComparisonMap.MaxCutTolerance" /> or the absolute value of
        ///     <see cref="IComparisonMap.MaxFillTolerance" />.
        /// </summary>
        public double FillVolumeByTolerance
        {
            get => this.fillVolumeByTolerance;

            set
            {
                if (!object.Equals(value, this.fillVolumeByTolerance))
                {
                    this.fillVolumeByTolerance = value;
                    this.RaisePropertyChangedEvent(nameof(this.FillVolumeByTolerance));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the cut area.
        /// </summary>
        public double CutArea
        {
            get => this.cutArea;

            set
            {
                if (object.Equals(value, this.cutArea))
                {
                    return;
                }

                this.cutArea = value;
                this.RaisePropertyChangedEvent(nameof(this.CutArea));
            }
        }

        /// <summary>
        ///     Gets or sets the fill area.
        /// </summary>
        public double FillArea
        {
            get => this.fillArea;

            set
            {
                if (!object.Equals(value, this.fillArea))
                {
                    this.fillArea = value;
                    this.RaisePropertyChangedEvent(nameof(this.FillArea));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the cut area based upon <see cref="IComparisonMap.MaxCutTolerance" /> or the absolute value of
        ///     <see cref="IComparisonMap.MaxFillTolerance" />.
        /// </summary>
        public double CutAreaByTolerance
        {
            get => this.cutAreaByTolerance;

            set
            {
                if (!Equals(value, this.cutAreaByTolerance))
                {
                    this.cutAreaByTolerance = value;
                    this.RaisePropertyChangedEvent(nameof(this.CutAreaByTolerance));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the fill area based upon <see cref="IComparisonMap.MaxCutTolerance" /> or the absolute value of
        ///     <see cref="IComparisonMap.MaxFillTolerance" />.
        /// </summary>
        public double FillAreaByTolerance
        {
            get => this.fillAreaByTolerance;

            set
            {
                if (!Equals(value, this.fillAreaByTolerance))
                {
                    this.fillAreaByTolerance = value;
                    this.RaisePropertyChangedEvent(nameof(this.FillAreaByTolerance));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the in tolerance ratio, calculated via <see cref="IComparisonMap.InTolerance" /> and
        ///     <see cref="ITriangleMesh.TriangleCount" />.
        /// </summary>
        public double InToleranceRatio
        {
            get => this.inToleranceRatio;

            set
            {
                if (object.Equals(value, this.inToleranceRatio))
                {
                    return;
                }

                this.inToleranceRatio = value;
                this.RaisePropertyChangedEvent(nameof(this.InToleranceRatio));
            }
        }

        /// <summary>
        ///     Gets or sets the in tolerance.
        /// </summary>
        public int? InTolerance
        {
            get => this.inTolerance;

            set
            {
                if (!object.Equals(value, this.inTolerance))
                {
                    this.inTolerance = value;
                    this.RaisePropertyChangedEvent(nameof(this.InTolerance));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the <see cref="Alrinor.Sprout.Dom.Features.IComparisonMap.StandardDeviationCutFillByTolerance" />
        /// </summary>
        public double StandardDeviationCutFillByTolerance
        {
            get => this.standardDeviationCutFillByTolerance;

            set
            {
                if (!Equals(value, this.standardDeviationCutFillByTolerance))
                {
                    this.standardDeviationCutFillByTolerance = value;
                    this.RaisePropertyChangedEvent(nameof(this.StandardDeviationCutFillByTolerance));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the computed cut/fill contour lines (for distance cut/fill analysis.)
        /// </summary>
        public List<IContour> Contours
        {
            get => this.contours;

            private set
            {
                if (!Equals(value, this.contours))
                {
                    this.contours = value;
                    this.RaisePropertyChangedEvent(nameof(this.Contours));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the calculation options.
        /// </summary>
        public ComparisonMapCalculationOptions CalculationOptions
        {
            get => this.calculationOptions;

            set
            {
                if (!object.Equals(value, this.calculationOptions))
                {
                    this.calculationOptions = value;
                    this.RaisePropertyChangedEvent(nameof(this.CalculationOptions));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the direction to use when calculating geometric direction (from the target to the comparison.)
        /// </summary>
        public Vector3D Direction
        {
            get => this.direction;

            set
            {
                if (!Equals(value, this.direction))
                {
                    this.direction = value;
                    this.RaisePropertyChangedEvent(nameof(this.Direction));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the maximum distance to use when projecting a line to find the intersection point with a target.
        /// </summary>
        public double MaxDistance
        {
            get => this.maxDistance;

            set
            {
                if (object.Equals(value, this.maxDistance))
                {
                    return;
                }

                this.maxDistance = value;
                this.RaisePropertyChangedEvent(nameof(this.MaxDistance));
            }
        }

        /// <summary>
        ///     Gets or sets the maximum amount cut below the target surface to calculate volume/area values at.
        ///     If NaN then not calculated.
        ///     For example if you cut 5cm too deep then this is value should be 0.05
        /// </summary>
        public double MaxCutTolerance
        {
            get => this.maxCutTolerance;

            set
            {
                if (object.Equals(value, this.maxCutTolerance))
                {
                    return;
                }

                this.maxCutTolerance = value;
                this.RaisePropertyChangedEvent(nameof(this.MaxCutTolerance));
            }
        }

        /// <summary>
        ///     Gets or sets the maximum amount filled above the target surface to calculate volume/area values at.
        ///     If NaN then not calculated.
        ///     For example if you filled to 5cm then this is value should be -0.05
        /// </summary>
        public double MaxFillTolerance
        {
            get => this.maxFillTolerance;

            set
            {
                if (object.Equals(value, this.maxFillTolerance))
                {
                    return;
                }

                this.maxFillTolerance = value;
                this.RaisePropertyChangedEvent(nameof(this.MaxFillTolerance));
            }
        }

        /// <summary>
        ///     Gets or sets the minimum contour length when calculating contour lines.
        ///     If NaN then not calculated.
        ///     For example if you only want contours longer than 2m then this should be 2.
        /// </summary>
        public double MinContourLength
        {
            get => this.minContourLength;

            set
            {
                if (!object.Equals(value, this.minContourLength))
                {
                    this.minContourLength = value;
                    this.RaisePropertyChangedEvent(nameof(this.MinContourLength));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the maximum tolerance when decimating contour lines, the higher the value the more decimation.
        ///     If NaN then no decimation.
        /// </summary>
        public double ContourDecimationTolerance
        {
            get => this.contourDecimationTolerance;

            set
            {
                if (!object.Equals(value, this.contourDecimationTolerance))
                {
                    this.contourDecimationTolerance = value;
                    this.RaisePropertyChangedEvent(nameof(this.ContourDecimationTolerance));
                }
            }
        }

        /// <summary>
        ///     Gets the view model for editing the color mode.
        /// </summary>
        public EnumViewModel ColorModeViewModel => this.colorModeViewModel.Value;

        /// <summary>
        ///     Gets or sets the current color mode to use when rendering the map.
        /// </summary>
        public ColorMode ColorMode
        {
            get => this.colorMode;

            set
            {
                this.colorMode = value;
                this.RaisePropertyChangedEvent(nameof(this.ColorMode));

                if (this.colorModeViewModel.IsValueCreated)
                {
                    this.colorModeViewModel.Value.Value = this.colorMode;
                }
            }
        }

        /// <summary>
        ///     Gets the view model for editing the color distribution kind.
        /// </summary>
        public EnumViewModel ColorDistributionKindViewModel => this.colorDistributionKindViewModel.Value;

        /// <summary>
        ///     Gets or sets the current color distribution mode to use when mapping cut/fill values to colors.
        /// </summary>
        public ColorDistributionKind ColorDistributionKind
        {
            get => this.colorDistributionKind;

            set
            {
                this.colorDistributionKind = value;
                this.RaisePropertyChangedEvent(nameof(this.ColorDistributionKind));

                if (this.colorDistributionKindViewModel.IsValueCreated)
                {
                    this.colorDistributionKindViewModel.Value.Value = this.colorDistributionKind;
                }
            }
        }

        /// <summary>
        ///     Gets or sets a mapping between the cut/fill <see cref="ColorMode" /> and the <see cref="ColorRamp" /> to use to
        ///     represent cut/fill value colors.
        /// </summary>
        public IDictionary<ColorMode, ColorRamp> ColorRamps
        {
            get => this.colorRamps;

            set
            {
                if (!Equals(value, this.colorRamps))
                {
                    this.colorRamps = value;
                    this.RaisePropertyChangedEvent(nameof(this.ColorRamps));
                }
            }
        }

        /// <summary>
        ///     Gets or sets the cut/fill histogram buckets.
        /// </summary>
        public List<Bucket> Histogram
        {
            get => this.histogram;

            set
            {
                if (!Equals(value, this.histogram))
                {
                    this.histogram = value;
                    this.RaisePropertyChangedEvent(nameof(this.Histogram));
                }
            }
        }

        /// <inheritdoc />
        public bool Equals(IComparisonMap other)
        {
            return ComparisonMapMetadata.AreEqual(this, other);
        }

        /// <summary>
        ///     Updates the color mode parameter when the color mode view model changes.
        /// </summary>
        /// <param name="sender">The color mode view model.</param>
        /// <param name="e">The event args.</param>
        private void UpdateColorMode(object sender, PropertyChangedEventArgs e)
        {
            this.colorMode = (ColorMode)((EnumViewModel)sender).Value;
            this.RaisePropertyChangedEvent(nameof(this.ColorMode));
        }

        /// <summary>
        ///     Performs the work for creating the <see cref="colorModeViewModel" /> view model instance.
        /// </summary>
        /// <returns>A new <see cref="EnumViewModel" /> instance.</returns>
        private EnumViewModel CreateColorModeViewModel()
        {
            var viewModel = new EnumViewModel(typeof(ColorMode), this.colorMode);
            viewModel.PropertyChanged += this.UpdateColorMode;
            return viewModel;
        }

        /// <summary>
        ///     Updates the color distribution kind parameter when the color distribution kind view model changes.
        /// </summary>
        /// <param name="sender">The color distribution kind view model.</param>
        /// <param name="e">The event args.</param>
        private void UpdateColorDistributionKind(object sender, PropertyChangedEventArgs e)
        {
            this.colorDistributionKind = (ColorDistributionKind)((EnumViewModel)sender).Value;
            this.RaisePropertyChangedEvent(nameof(this.ColorDistributionKind));
        }

        /// <summary>
        ///     Performs the work for creating the <see cref="colorDistributionKindViewModel" /> view model instance.
        /// </summary>
        /// <returns>A new <see cref="EnumViewModel" /> instance.</returns>
        private EnumViewModel CreateColorDistributionKindViewModel()
        {
            var viewModel = new EnumViewModel(typeof(ColorDistributionKind), this.colorDistributionKind);
            viewModel.PropertyChanged += this.UpdateColorDistributionKind;
            return viewModel;
        }

        public bool CanEdit
        {
            get => this.canEdit;
            set
            {
                this.canEdit = value;
                RaisePropertyChangedEvent(nameof(CanEdit));
            }
        }

        public bool CanShowToleranceValues
        {
            get
            {
                var options = CalculationOptions;
                return (options & ComparisonMapCalculationOptions.Tolerance) > 0;
            }
        }

        /// <summary>
        /// Gets or sets the color ramp of the current color mode.
        /// </summary>
        public ColorRamp ColorRamp
        {
            get
            {
                if (ColorRamps == null)
                {
                    return null;
                }

                if (!ColorRamps.TryGetValue(ColorMode, out var colorRamp))
                {
                    return null;
                }
                return colorRamp;
            }
            set
            {
                if (ColorRamps == null)
                {
                    return;
                }
                ColorRamps[ColorMode] = value;
                NotifyOfPropertyChange(nameof(ColorRamp));
            }
        }

        /// <summary>
        ///     Gets the inclusive cut/fill area, that is, the area between the maximum
        ///     cut and fill values.
        /// </summary>
        public double DifferenceArea => ComparisonMapExtensions.DifferenceArea(this);

        /// <summary>
        ///     Gets the inclusive cut/fill area by tolerance.
        ///     This is usually the absolute value of <see cref="MaxCutTolerance" /> along with
        ///     <see cref="MaxFillTolerance" />.
        /// </summary>
        public double DifferenceAreaByTolerance => ComparisonMapExtensions.DifferenceAreaByTolerance(this);

        /// <summary>
        ///     Gets the inclusive cut/fill volume, that is, the volume between the maximum
        ///     cut and fill values.
        /// </summary>
        public double DifferenceVolume => ComparisonMapExtensions.DifferenceVolume(this);

        /// <summary>
        ///     Gets the inclusive cut/fill volume by tolerance.
        ///     This is usually the absolute value of <see cref="MaxCutTolerance" /> along with
        ///     <see cref="MaxFillTolerance" />.
        /// </summary>
        public double DifferenceVolumeByTolerance => ComparisonMapExtensions.DifferenceVolumeByTolerance(this);

        public string DisplayCalculationOption
        {
            get
            {
                if (((CalculationOptions & ComparisonMapCalculationOptions.Tolerance) > 0))
                {
                    return Alrinor.Sprout.Dom.Properties.Resources.ComparisonMapCalculationOptions_Tolerance;
                }

                return Alrinor.Sprout.Dom.Properties.Resources.ComparisonMapCalculationOptions_Distance;
            }
        }

        public static bool ColorModeDisplayPredicate(object arg, ComparisonMapCalculationOptions calculationOptions)
        {

            var colorMode = (ColorMode)arg;

            if (colorMode == ColorMode.Distance)
            {
                return true;
            }

            if (colorMode == ColorMode.Tolerance)
            {
                return (calculationOptions & ComparisonMapCalculationOptions.Tolerance) > 0;
            }

            return false;
        }

        public static string ComparisonMapCalculationOptionsNameSelector(object arg)
        {
            string result = null;
            var options = (ComparisonMapCalculationOptions)arg;

            result = EnumTranslationProvider.GetFlagsTranslation(options);

            if (options == ComparisonMapCalculationOptions.None)
            {
                return Alrinor.Sprout.Dom.Properties.Resources.ComparisonMapCalculationOptions_Distance;
            }

            return result;
        }

        public string DisplayDirectionOption => EnumTranslationProvider.GetTranslation(this.DirectionKind());

        public double OutOfTolerance => (1 - this.InToleranceRatio) * 100;

        public double WithinTolerance => this.InToleranceRatio * 100;

        /// <inheritdoc />
        public override IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            foreach (var rule in base.GetValidationRules())
            {
                yield return rule;
            }

            yield return ValidationRuleContainer.Simple(
                this,
                nameof(MaxCutTolerance),
                this.ValidateMaxCutTolerance);

            yield return ValidationRuleContainer.Simple(
                this,
                nameof(MaxFillTolerance),
                this.ValidateMaxFillTolerance);

            yield return ValidationRuleContainer.Simple(
                this,
                nameof(MinContourLength),
                this.ValidateMinContourLength);
        }

        /// <summary>
        ///     Produces a string validation result for <see cref="MaxCutTolerance" />.
        /// </summary>
        /// <returns>The result.</returns>
        private string ValidateMaxCutTolerance()
        {
            if (!this.CanShowToleranceValues)
            {
                return string.Empty;
            }

            if (double.IsNaN(this.MaxCutTolerance))
            {
                return Resources.Error_Value_Required;
            }

            if (Alrinor.Sprout.Math.MathPrecision.AlmostEqual(this.MaxCutTolerance, this.MaxFillTolerance))
            {
                return Resources.ToolTip_InvalidRange;
            }

            return string.Empty;
        }

        /// <summary>
        ///     Produces a string validation result for <see cref="MaxFillTolerance" />.
        /// </summary>
        /// <returns>The result.</returns>
        private string ValidateMaxFillTolerance()
        {
            if (!this.CanShowToleranceValues)
            {
                return string.Empty;
            }

            if (double.IsNaN(this.MaxFillTolerance))
            {
                return Resources.Error_Value_Required;
            }

            if (Alrinor.Sprout.Math.MathPrecision.AlmostEqual(this.MaxFillTolerance, this.MaxCutTolerance))
            {
                return Resources.ToolTip_InvalidRange;
            }

            return string.Empty;
        }

        /// <summary>
        ///     Produces a string validation result for <see cref="MinContourLength" />.
        /// </summary>
        /// <returns>The result.</returns>
        private string ValidateMinContourLength()
        {
            if (!this.CanShowToleranceValues)
            {
                return string.Empty;
            }

            if (double.IsNaN(this.MinContourLength))
            {
                return Resources.Error_Value_Required;
            }

            if (this.MinContourLength < 0)
            {
                return Alrinor.Sprout.ComponentModel.Properties.Resources.ValidationRule_Must_Be_Positive;
            }

            return string.Empty;
        }
    }
}
