using System.Diagnostics.CodeAnalysis;

namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint capturing a condition that must always be satisfied by some value. 
    /// If the value does not satisfy the condition, this constraint will enforce the 
    /// condition by changing it.
    /// </summary>
    /// <remarks>
    /// For example, if the constraint is to only allow marked up trade dates, but someone
    /// gives this constraint a non-marked up trade date, the <see cref="Enforce(ref T)"/> 
    /// method will go the next available marked up trade date (in a predetermined direction).
    /// </remarks>
    public interface IEnforcableConstraint<T>
    {
        /// <summary>
        /// Enforces this constraint on the specified value.
        /// </summary>
        /// <param name="item">The value.</param>
        void Enforce(ref T item);
    }
}
