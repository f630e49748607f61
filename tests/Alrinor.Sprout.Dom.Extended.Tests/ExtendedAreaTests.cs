/*
 * Checks that an ExtendedArea computes plan area, plan perimeter and the elevation range directly
 * from a polygon drawn in a local grid CRS. No transformation provider is passed, so the figures
 * come from the raw coordinates.
 */
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedAreaTests
    {
        [Fact]
        public void LocalGridArea_ComputesAreaPerimeterAndElevations()
        {
            // The shape is a 20 by 10 rectangle, giving an area of 200 and a perimeter of 2 × (20
            // + 10) = 60. The corner heights are 1 and 4, which become MinElev and MaxElev.
            var area = new Area
            {
                CRS = new CoordinateReferenceSystem { GeodeticDatum = GeodeticDatumKind.Local, CoordinateSystem = CoordinateSystemKind.Grid },
                Shape = new Polygon(new[] { new Point3(0, 0, 1), new Point3(20, 0, 1), new Point3(20, 10, 4), new Point3(0, 10, 4) }),
            };

            // Because the CRS is a local grid, the null transformation provider is never needed
            // for this computation.
            var extended = new ExtendedArea(area, (ITransformationSetProvider)null, true);

            Assert.Equal(200.0, extended.Area2D, 6);
            Assert.Equal(60.0, extended.Perimeter2D, 6);
            Assert.Equal(4.0, extended.MaxElev, 6);
            Assert.Equal(1.0, extended.MinElev, 6);
        }
    }
}
