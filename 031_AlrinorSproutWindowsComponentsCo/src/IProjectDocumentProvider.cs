/*
 * Exposes the project's camera, clip plane manager and shape manager. Creates a camera flight
 * recorder for a camera flight, a target file name and a video format.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Media;

namespace Alrinor.Sprout.Windows.Components.Contracts
{
    public interface IProjectDocumentProvider
    {
        ICamera Camera { get; }

        IClipPlaneManager ClipPlaneManager { get; }

        IShapeManager ShapeManager { get; }

        ICameraFlightRecorder CreateCameraFlightRecorder(ICameraFlight cameraFlight, string filename, VideoFormat videoFormat);
    }
}
