using System.Diagnostics.CodeAnalysis;
using Resources = Alrinor.Sprout.Model.Properties.Resources;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// Specifies that a given string must not be empty.
    /// </summary>
    public sealed class NotEmptyConstraint : ICheckableConstraint<string>
    {
        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The message.</value>
        public string Message 
        { 
            get 
            {
                return Resources.NotEmptyConstraint_Message;
            } 
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint and
        /// throws an exception if it does not.
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <exception cref="System.ArgumentException">Thrown if the constraint is not satisfied.</exception>
        public static void ThrowIfNotSatisfied(string item)
        {
            if (!IsSatisfiedInternal(item))
            {
                // This message comes from the localized resources, so its text depends on the
                // current UI culture.
                throw new System.ArgumentException(Resources.NotEmptyConstraint_Message);
            }
        }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        public bool IsSatisfied(string item)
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
            // This is for diagnostics only.
            return "x.Length > 0";
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Null or empty is accepted.")]
        private static bool IsSatisfiedInternal(string item)
        {            
            // The null-conditional yields null for a null string, and null > 0 is false. So both
            // null and "" fail, and any non-empty string, including whitespace, passes.
            return (item?.Length > 0);
        }
    }
}
