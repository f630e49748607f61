using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is less than 
    /// or equal to a reference value.
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class IsLessEqualConstraint<T> : IEnforcableConstraint<T>, ICheckableConstraint<T>
        where T : struct, IComparable, IConvertible
    {
        /// <summary>
        /// Gets the reference.
        /// </summary>
        /// <value>The reference.</value>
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
        /// <value>The message.</value>
        public string Message { get; private set; }

        private readonly T reference;

        /// <summary>
        /// Initializes a new instance of the <see cref="IsLessEqualConstraint{T}" /> class.
        /// </summary>
        /// <param name="reference">The reference value.</param>
        public IsLessEqualConstraint(T reference)
        {
            this.reference = reference;
            // The message is built once with the current UI culture.
            this.Message = String.Format(CultureInfo.CurrentUICulture, Resources.IsLessEqualConstraint_Message, reference);
        }

        /// <summary>
        /// Enforces this constraint on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        /// <param name="reference">The reference.</param>
        public static void Ensure(ref T item, T reference)
        {
            // An item above the reference is clamped down to the reference. For example, with
            // reference 100, an item of 250 becomes 100. NaN is left untouched.
            if (!IsSatisfiedInternal(item, reference))
            {
                item = reference;
            }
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
                // The invariant culture makes the exception text independent of the current
                // locale.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be <= {0} but was {1}", reference, item));
            }
        }

        /// <summary>
        /// Enforces the constraints on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        public void Enforce(ref T item)
        {
            // Enforce and the static Ensure clamp identically.
            Ensure(ref item, reference);
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        public bool IsSatisfied(T item)
        {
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
            return "x <= " + reference;
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        private static bool IsSatisfiedInternal(T item, T reference)
        {
            // NaN (double or float only) passes. Equality with the reference also passes, so
            // Ensure leaves a value equal to the reference as it is.
            return NumericConstraint<T>.IsNaN(item) || item.CompareTo(reference) <= 0;
        }
    }
}
