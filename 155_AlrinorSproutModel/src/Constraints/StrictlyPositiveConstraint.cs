using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is greater than zero (strict positive).
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class StrictlyPositiveConstraint<T> : ICheckableConstraint<T>
        where T : struct, IComparable, IConvertible
    {
        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The message.</value>
        public string Message 
        { 
            get 
            {
                return Resources.StrictlyPositiveConstraint_Message;
            } 
        }

        private static T ZeroValue
        {
            get
            {
                return default(T);
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint and
        /// throws an exception if it does not.
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <exception cref="System.ArgumentException">Thrown if the constraint is not satisfied.</exception>
        public static void ThrowIfNotSatisfied(T item)
        {
            if (!IsSatisfiedInternal(item))
            {
                // The invariant culture keeps this text stable across locales.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be > 0 but was {0}", item));
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        public bool IsSatisfied(T item)
        {
            // This uses the same rule as ThrowIfNotSatisfied.
            return IsSatisfiedInternal(item);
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
            return "x > 0";
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        private static bool IsSatisfiedInternal(T item)
        {
            // NaN passes. Zero fails, because the comparison with zero is strict.
            return NumericConstraint<T>.IsNaN(item) || item.CompareTo(ZeroValue) > 0;
        }
    }
}
