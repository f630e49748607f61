namespace Alrinor.Sprout.Dom.Features
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Geometry.Contracts;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Media;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    /// <summary>
    /// Model for a standalone comparison map.
    /// </summary>
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    [Serializable]
    [MetadataTypeAttribute(typeof(ComparisonMapMetadata))]
    public sealed class ComparisonMap : FeatureEntity, IComparisonMap, IGroupable, IStyleable, IContainsContours
    {
        private static EqualsBuilder<ComparisonMap> EqualsBuilder = new EqualsBuilder<ComparisonMap>
        (
          instance => instance.CutFillValues
        , instance => instance.StandardDeviationCutFill
        , instance => instance.MinCutFillValue
        , instance => instance.MaxCutFillValue
        , instance => instance.CutVolume
        , instance => instance.FillVolume
        , instance => instance.CutVolumeByTolerance
        , instance => instance.FillVolumeByTolerance
        , instance => instance.CutArea
        , instance => instance.FillArea
        , instance => instance.CutAreaByTolerance
        , instance => instance.FillAreaByTolerance
        , instance => instance.InToleranceRatio
        , instance => instance.Shape
        , instance => instance.References
        , instance => instance.Targets
        , instance => instance.InTolerance
        , instance => instance.StandardDeviationCutFillByTolerance
        , instance => instance.Contours
        , instance => instance.CalculationOptions
        , instance => instance.Direction
        , instance => instance.MaxDistance
        , instance => instance.MaxCutTolerance
        , instance => instance.MaxFillTolerance
        , instance => instance.MinContourLength
        , instance => instance.ContourDecimationTolerance
        , instance => instance.ColorMode
        , instance => instance.ColorDistributionKind
        );

        private static HashCodeBuilder<ComparisonMap> HashCodeBuilder = new HashCodeBuilder<ComparisonMap>
        (
          instance => instance.CutFillValues
        , instance => instance.StandardDeviationCutFill
        , instance => instance.MinCutFillValue
        , instance => instance.MaxCutFillValue
        , instance => instance.CutVolume
        , instance => instance.FillVolume
        , instance => instance.CutVolumeByTolerance
        , instance => instance.FillVolumeByTolerance
        , instance => instance.CutArea
        , instance => instance.FillArea
        , instance => instance.CutAreaByTolerance
        , instance => instance.FillAreaByTolerance
        , instance => instance.InToleranceRatio
        , instance => instance.Shape
        , instance => instance.References
        , instance => instance.Targets
        , instance => instance.InTolerance
        , instance => instance.StandardDeviationCutFillByTolerance
        , instance => instance.Contours
        , instance => instance.CalculationOptions
        , instance => instance.Direction
        , instance => instance.MaxDistance
        , instance => instance.MaxCutTolerance
        , instance => instance.MaxFillTolerance
        , instance => instance.MinContourLength
        , instance => instance.ContourDecimationTolerance
        , instance => instance.ColorMode
        , instance => instance.ColorDistributionKind
        );

        [DataMember(Name = "R")]
        private List<IComparisonMapReference> references;
        [DataMember(Name = "T")]
        private List<IComparisonMapReference> targets;
        [DataMember(Name = "cfv")]
        private double[] cutFillValues;
        [DataMember(Name = "sdcf")]
        private double standardDeviationCutFill;
        [DataMember(Name = "min")]
        private double minCutFillValue;
        [DataMember(Name = "max")]
        private double maxCutFillValue;
        [DataMember(Name = "cv")]
        private double cutVolume;
        [DataMember(Name = "fv")]
        private double fillVolume;
        [DataMember(Name = "cvt")]
        private double cutVolumeByTolerance;
        [DataMember(Name = "fvt")]
        private double fillVolumeByTolerance;
        [DataMember(Name = "ca")]
        private double cutArea;
        [DataMember(Name = "fa")]
        private double fillArea;
        [DataMember(Name = "cat")]
        private double cutAreaByTolerance;
        [DataMember(Name = "fat")]
        private double fillAreaByTolerance;
        [DataMember(Name = "itr")]
        private double inToleranceRatio;
        [DataMember(Name = "it")]
        private int? inTolerance;
        [DataMember(Name = "sdcft")]
        private double standardDeviationCutFillByTolerance;
        [DataMember(Name = "CT")]
        private List<IContour> contours;
        [DataMember(Name = "co")]
        private ComparisonMapCalculationOptions calculationOptions;
        [DataMember(Name = "d")]
        private Vector3D direction;
        [DataMember(Name = "md")]
        private double maxDistance;
        [DataMember(Name = "mc")]
        private double maxCutTolerance;
        [DataMember(Name = "mf")]
        private double maxFillTolerance;
        [DataMember(Name = "mcl")]
        private double minContourLength;
        [DataMember(Name = "cdt")]
        private double contourDecimationTolerance;
        [DataMember(Name = "cm")]
        private ColorMode colorMode;
        [DataMember(Name = "cd")]
        private ColorDistributionKind colorDistributionKind;
        [DataMember(Name = "cr")]
        private IDictionary<ColorMode, ColorRamp> colorRamps;
        [DataMember(Name = "h")]
        private List<Bucket> histogram;
        
        /// <inheritdoc/>
        public override IShape Shape
        {
            get => base.Shape;
            set
            {
                if (!IsValidShape(value))
                {
                    throw new ArgumentException(Strings.InvalidArgument_ShapeType_SupportedTypes_Format(
                        nameof(value),
                        value?.GetType().Name,
                        "IMesh, IContainsPointCloud, ILineSegmentCollection"));
                }

                base.Shape = value;
            }
        }

        /// <summary>
        /// Indicates whether the given shape is a valid shape for a feature.
        /// </summary>
        /// <param name="shape">The shape to test.</param>
        /// <returns><c>true</c> if it is a valid shape, else <c>false</c>.</returns>
        public static bool IsValidShape(IShape shape)
        {
            return shape is IMesh
                || shape is IContainsPointCloud
                || shape is ILineSegmentCollection;
        }

        public ComparisonMap()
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
        }

        public ComparisonMap(ComparisonMap other)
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

            this.CloneFrom(other);
        }

        /// <summary>
        /// A list of surface references which the comparison was computed against. (internal use only)
        /// </summary>
        public List<IComparisonMapReference> References
        {
            get => this.references;
            private set
            {
                this.ThrowIfReadOnly();
                this.references = value;
            }
        }

        /// <summary>
        /// A list of surface targets which the comparison was computed with. (internal use only)
        /// </summary>
        public List<IComparisonMapReference> Targets
        {
            get => this.targets;
            private set
            {
                this.ThrowIfReadOnly();
                this.targets = value;
            }
        }

        /// <summary>
        /// A list of values for the comparison computed for each point.
        /// </summary>
        public double[] CutFillValues
        {
            get => this.cutFillValues;
            set
            {
                this.ThrowIfReadOnly();
                this.cutFillValues = value;
            }
        }

        /// <summary>
        /// The standard deviation of all cut-fill values of the comparison.
        /// </summary>
        public double StandardDeviationCutFill
        {
            get => this.standardDeviationCutFill;
            set
            {
                this.ThrowIfReadOnly();
                this.standardDeviationCutFill = value;
            }
        }

        /// <summary>
        /// The minimum cut-fill value of the comparison.
        /// </summary>
        public double MinCutFillValue
        {
            get => this.minCutFillValue;
            set
            {
                this.ThrowIfReadOnly();
                this.minCutFillValue = value;
            }
        }

        /// <summary>
        /// The maximum cut-fill value of the comparison.
        /// </summary>
        public double MaxCutFillValue
        {
            get => this.maxCutFillValue;
            set
            {
                this.ThrowIfReadOnly();
                this.maxCutFillValue = value;
            }
        }

        /// <summary>
        /// The cut volume in the comparison.
        /// </summary>
        public double CutVolume
        {
            get => this.cutVolume;
            set
            {
                this.ThrowIfReadOnly();
                this.cutVolume = value;
            }
        }
        
        /// <summary>
        /// The fill volume in the comparison.
        /// </summary>
        public double FillVolume
        {
            get => this.fillVolume;
            set
            {
                this.ThrowIfReadOnly();
                this.fillVolume = value;
            }
        }

        /// <summary>
        /// The cut volume when applying the compare tolerance to the comparison.
        /// </summary>
        public double CutVolumeByTolerance
        {
            get => this.cutVolumeByTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.cutVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// The fill volume when applying the compare tolerance to the comparison.
        /// </summary>
        public double FillVolumeByTolerance
        {
            get => this.fillVolumeByTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.fillVolumeByTolerance = value;
            }
        }

        /// <summary>
        /// The cut area in the comparison.
        /// </summary>
        public double CutArea
        {
            get => this.cutArea;
            set
            {
                this.ThrowIfReadOnly();
                this.cutArea = value;
            }
        }

        /// <summary>
        /// The fill area in the comparison.
        /// </summary>
        public double FillArea
        {
            get => this.fillArea;
            set
            {
                this.ThrowIfReadOnly();
                this.fillArea = value;
            }
        }

        /// <summary>
        /// The cut area when applying the compare tolerance to the comparison.
        /// </summary>
        public double CutAreaByTolerance
        {
            get => this.cutAreaByTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.cutAreaByTolerance = value;
            }
        }

        /// <summary>
        /// The fill area when applying the compare tolerance to the comparison.
        /// </summary>
        public double FillAreaByTolerance
        {
            get => this.fillAreaByTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.fillAreaByTolerance = value;
            }
        }

        /// <summary>
        /// The area percentage which is in-tolerance to the comparison.
        /// </summary>
        public double InToleranceRatio
        {
            get => this.inToleranceRatio;
            set
            {
                this.ThrowIfReadOnly();
                this.inToleranceRatio = value;
            }
        }

        /// <summary>
        /// The value indicating whether points of this comparison are approved according to tolerance.
        /// </summary>
        public int? InTolerance
        {
            get => this.inTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.inTolerance = value;
            }
        }

        /// <summary>
        /// The standard deviation of all cut-fill values of the comparison, when applying the compare tolerance.
        /// </summary>
        public double StandardDeviationCutFillByTolerance
        {
            get => this.standardDeviationCutFillByTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.standardDeviationCutFillByTolerance = value;
            }
        }

        /// <summary>
        /// A list of all contours of the comparison. (internal use only)
        /// </summary>
        public List<IContour> Contours
        {
            get => this.contours;
            private set
            {
                this.ThrowIfReadOnly();
                this.contours = value;
            }
        }

        /// <summary>
        /// The calculation options used while computing the comparison.
        /// </summary>
        public ComparisonMapCalculationOptions CalculationOptions
        {
            get => this.calculationOptions;
            set
            {
                this.ThrowIfReadOnly();
                this.calculationOptions = value;
            }
        }

        /// <summary>
        /// The direction used while computing the comparison.
        /// </summary>
        public Vector3D Direction
        {
            get => this.direction;
            set
            {
                this.ThrowIfReadOnly();
                this.direction = value;
            }
        }

        /// <summary>
        /// The maximum distance used while computing the comparison.
        /// </summary>
        public double MaxDistance
        {
            get => this.maxDistance;
            set
            {
                this.ThrowIfReadOnly();
                this.maxDistance = value;
            }
        }

        /// <summary>
        /// The maximum cut tolerance used while computing the contours of the comparison.
        /// </summary>
        public double MaxCutTolerance
        {
            get => this.maxCutTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.maxCutTolerance = value;
            }
        }

        /// <summary>
        /// The maximum fill tolerance used while computing the contours of the comparison.
        /// </summary>
        public double MaxFillTolerance
        {
            get => this.maxFillTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.maxFillTolerance = value;
            }
        }

        /// <summary>
        /// The minimum contour length used while computing the contours of the comparison.
        /// </summary>
        public double MinContourLength
        {
            get => this.minContourLength;
            set
            {
                this.ThrowIfReadOnly();
                this.minContourLength = value;
            }
        }

        /// <summary>
        /// The contour decimation tolerance used while computing the contours of the comparison.
        /// </summary>
        public double ContourDecimationTolerance
        {
            get => this.contourDecimationTolerance;
            set
            {
                this.ThrowIfReadOnly();
                this.contourDecimationTolerance = value;
            }
        }

        /// <summary>
        /// The color mode used to color the point cloud of the comparison.
        /// </summary>
        public ColorMode ColorMode
        {
            get => this.colorMode;
            set
            {
                this.ThrowIfReadOnly();
                this.colorMode = value;
            }
        }

        /// <summary>
        /// The color distribution used to color the point cloud of the comparison.
        /// </summary>
        public ColorDistributionKind ColorDistributionKind
        {
            get => this.colorDistributionKind;
            set
            {
                this.ThrowIfReadOnly();
                this.colorDistributionKind = value;
            }
        }

        /// <summary>
        /// An <see cref="ColorRamp"/> object associated to each <see cref="ColorMode"/>.
        /// </summary>
        public IDictionary<ColorMode, ColorRamp> ColorRamps
        {
            get => this.colorRamps;
            set
            {
                this.ThrowIfReadOnly();
                this.colorRamps = value;
            }
        }

        /// <summary>
        /// The histogram of cut-fill values in the comparison map.
        /// </summary>
        public List<Bucket> Histogram
        {
            get => this.histogram;
            set
            {
                this.ThrowIfReadOnly();
                this.histogram = value;
            }
        }

        public bool Equals(ComparisonMap other)
        {
            if (base.Equals(other))
            {
                return EqualsBuilder.AreEqual(this, other);
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            return this.Equals(obj as ComparisonMap);
        }

        public bool Equals(IComparisonMap other)
        {
            return ComparisonMapMetadata.AreEqual(this, other);
        }

        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <inheritdoc />
        public new ComparisonMap AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <inheritdoc />
        public new ComparisonMap AsConstant()
        {
            this.MakeConstant();
            return this;
        }
        
        public new ComparisonMap CreateWritableClone()
        {
            return new ComparisonMap(this);
        }
    }
}
