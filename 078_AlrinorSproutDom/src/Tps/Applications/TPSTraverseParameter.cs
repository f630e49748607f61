namespace Alrinor.Sprout.Dom.Tps.Applications
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Represents a parameter to configure a total station traverse calculation
    /// </summary>
    [Serializable]
    [MetadataType(typeof(TPSTraverseParameterMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class TPSTraverseParameter : DomainObject, ITPSTraverseParameter, IMetadataProvider, IEquatable<ITPSTraverseParameter>, IEquatable<TPSTraverseParameter>
    {
        private static EqualsBuilder<TPSTraverseParameter> EqualsBuilder;

        private static HashCodeBuilder<TPSTraverseParameter> HashCodeBuilder;

        [DataMember(Name = "am")]
        private TPSTraverseAdjustmentMethod adjustmentMethod;

        [DataMember(Name = "abm")]
        private TPSTraverseBalanceMethod angleBalanceMethod;

        [DataMember(Name = "hbm")]
        private TPSTraverseBalanceMethod heightBalanceMethod;

        [DataMember(Name = "acs")]
        private bool applyComputedScale;

        [DataMember(Name = "utdr")]
        private bool useTraverseDataReview;

        [DataMember(Name = "har")]
        private double horizontalAngleResidual;

        [DataMember(Name = "var")]
        private double verticalAngleResidual;

        [DataMember(Name = "sdr")]
        private double slopeDistanceResidual;

        [DataMember(Name = "dd")]
        private double distanceDifference;

        [DataMember(Name = "uptc")]
        private bool usePositionToleranceChecks;

        [DataMember(Name = "mde")]
        private double maxDistanceError;

        [DataMember(Name = "mae")]
        private double maxAngleError;

        [DataMember(Name = "ma2d")]
        private double minAccuracy2D;

        [DataMember(Name = "usr")]
        private bool useStationReview;

        [DataMember(Name = "er")]
        private double eastingResidual;

        [DataMember(Name = "nr")]
        private double northingResidual;

        [DataMember(Name = "hr")]
        private double heightResidual;

        [DataMember(Name = "uhtc")]
        private bool useHeightToleranceChecks;

        [DataMember(Name = "mhe")]
        private double maxHeightError;

        [DataMember(Name = "ma1d")]
        private double minAccuracy1D;

        [DataMember(Name = "spi")]
        private string startPoint;

        [DataMember(Name = "sbi")]
        private string startBacksightPoint;

        [DataMember(Name = "epi")]
        private string endPoint;

        [DataMember(Name = "efi")]
        private string endForesightPoint;

        [DataMember(Name = "cpi")]
        private string closingPoint;

        [DataMember(Name = "adb")]
        private bool applyDistanceBalance;

        [DataMember(Name = "cm")]
        private TPSTraverseCalculationMethod calculationMethod;

        [DataMember(Name = "acc")]
        private bool applyCurvatureCorrection;

        [DataMember(Name = "dhd")]
        private double deltaHeightDifference;

        static TPSTraverseParameter()
        {
            EqualsBuilder = new EqualsBuilder<TPSTraverseParameter>()
                .Include(o => o.AdjustmentMethod)
                        .Include(o => o.AngleBalanceMethod)
                        .Include(o => o.HeightBalanceMethod)
                        .Include(o => o.ApplyComputedScale)
                        .Include(o => o.UseTraverseDataReview)
                        .Include(o => o.HorizontalAngleResidual)
                        .Include(o => o.VerticalAngleResidual)
                        .Include(o => o.SlopeDistanceResidual)
                        .Include(o => o.DistanceDifference)
                        .Include(o => o.UsePositionToleranceChecks)
                        .Include(o => o.MaxDistanceError)
                        .Include(o => o.MaxAngleError)
                        .Include(o => o.MinAccuracy2D)
                        .Include(o => o.UseStationReview)
                        .Include(o => o.EastingResidual)
                        .Include(o => o.NorthingResidual)
                        .Include(o => o.HeightResidual)
                        .Include(o => o.UseHeightToleranceChecks)
                        .Include(o => o.MaxHeightError)
                        .Include(o => o.MinAccuracy1D)
                        .Include(o => o.StartPoint)
                        .Include(o => o.StartBacksightPoint)
                        .Include(o => o.EndPoint)
                        .Include(o => o.EndForesightPoint)
                        .Include(o => o.ClosingPoint)
                        .Include(o => o.ApplyDistanceBalance)
                        .Include(o => o.CalculationMethod)
                        .Include(o => o.ApplyCurvatureCorrection)
                        .Include(o => o.DeltaHeightDifference)
                        .Compile();

            HashCodeBuilder = new HashCodeBuilder<TPSTraverseParameter>()
                .Include(o => o.AdjustmentMethod)
                        .Include(o => o.AngleBalanceMethod)
                        .Include(o => o.HeightBalanceMethod)
                        .Include(o => o.ApplyComputedScale)
                        .Include(o => o.UseTraverseDataReview)
                        .Include(o => o.HorizontalAngleResidual)
                        .Include(o => o.VerticalAngleResidual)
                        .Include(o => o.SlopeDistanceResidual)
                        .Include(o => o.DistanceDifference)
                        .Include(o => o.UsePositionToleranceChecks)
                        .Include(o => o.MaxDistanceError)
                        .Include(o => o.MaxAngleError)
                        .Include(o => o.MinAccuracy2D)
                        .Include(o => o.UseStationReview)
                        .Include(o => o.EastingResidual)
                        .Include(o => o.NorthingResidual)
                        .Include(o => o.HeightResidual)
                        .Include(o => o.UseHeightToleranceChecks)
                        .Include(o => o.MaxHeightError)
                        .Include(o => o.MinAccuracy1D)
                        .Include(o => o.StartPoint)
                        .Include(o => o.StartBacksightPoint)
                        .Include(o => o.EndPoint)
                        .Include(o => o.EndForesightPoint)
                        .Include(o => o.ClosingPoint)
                        .Include(o => o.ApplyDistanceBalance)
                        .Include(o => o.CalculationMethod)
                        .Include(o => o.ApplyCurvatureCorrection)
                        .Include(o => o.DeltaHeightDifference)
                        .Compile();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseParameter"/> class.
        /// </summary>
        public TPSTraverseParameter()
        {
			this.horizontalAngleResidual = Double.NaN;
			this.verticalAngleResidual = Double.NaN;
			this.slopeDistanceResidual = Double.NaN;
			this.distanceDifference = Double.NaN;
			this.maxDistanceError = Double.NaN;
			this.maxAngleError = Double.NaN;
			this.minAccuracy2D = Double.NaN;
			this.eastingResidual = Double.NaN;
			this.northingResidual = Double.NaN;
			this.heightResidual = Double.NaN;
			this.maxHeightError = Double.NaN;
			this.minAccuracy1D = Double.NaN;
			this.applyDistanceBalance = true;
			this.deltaHeightDifference = Double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Alrinor.Sprout.Dom.Tps.Applications.TPSTraverseParameter"/> class.
        /// </summary>
        /// <param name="other">The object whose state is to be cloned into this instance.</param>
        public TPSTraverseParameter(TPSTraverseParameter other)
        {
			this.horizontalAngleResidual = Double.NaN;
			this.verticalAngleResidual = Double.NaN;
			this.slopeDistanceResidual = Double.NaN;
			this.distanceDifference = Double.NaN;
			this.maxDistanceError = Double.NaN;
			this.maxAngleError = Double.NaN;
			this.minAccuracy2D = Double.NaN;
			this.eastingResidual = Double.NaN;
			this.northingResidual = Double.NaN;
			this.heightResidual = Double.NaN;
			this.maxHeightError = Double.NaN;
			this.minAccuracy1D = Double.NaN;
			this.applyDistanceBalance = true;
			this.deltaHeightDifference = Double.NaN;
            CloneFrom(other);
        }

        /// <summary>
        /// The adjustment method selected
        /// </summary>
        public TPSTraverseAdjustmentMethod AdjustmentMethod
        {
            get
            {
                return this.adjustmentMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                adjustmentMethod = value;
            }
        }

        /// <summary>
        /// Balance method for angles
        /// </summary>
        public TPSTraverseBalanceMethod AngleBalanceMethod
        {
            get
            {
                return this.angleBalanceMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                angleBalanceMethod = value;
            }
        }

        /// <summary>
        /// Balance method for heights
        /// </summary>
        public TPSTraverseBalanceMethod HeightBalanceMethod
        {
            get
            {
                return this.heightBalanceMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                heightBalanceMethod = value;
            }
        }

        /// <summary>
        /// Is the computed scale applied?
        /// </summary>
        public bool ApplyComputedScale
        {
            get
            {
                return this.applyComputedScale;
            }

            set
            {
                this.ThrowIfReadOnly();
                applyComputedScale = value;
            }
        }

        /// <summary>
        /// Is the traverse data review enabled?
        /// </summary>
        public bool UseTraverseDataReview
        {
            get
            {
                return this.useTraverseDataReview;
            }

            set
            {
                this.ThrowIfReadOnly();
                useTraverseDataReview = value;
            }
        }

        /// <summary>
        /// Maximum allowed angle error between target and final position
        /// </summary>
        public double HorizontalAngleResidual
        {
            get
            {
                return this.horizontalAngleResidual;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                horizontalAngleResidual = value;
            }
        }

        /// <summary>
        /// Maximum allowed error of vertical angle between target and final position
        /// </summary>
        public double VerticalAngleResidual
        {
            get
            {
                return this.verticalAngleResidual;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                verticalAngleResidual = value;
            }
        }

        /// <summary>
        /// Maximum acceptable error of slope distance between target and final position
        /// </summary>
        public double SlopeDistanceResidual
        {
            get
            {
                return this.slopeDistanceResidual;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                slopeDistanceResidual = value;
            }
        }

        /// <summary>
        /// Maximum distance difference between the baseline of this traverse and existing baselines
        /// </summary>
        public double DistanceDifference
        {
            get
            {
                return this.distanceDifference;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                distanceDifference = value;
            }
        }

        /// <summary>
        /// Is the check for position differences enabled?
        /// </summary>
        public bool UsePositionToleranceChecks
        {
            get
            {
                return this.usePositionToleranceChecks;
            }

            set
            {
                this.ThrowIfReadOnly();
                usePositionToleranceChecks = value;
            }
        }

        /// <summary>
        /// Maximum distance error between final plan position and setpoint
        /// </summary>
        public double MaxDistanceError
        {
            get
            {
                return this.maxDistanceError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                maxDistanceError = value;
            }
        }

        /// <summary>
        /// Maximum angle error between final position and setpoint
        /// </summary>
        public double MaxAngleError
        {
            get
            {
                return this.maxAngleError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                maxAngleError = value;
            }
        }

        /// <summary>
        /// minimum required accuracy of each point in plane
        /// </summary>
        public double MinAccuracy2D
        {
            get
            {
                return this.minAccuracy2D;
            }

            set
            {
                this.ThrowIfReadOnly();
                StrictlyPositiveConstraint<double>.ThrowIfNotSatisfied(value);
                minAccuracy2D = value;
            }
        }

        /// <summary>
        /// Is a station review enabled?
        /// </summary>
        public bool UseStationReview
        {
            get
            {
                return this.useStationReview;
            }

            set
            {
                this.ThrowIfReadOnly();
                useStationReview = value;
            }
        }

        /// <summary>
        /// Maximum allowed easting difference between selected stations in station review
        /// </summary>
        public double EastingResidual
        {
            get
            {
                return this.eastingResidual;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                eastingResidual = value;
            }
        }

        /// <summary>
        /// Maximum allowed northing difference between selected stations in station review
        /// </summary>
        public double NorthingResidual
        {
            get
            {
                return this.northingResidual;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                northingResidual = value;
            }
        }

        /// <summary>
        /// Maximum allowed height difference between selected stations in station review
        /// </summary>
        public double HeightResidual
        {
            get
            {
                return this.heightResidual;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                heightResidual = value;
            }
        }

        /// <summary>
        /// Specifies if the traverse should perform height checks
        /// </summary>
        public bool UseHeightToleranceChecks
        {
            get
            {
                return this.useHeightToleranceChecks;
            }

            set
            {
                this.ThrowIfReadOnly();
                useHeightToleranceChecks = value;
            }
        }

        /// <summary>
        /// The maximum height difference between fixed points
        /// </summary>
        public double MaxHeightError
        {
            get
            {
                return this.maxHeightError;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                maxHeightError = value;
            }
        }

        /// <summary>
        /// the minimum required accuracy of each height point
        /// </summary>
        public double MinAccuracy1D
        {
            get
            {
                return this.minAccuracy1D;
            }

            set
            {
                this.ThrowIfReadOnly();
                StrictlyPositiveConstraint<double>.ThrowIfNotSatisfied(value);
                minAccuracy1D = value;
            }
        }

        /// <summary>
        /// Start Point
        /// </summary>
        public string StartPoint
        {
            get
            {
                return this.startPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                startPoint = value;
            }
        }

        /// <summary>
        /// Station for backsight
        /// </summary>
        public string StartBacksightPoint
        {
            get
            {
                return this.startBacksightPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                startBacksightPoint = value;
            }
        }

        /// <summary>
        /// End point
        /// </summary>
        public string EndPoint
        {
            get
            {
                return this.endPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                endPoint = value;
            }
        }

        /// <summary>
        /// Station to be used for foresight
        /// </summary>
        public string EndForesightPoint
        {
            get
            {
                return this.endForesightPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                endForesightPoint = value;
            }
        }

        /// <summary>
        /// Station back to create a closing figure
        /// </summary>
        public string ClosingPoint
        {
            get
            {
                return this.closingPoint;
            }

            set
            {
                this.ThrowIfReadOnly();
                closingPoint = value;
            }
        }

        /// <summary>
        /// Should the traverse balance distances
        /// </summary>
        public bool ApplyDistanceBalance
        {
            get
            {
                return this.applyDistanceBalance;
            }

            set
            {
                this.ThrowIfReadOnly();
                applyDistanceBalance = value;
            }
        }

        /// <summary>
        /// Control variable for traverse calculation methods
        /// </summary>
        public TPSTraverseCalculationMethod CalculationMethod
        {
            get
            {
                return this.calculationMethod;
            }

            set
            {
                this.ThrowIfReadOnly();
                calculationMethod = value;
            }
        }

        /// <summary>
        /// Is the curvature correction applied?
        /// </summary>
        public bool ApplyCurvatureCorrection
        {
            get
            {
                return this.applyCurvatureCorrection;
            }

            set
            {
                this.ThrowIfReadOnly();
                applyCurvatureCorrection = value;
            }
        }

        /// <summary>
        /// Height difference beween two points for using MEC2
        /// </summary>
        public double DeltaHeightDifference
        {
            get
            {
                return this.deltaHeightDifference;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                deltaHeightDifference = value;
            }
        }

        /// <summary>
        /// Determines if the state of this object is equal to the state of another.
        /// </summary>
        /// <param name="other">The object to compare with.</param>
        /// <returns>True if both objects are equal, otherwise false.</returns>
        public bool Equals(TPSTraverseParameter other)
        {
            if (other == null)
            {
                return false;
            }

            if (this.GetType() != other.GetType())
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }

        /// <summary>
        /// Determines if the state of this object is equal to the state of another.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if both objects are equal, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TPSTraverseParameter);
        }

        /// <summary>
        /// Determines if the state of this object is equal to the state of another.
        /// </summary>
        /// <param name="other">The object to compare with.</param>
        /// <returns>True if both objects are equal, otherwise false.</returns>
        public bool Equals(ITPSTraverseParameter other)
        {
            return TPSTraverseParameterMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Computes a hash code from the state of this object.
        /// </summary>
        /// <returns>The hash code of this object.</returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, this.GetType().GetHashCode());
        }

        /// <summary>
        /// Creates a switched to read-only version of this instance. If this instance is already read-only, this method just returns this instance.
        /// </summary>
        /// <returns>A read-only version of this instance.</returns>
        public TPSTraverseParameter AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Creates a switched to constant version of this instance. If this instance is already constant, this method just returns this instance.
        /// </summary>
        /// <returns>A constant version of this instance.</returns>
        public TPSTraverseParameter AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        /// <summary>
        /// Creates a writable deep clone of this instance.
        /// </summary>
        /// <returns>a writable deep clone of this instance</returns>
        public TPSTraverseParameter CreateWritableClone()
        {
            return new TPSTraverseParameter(this);
        }
    }
}
