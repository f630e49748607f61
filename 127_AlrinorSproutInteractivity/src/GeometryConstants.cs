using System.Collections.Generic;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Interactivity
{
    /// <summary>
    /// Tolerances the geometry editor compares picked points with.
    /// </summary>
    internal static class GeometryConstants
    {
        /// <summary>Equal when X and Y agree within 1e-7, whatever the heights.</summary>
        public static readonly IEqualityComparer<IPoint2> PointComparer2D = new Point2Comparer(1e-07);
    }
}
