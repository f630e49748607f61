using System.Linq;
using Alrinor.Sprout.Dom.Persistence.Settings.ClipConstraints;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Windows.Components.Scanning.Clipping;
using Xunit;

namespace Alrinor.Sprout.Windows.Components.Scanning.Tests
{
    public class ClipTests
    {
        private static bool Keeps(ClipConstraintAdapter clip, Vector3D point) => clip.GetPlanes().All(plane => plane.Distance(point) > 0);

        /// <summary>
        /// A stored clip box comes back as the six planes that the point-cloud clipping keeps between, and is stored again
        /// with the same corners and height.
        /// </summary>
        [Fact]
        public void ClipBox_KeepsThePointsInsideItsSixPlanes_AndStoresTheSameBox()
        {
            var stored = new ClipBoxConstraint
            {
                FirstPoint = new Vector3D(0, 0, 0),
                SecondPoint = new Vector3D(4, 0, 0),
                ThirdPoint = new Vector3D(4, 3, 0),
                Height = 2
            };

            var clip = ClipConstraintAdapter.FromClipConstraint(stored);

            Assert.Equal(6, clip.GetPlanes().Count());
            Assert.True(Keeps(clip, new Vector3D(2, 1.5, 1)));
            Assert.False(Keeps(clip, new Vector3D(2, 1.5, 3)));
            Assert.False(Keeps(clip, new Vector3D(5, 1.5, 1)));
            Assert.False(Keeps(clip, new Vector3D(2, -1, 1)));

            var again = (ClipBoxConstraint)clip.ToClipConstraint();
            Assert.Equal(stored.FirstPoint, again.FirstPoint);
            Assert.Equal(stored.SecondPoint, again.SecondPoint);
            Assert.Equal(stored.ThirdPoint, again.ThirdPoint);
            Assert.Equal(2, again.Height, 9);
        }

        /// <summary>
        /// Dragging a clip box's top face below its bottom face turns the box over: the dragged top becomes the new base,
        /// with a positive height up to the old base.
        /// </summary>
        [Fact]
        public void ClipBox_TopDraggedBelowTheBottom_KeepsAPositiveHeight()
        {
            var clip = (ClipBoxConstraintAdapter)ClipConstraintAdapter.FromClipConstraint(new ClipBoxConstraint
            {
                FirstPoint = new Vector3D(0, 0, 0),
                SecondPoint = new Vector3D(4, 0, 0),
                ThirdPoint = new Vector3D(4, 3, 0),
                Height = 2
            });
            var top = clip.Box.GetAnchors().OfType<ClipBox.DragAnchor>().First(a => a.Face == ClipBox.FaceKind.Top);
            var lookPlane = new Plane3(Vector3D.UnitY, -1.5);

            // The pointer moves from height 2 down to height -1.
            var box = clip.Box.Update(top, new Ray3(new Vector3D(2, -10, 2), Vector3D.UnitY), new Ray3(new Vector3D(2, -10, -1), Vector3D.UnitY), false, lookPlane);

            Assert.Equal(1, box.Height, 9);
            Assert.Equal(-1, box.BottomFrontLeft.Z, 9);
            Assert.Equal(0, box.TopBackRight.Z, 9);
        }

        /// <summary>
        /// A box built from a center off the origin keeps its center inside all six planes, and a point just above it out.
        /// </summary>
        [Fact]
        public void ClipBox_FromCenterAndLengths_KeepsItsCenterInsideItsSixPlanes()
        {
            var center = new Vector3D(10, 20, 30);
            var box = ClipBox.CreateFromCenterAndLengths(center, Vector3D.UnitZ, 2, 4, 6);

            // Half the height, width and depth from the center to each pair of faces.
            Assert.Equal(new[] { 3.0, 3, 1, 1, 2, 2 }, new[] { box.Bottom, box.Top, box.Left, box.Right, box.Front, box.Back }.Select(plane => System.Math.Round(plane.Distance(center), 9)));
            Assert.True(box.Top.Distance(new Vector3D(10, 20, 34)) < 0);
        }

        /// <summary>
        /// A stored clip slice keeps the band of its width on the normal side of its plane, and on the other side for a
        /// negative width.
        /// </summary>
        [Fact]
        public void ClipSlice_KeepsTheBandOfItsWidth_OnTheSideTheWidthsSignGives()
        {
            var plane = new Plane3(Vector3D.UnitZ, -5);

            var up = ClipConstraintAdapter.FromClipConstraint(new ClipSliceConstraint { Plane = plane, Width = 2 });
            Assert.True(Keeps(up, new Vector3D(0, 0, 6)));
            Assert.False(Keeps(up, new Vector3D(0, 0, 8)));
            Assert.False(Keeps(up, new Vector3D(0, 0, 4)));

            var down = ClipConstraintAdapter.FromClipConstraint(new ClipSliceConstraint { Plane = plane, Width = -2 });
            Assert.True(Keeps(down, new Vector3D(0, 0, 4)));
            Assert.False(Keeps(down, new Vector3D(0, 0, 6)));
        }
    }
}
