namespace Alrinor.Sprout.Geometry.Contracts
{
    /// <summary>
    /// A shape that is a collection of triangles (list, strip, fan); drawing code batches them.
    /// </summary>
    public interface ITriangleCollection : IContainsTriangles
    {
    }
}
