/*
 * Extends ISurface with a count of the scan points in its referenced shapes.
 */
using System.Linq;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;

namespace Alrinor.Sprout.Dom.Extended.Features
{
    public static class Extensions
    {
        public static long NumberOfScanPoints(this ISurface surface)
        {
            if (surface.References == null) return 0;

            // Only shapes implementing IContainsPointCloud are counted, so clouds of 100 and 250
            // points plus a mesh give 350.
            var shapes = surface.References.Select(r => r.Shape).OfType<IContainsPointCloud>();

            return shapes.Sum(s => s.PointCount);
        }
    }
}
