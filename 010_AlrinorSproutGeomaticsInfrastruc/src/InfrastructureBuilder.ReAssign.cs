using System;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Collections;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    public abstract partial class InfrastructureBuilder
    {
        /// <summary>
        /// Places again every cross section of the road that lies along the old alignment onto the new one,
        /// at its own distance along (the old and new alignment may be two versions of one alignment).
        /// A predicate, when given, picks the cross sections to place.
        /// </summary>
        public static void ReAssignCrossSections(IRoad road, IAlignment alignmentFrom, IAlignment alignmentTo, Octree<Triangle> targetSurface, Func<ICrossSection, bool> predicate)
        {
            if (road == null)
            {
                throw new ArgumentNullException(nameof(road));
            }

            if (alignmentTo?.Horizontal == null)
            {
                return;
            }

            var horizontalAlignmentPartitions = alignmentTo.Horizontal.Partition().ToList();
            foreach (var crossSection in road.CrossSections.Where(cs => cs != null && alignmentFrom.IsIdentical(cs.LocatedAlong) && (predicate == null || predicate(cs))).ToList())
            {
                AssignCrossSectionTo(crossSection, alignmentFrom, alignmentTo, horizontalAlignmentPartitions, crossSection.DistanceAlong, targetSurface);
            }
        }
    }
}
