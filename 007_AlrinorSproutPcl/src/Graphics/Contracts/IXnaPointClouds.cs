/*
 * Declares what a layer's point-cloud collection offers for adding shapes, picking them by frustum
 * or ray, and finding or removing the drawable behind a given cloud.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Graphics.Xna.Contracts;

namespace Alrinor.Sprout.Pcl.Graphics.Contracts {
    /// <summary>
    /// The point clouds of a graphical layer, kept apart from its octrees.
    /// </summary>
    public interface IXnaPointClouds : IXnaLazyBufferedDrawables {
        void Add(StyledShape styledShape);

        IEnumerable<StyledShape> GetContainedShapes(Frustum frustum, bool partiallyContained);

        IEnumerable<IntersectionResult<StyledShape>> Intersect(Ray3 ray, double? tolerance, bool onlyVisible, bool includeScanPoints);

        bool RemoveAndDispose(IContainsPointCloud containsPointCloud);

        /// <summary>
        /// The result tells whether a drawable exists for that cloud; only then is the out value
        /// meaningful.
        /// </summary>
        bool TryGetDrawable(IContainsPointCloud containsPointCloud, out XnaPointCloudBase drawable);
    }
}
