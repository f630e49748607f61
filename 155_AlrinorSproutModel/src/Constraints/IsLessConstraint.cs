using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is less than a reference value.
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class IsLessConstraint<T> : ICheckableConstraint<T>
        where T : struct, IComparable, IConvertible
    {
        /// <summary>
        /// Gets the reference value.
        /// </summary>
        /// <value>The Reference value.</value>
        public T Reference
        {
            get
            {
                return reference;
            }
        }

        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The Message.</value>
        public string Message { get; private set; }

        private readonly T reference;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsLessConstraint{T}" /> class.
        /// </summary>
        /// <param name="reference">The reference value.</param>
        public IsLessConstraint(T reference)
        {
            this.reference = reference;
            // The message is fixed at construction and uses the current UI culture.
            this.Message = String.Format(CultureInfo.CurrentUICulture, Resources.IsLessConstraint_Message, reference);
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint and
        /// throws an exception if it does not.
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <param name="reference">The reference value.</param>
        /// <exception cref="System.ArgumentException">Thrown if the constraint is not satisfied.</exception>
        public static void ThrowIfNotSatisfied(T item, T reference)
        {
            if (!IsSatisfiedInternal(item, reference))
            {
                // The invariant culture keeps the exception text identical on every machine.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be < {0} but was {1}", reference, item));
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        public bool IsSatisfied(T item)
        {
            // This shares one rule with ThrowIfNotSatisfied, so checking and throwing never
            // disagree.
            return IsSatisfiedInternal(item, reference);
        }

        /// <summary>
        /// Returns a <see cref="String" /> that represents this constraint.
        /// </summary>
        /// <returns>
        /// A <see cref="String" /> that represents this instance.
        /// </returns>
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "x < " + reference;
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        private static bool IsSatisfiedInternal(T item, T reference)
        {
            // NaN (double or float only) always passes. Otherwise the item must compare strictly
            // below the reference, so an item equal to the reference fails.
            return NumericConstraint<T>.IsNaN(item) || item.CompareTo(reference) < 0;
        }
    }
}
