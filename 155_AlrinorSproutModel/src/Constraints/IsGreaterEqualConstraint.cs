using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is greater than 
    /// or equal to a reference value.
    /// </summary>
    [System.CLSCompliant(false)]
    public class IsGreaterEqualConstraint<T> : IEnforcableConstraint<T>, ICheckableConstraint<T>
        where T : struct, IComparable, IConvertible
    {
        /// <summary>
        /// Gets the reference value.
        /// </summary>
        /// <value>The reference value.</value>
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
        /// Initializes a new instance of the <see cref="IsGreaterEqualConstraint{T}" /> class.
        /// </summary>
        /// <param name="reference">The reference value.</param>
        public IsGreaterEqualConstraint(T reference)
        {
            this.reference = reference;
            // The message is formatted once with the current UI culture and stays fixed for the
            // life of the instance.
            this.Message = String.Format(CultureInfo.CurrentUICulture, Resources.IsGreaterEqualConstraint_Message, reference);
        }

        /// <summary>
        /// Enforces this constraint on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        /// <param name="reference">The reference.</param>
        public static void Ensure(ref T item, T reference)
        {
            // A failing item is clamped to the reference, not rejected. For example, with
            // reference 0, an item of -3 becomes 0. NaN passes the check, so it is left unchanged.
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
                // The invariant culture keeps the exception text stable across locales.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be >= {0} but was {1}", reference, item));
            }
        }

        /// <summary>
        /// Enforces the constraints on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        public void Enforce(ref T item)
        {
            // Enforce delegates to the static Ensure, so both clamp in exactly the same way.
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
            // This uses the same rule as ThrowIfNotSatisfied and Ensure. NaN passes and equality
            // passes.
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
            return "x >= " + reference;
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        private static bool IsSatisfiedInternal(T item, T reference)
        {
            // NaN (double or float only) is accepted as satisfying the constraint. Equality with
            // the reference passes, so a value already equal to the reference is never clamped.
            return NumericConstraint<T>.IsNaN(item) || item.CompareTo(reference) >= 0;
        }
    }
}
