namespace Alrinor.Sprout.Geometry.Contracts
{
    /// <summary>
    /// A shape that is a collection of quads; drawing code batches them.
    /// </summary>
    public interface IQuadCollection : IContainsQuads
    {
    }
}
