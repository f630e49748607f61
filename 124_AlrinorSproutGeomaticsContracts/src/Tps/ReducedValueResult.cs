namespace Alrinor.Sprout.Geomatics.Contracts.Tps
{
    using System;

    /// <summary>
    /// Structure that represents the reduced value of
    /// a conventional (tacheometrical)
    /// measurement pair set.
    /// </summary>
    public struct ReducedValueResult
    {
        /// <summary>
        /// The difference.
        /// </summary>
        private readonly double difference;

        /// <summary>
        /// The reduced value.
        /// </summary>
        private readonly double reducedValue;

        /// <summary>
        /// The residual face one.
        /// </summary>
        private readonly double residualFaceOne;

        /// <summary>
        /// The residual face two.
        /// </summary>
        private readonly double residualFaceTwo;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReducedValueResult" />
        /// structure, using the specified reduced value, difference, and residual.
        /// </summary>
        /// <param name="reducedValue">The reduced value.</param>
        /// <param name="difference">The difference.</param>
        /// <param name="residual">The current residual.</param>
        public ReducedValueResult(double reducedValue, double difference, double residual)
        {
            // With this constructor, a single residual is used for both faces. ResidualFaceOne and
            // ResidualFaceTwo are then always equal.
            this.reducedValue = reducedValue;
            this.difference = difference;
            this.residualFaceOne = residual;
            this.residualFaceTwo = residual;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReducedValueResult" />
        /// structure, using the specified reduced value, difference, residual
        /// of face one, and residual of face two.
        /// </summary>
        /// <param name="reducedValue">The reduced value.</param>
        /// <param name="difference">The difference.</param>
        /// <param name="residualFaceOne">The residual of face one.</param>
        /// <param name="residualFaceTwo">The residual of face two.</param>
        public ReducedValueResult(
            double reducedValue,
            double difference,
            double residualFaceOne,
            double residualFaceTwo)
        {
            // The two faces may carry different residuals here. Equality and hashing treat them as
            // separate fields, in face order.
            this.reducedValue = reducedValue;
            this.difference = difference;
            this.residualFaceOne = residualFaceOne;
            this.residualFaceTwo = residualFaceTwo;
        }

        /// <summary>
        /// Gets the value that indicated
        /// that a reduced value is not defined.
        /// </summary>
        public static ReducedValueResult Undefined =>
            new ReducedValueResult(double.NaN, double.NaN, double.NaN);

        /// <summary>
        /// Gets the difference of two reduced values.
        /// </summary>
        public double Difference => this.difference;

        /// <summary>
        /// Gets a value indicating whether this instance is undefined.
        /// </summary>
        /// <value>True if undefined, false if not.</value>
        public bool IsUndefined =>
            double.IsNaN(this.reducedValue)
            && double.IsNaN(this.difference)
            && double.IsNaN(this.residualFaceOne)
            && double.IsNaN(this.residualFaceTwo);

        /// <summary>
        /// Gets the residual of face one.
        /// </summary>
        public double ResidualFaceOne => this.residualFaceOne;

        /// <summary>
        /// Gets the residual of face two.
        /// </summary>
        public double ResidualFaceTwo => this.residualFaceTwo;

        /// <summary>
        /// Gets the value that this structure represents.
        /// </summary>
        public double Value => this.reducedValue;

        /// <summary>
        /// Tests the equality of the two instances
        /// of a reduced value result structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are equal; false otherwise</returns>
        public static bool operator ==(ReducedValueResult first, ReducedValueResult second) =>
            first.Equals(second);

        /// <summary>
        /// Tests the inequality of the two instances
        /// of a reduced value result structure.
        /// </summary>
        /// <param name="first">The first instance.</param>
        /// <param name="second">The second instance.</param>
        /// <returns>true if the instances are not equal; false otherwise</returns>
        public static bool operator !=(ReducedValueResult first, ReducedValueResult second) =>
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
            // Other types and null are never equal to this structure.
            if (!(obj is ReducedValueResult))
            {
                return false;
            }

            var second = (ReducedValueResult)obj;
            // The comparison is exact, with no tolerance, so 0.1 + 0.2 does not equal 0.3. Any NaN
            // field makes the results unequal, including an instance compared with itself.
            if (this.Value != second.Value)
            {
                return false;
            }

            if (this.Difference != second.Difference)
            {
                return false;
            }

            if (this.ResidualFaceOne != second.ResidualFaceOne)
            {
                return false;
            }

            // The face two residual is compared last. With the three-argument constructor, it
            // always repeats face one.
            return this.ResidualFaceTwo == second.ResidualFaceTwo;
        }

        /// <summary>
        /// Overrides the base implementation to return a hash code
        /// for this instance
        /// </summary>
        /// <returns>The hash code for this instance</returns>
        public override int GetHashCode()
        {
            // The four fields are combined in a fixed order with seed 17 and multiplier 29. Equal
            // instances always hash alike. Undefined instances also hash alike, though they never
            // compare equal.
            var hashCode = 17;
            hashCode = (hashCode * 29) + this.Value.GetHashCode();
            hashCode = (hashCode * 29) + this.Difference.GetHashCode();
            hashCode = (hashCode * 29) + this.ResidualFaceOne.GetHashCode();
            hashCode = (hashCode * 29) + this.ResidualFaceTwo.GetHashCode();

            return hashCode;
        }
    }
}
