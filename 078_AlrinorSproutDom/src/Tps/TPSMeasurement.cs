namespace Alrinor.Sprout.Dom.Tps
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Model.Constraints;
    using Alrinor.Sprout.Utility;

    /// <summary>
    /// Represents the result of a measurement with a TPS total station.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(TPSMeasurementMetadata))]
    [GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class TPSMeasurement : MeasurementEntity, ITPSMeasurement
    {
        [DataMember(Name = "tf")]
        private TPSMeasurementFlags tPSMeasurementFlags;
        
        [DataMember(Name = "ha")]
        private double horizontalAngle;
        
        [DataMember(Name = "va")]
        private double verticalAngle;
        
        [DataMember(Name = "sd")]
        private double slopeDistance;
        
        [DataMember(Name = "hd")]
        private double horizontalDistance;
        
        [DataMember(Name = "vd")]
        private double verticalDistance;
        
        [DataMember(Name = "O")]
        private IOffset offset;
        
        [DataMember(Name = "tcpa")]
        private double targetCenteringPositionAccuracy;
        
        [DataMember(Name = "tcha")]
        private double targetCenteringHeightAccuracy;
        
        [DataMember(Name = "COR")]
        private ITPSCorrection correction;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="TPSMeasurement"/> class.
        /// </summary>
        public TPSMeasurement()
        {
            this.horizontalAngle = double.NaN;
            this.verticalAngle = double.NaN;
            this.slopeDistance = double.NaN;
            this.horizontalDistance = double.NaN;
            this.verticalDistance = double.NaN;
            this.targetCenteringPositionAccuracy = double.NaN;
            this.targetCenteringHeightAccuracy = double.NaN;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TPSMeasurement"/> class.
        /// </summary>
        /// <param name="other">
        /// The source of the copy.
        /// </param>
        public TPSMeasurement(TPSMeasurement other)
            : this()
        {
            this.CloneFrom(other);
        }

        /// <summary>
        /// Gets or sets the TPSMeasurement flags.
        /// </summary>
        /// <value>
        /// The TPSMeasurement flags.
        /// </value>
        public TPSMeasurementFlags TPSMeasurementFlags
        {
            get
            {
                return this.tPSMeasurementFlags;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.tPSMeasurementFlags = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the horizontal angle.
        /// </summary>
        /// <value>
        /// The horizontal angle.
        /// </value>
        /// <remarks>
        /// Valid values range between zero and two times PI, inclusive.
        /// If the value exceeds this range, it will be wrapped, i.e. 
        /// if the given values is greater than two times PI, 
        /// two times PI is subtracted as often as needed until the value is within bound.
        /// </remarks>
        public double HorizontalAngle
        {
            get
            {
                return this.horizontalAngle;
            }

            set
            {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, 0, 2 * Math.PI);
                this.horizontalAngle = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the vertical angle.
        /// </summary>
        /// <value>
        /// The vertical angle.
        /// </value>
        public double VerticalAngle
        {
            get
            {
                return this.verticalAngle;
            }

            set
            {
                this.ThrowIfReadOnly();
                DoubleWrapConstraint.Ensure(ref value, 0, 2 * Math.PI);
                this.verticalAngle = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the slope distance.
        /// </summary>
        /// <value>
        /// The slope distance.
        /// </value>
        public double SlopeDistance
        {
            get
            {
                return this.slopeDistance;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.slopeDistance = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the horizontal distance.
        /// </summary>
        /// <value>
        /// The horizontal distance.
        /// </value>
        public double HorizontalDistance
        {
            get
            {
                return this.horizontalDistance;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.horizontalDistance = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the vertical distance.
        /// </summary>
        /// <value>
        /// The vertical distance.
        /// </value>
        public double VerticalDistance
        {
            get
            {
                return this.verticalDistance;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.verticalDistance = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the offset of the measurement target.
        /// </summary>
        /// <value>
        /// The offset of the measurement target.
        /// </value>
        public IOffset Offset
        {
            get
            {
                return this.offset;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.offset = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the target centering position accuracy.
        /// </summary>
        /// <value>
        /// The target centering position accuracy.
        /// </value>
        public double TargetCenteringPositionAccuracy
        {
            get
            {
                return this.targetCenteringPositionAccuracy;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.targetCenteringPositionAccuracy = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the target centering height accuracy.
        /// </summary>
        /// <value>
        /// The target centering height accuracy.
        /// </value>
        public double TargetCenteringHeightAccuracy
        {
            get
            {
                return this.targetCenteringHeightAccuracy;
            }

            set
            {
                this.ThrowIfReadOnly();
                PositiveConstraint<double>.ThrowIfNotSatisfied(value);
                this.targetCenteringHeightAccuracy = value;
            }
        }
        
        /// <summary>
        /// Gets or sets any additional correction that may have been used for calculating distance and angles.
        /// </summary>
        /// <value>
        /// The correction parameters for the measurement.
        /// </value>
        public ITPSCorrection Correction
        {
            get
            {
                return this.correction;
            }

            set
            {
                this.ThrowIfReadOnly();
                this.correction = value;
            }
        }

        public override ISetup Source
        {
            get => base.Source;
            set
            {
                if (!(value is ITPSInstrumentSetup))
                {
                    throw new ArgumentException("Instrument must be an ITPSSetup");
                }

                base.Source = value;
            }
        }

        public override ISetup Target
        {
            get => base.Target;
            set
            {
                if (!(value is ITPSTarget))
                {
                    throw new ArgumentException("Target must be an ITPSTarget");
                }
                base.Target = value;
            }
        }

        /// <summary>
        /// Provides value semantic equality.
        /// </summary>
        /// <param name="other">
        /// The instance to compare.
        /// </param>
        /// <returns>
        /// true when the instances are considered equal, otherwise false.
        /// </returns>
        public bool Equals(TPSMeasurement other)
        {
            if (!base.Equals((MeasurementEntity)other))
            {
                return false;
            }

            return EqualsBuilder.AreEqual(this, other);
        }
        
        /// <summary>
        /// Provides value semantic equality.
        /// </summary>
        /// <param name="obj">
        /// The object to compare.
        /// </param>
        /// <returns>
        /// true when the instances are considered equal, otherwise false.
        /// </returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as TPSMeasurement);
        }

        /// <summary>
        /// Provides value semantic equality.
        /// </summary>
        /// <param name="other">
        /// The instance to compare.
        /// </param>
        /// <returns>
        /// true when the instances are considered equal, otherwise false.
        /// </returns>
        public bool Equals(ITPSMeasurement other)
        {
            return TPSMeasurementMetadata.AreEqual(this, other);
        }

        /// <summary>
        /// Gets a hash_code for the instance that is often (but not necessarily) unique.
        /// </summary>
        /// <returns>
        /// The hash code.
        /// </returns>
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }
        
        /// <summary>
        /// Convenience method to make the instance read-only.
        /// </summary>
        /// <returns>
        /// The <see cref="TPSMeasurement"/> instance itself to allow fluent use.
        /// </returns>
        public TPSMeasurement AsReadOnly()
        {
            this.MakeReadOnly();
            return this;
        }

        /// <summary>
        /// Convenience method to make the instance constant.
        /// </summary>
        /// <returns>
        /// The <see cref="TPSMeasurement"/> instance itself to allow fluent use.
        /// </returns>
        public TPSMeasurement AsConstant()
        {
            this.MakeConstant();
            return this;
        }

        private static readonly EqualsBuilder<TPSMeasurement> EqualsBuilder = new EqualsBuilder<TPSMeasurement>()
            .Include(v => v.HorizontalAngle)
            .Include(v => v.VerticalAngle)
            .Include(v => v.SlopeDistance)
            .Include(v => v.HorizontalDistance)
            .Include(v => v.VerticalDistance)
            .Include(v => v.Offset)
            .Include(v => v.TargetCenteringPositionAccuracy)
            .Include(v => v.TargetCenteringHeightAccuracy)
            .Include(v => v.Correction)
            .Compile();
        
        private static readonly HashCodeBuilder<TPSMeasurement> HashCodeBuilder = new HashCodeBuilder<TPSMeasurement>()
            .Include(v => v.HorizontalAngle)
            .Include(v => v.VerticalAngle)
            .Include(v => v.SlopeDistance)
            .Include(v => v.HorizontalDistance)
            .Include(v => v.VerticalDistance)
            .Include(v => v.Offset)
            .Include(v => v.TargetCenteringPositionAccuracy)
            .Include(v => v.TargetCenteringHeightAccuracy)
            .Include(v => v.Correction)
            .Compile();
    }
}
