using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing the condition that a value is greater than or equal to zero (positive).
    /// </summary>
    [System.CLSCompliant(false)]
    public sealed class PositiveConstraint<T> : ICheckableConstraint<T>, IEnforcableConstraint<T>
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
                return Resources.PositiveConstraint_Message;
            }
        }

        private static T ZeroValue
        {
            get
            {
                // default(T) is the zero of every numeric struct. For a non-numeric T it is just
                // that type's default value.
                return default(T);
            }
        }

        /// <summary>
        /// Enforces this constraint on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        public static void Ensure(ref T item)
        {
            if (!IsSatisfiedInternal(item))
            {
                // A negative item is replaced by zero rather than rejected. For example, -7
                // becomes 0. NaN is left unchanged.
                item = ZeroValue;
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
                // The invariant culture keeps the exception text the same in every locale.
                throw new ArgumentException(String.Format(CultureInfo.InvariantCulture, "Value must be >= 0 but was {0}", item));
            }
        }

        /// <summary>
        /// Enforces the constraints on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        public void Enforce(ref T item)
        {
            // Enforce and Ensure share the same clamping.
            Ensure(ref item);
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        public bool IsSatisfied(T item)
        {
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
            return "x >= 0";
        }

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        private static bool IsSatisfiedInternal(T item)
        {
            // NaN passes. Zero itself passes, so 0 and -0.0 are both accepted.
            return NumericConstraint<T>.IsNaN(item) || item.CompareTo(ZeroValue) >= 0;
        }
    }
}
