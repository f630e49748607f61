/*
 * Implements a perspective camera on top of CameraBase. It keeps a field of view in radians and
 * builds its projection from that angle, the viewport aspect ratio and the near and far plane
 * distances. The copy constructor takes the shared camera state from any ICamera. When the source
 * is an orthographic camera, it sets the position so that camera's width fits the view. Pan, Zoom
 * and ZoomExtents move Position and LookAt together. Zoom remembers its last step length in
 * previousZoomSpeed so each later wheel step grows by at most ten percent, and Reset clears that
 * memory.
 */
using System;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using SharpDX;
using ICamera= Alrinor.Sprout.Graphics.Xna.Contracts.ICamera;

namespace Alrinor.Sprout.Graphics.Xna
{
    public sealed class PerspectiveCamera : CameraBase
    {
        /// <summary>
        /// Both constructors start from this value, which lies inside the open range (0, Pi) that
        /// the FieldOfView setter accepts.
        /// </summary>
        public const double DefaultFieldOfView = 0.7; //> 40 degrees

        /// <summary>
        /// Length of the last Zoom movement vector. A value of zero means there is no previous
        /// step, so the next zoom uses the plain proportional step.
        /// </summary>
        private double previousZoomSpeed;

        /// <summary>
        /// The constructors write this field directly, so the setter's range check and MakeDirty
        /// are skipped there.
        /// </summary>
        private double fieldOfView;

