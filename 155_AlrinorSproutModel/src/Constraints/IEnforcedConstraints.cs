namespace Alrinor.Sprout.Model.Constraints
{
    /// =================================== CLASS DOCUMENT =================================== 
    /// <summary>
    /// Provides specific enforcement methods and exposes all constraints to the public.
    /// By convention the Ensure method should take an additional argument for which the
    /// constraint is evaluated.
    /// </summary>
    public interface IEnforcedConstraints
    {
        /// =================================== METHOD DOCUMENT =================================== 
        /// <summary>
        /// Enforces all constraints on the given target property.
        /// </summary>
        /// <param name="targetProperty">The target property.</param>
        void EnforceAll(ref object targetProperty);

    }
}
