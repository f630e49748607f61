using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// Capturing the condition that a given value must adhere to.
    /// </summary>
    public interface ICheckableConstraint<in T>
    {
        /// <summary>
        /// Gets a message denoting what this constraint validates.
        /// </summary>
        /// <value>The message.</value>
        string Message { get; }

        /// <summary>
        /// Checks if the specified value satisfies the constraint
        /// </summary>
        /// <param name="item">The value to check.</param>
        /// <returns>True if the value passes the constraint, false otherwise.</returns>
        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#", Justification = "UNDER REVIEW!")]
        bool IsSatisfied(T item);
    }
}
