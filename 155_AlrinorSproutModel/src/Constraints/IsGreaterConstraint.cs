using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is greater than a reference value.
    /// </summary>
    [System.CLSCompliant(false)]
    public class IsGreaterConstraint<T> : ICheckableConstraint<T>
        where T : struct, IComparable, IConvertible
    {
        /// <summary>
        /// Gets the reference value.
        /// </summary>
        /// <value>The Reference value .</value>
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
        /// Initializes a new instance of the <see cref="IsGreaterConstraint{T}" /> class.
        /// </summary>
        /// <param name="reference">The reference value.</param>
        public IsGreaterConstraint(T reference)
        {
            this.reference = reference;
            // The message is built once, here, because the reference is readonly. It uses the
            // current UI culture at construction time, not at the time it is read.
            this.Message = String.Format(CultureInfo.CurrentUICulture, Resources.IsGreaterConstraint_Message, reference);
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
                // The exception text is formatted with the invariant culture so logged values read
                // the same on every machine. Message uses the current UI culture because it is
                // shown to users.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be > {0} but was {1}", reference, item));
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
            // This instance check and the static ThrowIfNotSatisfied share one rule, so both
            // always agree on what passes.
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
            // This is a shorthand for diagnostics only. The reference is concatenated with the
            // current culture, so a decimal may print as "1,5".
            return "x > " + reference;
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        private static bool IsSatisfiedInternal(T item, T reference)
        {
            // NaN (double or float only) counts as satisfying the constraint, so a NaN item never
            // fails the check. Any other value must compare strictly above the reference, so an
            // item equal to the reference fails.
            return NumericConstraint<T>.IsNaN(item) || item.CompareTo(reference) > 0;
        }
    }
}
