/*
 * Contract for an octree collection of shape-bearing items, adding bulk insertion and frustum
 * intersection queries.
 */
namespace Alrinor.Sprout.Geometry.Contracts
{
    using System.Collections;
    using System.Collections.Generic;

    public interface IOctTree<T> : ICollection<T>, ICollection
        where T : IContainsShape
    {
        void AddRange(IEnumerable<T> items);

        IEnumerable<IntersectionResult<T>> Intersect(Frustum frustum);
    }
}
