namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
    using Alrinor.Sprout.Dom.Tps;

    /// <summary>
    /// Structure that represents an observation
    /// with its horizontal angle, vertical angle
    /// and slope distance residuals.
    /// </summary>
    public struct MeasurementResiduals
    {
        /// <summary>
        /// The horizontal angle.
        /// </summary>
        private readonly double horizontalAngle;

        /// <summary>
        /// The measurement.
        /// </summary>
        private readonly ITPSMeasurement measurement;

        /// <summary>
        /// The slope distance.
        /// </summary>
        private readonly double slopeDistance;

        /// <summary>
        /// The vertical angle.
        /// </summary>
        private readonly double verticalAngle;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasurementResiduals" />
        /// structure, using the specified measurement, horizontal angle
        /// residual, vertical angle residual, and slope distance residual.
        /// </summary>
        /// <param name="measurement">A typical measurement.</param>
        /// <param name="horizontalAngleResidual">The horizontal angle residual.</param>
        /// <param name="verticalAngleResidual">The vertical angle residual.</param>
        /// <param name="slopeDistanceResidual">The slope distance residual.</param>
        public MeasurementResiduals(
            ITPSMeasurement measurement,
            double horizontalAngleResidual,
            double verticalAngleResidual,
            double slopeDistanceResidual)
        {
            // The measurement is stored as given, including null. Equality later compares it by
            // reference through the interface == operator.
            this.measurement = measurement;

            // These are residuals, not observed values, despite the field names. They are exposed
            // unchanged through HorizontalAngle, VerticalAngle and SlopeDistance.
            this.horizontalAngle = horizontalAngleResidual;
            this.verticalAngle = verticalAngleResidual;
            this.slopeDistance = slopeDistanceResidual;
        }

        /// <summary>
        /// Gets the horizontal angle residual.
        /// </summary>
        public double HorizontalAngle => this.horizontalAngle;

        /// <summary>
        /// Gets the slope distance residual.
        /// </summary>
        public double SlopeDistance => this.slopeDistance;

        /// <summary>
        /// Gets the value of this result structure.
        /// The value is a TPS measurement.
        /// </summary>
        public ITPSMeasurement Value => this.measurement;

        /// <summary>
        /// Gets the vertical angle residual.
        /// </summary>
        public double VerticalAngle => this.verticalAngle;

        /// <summary>
        /// Tests the equality of the two instances
        /// of a measurement residuals structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are equal; false otherwise</returns>
        public static bool operator ==(MeasurementResiduals first, MeasurementResiduals second) =>
            first.Equals(second);

        /// <summary>
        /// Tests the inequality of the two instances
        /// of a measurement residuals structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are not equal; false otherwise</returns>
        public static bool operator !=(MeasurementResiduals first, MeasurementResiduals second) =>
            !first.Equals(second);

        /// <summary>
        /// Overrides the base implementation to test equality
        /// using contents rather than comparing reference equality
        /// </summary>
        /// <param name="obj">The object to compare with this instance</param>
        /// <returns>
        /// A value indicating whether this instance
        /// is equal to a given object
        /// </returns>
        /// <remarks>
        /// Both instances must be instances of this structure and have
        /// equal value
        /// </remarks>
        public override bool Equals(object obj)
        {
            // Boxed instances of other types, and null, are never equal to this structure.
            if (!(obj is MeasurementResiduals))
            {
                return false;
            }

            var second = (MeasurementResiduals)obj;
            // Doubles are compared with ==, with no tolerance. A residual of NaN compares unequal,
            // even against the same instance, so undefined residuals cannot be matched through
            // Equals.
            if (this.HorizontalAngle != second.HorizontalAngle)
            {
                return false;
            }

            if (this.VerticalAngle != second.VerticalAngle)
            {
                return false;
            }

            if (this.SlopeDistance != second.SlopeDistance)
            {
                return false;
            }

            // The measurements are compared by reference, since ITPSMeasurement is an interface
            // and no == operator is shown for it. Two distinct measurements with identical values
            // are unequal, and two null measurements are equal.
            return this.Value == second.Value;
        }

        /// <summary>
        /// Overrides the base implementation to return a hash code
        /// for this instance
        /// </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // The seeds 17 and 29 combine fields in order, so swapping two residuals changes the
            // hash. The int arithmetic wraps on overflow in the default unchecked context.
            var hashCode = 17;
            // A null measurement contributes nothing, so its hash is the seed chain over the three
            // residuals alone.
            if (this.Value != null)
            {
                // This calls the measurement's own GetHashCode while Equals uses reference
                // comparison. Keep both consistent if either is changed.
                hashCode = (hashCode * 29) + this.Value.GetHashCode();
            }

            hashCode = (hashCode * 29) + this.HorizontalAngle.GetHashCode();
            hashCode = (hashCode * 29) + this.VerticalAngle.GetHashCode();
            hashCode = (hashCode * 29) + this.SlopeDistance.GetHashCode();

            return hashCode;
        }
    }
}
