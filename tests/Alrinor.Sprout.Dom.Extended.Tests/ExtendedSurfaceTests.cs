using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedSurfaceTests
    {
        // A local grid surface of two triangles over a 10 x 5 rectangle, its far side raised by 3: plan area 50 and
        // plan perimeter 30 from its convex hull; computed at once when forced, as the reports construct it.
        [Fact]
        public void A_forced_surface_has_its_area_and_perimeter_computed()
        {
            var surface = new Surface
            {
                CRS = new CoordinateReferenceSystem { GeodeticDatum = GeodeticDatumKind.Local, CoordinateSystem = CoordinateSystemKind.Grid },
                Shape = new TinMesh(new[]
                {
                    new Triangle(new Point3(0, 0, 0), new Point3(10, 0, 0), new Point3(10, 5, 3)),
                    new Triangle(new Point3(0, 0, 0), new Point3(10, 5, 3), new Point3(0, 5, 3)),
                }),
            };

            var extended = new ExtendedSurface(surface, (ITransformationSetProvider)null, (IQueryCache)null, true);

            Assert.Equal(50.0, extended.Area2D, 6);
            Assert.Equal(10 * System.Math.Sqrt(34), extended.Area, 6);
            Assert.Equal(30.0, extended.Perimeter2D, 6);
            Assert.Equal(3.0, extended.MaxElev, 6);
        }
    }
}
