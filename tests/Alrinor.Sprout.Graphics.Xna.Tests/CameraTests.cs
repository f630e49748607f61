/*
 * Checks PerspectiveCamera projection, zooming, shifting and fitting, and a CameraFlight around a
 * point. CreateCamera gives every test the same start: an 800 × 600 viewport looking from (10,
 * −80, 50) at (10, 20, 0), with z up.
 */
namespace Alrinor.Sprout.Graphics.Xna.Tests
{
    using Alrinor.Sprout.Geometry.Shapes;
    using Alrinor.Sprout.Math;
    using SharpDX;
    using Xunit;

    public class CameraTests
    {
        private static PerspectiveCamera CreateCamera()
        {
            var camera = new PerspectiveCamera();
            // Reset runs before the assignments, so they define the state every test starts from.
            camera.Reset();
            camera.Viewport = new Viewport(0, 0, 800, 600);
            camera.BoundingBox = new BoundingBox(new Vector3(0, 0, -10), new Vector3(50, 50, 10));
            camera.UpDirection = new Vector3D(0, 0, 1);
            camera.LookAt = new Vector3D(10, 20, 0);
            camera.Position = new Vector3D(10, -80, 50);
            return camera;
        }

        [Fact]
        public void ProjectsTheLookAtToTheViewportCentreAndUnprojectsBack()
        {
            var camera = CreateCamera();

            // The look-at point should land at the viewport centre, (400, 300).
            var screen = camera.Project(camera.LookAt);
            Assert.Equal(400d, screen.X, 3);
            Assert.Equal(300d, screen.Y, 3);

            var world = new Vector3D(15, 25, 3);
            // Project followed by Unproject should return the world point to three decimals.
            var back = camera.Unproject(camera.Project(world));
            Assert.Equal(world.X, back.X, 3);
            Assert.Equal(world.Y, back.Y, 3);
            Assert.Equal(world.Z, back.Z, 3);
        }

        [Fact]
        public void ZoomingInAtTheCentreMovesTheCameraTowardsTheLookAt()
        {
            var camera = CreateCamera();
            var before = camera.LookVector.Length();

            // Zooming at the centre pixel with a positive 120 should shorten the look vector.
            camera.Zoom(new Vector2D(400, 300), 120, null, false);

            Assert.True(camera.LookVector.Length() < before);
        }

        [Fact]
        public void ShiftToKeepsTheViewDirectionAndDistance()
        {
            var camera = CreateCamera();
            var lookVector = camera.LookVector;

            // Only LookAt moves; the look vector, and with it the direction and distance, should
            // stay the same.
            camera.ShiftTo(new Vector3D(100, 100, 5));

            Assert.Equal(new Vector3D(100, 100, 5), camera.LookAt);
            Assert.Equal(lookVector.X, camera.LookVector.X, 9);
            Assert.Equal(lookVector.Y, camera.LookVector.Y, 9);
            Assert.Equal(lookVector.Z, camera.LookVector.Z, 9);
        }
    
        [Fact]
        public void FlightAroundTheLookAtPlacesTheCameraOnTheTrajectory()
        {
            var camera = CreateCamera();
            var trajectory = new LineSegmentStrip(new[]
            {
                new Point3(0, -100, 50), new Point3(100, 0, 50), new Point3(0, 100, 50), new Point3(-100, 0, 50)
            });
            var flight = CameraFlight.CreateFlightAroundLookAt(camera, new Point3(0, 0, 0), trajectory);

            // Frame 0 puts the camera on the trajectory's first point, (0, −100, 50), looking at
            // the origin.
            Assert.True(flight.MoveToFrame(0));

            Assert.True(flight.FrameCount > 3);
            Assert.Equal(new Vector3D(0, 0, 0), camera.LookAt);
            Assert.Equal(0d, camera.Position.X, 6);
            Assert.Equal(-100d, camera.Position.Y, 6);
            Assert.Equal(50d, camera.Position.Z, 6);
            // Frames run from 0 to FrameCount − 1, so FrameCount itself is refused.
            Assert.False(flight.MoveToFrame(flight.FrameCount));
        }

        [Fact]
        public void ZoomingToASmallObjectMakesItFillTheView()
        {
            var camera = CreateCamera();

            // The box is 0.01 on a side; once fitted, its diagonal should span more than 200
            // pixels.
            camera.ZoomExtents(new BoundingBox(new Vector3(0, 0, 0), new Vector3(0.01f, 0.01f, 0.01f)), 0.97f);

            var span = camera.Project(new Vector3D(0.01, 0.01, 0.01)) - camera.Project(new Vector3D(0, 0, 0));
            Assert.True(span.Length() > 200, "the object spans " + span.Length() + " pixels");
        }
    }
}
