/*
 * Implements an orthographic camera whose visible extent is a single world-space Width; the height
 * is derived as Width divided by the viewport aspect ratio when the projection matrix is built.
 * Setting Width marks the camera dirty so the projection is rebuilt. Pan and Zoom shift Position
 * and LookAt by the same offset, so the viewing direction is kept. Zoom rescales Width and can
 * shift the camera so the point under the pointer stays in place. ZoomExtents centres the camera
 * on a box and sizes Width to fit it.
 */
#nullable disable

using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Math;
using System;

namespace Alrinor.Sprout.Graphics.Xna
{
	public sealed partial class OrthographicCamera : CameraBase
	{
		#region Private fields

		private SharpDX.Viewport viewport;
		private float width;

		#endregion Private fields

		#region Constructors and Destructor

		public OrthographicCamera()
		{
		}

		#endregion Constructors and Destructor

		#region Public Properties

		public override bool IsVisible2D
		{
			get { return CameraMode.IsClampToGroundOr2D() || IsOrbital; }
		}

		public override ProjectionType ProjectionType
		{
			get { return ProjectionType.Orthographic; }
		}

		public override SharpDX.Viewport Viewport
		{
			get { return viewport; }
			set
			{
				// The old ratio is read before overwriting so Width can be rescaled and the
				// vertical extent kept. Example: 800x600 (1.333) to 1200x600 (2.0) multiplies
				// Width by 1.5. This is skipped while either ratio is zero, such as on the first
				// assignment.
				var aspectRatio = viewport.AspectRatio;

				viewport = value;

				if (aspectRatio > 0f && viewport.AspectRatio > 0f)
				{
					Width *= viewport.AspectRatio / aspectRatio;
				}
			}
		}

		public float Width
		{
			get { return width; }
			set
			{
				width = value;

				MakeDirty();
			}
		}

		#endregion Public Properties

		#region Public Methods and Operators

		public override object Clone()
		{
			return new OrthographicCamera((ICamera)this);
		}

		public override void Pan(Vector2D oldScreenPosition, Vector2D newScreenPosition, IIntersectionProvider intersectionProvider, bool adjustLookAt)
		{
			var delta = newScreenPosition - oldScreenPosition;
			if (delta.LengthSquared() <= 0)
			{
				return;
			}

			// Moving by old minus new makes the grabbed world point follow the cursor; in
			// clamp-to-ground mode the points are taken on the look-at plane.
			if (CameraMode.IsClampToGround())
			{
				var oldPoint = GetPointOnLookAtPlane(oldScreenPosition, out _, out _);
				var newPoint = GetPointOnLookAtPlane(newScreenPosition, out _, out _);

				var moveDelta = oldPoint - newPoint;

				LookAt += moveDelta;
				Position += moveDelta;
			}
			else
			{
				var oldPoint = Unproject(oldScreenPosition);
				var newPoint = Unproject(newScreenPosition);

				var moveDelta = oldPoint - newPoint;

				LookAt += moveDelta;
				Position += moveDelta;
			}
		}

