/*
 * Checks that Surface.NumberOfScanPoints adds up point counts only from references whose shape
 * carries a point cloud, and that it handles a missing reference list.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Xunit;

namespace Alrinor.Sprout.Dom.Extended.Tests
{
    public class SurfaceScanPointsTests
    {
        /// <summary>
        /// The test double is a polygon that also implements IContainsPointCloud, so it can sit in
        /// a surface reference and report a point count.
        /// </summary>
        private sealed class CloudShape : Polygon, IContainsPointCloud
        {
            public long PointCount { get; set; }
        }

        [Fact]
        public void NumberOfScanPoints_SumsOnlyPointCloudReferences()
        {
            var surface = new Surface
            {
                References = new List<ISurfaceReference>
                {
                    new SurfaceReference { Shape = new CloudShape { PointCount = 5 } },
                    new SurfaceReference { Shape = new Polygon() },
                    new SurfaceReference { Shape = new CloudShape { PointCount = 7 } },
                },
            };

            // The two cloud shapes give 5 + 7 = 12. The plain polygon adds nothing because it does
            // not carry a point cloud.
            Assert.Equal(12, surface.NumberOfScanPoints());

            // With no reference list at all, the count is 0 and no exception is thrown.
            surface.References = null;
            Assert.Equal(0, surface.NumberOfScanPoints());
        }
    }
}
