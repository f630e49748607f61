namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A binary operator constraint on a property of a metadata object.
    /// </summary>
    public class EqualsConstraint : ICheckableConstraint
    {
        public EqualsConstraint(IPropertyMetadata property)
        {
            this.Property = property;
        }

        public IPropertyMetadata Property { get; }
    }
}