		public override void Zoom(Vector2D screenPosition, int wheelDelta, IIntersectionProvider intersectionProvider, bool adjustLookAt)
		{
			var pointer = new Vector3D(screenPosition.X, screenPosition.Y, 0);
			var screenCenter = new Vector3D(viewport.Width / 2d, viewport.Height / 2d, 0);
			var screenTop = new Vector3D(viewport.Width / 2d, 0, 0);
			var screenTopLeft = new Vector3D(0, viewport.Height / 2d, 0);

			var ray = GetRay(screenPosition, out var rayDistance);
			var isClampToGround = CameraMode.IsClampToGround();

			Vector3D? pointOnLookPlane = null;

			if (!isClampToGround)
			{
				pointOnLookPlane = intersectionProvider.GetLookAtPoint(ray, rayDistance);
			}

			Vector3D pointerPoint;
			var noIntersection = false;

			if (isClampToGround)
			{
				pointerPoint = GetPointOnLookAtPlane(screenPosition, out rayDistance, out noIntersection);
			}
			else
			{
				pointerPoint = Unproject(pointer);
			}

			// Only set in clamp-to-ground mode; a pointer ray that misses the plane leaves the
			// camera unchanged.
			if (noIntersection)
			{
				return;
			}

			var widthDelta = 1.25f;

			// When Width is below about 0.37 of the bounding diameter (log under -1), the step
			// becomes 1 + 0.5^min(-log, 4). For example, log -3 gives 1.125, and any log of -4 or
			// less gives 1.0625.
			var logWidthRatio = System.Math.Log(Width / BoundingBoxDiameter);
			if (logWidthRatio < -1d)
			{
				widthDelta = 1f + (float)System.Math.Pow(0.5, System.Math.Min(-logWidthRatio, 4d));
			}

			if (wheelDelta > 0)
			{
				Width /= widthDelta;
			}
			else
			{
				Width *= widthDelta;
			}

			if (adjustLookAt)
			{
				// Re-projecting the same pixel after the width change shows how far the world
				// point drifted under the cursor.
				var newPointerPoint = isClampToGround
					? GetPointOnLookAtPlane(screenPosition, out _, out _)
					: Unproject(pointer);

				var pointerDelta = pointerPoint - newPointerPoint;

				var centerPoint = Unproject(screenCenter);
				var upAxis = Unproject(screenTop) - centerPoint;
				var sideAxis = Unproject(screenTopLeft) - centerPoint;

				// Zeroing Z keeps the corrective move horizontal in clamp-to-ground mode.
				if (isClampToGround)
				{
					upAxis.Z = 0;
					sideAxis.Z = 0;
				}

				upAxis.Normalize();
				sideAxis.Normalize();

				// Only the drift along the screen-aligned side and up axes is applied, so the
				// camera moves within the view plane.
				var sideAmount = Vector3D.Dot(pointerDelta, sideAxis);
				var upAmount = Vector3D.Dot(pointerDelta, upAxis);

				var moveDelta = sideAmount * sideAxis + upAmount * upAxis;

				Position += moveDelta;
				LookAt += moveDelta;

				if (pointOnLookPlane.HasValue)
				{
					// Keeps LookAt at the depth of the scene point originally hit by the ray.
					var distance = System.Math.Abs(Vector3D.Dot(pointOnLookPlane.Value - Position, LookDirection));
					LookAt = Position + distance * LookDirection;
				}
			}

			NotifyCameraChanged();
		}

		public override void ZoomExtents(SharpDX.BoundingBox boundingBox, float paddingFactor)
		{
			var sizeV = boundingBox.Maximum - boundingBox.Minimum;

			// Only the XY footprint is used for sizing; the camera backs off by the footprint
			// diagonal along its current direction.
			sizeV.Z = 0;

			var targetOptVector = sizeV / 2 + boundingBox.Minimum;

			var direction = LookDirection;

			LookAt = targetOptVector.AsVector3D();

			Position = LookAt - direction * sizeV.Length();

			float cameraAspectRatio = (float)Viewport.Width / Viewport.Height;
			float desiredAspectRatio = sizeV.X / sizeV.Y;

			var boundingSpan = System.Math.Max(sizeV.X, sizeV.Y) / paddingFactor;

			// A wider viewport scales Width so the box height fits: a 100x100 box, padding 1,
			// aspect 2 gives Width 200.
			Width = cameraAspectRatio > desiredAspectRatio ? boundingSpan * cameraAspectRatio : boundingSpan;

			NotifyCameraChanged();
		}

		#endregion Public Methods and Operators

		#region Non-Public Methods and Operators

		protected override Matrix4D GetProjectionMatrix()
		{
			// With a zero aspect ratio, as before any viewport is set, the identity matrix is
			// returned instead.
			if (Viewport.AspectRatio > 0.0f)
			{
				CameraMath.OrthoRH(Width, Width / Viewport.AspectRatio, NearPlaneDistance, FarPlaneDistance, out var retVal);
				return retVal;
			}

			return Matrix4D.Identity;
		}

		#endregion Non-Public Methods and Operators
	}
}
