/*
 * Checks how PointCloud.Create aggregates its slices: point count, memory from buffer lengths, and
 * the union of the slice boxes. A later AddSlice and a new Transform must update these totals. The
 * creation data's colour and intensity ranges choose the colour mode. Slice builds a slice whose
 * cube runs from min to max in every axis, over a zero-filled buffer of the given size.
 */
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Pcl;
using Alrinor.Sprout.Pcl.Shapes;
using Xunit;

namespace Alrinor.Sprout.Pcl.Tests
{
    public class PointCloudContainerTests
    {
        private static PointCloudSlice Slice(int points, double min, double max, int bytes)
        {
            return PointCloudSlice.Create(points, new AxisAlignedBox(new Vector3D(min), new Vector3D(max)), new byte[bytes]);
        }

        [Fact]
        public void CloudCollectsSlicesCountsPointsAndBoundsAndFollowsItsTransform()
        {
            var data = new byte[] { 1, 2, 3, 4 };
            var first = PointCloudSlice.Create(100, new AxisAlignedBox(new Vector3D(0, 0, 0), new Vector3D(1, 1, 1)), data);
            var creation = new PointCloudCreationData { MinIntensity = 0, MaxIntensity = 255 };

            PointCloud cloud = PointCloud.Create(creation, new[] { first, Slice(50, 2, 3, 10) });

            Assert.Equal(2, cloud.SliceCount);
            Assert.Equal(150, cloud.PointCount);
            // TotalMemory adds the buffer lengths: 4 + 10 = 14.
            Assert.Equal(14, cloud.TotalMemory);
            Assert.True(cloud.HasIntensity);
            Assert.Equal(PointCloudColorMode.Intensity, cloud.ColorSchema.ColorMode);
            Assert.Equal(new Vector3D(0, 0, 0), cloud.BoundingBox.Min);
            // The boxes span 0..1 and 2..3, so the union runs from (0, 0, 0) to (3, 3, 3).
            Assert.Equal(new Vector3D(3, 3, 3), cloud.BoundingBox.Max);
            // Detach hands back the very array the slice was created with.
            Assert.Same(data, cloud.Slices[0].Detach());

            // A slice added after the totals were read updates them.
            cloud.AddSlice(Slice(25, -1, 0, 6));
            Assert.Equal(175, cloud.PointCount);
            // Memory becomes 4 + 10 + 6 = 20, and the new slice's box, which starts at −1, lowers
            // Min.
            Assert.Equal(20, cloud.TotalMemory);
            Assert.Equal(new Vector3D(-1, -1, -1), cloud.BoundingBox.Min);

            // The cloud's placement moves the bounds of every revision.
            cloud.Transform = Matrix4D.CreateTranslation(10, 0, 0);
            // Translating by 10 in X moves Min.X from −1 to 9.
            Assert.Equal(9, cloud.CurrentRevision.BoundingBox.Min.X, 9);
            Assert.Same(data, cloud.DetachSlices()[0]);
        }

        [Fact]
        public void ColorModeIsRgbBeforeIntensityAndSingleColorWithoutARange()
        {
            var rgbAndIntensity = new PointCloudCreationData
            {
                MinIntensity = 0, MaxIntensity = 1,
                MinColor = Color.FromRgb(0, 0, 0), MaxColor = Color.FromRgb(255, 255, 255)
            };
            // With both an RGB range and an intensity range, RGB is chosen.
            Assert.Equal(PointCloudColorMode.Rgb, PointCloud.Create(rgbAndIntensity, new[] { Slice(1, 0, 1, 1) }).ColorSchema.ColorMode);

            var flatIntensity = new PointCloudCreationData { MinIntensity = 5, MaxIntensity = 5 };
            // A zero-width intensity range, 5 to 5, with no colour range gives SingleColor.
            Assert.Equal(PointCloudColorMode.SingleColor, PointCloud.Create(flatIntensity, new[] { Slice(1, 0, 1, 1) }).ColorSchema.ColorMode);
        }
    }
}
