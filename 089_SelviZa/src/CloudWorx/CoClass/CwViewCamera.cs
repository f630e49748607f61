/*
 * Camera with a pixel viewport, a scaling policy, and optional overrides for the viewing area and
 * the image corners, built on top of CwCamera. No projection matrix is cached. Each transform
 * property calls BuildCamera, which copies the current state into a new CmCamera and asks it for
 * the matrix, so a change to the size, policy or corners shows up on the next call. ProjectPoint,
 * ScreenToWorld, ScreenToPlane and CreatePickRay all go through World2ViewTransform in this way.
 * Two flags decide whether the stored area and corners replace the values from the base camera.
 */
using System;
using System.IO;

using SelviZa.LinearAlgebra;

using SelviZa.CloudWorx.Interface;
using SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
		[System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwViewCamera))]
		public class CwViewCamera : SelviZa.CloudWorx.CoClass.CwCamera, SelviZa.CloudWorx.Interface.ICwViewCamera
	{
		#region members

		/// <summary>
		/// Viewport size in pixels. Both default to 500. BuildCamera uses them as the screen
		/// rectangle, and ProjectPoint uses them as its bounds check.
		/// </summary>
		private int _Width;

		private int _Height;

		private ScalingPolicy _ScalingPolicy;

		/// <summary>
		/// When this is true, _Origin and _Size replace the base camera's viewing area in
		/// GetViewingArea.
		/// </summary>
		private bool _UseViewingArea;

		private Point3D _Origin;

		private Vector3D _Size;

		/// <summary>
		/// When this is true, _LowerLeft and _UpperRight are returned as the image corners, and
		/// their difference is the image size, so the scaling policy is skipped.
		/// </summary>
		private bool _UseImageCorners;

		private Point2D _LowerLeft;

		private Point2D _UpperRight;

		public const string TheName = "CwViewCamera";

		#endregion

		#region object overrides

		/// <summary>
		/// Equality compares the base camera first, then the width, the height and the scaling
		/// policy. The area and corner overrides are not compared.
		/// </summary>
		public static bool operator ==(CwViewCamera camera1, CwViewCamera camera2)
		{
			// Two nulls are equal and a single null is unequal. ReferenceEquals is used so that
			// this check does not call this operator again.
			if (object.ReferenceEquals(camera1, null) || object.ReferenceEquals(camera2, null))
				return object.ReferenceEquals(camera1, camera2);
			// The casts make the compiler pick the CwCamera comparison instead of calling this
			// operator again.
			if (((CwCamera)camera1) != ((CwCamera)camera2))
				return false;
			if (camera1._Width != camera2._Width)
				return false;
			if (camera1._Height != camera2._Height)
				return false;
			if (camera1._ScalingPolicy != camera2._ScalingPolicy)
				return false;

			return true;
		}

		public static bool operator !=(CwViewCamera camera1, CwViewCamera camera2)
		{
			return !(camera1 == camera2);
		}

		public override bool Equals(object obj)
		{
			return this == obj as CwViewCamera;
		}

		/// <summary>
		/// XORs the same three fields that Equals compares onto the base hash.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = base.GetHashCode();
			hash ^= _Width.GetHashCode();
			hash ^= _Height.GetHashCode();
			hash ^= _ScalingPolicy.GetHashCode();
			return hash;
		}

		public override object Clone()
		{
			return new CwViewCamera(this);
		}

		#endregion

		#region constructor

		/// <summary>
		/// The defaults are a 500×500 viewport, the ByHeight policy and both overrides off. The
		/// image size therefore comes from the base ImageHeight.
		/// </summary>
		public CwViewCamera()
		{
			_Width = _Height = 500;
			_ScalingPolicy = ScalingPolicy.ByHeight;
			_UseViewingArea = false;
			_UseImageCorners = false;
		}

        public CwViewCamera(CwViewCamera camera)
            : base(camera)
		{
			_Width = camera._Width;
			_Height = camera._Height;
			_ScalingPolicy = camera._ScalingPolicy;

			_UseViewingArea = camera._UseViewingArea;
			_Origin = camera._Origin;
			_Size = camera._Size;

			_UseImageCorners = camera._UseImageCorners;
			_LowerLeft = camera._LowerLeft;
			_UpperRight = camera._UpperRight;
		}

		/// <summary>
		/// The viewport size and the policy are read through the interface. If the source is a
		/// CwViewCamera, its private override fields are copied directly. Otherwise they are
		/// rebuilt from the interface getters, whose bool result says whether the source had an
		/// override set.
		/// </summary>
		public CwViewCamera(ICwViewCamera iCamera)
            : base(iCamera)
		{
			_Width = iCamera.Width;
			_Height = iCamera.Height;
			_ScalingPolicy = iCamera.ScalePolicy;

			if (iCamera is CwViewCamera)
			{
				CwViewCamera camera = (CwViewCamera)iCamera;
				_UseViewingArea = camera._UseViewingArea;
				_Origin = camera._Origin;
				_Size = camera._Size;

				_UseImageCorners = camera._UseImageCorners;
				_LowerLeft = camera._LowerLeft;
				_UpperRight = camera._UpperRight;
			}
			else
			{
				CwDouble3D origin, size;
				// SetViewingArea turns the flag on as a side effect, so it is called only when the
				// source reports an override.
				if (iCamera.GetViewingArea(out origin, out size))
					SetViewingArea(origin, size);
				else
					_UseViewingArea = false;

				CwDouble2D ll, ur;
				if (iCamera.GetImageCorners(out ll, out ur))
					SetImageCorners(ll, ur);
				else
					_UseImageCorners = false;
			}
		}

		/// <summary>
		/// The screen size is truncated to int. The corners are always taken from the CmCamera and
		/// marked as an override, so GetImageSize returns their span and not a size worked out from
		/// the policy.
		/// </summary>
		public CwViewCamera(SelviZa.CycloneModel.Core.CmCamera camera)
            : base(camera)
		{
			_Width = (int)camera.ScreenWidth;
			_Height = (int)camera.ScreenHeight;
			_ScalingPolicy = ToScalingPolicy(camera.ScalePolicy);

			_UseViewingArea = false;
			camera.GetImageCorners(out _LowerLeft, out _UpperRight);
			_UseImageCorners = true;
		}

		/// <summary>
		/// Maps the codes 0, 1 and 2 to ByWidth, ByHeight and ByMinimal. Any other code, including
		/// a negative one, becomes ByBoth. FromScalingPolicy is the reverse and writes ByBoth as 3.
		/// </summary>
		private static ScalingPolicy ToScalingPolicy(int cmPolicy)
		{
			switch (cmPolicy)
			{
				case 0:
					return ScalingPolicy.ByWidth;

				case 1:
					return ScalingPolicy.ByHeight;

				case 2:
					return ScalingPolicy.ByMinimal;

				default:
					return ScalingPolicy.ByBoth;
			}
		}

		private static int FromScalingPolicy(ScalingPolicy scalingPolicy)
		{
			switch (scalingPolicy)
			{
				case ScalingPolicy.ByWidth:
					return 0;

				case ScalingPolicy.ByHeight:
					return 1;

				case ScalingPolicy.ByMinimal:
					return 2;

				case ScalingPolicy.ByBoth:
				default:
					return 3;
			}
		}

		#endregion

		#region CwDbObject overrides

		override public string DbName { get { return TheName; } }

		/// <summary>
		/// Reads the base data first, then three Int32 values in the order WriteToStream writes
		/// them. The override flags, the area and the corners are not stored, so they keep their
		/// earlier values. The cast to the policy does not check its range.
		/// </summary>
		public override void ReadFromStream(Stream stream) 
		{
			base.ReadFromStream(stream);

			using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true)) 
			{
				_Width = reader.ReadInt32();
				_Height = reader.ReadInt32();
				_ScalingPolicy = (ScalingPolicy)reader.ReadInt32();
			}
		}

		public override void WriteToStream(Stream stream) 
		{
			base.WriteToStream(stream);

			// Passing true as the last argument keeps the caller's stream open when the writer is
			// disposed, so the base data and any data after it share the stream.
			using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true)) 
			{
				writer.Write(_Width);
				writer.Write(_Height);
				writer.Write((int)_ScalingPolicy);
			}
		}

		#endregion

		#region CwCamera overrides

		/// <summary>
		/// With the corner override, the size is the difference of the corners: (-2,-1) to (2,1)
		/// gives (4,2). Otherwise the base ImageHeight sets one side and the other side is scaled
		/// by the viewport ratio. A width or height of zero counts as 1, so there is no division by
		/// zero.
		/// </summary>
		override public Vector2D GetImageSize()
		{
			if (_UseImageCorners)
				return _UpperRight - _LowerLeft;

			Vector2D imageSize = new Vector2D();
			double denomW = (this.Width == 0) ? 1.0 : this.Width;
			double denomH = (this.Height == 0) ? 1.0 : this.Height;

			switch (_ScalingPolicy)
			{
				// For example, ImageHeight 10 with an 800×400 viewport gives Y = 10 and X = 10 *
				// 800 / 400 = 20.
				case ScalingPolicy.ByHeight:
					imageSize.Y = base.ImageHeight;
					imageSize.X = base.ImageHeight * denomW / denomH;
					break;
				case ScalingPolicy.ByWidth:
					imageSize.X = base.ImageHeight;
					imageSize.Y = base.ImageHeight * denomH / denomW;
					break;
				case ScalingPolicy.ByMinimal:
					// ByMinimal fixes the shorter pixel side at ImageHeight. A wide viewport
					// follows the ByHeight branch, and a tall or square one follows the ByWidth
					// branch.
					if (denomW > denomH)
					{
						imageSize.Y = base.ImageHeight;
						imageSize.X = base.ImageHeight * denomW / denomH;
					}
					else
					{
						imageSize.X = base.ImageHeight;
						imageSize.Y = base.ImageHeight * denomH / denomW;
					}
					break;
				case ScalingPolicy.ByBoth:
					// ByBoth uses ImageHeight for both sides, whatever the aspect of the viewport.
					imageSize.X = base.ImageHeight;
					imageSize.Y = base.ImageHeight;
					break;
				default:
					System.Diagnostics.Debug.Assert(false);
					break;
			}

			return imageSize;
		}

		protected override void GetViewingArea(out Point3D origin, out Vector3D size)
		{
			if (_UseViewingArea)
			{
				origin = _Origin;
				size = _Size;
			}
			else
				base.GetViewingArea(out origin, out size);
		}

		/// <summary>
		/// Returns true with the stored corners when the override is on. Otherwise the base class
		/// supplies both the corners and the result.
		/// </summary>
		public override bool GetImageCorners(out Point2D ll, out Point2D ur)
		{
			if (_UseImageCorners)
			{
				ll = _LowerLeft;
				ur = _UpperRight;
				return true;
			}
			else
				return base.GetImageCorners(out ll, out ur);
		}

		/// <summary>
		/// Builds a new CmCamera from the current state on every call. The steps are: view
		/// parameters, clipping, projection type, image corners, policy code, and finally the
		/// screen rectangle from (0,0) to the viewport size.
		/// </summary>
		override public SelviZa.CycloneModel.Core.CmCamera BuildCamera()
		{
			SelviZa.CycloneModel.Core.CmCamera cmCamera = new SelviZa.CycloneModel.Core.CmCamera();
			cmCamera.SetViewParam(GetOrigin(), GetTarget(), GetUpVector());

			cmCamera.SetClipPlaneState(HasNearClip, HasFarClip);
			cmCamera.SetClippingDistances(NearClip, FarClip);

			if (IsOrthographic)
			{
				// An orthographic camera is marked by a focal angle of zero as well as by IsOrtho.
				cmCamera.FocalAngle = 0.0;
				cmCamera.IsOrtho = true;
			}
			else
			{
				cmCamera.FocalAngle = FieldOfView;
				cmCamera.IsOrtho = false;
			}

			Point2D lowerLeft, upperRight;
			// This calls the override above, so the corners come either from the stored pair or
			// from the base camera.
			this.GetImageCorners(out lowerLeft, out upperRight);
			cmCamera.SetImageCorners(lowerLeft, upperRight);

			cmCamera.ScalePolicy = FromScalingPolicy(_ScalingPolicy);
			cmCamera.SetScreenParam(0, 0, Width, Height);

			return cmCamera;
		}

		#endregion

		#region ICwViewCamera properties

		public int Width
		{
			get { return _Width; }
			set { _Width = value; }
		}

		public int Height
		{
			get { return _Height; }
			set { _Height = value; }
		}

		public double AspectRatio
		{
			get
			{
				double width = (this.Width == 0) ? 1.0 : (double)this.Width;
				double height = (this.Height == 0) ? 1.0 : (double)this.Height;
				return width / height;
			}
		}

		public ScalingPolicy ScalePolicy
		{
			get { return _ScalingPolicy; }
			set { _ScalingPolicy = value; }
		}

		public CwDouble2D ImageSize
		{
			get { return CwConvert.TOCW(this.GetImageSize()); }
		}
		#endregion

		#region ICwViewCamera methods

		public void SetViewport(int width, int height)
		{
			_Width = width;
			_Height = height;
		}

		public void SetViewingArea(CwDouble3D p_point, CwDouble3D p_size)
		{
			_UseViewingArea = true;
			_Origin = CwConvert.ToPoint3D(p_point);
			_Size = CwConvert.ToVector3D(p_size);
		}

		/// <summary>
		/// Both outputs are always filled, from the override or from the base camera. The return
		/// value only says whether the override was in effect.
		/// </summary>
		public bool GetViewingArea(out CwDouble3D p_point, out CwDouble3D p_size)
		{
			Point3D point;
			Vector3D size;
			this.GetViewingArea(out point, out size);
			p_point = CwConvert.TOCW(point);
			p_size = CwConvert.TOCW(size);

			return _UseViewingArea;
		}

		public void SetImageCorners(CwDouble2D p_ll, CwDouble2D p_ur)
		{
			_UseImageCorners = true;
			_LowerLeft = CwConvert.ToPoint2D(p_ll);
			_UpperRight = CwConvert.ToPoint2D(p_ur);
		}

		public bool GetImageCorners(out CwDouble2D p_ll, out CwDouble2D p_ur)
		{
			Point2D ll, ur;
			this.GetImageCorners(out ll, out ur);
			p_ll = CwConvert.TOCW(ll);
			p_ur = CwConvert.TOCW(ur);

			return _UseImageCorners;
		}

		/// <summary>
		/// Always returns true. The point comes from ScreenToWorld, at the screen depth of the
		/// target.
		/// </summary>
		public bool UnprojectPoint(int x, int y, out CwDouble3D point)
		{
			point = CwConvert.TOCW(this.ScreenToWorld(x, y));
			return true;
		}