        public PerspectiveCamera()
        {
            fieldOfView = DefaultFieldOfView; //> 40 degrees
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PerspectiveCamera"/> class
        /// </summary>
        /// <param name="other">Provides initialization values for the camera.
        /// If the value is of type <see cref="OrthographicCamera"/>, the position will be
        /// set such that the orthographic camera's width is visible.
        /// </param>
        public PerspectiveCamera( ICamera other )
        {
            // This is set before the orthographic branch below reads FieldOfView, so the
            // conversion always uses the default angle.
            fieldOfView = DefaultFieldOfView; //> 40 degrees
            Position = other.Position;
            LookAt = other.LookAt;
            CameraMode = other.CameraMode;
            LightIntensity = other.LightIntensity;
            LightIntensities = other.LightIntensities;
            OrbitMode = other.OrbitMode;
            YawPitchRoll = other.YawPitchRoll;
            Rotation = other.Rotation;
            UpDirection = other.UpDirection;
            BoundingBox = other.BoundingBox;
            PointCloudHighlighting = other.PointCloudHighlighting;
            Viewport = other.Viewport;
            ClipPlanes = other.ClipPlanes;
            PointSize = other.PointSize;
            // Scale is copied only from a perspective source. An orthographic source keeps the
            // scale this instance already has and gets a repositioned camera instead.
            PerspectiveCamera perspectiveCamera = other as PerspectiveCamera;
            OrthographicCamera orthographicCamera = other as OrthographicCamera;
            if( perspectiveCamera != null )
            {
                FieldOfView = perspectiveCamera.FieldOfView;
                Scale = other.Scale;
            }
            else if( orthographicCamera != null )
            {
                //> @see http://www.scratchapixel.com/old/lessons/3d-advanced-lessons/perspective-and-orthographic-projection-matrix/orthographic-projection-matrix/
                double halfWidth = orthographicCamera.Width / (System.Math.Tan(FieldOfView / 2.0) * 2.0);
                // The visible width at distance d is 2·d·tan(fov/2). Solving for Width gives d;
                // for Width 10 and fov 0.7, tan(0.35) is about 0.365, so d is about 13.7. LookAt
                // stays fixed and Position is placed that far behind it.
                Position = LookAt - LookDirection * halfWidth;
            }
            // Raised once, after every copied value and the possible repositioning are in place.
            NotifyCameraChanged();
        }

        /// <summary>
        /// Gets or sets the field of view. This value is in radians
        /// </summary>
        public double FieldOfView
        {
            get
            {
                return fieldOfView;
            }

            set
            {
                // Angles of zero or less, or of Pi or more, are rejected because tan(fov/2) is
                // divided by in the constructor and in ZoomExtents.
                if( value <= 0.0 || value >= SharpDX.MathUtil.Pi )
                {
                    throw new InvalidOperationException( "Field of view has to be smaller than PI radians" );
                }
                fieldOfView = value;
                MakeDirty();
            }
        }

        /// <inheritdoc/>
        public override bool IsVisible2D => CameraMode.IsClampToGroundOr2D();

        /// <inheritdoc/>
        public override ProjectionType ProjectionType
        {
            get { return ProjectionType.Perspective; }
        }

        /// <summary>
        /// Scales the angle linearly by Height over Width: fov 0.7 on an 800×600 viewport gives
        /// 0.525.
        /// </summary>
        public double VerticalFieldOfView => FieldOfView / Viewport.Width * Viewport.Height;

        /// <summary>
        /// Creates a copy of this camera that does not share any references
        /// with the original camera
        /// </summary>
        /// <returns><see cref="ICloneable"/></returns>
        public override object Clone()
        {
            // The copy goes through the copy constructor, so it receives exactly the state that
            // constructor transfers.
            return new PerspectiveCamera( this );
        }

        /// <inheritdoc/>
        public override void Pan( Vector2D oldScreenPosition, Vector2D newScreenPosition,
                                  IIntersectionProvider intersectionProvider, bool adjustLookAt )
        {
            // Moves LookAt to the depth of the scene point under the old cursor, measured along
            // LookDirection and never less than 1. A hit 25 units ahead gives a depth of 25; a hit
            // 0.3 ahead gives 1.
            if( !CameraMode.IsClampToGround() && adjustLookAt )
            {
                Ray3 ray = GetRay( oldScreenPosition, out double tMax );
                Vector3D? oldLookAt = intersectionProvider.GetLookAtPoint( ray, tMax );
                if( oldLookAt.HasValue )
                {
                    double distanceToLookAt = System.Math.Abs( Vector3D.Dot( oldLookAt.Value - Position, LookDirection ) );
                    LookAt = Position + System.Math.Max( distanceToLookAt, 1.0 ) * LookDirection;
                }
            }

            Vector2D screenDelta = newScreenPosition - oldScreenPosition;
            // The negated comparison also returns early when the length is NaN.
            if( !( screenDelta.LengthSquared() > 0.0 ) )
            {
                return;
            }

            bool clampToGround = CameraMode.IsClampToGround();
            Vector3D oldPointInScene = Unproject( oldScreenPosition );
            Vector3D newPointInScene = Unproject( newScreenPosition );
            // Shifting the camera and LookAt by the gap between the two unprojected points makes
            // the scene follow the cursor. In clamp-to-ground mode, Z is zeroed so the camera
            // height is kept.
            Vector3D offset = oldPointInScene - newPointInScene;

            if( clampToGround )
            {
                offset.Z = 0.0;
            }

            LookAt += offset;
            Position = Position + offset;
        }

        /// <summary>
        /// Resets the camera with the default parameters
        /// </summary>
        public override void Reset()
        {
            previousZoomSpeed = 0;
            base.Reset();
        }

        /// <inheritdoc />
        public override void Zoom( Vector2D screenPosition, int wheelDelta, IIntersectionProvider intersectionProvider, bool adjustLookAt)
        {
            // In clamp-to-ground mode, the reference point comes from the look-at plane. If the
            // cursor misses that plane, the method returns before anything is changed.
            bool some = CameraMode.IsClampToGround();
            Vector3D normalizedDirectionOld = new Vector3D( screenPosition.X, screenPosition.Y, 0 );
            double tMax;
            bool noIntersection = false;
            Vector3D lookAtPoint = some
                                       ? GetPointOnLookAtPlane( screenPosition, out tMax, out noIntersection )
                                       : Unproject( new Vector2D( normalizedDirectionOld.X, normalizedDirectionOld.Y ) );
            if( noIntersection )
            {
                return;
            }

            Vector3D? scenePositionUnderCursor = null;
            double distanceToLookAt = 0.0;
            // Unlike Pan, this applies no minimum of 1 when it re-seats LookAt at the depth of the
            // hit under the cursor.
            if( adjustLookAt && !some )
            {
                Ray3 ray = GetRay( screenPosition, out tMax );
                scenePositionUnderCursor = intersectionProvider.GetLookAtPoint( ray, tMax );
                if( scenePositionUnderCursor.HasValue )
                {
                    distanceToLookAt = System.Math.Abs( Vector3D.Dot( scenePositionUnderCursor.Value - Position, LookDirection ) );
                    LookAt = Position + distanceToLookAt * LookDirection;
                }
            }

            bool useDistanceToLookAt = false;
            // Close range switches to a small fixed step. For example, distanceToLookAt 5 gives
            // 0.5 < 1, so the step is clamp(5, 0.4, 0.8) = 0.8 with the sign of wheelDelta.
            if( adjustLookAt && !some && distanceToLookAt > 0.0 && LookVector.Length() > distanceToLookAt )
            {
                useDistanceToLookAt = LookVector.Length() * 0.1 < 1.0 || distanceToLookAt * 0.1 < 1.0;
            }

            // A LookVector of length 10 moves 1 inward, to 9. One step out from 9 then moves 9/9 =
            // 1, back to 10. A wheelDelta of zero takes the outward value.
            double zoomStep = wheelDelta > 0 ? 0.1 : -0.11111111111111112;
            double zoomDistance;
            if( useDistanceToLookAt )
            {
                zoomDistance = System.Math.Sign( wheelDelta ) * System.Math.Max( System.Math.Min( distanceToLookAt, 0.8 ), 0.4 );
            }
            else
            {
                zoomDistance = zoomStep * LookVector.Length();
                // Limits growth against the last step and sets a floor of 1. With a previous step
                // of 2 and a proposed step of 5, the step becomes min(5, 2.2) = 2.2.
                if( previousZoomSpeed > 0 )
                {
                    zoomDistance = System.Math.Sign( wheelDelta ) *
                                   System.Math.Max( System.Math.Min( System.Math.Abs( zoomDistance ), 1.1 * previousZoomSpeed ), 1.0 );
                }
            }

            // Without adjustLookAt, the clamped zoomDistance is ignored and the camera moves by
            // the raw proportional step. That length is still recorded for the next call.
            Vector3D lookAtDeltaVector = adjustLookAt ? zoomDistance * LookDirection : zoomStep * LookVector;
            Vector3D newPosition = Position + lookAtDeltaVector;
            previousZoomSpeed = lookAtDeltaVector.Length();

            // Keeps the new position from reaching or passing LookAt. The cursor's scene point is
            // then re-read so the correction below uses it.
            if( !some && adjustLookAt && ( LookAt - newPosition ).Length() < 1.0 )
            {
                LookAt = newPosition + LookDirection;
                scenePositionUnderCursor = Unproject( new Vector2D( normalizedDirectionOld.X, normalizedDirectionOld.Y ) );
            }

            Position = newPosition;

            // Without adjustLookAt, the zoom is a straight move along the look vector with no
            // cursor correction.
            if( !adjustLookAt )
            {
                NotifyCameraChanged();
                return;
            }

            // The reference point is taken again in the same way as before the move, so
            // screenOffset shows how far the point under the cursor drifted.
            Vector3D lookAtPointNew = some
                                          ? GetPointOnLookAtPlane( screenPosition, out tMax, out noIntersection )
                                          : Unproject( new Vector2D( normalizedDirectionOld.X, normalizedDirectionOld.Y ) );
            Vector3D screenOffset = lookAtPoint - lookAtPointNew;

            // drag lookAt when zooming so it zooms towards mouseOverPos
            Vector3D correction;
            if( scenePositionUnderCursor.HasValue )
            {
                // When a scene hit is known, the shift puts that hit back under the cursor.
                correction = scenePositionUnderCursor.Value - Unproject( screenPosition );
            }
            else
            {
                // Otherwise, the drift is projected onto two screen-aligned axes. These come from
                // unprojecting points half a viewport away from the center.
                Vector3D centerOfView = new Vector3D( Viewport.Width / 2.0, Viewport.Height / 2.0, 0.0 );
                Vector3D rightOfView = new Vector3D( Viewport.Width / 2.0, 0.0, 0.0 );
                Vector3D topOfView = new Vector3D( 0.0, Viewport.Height / 2.0, 0.0 );
                Vector3D centerInScene = Unproject( centerOfView );
                Vector3D horizontal = Unproject( rightOfView ) - centerInScene;
                Vector3D vertical = Unproject( topOfView ) - centerInScene;
                // Zeroing Z keeps the correction horizontal in clamp-to-ground mode.
                if( some )
                {
                    horizontal.Z = 0;
                    vertical.Z = 0;
                }
                horizontal.Normalize();
                vertical.Normalize();
                double verticalDot = Vector3D.Dot( screenOffset, vertical );
                double horizontalDot = Vector3D.Dot( screenOffset, horizontal );
                correction = verticalDot * vertical + horizontalDot * horizontal;
            }

            // Position and LookAt get the same shift, so the view direction does not change.
            Position += correction;
            LookAt = LookAt + correction;
            NotifyCameraChanged();
        }

        /// <inheritdoc/>
        public override void ZoomExtents( BoundingBox boundingBox, float paddingFactor )
        {
            Vector3 boundingSize = boundingBox.Maximum - boundingBox.Minimum;

            Vector3D lookAt = ( boundingBox.Minimum + boundingSize / 2 ).AsVector3D();

            // The radius used is half the box diagonal: a 10×10×10 box gives about 8.66.
            double boundingArea = boundingSize.Length() * 0.5;

            /*
               alpha = 2cot(alpha/2) / (r - l)
               => 
               (r - l) = 2 * cot(alpha/2) / alpha
               => 
               r - l = 2 * boundingArea / tan(0.5 * field of view)
            */

            double diameter = boundingArea / System.Math.Tan( 0.5 * FieldOfView );

            double verticalDiameter = boundingArea / System.Math.Tan( 0.5 * VerticalFieldOfView );
            // For that box with fov 0.7 on an 800×600 viewport, this gives 8.66/0.365 ≈ 23.7
            // horizontally and 8.66/0.269 ≈ 32.2 vertically, and the smaller value, 23.7, is kept.
            float zoomLevel = (float)System.Math.Min( diameter, verticalDiameter );
            // A padding factor above 1 brings the camera closer; with 1.2, the distance becomes
            // about 19.8.
            zoomLevel /= paddingFactor;

            Vector3D viewDirection = LookDirection;
            LookAt = lookAt;
            // The distance from LookAt is kept at 1 or more. When the computed level falls between
            // 0 and 1, Scale makes up the difference.
            Position = LookAt - viewDirection * System.Math.Max( 1.0, zoomLevel );

            // Scale is reset on every call, so any earlier scaling does not build up.
            Scale = Vector3D.One;
            if( zoomLevel > 0 && zoomLevel < 1 )
            {
                // For a zoom level of 0.5, Scale becomes 1 / 0.5 = 2 on each axis.
                Scale = Scale * ( 1.0 / zoomLevel );
            }

            NotifyCameraChanged();
        }

        protected override Matrix4D GetProjectionMatrix()
        {
            Matrix4D projection;
            // The perspective matrix is built from the right-handed FOV helper using the current
            // FieldOfView and viewport aspect ratio.
            CameraMath.PerspectiveFovRH( FieldOfView, Viewport.AspectRatio, NearPlaneDistance,
                                         FarPlaneDistance, out projection );
            return projection;
        }
    }
}
