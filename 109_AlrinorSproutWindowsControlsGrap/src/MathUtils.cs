// The 3D math AxisControl projects its axis ends with: the world-to-viewport matrix of a Viewport3DVisual (camera view,
// projection and the viewport's pixel mapping), as the WPF 3D tools compute it.
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Windows;
    using System.Windows.Media.Media3D;

    /// <summary>
    /// Each step returns Identity with a false flag when it fails, so callers must check the flag
    /// rather than the matrix.
    /// </summary>
    internal static class MathUtils
    {
        /// <summary>
        /// The matrix from world coordinates to the pixels of the visual's viewport; <paramref name="success"/> is false
        /// (and the identity returned) when the visual, its camera or its size can't give one.
        /// </summary>
        public static Matrix3D TryWorldToViewportTransform(Viewport3DVisual visual, out bool success)
        {
            // The flag starts false so every early return reports failure. It becomes true only
            // after the view, projection and viewport stages have all succeeded.
            success = false;
            if (visual == null || visual.Camera == null || visual.Viewport.Width <= 0 || visual.Viewport.Height <= 0)
            {
                return Matrix3D.Identity;
            }

            Matrix3D result = GetViewMatrix(visual.Camera, out var hasView);
            if (!hasView)
            {
                return Matrix3D.Identity;
            }

            // Width divided by height. For example, an 800 by 400 viewport gives 2.
            double aspectRatio = visual.Viewport.Width / visual.Viewport.Height;
            // Append multiplies on the right, so a row-vector point passes through view, then
            // projection, then the pixel mapping.
            result.Append(GetProjectionMatrix(visual.Camera, aspectRatio, out var hasProjection));
            if (!hasProjection)
            {
                return Matrix3D.Identity;
            }

            result.Append(GetHomogeneousToViewportTransform(visual.Viewport));
            success = true;
            return result;
        }

        internal static Matrix3D GetViewMatrix(Camera camera, out bool success)
        {
            success = true;
            Matrix3D view;
            if (camera is ProjectionCamera projectionCamera)
            {
                view = GetLookAtMatrix(projectionCamera.Position, projectionCamera.LookDirection, projectionCamera.UpDirection, out success);
            }
            else if (camera is MatrixCamera matrixCamera)
            {
                view = matrixCamera.ViewMatrix;
            }
            else
            {
                success = false;
                return Matrix3D.Identity;
            }

            // The camera's own transform moves the camera, so the view takes its inverse.
            if (camera.Transform != null && !camera.Transform.Value.IsIdentity)
            {
                var transform = camera.Transform.Value;
                if (!transform.HasInverse)
                {
                    success = false;
                    return Matrix3D.Identity;
                }

                // The inverted camera transform comes first and the view second. For a camera
                // moved 5 units along X, world points shift −5 along X before the look-at view is
                // applied.
                transform.Invert();
                transform.Append(view);
                view = transform;
            }

            return view;
        }

        internal static Matrix3D GetProjectionMatrix(Camera camera, double aspectRatio, out bool success)
        {
            success = true;
            if (camera is PerspectiveCamera perspective)
            {
                // FieldOfView is the horizontal angle in degrees. Dividing by 360 halves it and
                // converts it to radians, so 90 gives 1/tan(45°) = 1. At aspect 2 this gives
                // yScale 2.
                double xScale = 1.0 / Math.Tan(perspective.FieldOfView * Math.PI / 360.0);
                double yScale = aspectRatio * xScale;
                double zn = perspective.NearPlaneDistance;
                double zf = perspective.FarPlaneDistance;
                // An infinite far plane uses the limit of zf/(zn−zf), which is −1, instead of
                // dividing infinity. For example, zn 1 and zf 100 give m33 ≈ −1.0101 and m43 ≈
                // −1.0101.
                double m33 = double.IsPositiveInfinity(zf) ? -1 : zf / (zn - zf);
                double m43 = zn * m33;
                return new Matrix3D(xScale, 0, 0, 0, 0, yScale, 0, 0, 0, 0, m33, -1, 0, 0, m43, 0);
            }

            if (camera is OrthographicCamera orthographic)
            {
                double w = orthographic.Width;
                // The width is fixed and the height follows the aspect. Width 10 at aspect 2 gives
                // height 5, so the x and y scales are 0.2 and 0.4.
                double h = w / aspectRatio;
                double zn = orthographic.NearPlaneDistance;
                double zf = orthographic.FarPlaneDistance;
                double m33 = 1 / (zn - zf);
                return new Matrix3D(2 / w, 0, 0, 0, 0, 2 / h, 0, 0, 0, 0, m33, 0, 0, 0, zn * m33, 1);
            }

            if (camera is MatrixCamera matrixCamera)
            {
                return matrixCamera.ProjectionMatrix;
            }

            success = false;
            return Matrix3D.Identity;
        }

        private static Matrix3D GetLookAtMatrix(Point3D position, Vector3D lookDirection, Vector3D upDirection, out bool success)
        {
            // The camera looks down its own −Z, so Z is the reversed look direction. A look
            // direction parallel to up makes X zero, and this reports failure.
            Vector3D zAxis = -lookDirection;
            Vector3D xAxis = Vector3D.CrossProduct(upDirection, zAxis);
            success = zAxis.LengthSquared > 0 && xAxis.LengthSquared > 0;
            if (!success)
            {
                return Matrix3D.Identity;
            }

            zAxis.Normalize();
            xAxis.Normalize();
            // Y is rebuilt from Z and X, so the basis stays orthonormal even when the given up
            // direction is not perpendicular to the look direction.
            Vector3D yAxis = Vector3D.CrossProduct(zAxis, xAxis);
            var origin = (Vector3D)position;
            return new Matrix3D(
                xAxis.X, yAxis.X, zAxis.X, 0,
                xAxis.Y, yAxis.Y, zAxis.Y, 0,
                xAxis.Z, yAxis.Z, zAxis.Z, 0,
                -Vector3D.DotProduct(xAxis, origin), -Vector3D.DotProduct(yAxis, origin), -Vector3D.DotProduct(zAxis, origin), 1);
        }

        private static Matrix3D GetHomogeneousToViewportTransform(Rect viewport)
        {
            double scaleX = viewport.Width / 2;
            double scaleY = viewport.Height / 2;
            // Maps −1..1 onto the viewport's pixels with Y flipped, since screen Y runs downward.
            // For a 200 by 100 viewport at the origin, x −1 maps to 0, y 1 maps to 0 and y −1 maps
            // to 100.
            return new Matrix3D(scaleX, 0, 0, 0, 0, -scaleY, 0, 0, 0, 0, 1, 0, viewport.X + scaleX, viewport.Y + scaleY, 0, 1);
        }
    }
}
