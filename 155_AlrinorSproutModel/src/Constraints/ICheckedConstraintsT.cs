namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// Checked constraints on values of T, as a property metadata of a T property takes them.
    /// </summary>
    public interface ICheckedConstraints<T> : ICheckedConstraints
    {
    }
}
