using System.Diagnostics.CodeAnalysis;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// Specifies that a given value must not be null.
    /// </summary>
    public sealed class NotNullConstraint : ICheckableConstraint<object>
    {
        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The message.</value>
        public string Message 
        { 
            get 
            {
                return Resources.NotNullConstraint_Message;
            } 
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint and
        /// throws an exception if it does not.
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <exception cref="System.ArgumentException">Thrown if the constraint is not satisfied.</exception>
        public static void ThrowIfNotSatisfied(object item)
        {
            if (!IsSatisfiedInternal(item))
            {
                // The exception carries the localized resource text.
                throw new System.ArgumentException(Resources.NotNullConstraint_Message);
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        public bool IsSatisfied(object item)
        {
            // This shares its rule with ThrowIfNotSatisfied.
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
            return "x != null";
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Null is accepted.")]
        private static bool IsSatisfiedInternal(object item)
        {
            // Only null fails. Any boxed value, including default values such as 0, passes.
            return item != null;
        }
    }
}
