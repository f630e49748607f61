namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// Enforced constraints on values of T, as a property metadata of a T property takes them.
    /// </summary>
    public interface IEnforcedConstraints<T> : IEnforcedConstraints
    {
    }
}
