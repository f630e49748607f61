using System.Collections;
using System.Collections.Generic;

namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Provides a list of constraints for checking only (i.e., readonly) and provides an
    /// evaluation method that takes an argument for which a constraint is evaluated.
    /// </summary>
    public interface ICheckedConstraints
    {
        /// <summary>
        /// Gets a message denoting what these constraints check.
        /// </summary>
        /// <value>The message.</value>
        string Message { get; }

        /// <summary>
        /// Gets all constraints without any generic type specifier.
        /// </summary>
        /// <value>All the untyped constraints.</value>
        IEnumerable<object> UntypedConstraints { get; }

        /// <summary>
        /// Returns true it all registered constraint are satsified with the target property.
        /// </summary>
        /// <param name="targetProperty">The target property to check.</param>
        /// <returns>True if all constraint are satisfied.</returns>
        bool AreSatisfied(object targetProperty);
    }
}
