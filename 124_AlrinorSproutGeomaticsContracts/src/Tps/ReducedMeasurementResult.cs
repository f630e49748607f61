namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
    using Alrinor.Sprout.Dom.Tps;

    /// <summary>
    /// Structure that represents a reduced observation (RO)
    /// of a conventional tachometrical measurement or of a
    /// conventional tachometrical measurement pair set.
    /// </summary>
    public struct ReducedMeasurementResult
    {
        /// <summary>
        /// The height difference.
        /// </summary>
        private readonly ReducedValueResult heightDifference;

        /// <summary>
        /// The horizontal angle.
        /// </summary>
        private readonly ReducedValueResult horizontalAngle;

        /// <summary>
        /// The horizontal distance.
        /// </summary>
        private readonly ReducedValueResult horizontalDistance;

        /// <summary>
        /// The measurement.
        /// </summary>
        private readonly ITPSMeasurement measurement;

        /// <summary>
        /// The slope distance.
        /// </summary>
        private readonly ReducedValueResult slopeDistance;

        /// <summary>
        /// The vertical angle.
        /// </summary>
        private readonly ReducedValueResult verticalAngle;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReducedMeasurementResult" />
        /// structure, using the specified reduced measurement result, horizontal angle
        /// result, vertical angle result, horizontal distance result, slope distance result, and
        /// height difference result.
        /// </summary>
        /// <param name="reducedMeasurement">The reduced measurement.</param>
        /// <param name="horizontalAngle">The horizontal angle result.</param>
        /// <param name="verticalAngle">The vertical angle result.</param>
        /// <param name="horizontalDistance">The horizontal distance result.</param>
        /// <param name="slopeDistance">The slope distance result.</param>
        /// <param name="heightDifference">The height difference result.</param>
        public ReducedMeasurementResult(
            ITPSMeasurement reducedMeasurement,
            ReducedValueResult horizontalAngle,
            ReducedValueResult verticalAngle,
            ReducedValueResult horizontalDistance,
            ReducedValueResult slopeDistance,
            ReducedValueResult heightDifference)
        {
            // The reduced measurement is stored as supplied and is not rebuilt from the value
            // results. The two may therefore disagree, and both take part in equality.
            this.measurement = reducedMeasurement;

            this.horizontalAngle = horizontalAngle;
            this.verticalAngle = verticalAngle;
            this.horizontalDistance = horizontalDistance;
            this.slopeDistance = slopeDistance;
            this.heightDifference = heightDifference;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReducedMeasurementResult" />
        /// structure, using the specified horizontal angle result, vertical angle
        /// result, horizontal distance result, slope distance result, and
        /// height difference result.
        /// </summary>
        /// <param name="horizontalAngle">The horizontal angle result.</param>
        /// <param name="verticalAngle">The vertical angle result.</param>
        /// <param name="horizontalDistance">The horizontal distance result.</param>
        /// <param name="slopeDistance">The slope distance result.</param>
        /// <param name="heightDifference">The height difference result.</param>
        public ReducedMeasurementResult(
            ReducedValueResult horizontalAngle,
            ReducedValueResult verticalAngle,
            ReducedValueResult horizontalDistance,
            ReducedValueResult slopeDistance,
            ReducedValueResult heightDifference)
        {
            // The field assignment order does not matter here. All five results are copied before
            // the measurement is built from them.
            this.heightDifference = heightDifference;
            this.horizontalAngle = horizontalAngle;
            this.slopeDistance = slopeDistance;
            this.verticalAngle = verticalAngle;
            this.horizontalDistance = horizontalDistance;
            // Only the Value of each result reaches the measurement. Differences and face
            // residuals exist only in the result fields. The height difference becomes the
            // VerticalDistance.
            var reducedMeasurement = new TPSMeasurement
            {
                HorizontalAngle = horizontalAngle.Value,
                VerticalAngle = verticalAngle.Value,
                HorizontalDistance = horizontalDistance.Value,
                SlopeDistance = slopeDistance.Value,
                VerticalDistance = heightDifference.Value
            };

            // Every call creates a new measurement object. Equals compares it through the
            // measurement's own equality.
            this.measurement = reducedMeasurement;
        }

        /// <summary>
        /// Gets the height difference result
        /// </summary>
        public ReducedValueResult HeightDifference => this.heightDifference;

        /// <summary>
        /// Gets the horizontal angle result
        /// </summary>
        public ReducedValueResult HorizontalAngle => this.horizontalAngle;

        /// <summary>
        /// Gets the horizontal distance result
        /// </summary>
        public ReducedValueResult HorizontalDistance => this.horizontalDistance;

        /// <summary>
        /// Gets the slope distance result
        /// </summary>
        public ReducedValueResult SlopeDistance => this.slopeDistance;

        /// <summary>
        /// Gets the value of this result structure.
        /// The value is a TPS measurement.
        /// </summary>
        public ITPSMeasurement Value => this.measurement;

        /// <summary>
        /// Gets the vertical angle result.
        /// </summary>
        public ReducedValueResult VerticalAngle => this.verticalAngle;

        /// <summary>
        /// Tests the equality of the two instances
        /// of a reduced measurement result structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are equal; false otherwise</returns>
        public static bool operator ==(ReducedMeasurementResult first, ReducedMeasurementResult second) =>
            first.Equals(second);

        /// <summary>
        /// Tests the inequality of the two instances
        /// of a reduced measurement result structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are not equal; false otherwise</returns>
        public static bool operator !=(ReducedMeasurementResult first, ReducedMeasurementResult second) =>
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
            // For other types and for null, this returns false.
            if (!(obj is ReducedMeasurementResult))
            {
                return false;
            }

            var second = (ReducedMeasurementResult)obj;
            // Each of these comparisons uses ReducedValueResult equality, which compares its four
            // doubles exactly. Any NaN, including ReducedValueResult.Undefined, makes the results
            // unequal.
            if (this.HorizontalAngle != second.HorizontalAngle)
            {
                return false;
            }

            if (this.VerticalAngle != second.VerticalAngle)
            {
                return false;
            }

            if (this.HorizontalDistance != second.HorizontalDistance)
            {
                return false;
            }

            if (this.SlopeDistance != second.SlopeDistance)
            {
                return false;
            }

            if (this.HeightDifference != second.HeightDifference)
            {
                return false;
            }

            // The last comparison uses the measurement's own equality.
            return object.Equals(this.Value, second.Value);
        }

        /// <summary>
        /// Overrides the base implementation to return a hash code
        /// for this instance
        /// </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // A default instance has a null Value and all-zero results. Its hash is the seed
            // combined with the five zero-result hashes.
            var hashCode = 17;
            if (this.Value != null)
            {
                // The Value is hashed through its own GetHashCode and compared through its own
                // Equals.
                hashCode = (hashCode * 29) + this.Value.GetHashCode();
            }

            // The hash order (angles, slope distance, horizontal distance, height) differs from
            // the Equals order. Only the set of fields matters for consistency, not their order.
            hashCode = (hashCode * 29) + this.HorizontalAngle.GetHashCode();
            hashCode = (hashCode * 29) + this.VerticalAngle.GetHashCode();
            hashCode = (hashCode * 29) + this.SlopeDistance.GetHashCode();
            hashCode = (hashCode * 29) + this.HorizontalDistance.GetHashCode();
            hashCode = (hashCode * 29) + this.HeightDifference.GetHashCode();

            return hashCode;
        }
    }
}
