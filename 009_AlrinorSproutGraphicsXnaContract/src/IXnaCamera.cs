/*
 * Declares a camera contract with settable view inputs: position, look target, up direction, near
 * and far planes, field of view and viewport. View, Projection, World, BoundingFrustum,
 * LookDirection, LookVector and Tilt are get-only. Methods measure distance to a point, project
 * and unproject positions, and apply the camera to an effect. Three events report changes.
 */
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Alrinor.Sprout.Graphics.Xna.Contracts
{
    public interface IXnaCamera
    {
        /// <summary>
        /// All three events carry plain EventArgs, so handlers learn only that a change happened
        /// and must read the new values back from the camera's properties.
        /// </summary>
        event System.EventHandler<System.EventArgs> CameraChanged;
        event System.EventHandler<System.EventArgs> CameraModeChanged;
        event System.EventHandler<System.EventArgs> CameraProjectionTypeChanged;

        BoundingBox BoundingBox { get; set; }
        BoundingFrustum BoundingFrustum { get; }
        CameraMode CameraMode { get; set; }
        float ExaggerationFactor { get; set; }
        float FarPlaneDistance { get; set; }
        float FieldOfView { get; set; }
        float FittingFactor { get; set; }
        bool IsOrbital { get; }
        bool IsVisible2D { get; }
        Vector3 LookAt { get; set; }
        Vector3 LookDirection { get; }
        Vector3 LookVector { get; }
        float NearPlaneDistance { get; set; }
        PointCloudHighlighting PointCloudHighlighting { get; }
        Vector3 Position { get; set; }
        Matrix Projection { get; }
        ProjectionType ProjectionType { get; set; }
        float ScaleFactor { get; set; }
        double Tilt { get; }
        Vector3 UpDirection { get; set; }
        Matrix View { get; }
        Viewport Viewport { get; set; }
        Matrix World { get; }
        Vector3 YawPitchRoll { get; set; }

        bool Apply(IXnaRenderEffect effect);
        void CalculateViewProjection();
        double Distance(Vector3 position);
        /// <summary>
        /// Both distance members return double even though positions are single-precision Vector3
        /// values.
        /// </summary>
        double DistanceSquared(Vector3 position);
        Vector3 Project(Vector3 position);
        Vector3 Unproject(Vector3 position);
        void Update(Vector3 position, Vector3 lookAt, Vector3 upDirection);
    }
}
