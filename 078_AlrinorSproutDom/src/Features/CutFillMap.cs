namespace Alrinor.Sprout.Dom.Features
{
    using System.CodeDom.Compiler;
    using Alrinor.Sprout.Dom.Properties;
    using Geometry.Contracts;
    using Math;
    using Media;
    using Model;
    using Model.Constraints;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Utility;

    /// <summary>
    /// Represents a cut fill map.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(CutFillMapMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed partial class CutFillMap : FeatureEntity, ICutFillMap, IEquatable<CutFillMap>
    {
        /// <summary>
        /// The cached instance of the <see cref="EqualsBuilder{T}"/>.
        /// </summary>
        private static EqualsBuilder<CutFillMap> EqualsBuilder;

        /// <summary>
        /// The cached instance of the <see cref="HashCodeBuilder{T}"/>.
        /// </summary>
        private static HashCodeBuilder<CutFillMap> HashCodeBuilder;

        #region Fields

        /// <summary>
        /// The cached instance of the <see cref="string"/>.
        /// </summary>
        [DataMember(Name = "rs")]
        private string referenceSurface;

        /// <summary>
        /// The cached instance of the <see cref="string"/>.
        /// </summary>
        [DataMember(Name = "ts")]
        private string targetSurface;

        /// <summary>
        /// The cached instance of the <see cref="double[]"/>.
        /// </summary>
        [DataMember(Name = "cfv")]
        private double[] cutFillValues;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "sdcf")]
        private double standardDeviationCutFill;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "min")]
        private double minCutFillValue;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "max")]
        private double maxCutFillValue;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "cv")]
        private double cutVolume;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "fv")]
        private double fillVolume;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "cvt")]
        private double cutVolumeByTolerance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "fvt")]
        private double fillVolumeByTolerance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "ca")]
        private double cutArea;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "fa")]
        private double fillArea;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "cat")]
        private double cutAreaByTolerance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "fat")]
        private double fillAreaByTolerance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "itr")]
        private double inToleranceRatio;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "sdcft")]
        private double standardDeviationCutFillByTolerance;

        /// <summary>
        /// The cached instance of the <see cref="List{IContour}"/>.
        /// </summary>
        [DataMember(Name = "CT")]
        private List<IContour> contours;

        /// <summary>
        /// The cached instance of the <see cref="CutFillMapCalculationOptions"/>.
        /// </summary>
        [DataMember(Name = "co")]
        private CutFillMapCalculationOptions calculationOptions;

        /// <summary>
        /// The cached instance of the <see cref="CutFillMapDirectionKind"/>.
        /// </summary>
        [DataMember(Name = "dk")]
        private CutFillMapDirectionKind directionKind;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "md")]
        private double maxDistance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "mc")]
        private double maxCutTolerance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "mf")]
        private double maxFillTolerance;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "cf")]
        private double cutFactor;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "ff")]
        private double fillFactor;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "mcl")]
        private double minContourLength;

        /// <summary>
        /// The cached instance of the <see cref="double"/>.
        /// </summary>
        [DataMember(Name = "cdt")]
        private double contourDecimationTolerance;

        /// <summary>
        /// The cached instance of the <see cref="ColorMode"/>.
        /// </summary>
        [DataMember(Name = "cm")]
        private ColorMode colorMode;

        /// <summary>
        /// The cached instance of the <see cref="ColorDistributionKind"/>.
        /// </summary>
        [DataMember(Name = "cd")]
        private ColorDistributionKind colorDistributionKind;

        /// <summary>
        /// The cached instance of the <see cref="IDictionary{ColorMode, ColorRamp}"/>.
        /// </summary>
        [DataMember(Name = "cr")]
        private IDictionary<ColorMode, ColorRamp> colorRamps;

        /// <summary>
        /// The cached instance of the <see cref="List{Bucket}"/>.
        /// </summary>
        [DataMember(Name = "h")]
        private List<Bucket> histogram;
        #endregion
        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="CutFillMap"/> class.
        /// </summary>
        static CutFillMap()
        {
            // NOTE: Property added to this builder must also added to the CutFillMapMetadata partial class in the namespace Alrinor.Sprout.Dom.Features.
            EqualsBuilder = new EqualsBuilder<CutFillMap>()
                .Include(o => o.ReferenceSurface)
                .Include(o => o.TargetSurface)
                .Include(o => o.CutFillValues)
                .Include(o => o.StandardDeviationCutFill)
                .Include(o => o.MinCutFillValue)
                .Include(o => o.MaxCutFillValue)
                .Include(o => o.CutVolume)
                .Include(o => o.FillVolume)
                .Include(o => o.CutVolumeByTolerance)
                .Include(o => o.FillVolumeByTolerance)
                .Include(o => o.CutArea)
                .Include(o => o.FillArea)
                .Include(o => o.CutAreaByTolerance)
                .Include(o => o.FillAreaByTolerance)
                .Include(o => o.InToleranceRatio)
                .Include(o => o.StandardDeviationCutFillByTolerance)
                .Include(o => o.CalculationOptions)
                .Include(o => o.DirectionKind)
                .Include(o => o.CutFactor)
                .Include(o => o.FillFactor)
                .Include(o => o.MinContourLength)
                .Include(o => o.ContourDecimationTolerance)
                .Include(o => o.ColorMode)
                .Include(o => o.ColorDistributionKind)
                .Compile();

            // NOTE: Property added to this builder must also added to the CutFillMapMetadata partial class in the namespace Alrinor.Sprout.Dom.Features.
            HashCodeBuilder = new HashCodeBuilder<CutFillMap>()
                .Include(o => o.ReferenceSurface)
                .Include(o => o.TargetSurface)
                .Include(o => o.CutFillValues)
                .Include(o => o.StandardDeviationCutFill)
                .Include(o => o.MinCutFillValue)
                .Include(o => o.MaxCutFillValue)
                .Include(o => o.CutVolume)
                .Include(o => o.FillVolume)
                .Include(o => o.CutVolumeByTolerance)
                .Include(o => o.FillVolumeByTolerance)
                .Include(o => o.CutArea)
                .Include(o => o.FillArea)
                .Include(o => o.CutAreaByTolerance)
                .Include(o => o.FillAreaByTolerance)
                .Include(o => o.InToleranceRatio)
                .Include(o => o.StandardDeviationCutFillByTolerance)
                .Include(o => o.CalculationOptions)
                .Include(o => o.DirectionKind)
                .Include(o => o.CutFactor)
                .Include(o => o.FillFactor)
                .Include(o => o.MinContourLength)
                .Include(o => o.ContourDecimationTolerance)
                .Include(o => o.ColorMode)
                .Include(o => o.ColorDistributionKind)
                .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CutFillMap"/> class.
        /// </summary>
        /// <param name="comparisonMap">The comparison map.</param>
        /// <exception cref="ArgumentNullException">Thrown if any of the arguments are null.</exception>
        public CutFillMap(IComparisonMap comparisonMap)
            : base(comparisonMap)
        {
            // Ensure
            if (comparisonMap == null)
            {
                throw new ArgumentNullException(nameof(comparisonMap));
            }

            // set the reference surface
            this.ReferenceSurface = comparisonMap.ReferenceSurface();

            // set the target surface
            this.TargetSurface = comparisonMap.TargetSurface();

            // set the cut fill values
            this.CutFillValues = comparisonMap.CutFillValues;

            // set the standard deviation cut fill value
            this.StandardDeviationCutFill = comparisonMap.StandardDeviationCutFill;

            // set the min cut fill value
            this.MinCutFillValue = comparisonMap.MinCutFillValue;

            // set the max cut fill value
            this.MaxCutFillValue = comparisonMap.MaxCutFillValue;

            // set the cut volume
            this.CutVolume = comparisonMap.CutVolume;

            // set the fill volume
            this.FillVolume = comparisonMap.FillVolume;

            // set the cut volume by tolerance
            this.CutVolumeByTolerance = comparisonMap.CutVolumeByTolerance;

            // set the fill volume by tolerance
            this.FillVolumeByTolerance = comparisonMap.FillVolumeByTolerance;

            // set the cut area
            this.CutArea = comparisonMap.CutArea;

            // set the fill area
            this.FillArea = comparisonMap.FillArea;

            // set the cut area by tolerance
            this.CutAreaByTolerance = comparisonMap.CutAreaByTolerance;

            // set the fill area by tolerance
            this.FillAreaByTolerance = comparisonMap.FillAreaByTolerance;

            // set the in tolerance ratio
            this.InToleranceRatio = comparisonMap.InToleranceRatio;

            // set the standard deviation cut fill by tolerance
            this.StandardDeviationCutFillByTolerance = comparisonMap.StandardDeviationCutFillByTolerance;

            // set the contours
            this.Contours = comparisonMap.Contours;

            // set the usage of the cut tolerances flag
            if (comparisonMap.CalculationOptions.HasFlag(ComparisonMapCalculationOptions.Tolerance))
            {
                this.CalculationOptions |= CutFillMapCalculationOptions.Tolerance;
            }

            // set the usage of the max distance flag
            if (comparisonMap.CalculationOptions.HasFlag(ComparisonMapCalculationOptions.UseMaxDistance))
            {
                this.CalculationOptions |= CutFillMapCalculationOptions.UseMaxDistance;
            }

            // set the direction kind
            this.DirectionKind = Vector3D.AlmostEqualNaNAware(Vector3D.UnitZ, Vector3D.Normalize(comparisonMap.Direction))
                ? CutFillMapDirectionKind.Z :
                    comparisonMap.Direction.IsNaN ? CutFillMapDirectionKind.Normal : CutFillMapDirectionKind.Custom;

            // set the max distance
            this.MaxDistance = comparisonMap.MaxDistance;

            // set the max cut tolerance
            this.MaxCutTolerance = comparisonMap.MaxCutTolerance;

            // set the max fill tolerance
            this.MaxFillTolerance = comparisonMap.MaxFillTolerance;

            // set the cut factor
            this.cutFactor = 1;

            // set the fill factor
            this.fillFactor = 1;

            // set the min contour length
            this.MinContourLength = comparisonMap.MinContourLength;

            // set the contour decimation tolerance
            this.ContourDecimationTolerance = comparisonMap.ContourDecimationTolerance;

            // set the color mode
            this.ColorMode = comparisonMap.ColorMode;

            // set the color distribution kind
            this.ColorDistributionKind = comparisonMap.ColorDistributionKind;

            // set the color ramps
            this.ColorRamps = comparisonMap.ColorRamps;
        }
        #endregion
        #region Properties
        /// <inheritdoc/>
        public override IShape Shape
        {
            get
            {
                return base.Shape;
            }

            set
            {
                // Ensure
                if (!IsValidShape(value))
                {
                    throw new ArgumentException(Resources.Strings.Geometry.Contracts.Mesh.ArgumentValueMustBeMesh);
                }

                // Update
                base.Shape = value;
            }
        }

        /// <summary>
        /// Returns a value indicating whether the specified shape is valid for a instance of the class implementing <see cref="ICutFillMap"/>.
        /// </summary>
        /// <param name="shape">The shape.</param>
        /// <returns><see langword="true" /> if the specified <paramref name="shape"/> is valid; otherwise, <see langword="false" />.</returns>
        public static bool IsValidShape(IShape shape)
        {
            return shape is IMesh;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="CutFillMap"/> class.
        /// </summary>
        public CutFillMap()
            : base()
        {
            // set a undefined standard deviation cut fill
            this.standardDeviationCutFill = double.NaN;

            // set a undefined min cut fill value
            this.minCutFillValue = double.NaN;

            // set a undefined max cut fill value
            this.maxCutFillValue = double.NaN;

            // set a undefined cut volume
            this.cutVolume = double.NaN;

            // set a undefined fill volume
            this.fillVolume = double.NaN;

            // set a undefined cut volume by tolerance
            this.cutVolumeByTolerance = double.NaN;

            // set a undefined fill volume by tolerance
            this.fillVolumeByTolerance = double.NaN;

            // set a undefined cut area
            this.cutArea = double.NaN;

            // set a undefined fill area
            this.fillArea = double.NaN;

            // set a undefined cut area by tolerance
            this.cutAreaByTolerance = double.NaN;

            // set a undefined fill area by tolerance
            this.fillAreaByTolerance = double.NaN;

            // set a undefined in tolerance ratio
            this.inToleranceRatio = double.NaN;

            // set a undefined standard deviation cut fill by tolerance
            this.standardDeviationCutFillByTolerance = double.NaN;

            // set the empty contour list
            this.contours = new List<IContour>();

            // set the vertical direction kind
            this.directionKind = CutFillMapDirectionKind.Z;

            // set a undefined max distance
            this.maxDistance = double.NaN;

            // set the max cut tolerance
            this.maxCutTolerance = 0.05;

            // set the max fill tolerance
            this.maxFillTolerance = -0.05;

            // set the cut factor
            this.cutFactor = 1;

            // set the fill factor
            this.fillFactor = 1;
        }
        #endregion

        #region Properties
        /// <inheritdoc/>
        [IgnoreDataMember]
        public string ReferenceSurface
        {
            get
            {
                return this.referenceSurface;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.referenceSurface = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public string TargetSurface
        {
            get
            {
                return this.targetSurface;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.targetSurface = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double[] CutFillValues
        {
            get
            {
                return this.cutFillValues;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.cutFillValues = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double StandardDeviationCutFill
        {
            get
            {
                return this.standardDeviationCutFill;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.standardDeviationCutFill = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double MinCutFillValue
        {
            get
            {
                return this.minCutFillValue;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.minCutFillValue = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double MaxCutFillValue
        {
            get
            {
                return this.maxCutFillValue;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.maxCutFillValue = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double CutVolume
        {
            get
            {
                return this.cutVolume;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.cutVolume = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double FillVolume
        {
            get
            {
                return this.fillVolume;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.fillVolume = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double CutVolumeByTolerance
        {
            get
            {
                return this.cutVolumeByTolerance;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.cutVolumeByTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double FillVolumeByTolerance
        {
            get
            {
                return this.fillVolumeByTolerance;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.fillVolumeByTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double CutArea
        {
            get
            {
                return this.cutArea;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.cutArea = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double FillArea
        {
            get
            {
                return this.fillArea;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.fillArea = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double CutAreaByTolerance
        {
            get
            {
                return this.cutAreaByTolerance;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.cutAreaByTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double FillAreaByTolerance
        {
            get
            {
                return this.fillAreaByTolerance;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.fillAreaByTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double InToleranceRatio
        {
            get
            {
                return this.inToleranceRatio;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.inToleranceRatio = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double StandardDeviationCutFillByTolerance
        {
            get
            {
                return this.standardDeviationCutFillByTolerance;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.standardDeviationCutFillByTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public List<IContour> Contours
        {
            get
            {
                return this.contours;
            }

            private set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.contours = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public CutFillMapCalculationOptions CalculationOptions
        {
            get
            {
                return this.calculationOptions;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.calculationOptions = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public CutFillMapDirectionKind DirectionKind
        {
            get
            {
                return this.directionKind;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.directionKind = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double MaxDistance
        {
            get
            {
                return this.maxDistance;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.maxDistance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double MaxCutTolerance
        {
            get
            {
                return this.maxCutTolerance;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.maxCutTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double MaxFillTolerance
        {
            get
            {
                return this.maxFillTolerance;
            }

            set
            {
                // ensure
                this.ThrowIfReadOnly();

                // update
                this.maxFillTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double CutFactor
        {
            get
            {
                return this.cutFactor;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Ensure the model is in a valid state.
                StrictlyPositiveConstraint<double>.ThrowIfNotSatisfied(value);

                // Update
                this.cutFactor = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double FillFactor
        {
            get
            {
                return this.fillFactor;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Ensure the model is in a valid state.
                StrictlyPositiveConstraint<double>.ThrowIfNotSatisfied(value);

                // Update
                this.fillFactor = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double MinContourLength
        {
            get
            {
                return this.minContourLength;
            }

            set
            {
                // Declarations
                this.ThrowIfReadOnly();

                // Update
                this.minContourLength = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public double ContourDecimationTolerance
        {
            get
            {
                return this.contourDecimationTolerance;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.contourDecimationTolerance = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public ColorMode ColorMode
        {
            get
            {
                return this.colorMode;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.colorMode = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public ColorDistributionKind ColorDistributionKind
        {
            get
            {
                return this.colorDistributionKind;
            }

            set
            {
                // Ensure
                this.ThrowIfReadOnly();

                // Update
                this.colorDistributionKind = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public IDictionary<ColorMode, ColorRamp> ColorRamps
        {
            get
            {
                return this.colorRamps;
            }

            set
            {
                // ensure
                this.ThrowIfReadOnly();

                // update
                this.colorRamps = value;
            }
        }

        /// <inheritdoc/>
        [IgnoreDataMember]
        public List<Bucket> Histogram
        {
            get
            {
                return this.histogram;
            }

            set
            {
                // ensure
                this.ThrowIfReadOnly();

                // update
                this.histogram = value;
            }
        }
        #endregion

        #region Methods
        /// <inheritdoc/>
        public bool Equals(CutFillMap other)
        {
            return base.Equals(other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as CutFillMap);
        }

        /// <inheritdoc/>
        public bool Equals(ICutFillMap other)
        {
            return CutFillMapMetadata.AreEqual(this, other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <summary>
        /// Transform the current object into a read-only object.
        /// </summary>
        /// <returns>The cut fill map.</returns>
        public new CutFillMap AsReadOnly()
        {
            this.MakeReadOnly();

            return this;
        }

        /// <summary>
        /// Transform the current object into a constant object.
        /// </summary>
        /// <returns>The cut fill map.</returns>
        public new CutFillMap AsConstant()
        {
            this.MakeConstant();

            return this;
        }

        /// <summary>
        /// Creates a writable replica of current instance.
        /// </summary>
        /// <returns>A <see cref="CutFillMap"/> instance which is useful for cloning operations such as deep cloning.</returns>
        public CutFillMap CreateWritableClone()
        {
            return new CutFillMap(this);
        }
        #endregion Methods
    }
}
