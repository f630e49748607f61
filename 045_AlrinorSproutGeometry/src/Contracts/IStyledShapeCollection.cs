namespace Alrinor.Sprout.Geometry.Contracts
{
    /// <summary>
    /// A shape made of styled shapes, which drawing code unpacks.
    /// </summary>
    public interface IStyledShapeCollection : IContainsStyledShapes
    {
    }
}
