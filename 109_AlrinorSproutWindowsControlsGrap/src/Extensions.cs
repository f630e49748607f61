/*
 * Converts camera settings between a stored DataCameraModel and a live ICamera.
 * XnaDrawTransformation maps model coordinates into draw space through ToVector3 and back out
 * through Reverse. Apply writes the model onto the camera, skipping any vector with a NaN
 * component, then picks an up direction and, for orthographic cameras, a view width. CameraModel
 * reads the camera's current state back into a new model.
 */
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Graphics.Xna;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Graphics.Xna.Geometry;
using Alrinor.Sprout.Math;
using ProjectionType = Alrinor.Sprout.Graphics.Xna.Contracts.ProjectionType;
using System;
using Vector3D = Alrinor.Sprout.Math.Vector3D;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView {
    internal static class Extensions {
        public static void Apply(this ICamera camera, DataCameraModel cameraModel, XnaDrawTransformation drawTransformation) {
            if (camera == null) {
                throw new ArgumentNullException(nameof(camera));
            }
            if (cameraModel == null) {
                throw new ArgumentNullException(nameof(cameraModel));
            }
            if (drawTransformation == null) {
                throw new ArgumentNullException(nameof(drawTransformation));
            }

            var cameraPosition = cameraModel.Position;
            var cameraLookAt = cameraModel.LookAt;
            var cameraUpDirection = Vector3D.Up;
            var zVector = Vector3D.UnitZ;
            var newPosition = Vector3D.Zero;
            var newLookAt = Vector3D.Zero;

            // A position or look-at with any NaN component is skipped, so the camera keeps its
            // current value for it.
            if (!cameraPosition.IsPartialNaN) {
                cameraPosition.ToVector3(drawTransformation, ref newPosition);
                camera.Position = newPosition;
            }

            if (!cameraLookAt.IsPartialNaN) {
                cameraLookAt.ToVector3(drawTransformation, ref newLookAt);
                camera.LookAt = newLookAt;
            }

            // Read after position and look-at are set, so it reflects the new values. Z cannot act
            // as the up direction when the view runs along Z, so Vector3D.Up is used then. With
            // double.Epsilon as the tolerance, only an essentially exact alignment counts as
            // parallel.
            var lookDirection = camera.LookDirection;
            if (Vector3D.AreParallel(ref lookDirection, ref zVector, double.Epsilon)) {
                camera.UpDirection = cameraUpDirection;
            } else {
                camera.UpDirection = Vector3D.UnitZ;
            }

            if (camera is OrthographicCamera orthographicCamera) {
                // Width grows with the distance to the look-at point. For example, a look vector
                // of length 10 gives 10 × tan(0.35) × 2 ≈ 7.30.
                orthographicCamera.Width = (float)(camera.LookVector.Length() * System.Math.Tan(0.35) * 2);
            }

            var cameraRotation = cameraModel.Rotation;

            // Rotation and yaw/pitch/roll are applied last, after position and look-at, and use
            // the same NaN skip rule.
            if (!cameraRotation.IsPartialNaN) {
                camera.Rotation = cameraRotation;
            }

            var cameraYawPitchRoll = cameraModel.YawPitchRoll;

            if (!cameraYawPitchRoll.IsPartialNaN) {
                camera.YawPitchRoll = cameraYawPitchRoll;
            }
        }

        public static DataCameraModel CameraModel(this ICamera camera, XnaDrawTransformation drawTransformation) {
            if (camera == null) {
                throw new ArgumentNullException(nameof(camera));
            }
            if (drawTransformation == null) {
                throw new ArgumentNullException(nameof(drawTransformation));
            }

            // The components are copied into new Vector3D values so Reverse can change them by ref
            // without touching the camera.
            var position = new Vector3D {
                X = camera.Position.X,
                Y = camera.Position.Y,
                Z = camera.Position.Z
            };

            var lookAt = new Vector3D {
                X = camera.LookAt.X,
                Y = camera.LookAt.Y,
                Z = camera.LookAt.Z
            };

            // Maps both points from draw space back into model coordinates, undoing the ToVector3
            // step used in Apply.
            drawTransformation.Reverse(ref position);
            drawTransformation.Reverse(ref lookAt);

            // IsOrthometric is true only for an orthographic projection. Rotation and
            // yaw/pitch/roll are copied without any transformation.
            var cameraModel = new DataCameraModel {
                IsOrthometric = camera.ProjectionType == ProjectionType.Orthographic,
                Position = position,
                LookAt = lookAt,
                Rotation = new Vector3D {
                    X = camera.Rotation.X,
                    Y = camera.Rotation.Y,
                    Z = camera.Rotation.Z,
                },
                YawPitchRoll = new Vector3D {
                    X = camera.YawPitchRoll.X,
                    Y = camera.YawPitchRoll.Y,
                    Z = camera.YawPitchRoll.Z,
                }
            };

            return cameraModel;
        }
    }
}
