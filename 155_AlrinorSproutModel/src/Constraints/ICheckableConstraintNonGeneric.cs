namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A constraint of a metadata object that checks one of its properties.
    /// </summary>
    public interface ICheckableConstraint
    {
        IPropertyMetadata Property { get; }
    }
}
