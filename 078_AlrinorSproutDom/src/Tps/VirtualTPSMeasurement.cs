#pragma warning disable
using System;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Model.Measures;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
namespace Alrinor.Sprout.Dom.Tps
{
    /// <summary>
    /// Represents a virtual TPS measurement.
    /// </summary>
    [Serializable]
    [MetadataType(typeof(TPSMeasurementMetadata))]
    [GeneratedCode( "Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public class VirtualTPSMeasurement : Measurement, ITPSMeasurement, IEquatable<VirtualTPSMeasurement>
    {
        private static readonly EqualsBuilder<VirtualTPSMeasurement> EqualsBuilder;

        private static readonly HashCodeBuilder<VirtualTPSMeasurement> HashCodeBuilder;

        [DataMember(Name = @"tf")]
        private TPSMeasurementFlags tPSMeasurementFlags;

        [DataMember(Name = @"ha")]
        private double horizontalAngle;

        [DataMember(Name = @"va")]
        private double verticalAngle;

        [DataMember(Name = @"sd")]
        private double slopeDistance;

        [DataMember(Name = @"hd")]
        private double horizontalDistance;

        [DataMember(Name = @"vd")]
        private double verticalDistance;

        [DataMember(Name = @"O")]
        private IOffset offset;

        [DataMember(Name = @"tcpa")]
        private double targetCenteringPositionAccuracy;

        [DataMember(Name = @"tcha")]
        private double targetCenteringHeightAccuracy;

        [DataMember(Name = @"COR")]
        private ITPSCorrection correction;


        /// <summary>
        /// Initializes an instance of VirtualTPSMeasurement.
        /// </summary>
        public VirtualTPSMeasurement()
        {
            horizontalAngle = double.NaN;
            verticalAngle = double.NaN;
            slopeDistance = double.NaN;
            horizontalDistance = double.NaN;
            verticalDistance = double.NaN;
            targetCenteringPositionAccuracy = double.NaN;
            targetCenteringHeightAccuracy = double.NaN;
        }

        /// <inheritdoc />
        public TPSMeasurementFlags TPSMeasurementFlags
        {
            get { return tPSMeasurementFlags; }
            set { ThrowIfReadOnly(); tPSMeasurementFlags = value; }
        }

        /// <inheritdoc />
        public double HorizontalAngle
        {
            get { return horizontalAngle; }
            set { ThrowIfReadOnly(); DoubleWrapConstraint.Ensure(ref value, 000.0d, 2.0d * System.Math.PI); horizontalAngle = value; }
        }

        /// <inheritdoc />
        public double VerticalAngle
        {
            get { return verticalAngle; }
            set { ThrowIfReadOnly(); DoubleWrapConstraint.Ensure(ref value, 000.0d, 2.0d * System.Math.PI); verticalAngle = value; }
        }

        /// <inheritdoc />
        public double SlopeDistance
        {
            get { return slopeDistance; }
            set { ThrowIfReadOnly(); PositiveConstraint<double>.ThrowIfNotSatisfied(value); slopeDistance = value; }
        }

        /// <inheritdoc />
        public double HorizontalDistance
        {
            get { return horizontalDistance; }
            set { ThrowIfReadOnly();   PositiveConstraint<double>.ThrowIfNotSatisfied(value); horizontalDistance = value; }
        }

        /// <inheritdoc />
        public double VerticalDistance
        {
            get { return verticalDistance; }
            set { ThrowIfReadOnly(); verticalDistance = value; }
        }

        /// <inheritdoc />
        public IOffset Offset
        {
            get { return offset; }
            set { ThrowIfReadOnly(); offset = value; }
        }

        /// <inheritdoc />
        public double TargetCenteringPositionAccuracy
        {
            get { return targetCenteringPositionAccuracy; }
            set { ThrowIfReadOnly(); PositiveConstraint<double>.ThrowIfNotSatisfied(value); targetCenteringPositionAccuracy = value; }
        }

        /// <inheritdoc />
        public double TargetCenteringHeightAccuracy
        {
            get { return targetCenteringHeightAccuracy; }
            set { ThrowIfReadOnly();  PositiveConstraint<double>.ThrowIfNotSatisfied(value); targetCenteringHeightAccuracy = value; }
        }

        /// <inheritdoc />
        public ITPSCorrection Correction
        {
            get { return correction; }
            set { ThrowIfReadOnly(); correction = value; }
        }
    
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as VirtualTPSMeasurement);
        }

        /// <inheritdoc />
        public bool Equals(VirtualTPSMeasurement other)
        {
            return base.Equals((Measurement)other) && EqualsBuilder.AreEqual(this, other);
        }

        /// <inheritdoc />
        public bool Equals(ITPSMeasurement other)
        {
            return TPSMeasurementMetadata.AreEqual(this, other);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return HashCodeBuilder.ComputeHashCode(this, base.GetHashCode());
        }

        /// <inheritdoc />
        public new VirtualTPSMeasurement AsReadOnly()
        {
            MakeReadOnly();
            return this;
        }

        /// <inheritdoc />
        public new VirtualTPSMeasurement AsConstant()
        {
            MakeConstant();
            return this;
        }
    }
}
