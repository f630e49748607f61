namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Structure that represents a reduced acquisition of
    /// a conventional (tacheometrical)
    /// measurement pair set.
    /// </summary>
    public struct ReducedValue
    {
        /// <summary>
        /// The reduced value.
        /// </summary>
        private readonly double reducedValue;
        /// <summary>
        /// The residuals.
        /// </summary>
        private readonly IList<double> residuals;
        /// <summary>
        /// The standard deviation.
        /// </summary>
        private readonly double standardDeviation;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReducedValue" />
        /// structure, using the specified reduced value, standard deviation, and
        /// residuals.
        /// </summary>
        /// <param name="reducedValue">The reduced value.</param>
        /// <param name="standardDeviation">The standard deviation.</param>
        /// <param name="residuals">The residuals.</param>
        public ReducedValue(double reducedValue, double standardDeviation, IList<double> residuals)
        {
            // The residual list is stored by reference, not copied. Later changes to the caller's
            // list alter Equals and GetHashCode results, so avoid mutating it while the value is a
            // dictionary key.
            this.reducedValue = reducedValue;
            this.standardDeviation = standardDeviation;
            this.residuals = residuals;
        }

        /// <summary>
        /// Gets the residuals.
        /// </summary>
        public IList<double> Residuals => this.residuals;

        /// <summary>
        /// Gets the standard deviation.
        /// </summary>
        /// <value>The standard deviation.</value>
        public double StandardDeviation => this.standardDeviation;

        /// <summary>
        /// Gets the value that this structure represents.
        /// </summary>
        public double Value => this.reducedValue;

        /// <summary>
        /// Tests the equality of the two instances
        /// of a reduced value structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are equal; false otherwise</returns>
        public static bool operator ==(ReducedValue first, ReducedValue second) =>
            first.Equals(second);

        /// <summary>
        /// Tests the inequality of the two instances
        /// of a reduced value structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are not equal; false otherwise</returns>
        public static bool operator !=(ReducedValue first, ReducedValue second) =>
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
        /// equal values
        /// </remarks>
        public override bool Equals(object obj)
        {
            // Other types and null are never equal to this structure.
            if (!(obj is ReducedValue))
            {
                return false;
            }

            var second = (ReducedValue)obj;
            // The value and standard deviation are compared exactly. NaN in either makes instances
            // unequal.
            if (this.Value != second.Value)
            {
                return false;
            }

            if (this.StandardDeviation != second.StandardDeviation)
            {
                return false;
            }

            // A null residual list is equal only to another null list. An empty list is not equal
            // to null, even though both produce the same hash.
            if (this.Residuals == null)
            {
                return second.Residuals == null;
            }

            // SequenceEqual requires the same length and the same order. A list {0.1, 0.2} is not
            // equal to {0.2, 0.1}.
            return second.Residuals != null && this.Residuals.SequenceEqual(second.Residuals);
        }

        /// <summary>
        /// Overrides the base implementation to return a hash code
        /// for this instance
        /// </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // The hash folds the value, the standard deviation and then each residual in list
            // order. With a null list, only the first two are used.
            var hashCode = 17;
            hashCode = (hashCode * 29) + this.Value.GetHashCode();
            hashCode = (hashCode * 29) + this.StandardDeviation.GetHashCode();

            // Each residual multiplies the running hash by 29, so long lists wrap around int in
            // the default unchecked context.
            return this.Residuals == null
                ? hashCode : this.Residuals.Aggregate(hashCode, (current, residual)
                    => (current * 29) + residual.GetHashCode());
        }
    }
}
