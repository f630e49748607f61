using Alrinor.Sprout.Data;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using Xunit;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView.Tests
{
    /// <summary>
    /// The 3D view's camera navigation state: a stored camera (position, look-at) goes onto the view camera in drawing
    /// coordinates and comes back unchanged, and an orthographic camera's width follows the look-at distance.
    /// </summary>
    public class CameraModelTests
    {
        // Centres a site around (1100, 2200, 100) on the drawing origin.
        private static readonly XnaDrawTransformation Offset = XnaDrawTransformation.CreateFromBoundingBox(new AxisAlignedBox(new Vector3D(1000, 2100, 0), new Vector3D(1200, 2300, 200)));

        [Fact]
        public void StoredCameraRoundTripsThroughTheViewCamera()
        {
            var stored = new DataCameraModel { Position = new Vector3D(1100, 2200, 150), LookAt = new Vector3D(1110, 2190, 100) };
            var camera = new PerspectiveCamera();

            camera.Apply(stored, Offset);
            var back = camera.CameraModel(Offset);

            Assert.False(back.IsOrthometric);
            Assert.Equal(1100, back.Position.X, 3);
            Assert.Equal(2200, back.Position.Y, 3);
            Assert.Equal(150, back.Position.Z, 3);
            Assert.Equal(1110, back.LookAt.X, 3);
            Assert.Equal(2190, back.LookAt.Y, 3);
            Assert.Equal(100, back.LookAt.Z, 3);
            // Not looking straight down Z: Z stays up.
            Assert.Equal(Vector3D.UnitZ, camera.UpDirection);
        }

        [Fact]
        public void OrthographicWidthFollowsTheLookAtDistanceAndTopViewTurnsUp()
        {
            var stored = new DataCameraModel { Position = new Vector3D(0, 0, 10), LookAt = new Vector3D(0, 0, 0) };
            var camera = new OrthographicCamera();

            camera.Apply(stored, XnaDrawTransformation.IdentityTransformation);

            // 10 * tan(0.35) * 2
            Assert.Equal(7.30, camera.Width, 2);
            Assert.Equal(Vector3D.Up, camera.UpDirection);
            Assert.True(camera.CameraModel(XnaDrawTransformation.IdentityTransformation).IsOrthometric);
        }

        [Fact]
        public void UndefinedStoredPositionKeepsTheCameraWhereItIs()
        {
            var camera = new PerspectiveCamera { Position = new Vector3D(1, 2, 3) };
            var stored = new DataCameraModel { Position = new Vector3D(double.NaN, 0, 0), LookAt = new Vector3D(double.NaN, 0, 0) };

            camera.Apply(stored, XnaDrawTransformation.IdentityTransformation);

            Assert.Equal(new Vector3D(1, 2, 3), camera.Position);
        }
    }
}
