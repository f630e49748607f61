namespace Alrinor.Sprout.Model.Constraints
{
    /// <summary>
    /// A binary operator constraint on a property of a metadata object.
    /// </summary>
    public class NotEqualsConstraint : ICheckableConstraint
    {
        public NotEqualsConstraint(IPropertyMetadata property)
        {
            this.Property = property;
        }

        public IPropertyMetadata Property { get; }
    }
}
