/*
 * Builds one closed and one open polyline in a local grid CRS and checks what ExtendedLine derives
 * from each. The checks cover closure, plan area and plan length.
 */
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class ExtendedLineTests
    {
        // A closed line gets its plan area and plan length from its local grid shape; an open one
        // has no area.
        [Fact]
        public void LocalGridLine_ComputesPlanAreaOnlyWhenClosed()
        {
            var crs = new CoordinateReferenceSystem { GeodeticDatum = GeodeticDatumKind.Local, CoordinateSystem = CoordinateSystemKind.Grid };
            // The last vertex repeats the first, which makes the line closed. In plan the
            // rectangle is 10 by 5, so its area is 50 and its length is 10 + 5 + 10 + 5 = 30. The
            // heights of 0 and 3 do not affect these 2D values.
            var closed = new Line
            {
                CRS = crs,
                Shape = new Polyline(new[] { new Point3(0, 0, 0), new Point3(10, 0, 0), new Point3(10, 5, 3), new Point3(0, 5, 3), new Point3(0, 0, 0) }),
            };
            // With only three vertices and an end that differs from the start, this line is open.
            var open = new Line
            {
                CRS = crs,
                Shape = new Polyline(new[] { new Point3(0, 0, 0), new Point3(10, 0, 0), new Point3(10, 5, 3) }),
            };

            var extendedClosed = new ExtendedLine(closed, (ITransformationSetProvider)null, true);
            var extendedOpen = new ExtendedLine(open, (ITransformationSetProvider)null, true);

            Assert.True(extendedClosed.IsClosed);
            Assert.Equal(50.0, extendedClosed.Area2D, 6);
            Assert.Equal(30.0, extendedClosed.Length2D, 6);
            Assert.False(extendedOpen.IsClosed);
            // An open line reports NaN for its area, not 0.
            Assert.True(double.IsNaN(extendedOpen.Area2D));
        }
    }
}