#pragma warning disable 1591

		/// <summary>
		/// Rounds the screen-space X and Y by adding 0.5 and casting to int. Returns false when the
		/// pixel falls outside 0..Width-1 or 0..Height-1, but the outputs are still set in that
		/// case.
		/// </summary>
		public bool ProjectPoint(CwDouble3D point, out int x, out int y)
		{
			if (this.IsOrthographic)
			{
				CmTransform transform = this.World2ViewTransform;
				Point3D sp3d = transform * CwConvert.ToPoint3D(point);
				x = (int)(sp3d.X + 0.5);
				y = (int)(sp3d.Y + 0.5);
			}
			else
			{
				Point3D wp3d = CwConvert.ToPoint3D(point);
				// In perspective mode, a point whose distance along the view direction is at most
				// Epsilon is not projected. The outputs are zeroed and false is returned before
				// any transform is applied.
				if ( (wp3d - this.GetOrigin()).Dot(this.GetViewDir()) <= Tolerances.Epsilon )
				{
					x = y = 0;
					return false;
				}

				CmTransform transform = this.World2ViewTransform;
				Point3D sp3d = transform * wp3d;
				x = (int)(sp3d.X + 0.5);
				y = (int)(sp3d.Y + 0.5);
			}

			if (x < 0 || x >= _Width)
				return false;

			if (y < 0 || y >= _Height)
				return false;

			return true;
		}

		/// <summary>
		/// After the base class takes the matrices, the NDC corners (-1,-1,0) and (1,1,0) are
		/// mapped back through the inverse projection. The results become the image corners, and
		/// the corner override is turned on so they are used from then on.
		/// </summary>
		protected override void InitFromMatrixes(CmTransform world2Camera, CmTransform camera2Ndc)
		{
			base.InitFromMatrixes(world2Camera, camera2Ndc);

			CmTransform ndc2Camera = camera2Ndc.Inverse();
			
			Point3D ll = ndc2Camera * new Point3D(-1, -1, 0);
			Point3D ur = ndc2Camera * new Point3D(1, 1, 0);

			_UseImageCorners = true;
			_LowerLeft = new Point2D(ll.X, ll.Y);
			_UpperRight = new Point2D(ur.X, ur.Y);
		}

		#endregion

		#region private properties

		/// <summary>
		/// Each of these getters builds a whole new CmCamera. ScreenToWorld reads
		/// World2ViewTransform once into a local and reuses it.
		/// </summary>
		override public CmTransform Camera2NdcTransform
		{
			get
			{
				CmCamera cmCamera = BuildCamera();
				return cmCamera.GetTransformC_P();
			}
		}

		public CmTransform Ndc2ViewTransform
		{
			get
			{
				CmCamera cmCamera = BuildCamera();
				return cmCamera.GetTransformP_S();
			}
		}

		public CmTransform World2ViewTransform
		{
			get
			{
				CmCamera cmCamera = BuildCamera();
				return cmCamera.GetTransformToScreen();
			}
		}
		#endregion

		#region private methods

		public Point3D WorldToScreen(Point3D point)
		{
			return World2ViewTransform * point;
		}

		/// <summary>
		/// Projects the target to find its screen depth. It then maps (sx, sy, that depth) through
		/// the inverted world-to-screen transform, so the result has the same screen depth as the
		/// target.
		/// </summary>
		public Point3D ScreenToWorld(int sx, int sy)
		{
			CmTransform C2S = World2ViewTransform;
			Point3D nearPlanePoint = C2S * GetTarget();
			CmTransform S2W = C2S.Inverse();
			Point3D worldPoint = S2W * new Point3D(sx, sy, nearPlanePoint.Z);
			return worldPoint;
		}

		/// <summary>
		/// Starts the ray at the unprojected pixel. The ray runs along the camera's -Z axis mapped
		/// to world space when the camera is orthographic, or away from the eye in perspective. The
		/// hit point is start - (k1/k2)·dir. For example, a start 3 units above a plane with an up
		/// normal and a ray pointing straight down (k2 = -1) gives start + 3·dir, which lies on the
		/// plane.
		/// </summary>
		public Point3D ScreenToPlane(int sx, int sy, Point3D planeOrigin, Vector3D planeNormal)
		{
			Point3D worldPoint = ScreenToWorld(sx, sy);

			CmTransform W2C = World2CameraTransform.Inverse();

			Vector3D rayDir = IsOrthographic ? (W2C * new Vector3D(0, 0, -1)) : (worldPoint - GetOrigin()).UnitVector();

			Vector3D vec = worldPoint - planeOrigin;
			double k1 = vec.Dot(planeNormal);
			double k2 = planeNormal.Dot(rayDir);
			// When the ray is nearly parallel to the plane (|k2| < 1e-5) there is no usable hit,
			// so the unprojected point is returned unchanged.
			if (Math.Abs(k2) < 0.00001)
				return worldPoint;

			Point3D hit = worldPoint - k1 / k2 * rayDir;
			return hit;
		}

		//length of the projection of a screen pixel onto a plane at distance dist from the camera
		public double GetPixelError(double dist)
		{
			// The orthographic case is the image width per pixel and does not depend on distance.
			// The perspective case scales it by dist / FocalLength, so ImageSize.X 2, Width 500,
			// FocalLength 1 and dist 10 give 0.04.
			return IsOrthographic ? ImageSize.X / Width : ImageSize.X / Width * dist / FocalLength;
		}

		/// <summary>
		/// The error tolerance comes from GetPixelError. An orthographic ray starts at the
		/// unprojected point and runs along the view direction. A perspective ray starts at the eye
		/// and passes through the pixel, and it uses the clip distances as they are.
		/// </summary>
		public ICwPickRay CreatePickRay(int x, int y, int aperture)
		{
			Point3D worldPoint = this.ScreenToWorld(x, y);

			double error;
			Vector3D dir;
			if (this.IsOrthographic)
			{
				error = this.GetPixelError(1.0) * (double)aperture;
				dir = worldPoint - this.GetOrigin();
				double distAlongDirToWorld = dir.Dot(this.GetViewDir());

				// Shifts the clip distances so they are measured from the ray start and not from
				// the eye. For example, a far clip of 100 with the start 30 along the view gives
				// 70.
				double far = this.GetFarClip() - distAlongDirToWorld;
				double near = this.GetNearClip() - distAlongDirToWorld;

				return new CwPickRay(worldPoint, GetViewDir(), error, false, near, far);
			}
			else
			{
				error = this.GetPixelError((double)aperture);
				dir = (worldPoint - this.GetOrigin()).UnitVector();
				return new CwPickRay(this.GetOrigin(), dir, error, true, this.GetNearClip(), this.GetFarClip());
			}
		}
#pragma warning restore 1591
		#endregion
	}
}
