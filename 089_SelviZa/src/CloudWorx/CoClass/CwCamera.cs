/*
 * Holds a camera as an origin, a rotation, a field of view, an image height, an orthographic flag
 * and optional near and far clip distances, and builds world-to-camera and camera-to-NDC
 * transforms from them. It can be filled from another camera, from a Cyclone CmCamera, from eye,
 * target and up vectors, or from view and projection matrices, and it can build a CmCamera back
 * from its state. A combined world-to-NDC transform may be cached in _World2NdcTransform. Every
 * setter and orientation or projection change clears that cache, so the combined transform is
 * rebuilt from the fields on the next read. Binary serialization writes the fields in a fixed
 * order that reading must follow.
 */
using System;
using System.IO;

using LSG = SelviZa;
using LA = SelviZa.LinearAlgebra;
using CM = SelviZa.CycloneModel.Core;
using LGCC = SelviZa.CycloneModel.Core;

namespace SelviZa.CloudWorx.CoClass
{
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComDefaultInterface(typeof(SelviZa.CloudWorx.Interface.ICwCamera))]
    public class CwCamera : CwDbObject, SelviZa.CloudWorx.Interface.ICwCamera
    {
        LA.Point3D _CameraOrigin;
        LA.Quaternion _CameraRotation;
        double _FieldOfView;
        double _ImageHeight;
        bool _IsOrthographic;
        bool _HasNearClip;
        bool _HasFarClip;
        double _NearClip; // if _HasNearClip
        double _FarClip;  // if _HasFarClip

        public const string TheName = "CwCamera";

        #region Helpers
        /// <summary>
        /// Orthographic cameras are equal whatever their field of view, since that angle is only
        /// compared when camera1 is perspective. Origin, rotation and image height must match
        /// exactly. Clip distances are compared with a relative tolerance, and only when both
        /// cameras have that clip enabled, because the flags must already match.
        /// </summary>
        public static bool operator ==(CwCamera camera1, CwCamera camera2)
        {
            if ((object)camera1 == null)
                return (object)camera2 == null;
            if ((object)camera2 == null)
                return false; // because $camera1 != null

            if (camera1._IsOrthographic != camera2._IsOrthographic)
                return false;
            if (camera1._CameraOrigin != camera2._CameraOrigin)
                return false;
            if (camera1._CameraRotation != camera2._CameraRotation)
                return false;
            if (!camera1._IsOrthographic && camera1._FieldOfView != camera2._FieldOfView)
                return false;
            if (camera1._ImageHeight != camera2._ImageHeight)
                return false;
            if (camera1._HasNearClip != camera2._HasNearClip)
                return false;
            if (camera1._HasFarClip != camera2._HasFarClip)
                return false;
            if (camera1._HasNearClip && 
                !SelviZa.LinearAlgebra.MathUtilities.EqualsWithinRelativeTolerance(camera1._NearClip, camera2._NearClip))
                return false;
            if (camera1._HasFarClip &&
                !SelviZa.LinearAlgebra.MathUtilities.EqualsWithinRelativeTolerance(camera1._FarClip, camera2._FarClip))
                return false;
            return true; // eq
        }
        public static bool operator !=(CwCamera camera1, CwCamera camera2)
        {
            return !(camera1 == camera2);
        }

        public override bool Equals(object obj)
        {
            return this == (obj as CwCamera);
        }

        /// <summary>
        /// XORs the hashes of the orientation, projection and clip-flag fields; the clip distances
        /// themselves are not hashed.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = _IsOrthographic.GetHashCode();
            hash ^= _CameraOrigin.GetHashCode();
            hash ^= _CameraRotation.GetHashCode();
            hash ^= _FieldOfView.GetHashCode();
            hash ^= _ImageHeight.GetHashCode();
            hash ^= _HasNearClip.GetHashCode();
            hash ^= _HasFarClip.GetHashCode();
            return hash;
        }

        public override object Clone()
        {
            return new CwCamera(this);
        }

        #endregion // Helpers

        /// <summary>
        /// Cached world-to-NDC transform, set only by InitFromMatrixes or by copying it from
        /// another CwCamera; null means it is built on demand from the fields.
        /// </summary>
        protected CM.CmTransform _World2NdcTransform = null;

        /// <summary>
        /// Parts held by SetOrientationMatrix and SetProjectionMatrix until both have arrived.
        /// </summary>
        private CM.CmTransform _World2CameraMatrix = null;
        private CM.CmTransform _ProjectionMatrix = null;


        #region CreationDestruction

        /// <summary>
        /// Starts as a perspective camera with a field of view and image height of 1 and both clips
        /// disabled; the origin keeps its default value.
        /// </summary>
        public CwCamera()
        {
            _CameraRotation    = new LSG.LinearAlgebra.Quaternion();
            _FieldOfView       = 1.0;
            _ImageHeight       = 1.0;
            _IsOrthographic    = false;
            _World2NdcTransform = null;
        }

        /// <summary>
        /// Deep-copies the rotation and any cached world-to-NDC transform, so changing the copy
        /// never alters the source camera's quaternion or cache.
        /// </summary>
        public CwCamera(CwCamera camera)
        {
            _CameraOrigin      = camera._CameraOrigin;
            _CameraRotation    = new LSG.LinearAlgebra.Quaternion(camera._CameraRotation);
            _FieldOfView       = camera.FieldOfView;
            _ImageHeight       = camera.ImageHeight;
            _IsOrthographic    = camera.IsOrthographic;
            _HasNearClip       = camera.HasNearClip;
            _HasFarClip        = camera.HasFarClip;
            _NearClip          = camera.NearClip;
            _FarClip           = camera.FarClip;
            if (camera.HasWorld2NdcTransform)
                _World2NdcTransform = new LSG.CycloneModel.Core.CmTransform(camera._World2NdcTransform);
        }

        /// <summary>
        /// Reads every value through the COM interface; the cached transform is carried over only
        /// when the source is also a CwCamera, and is rebuilt from the fields otherwise.
        /// </summary>
        public CwCamera(LSG.CloudWorx.Interface.ICwCamera camera)
        {
            _CameraOrigin   = CwConvert.ToPoint3D(camera.CameraOrigin);
            _CameraRotation = CwConvert.ToQuaternion(camera.CameraRotation);
            _FieldOfView    = camera.FieldOfView;
            _ImageHeight    = camera.ImageHeight;
            _IsOrthographic = camera.IsOrthographic;
            _HasNearClip    = camera.HasNearClip;
            _HasFarClip     = camera.HasFarClip;
            _NearClip       = camera.NearClip;
            _FarClip        = camera.FarClip;
            _World2NdcTransform = null;
            CwCamera cam    = camera as CwCamera;
            if (cam != null && cam.HasWorld2NdcTransform)
                _World2NdcTransform = new LSG.CycloneModel.Core.CmTransform(cam._World2NdcTransform);
        }

        /// <summary>
        /// Derives the rotation from the Cyclone camera's position, target and up vector, then
        /// copies the projection. An orthographic source gets a field of view of 0, the same value
        /// SetCameraProjection reads as orthographic.
        /// </summary>
        public CwCamera(LGCC.CmCamera camera)
            : this()
        {
            LA.Point3D target   = camera.Target;
            LA.Point3D position = camera.Position;
            LA.Vector3D upDir   = camera.Up;
            SetCameraOrientation(position, target, upDir);

            if (camera.IsOrtho)
            {
                _IsOrthographic = true;
                _FieldOfView = 0;
            }
            else
            {
                _IsOrthographic = false;
                _FieldOfView = camera.FocalAngle;
            }
 
	        _ImageHeight = camera.FocalDiameter;

	        _NearClip = camera.GetFrontClip();
            _FarClip = camera.GetBackClip();

	        _HasNearClip = camera.FrontClipState;
	        _HasFarClip = camera.BackClipState;

	        _World2NdcTransform = null;
        }

        /// <summary>
        /// Goes through SetCameraProjection, so orthographic mode and the clip flags come from the
        /// values: a fov below 0.0001 gives orthographic, and a clip distance of exactly 0 disables
        /// that clip.
        /// </summary>
        public CwCamera(LA.Point3D origin, LA.Quaternion rotation,
                        double fov, double imageHeight,
                        double nearClip, double farClip)
        {
            _CameraOrigin = origin;
            _CameraRotation = rotation;

            SetCameraProjection(fov, imageHeight, nearClip, farClip);
            _World2NdcTransform = null;
        }

        #endregion

        public LA.Point3D GetOrigin()
        {
            return _CameraOrigin;
        }

        /// <summary>
        /// The camera looks down its local -Z axis with local +Y as up, so both vectors are the
        /// rotation applied to those axes.
        /// </summary>
        public LA.Vector3D GetUpVector()
        {
            return _CameraRotation * LA.Vector3D.YAxis;
        }

        public LA.Vector3D GetViewDir()
        {
            return _CameraRotation * new LA.Vector3D(0,0,-1);
        }

        /// <summary>
        /// The target lies one focal length along the view direction. For example, an origin at
        /// (0,0,0), a view direction of (0,0,-1) and a focal length of 10 give a target of
        /// (0,0,-10).
        /// </summary>
        public LA.Point3D GetTarget()
        {
            return GetOrigin() + GetFocalLength() * GetViewDir();
        }


        /// <summary>
        /// Returns the distance at which the image height fills the view angle: half the height
        /// divided by the tangent of half the angle. Orthographic cameras always use a half-angle
        /// of PI/8. Example: an image height of 2 with a field of view of PI/2 gives 1 / tan(PI/4)
        /// = 1; an orthographic image height of 1 gives 0.5 / tan(PI/8), about 1.207.
        /// </summary>
        public double GetFocalLength()
        {
            double fAngle = _IsOrthographic ? Math.PI / 8 : _FieldOfView/2;
            return ImageHeight * 0.5 / Math.Tan(fAngle);
        }

        /// <summary>
        /// A perspective camera with no near clip gets a near distance of one thousandth of the
        /// focal length, for example 0.01 for a focal length of 10. An orthographic camera always
        /// returns the stored value, even when the clip is disabled.
        /// </summary>
        public double GetNearClip()
        {
	        if (!_IsOrthographic && _HasNearClip == false)
	        {
		        return GetFocalLength()*0.001;
	        }

	        return _NearClip;
        }

        /// <summary>
        /// Same rule as GetNearClip, with a far distance of 1000 focal lengths for a perspective
        /// camera without a far clip; a focal length of 10 gives 10000.
        /// </summary>
        public double GetFarClip()
        {
	        if (!_IsOrthographic && _HasFarClip == false)
	        {
                double maxRange = 1000.0; 
		        return GetFocalLength()*maxRange;
	        }
	        
	        return _FarClip;
        }


        #region ICwDbSerializable

        public override string DbName
        {
            get
            {
                return TheName;
            }
        }

        /// <summary>
        /// Reads the fields in exactly the order WriteToStream writes them. The reader is created
        /// with leaveOpen set to true, so disposing it leaves the caller's stream open. The cached
        /// transform is dropped because it is never serialized.
        /// </summary>
        public override void ReadFromStream(System.IO.Stream stream)
        {
            using (BinaryReader reader = new BinaryReader(stream, new System.Text.UTF8Encoding(), true))
            {
                _CameraOrigin = CwDbUtility.ReadPoint3D(reader);
                _CameraRotation = CwDbUtility.ReadQuaternion(reader);
                _FieldOfView = reader.ReadDouble();
                _ImageHeight = reader.ReadDouble();
                _IsOrthographic = reader.ReadBoolean();
                _HasNearClip = reader.ReadBoolean();
                _HasFarClip = reader.ReadBoolean();
                _NearClip = reader.ReadDouble();
                _FarClip = reader.ReadDouble();
                _World2NdcTransform = null;
            }
        }

        /// <summary>
        /// Always writes both clip distances, even when their flags are off, so every record has
        /// the same layout.
        /// </summary>
        public override void WriteToStream(System.IO.Stream stream)
        {
            using (BinaryWriter writer = new BinaryWriter(stream, new System.Text.UTF8Encoding(false, true), true))
            {
                CwDbUtility.WritePoint3D(writer, _CameraOrigin);
                CwDbUtility.WriteQuaternion(writer, _CameraRotation);
                writer.Write(_FieldOfView);
                writer.Write(_ImageHeight);
                writer.Write(_IsOrthographic);
                writer.Write(_HasNearClip);
                writer.Write(_HasFarClip);
                writer.Write(_NearClip);
                writer.Write(_FarClip);
            }
        }
        #endregion

        #region "ICwCamera Members"

        /// <summary>
        /// Each setter below clears the cached world-to-NDC transform, so World2NdcTransform is
        /// recomputed from the new field values.
        /// </summary>
        public LSG.CloudWorx.Interface.CwDouble3D CameraOrigin
        {
            get
            {
                return CwConvert.TOCW(_CameraOrigin);
            }
            set
            {
                _CameraOrigin = new LA.Point3D(value.X, value.Y, value.Z);
                _World2NdcTransform = null;
            }
        }
        public LSG.CloudWorx.Interface.CwQuat4D CameraRotation
        {
            get
            {
                return CwConvert.TOCW(_CameraRotation);
            }
            set
            {
                // The interface quaternion's U, V, W and S parts map in that order to the
                // LA.Quaternion constructor arguments.
                _CameraRotation = new LA.Quaternion(value.U, value.V, value.W, value.S);
                _World2NdcTransform = null;
            }
        }
        public double FieldOfView
        {
            get
            {
                return _FieldOfView;
            }
            set
            {
                _FieldOfView = value;
                _World2NdcTransform = null;
            }
        }

        public double ImageHeight
        {
            get
            {
                return _ImageHeight;
            }
            set
            {
                _ImageHeight = value;
                _World2NdcTransform = null;
            }
        }

        public bool IsOrthographic
        {
            get
            {
                return _IsOrthographic;
            }
            set
            {
                _IsOrthographic = value;
                _World2NdcTransform = null;
            }
        }

        public bool HasNearClip
        {
            get
            {
                return _HasNearClip;
            }
            set
            {
                _HasNearClip = value;
                _World2NdcTransform = null;
            }
        }

        public bool HasFarClip
        {
            get
            {
                return _HasFarClip;
            }
            set
            {
                _HasFarClip = value;
                _World2NdcTransform = null;
            }
        }

        public double NearClip
        {
            get
            {
                return _NearClip;
            }
            set
            {
                _NearClip = value;
                _World2NdcTransform = null;
            }
        }

        public double FarClip
        {
            get
            {
                return _FarClip;
            }
            set
            {
                _FarClip = value;
                _World2NdcTransform = null;
            }
        }

        public LSG.CloudWorx.Interface.CwDouble3D UpVector
        {
            get
            {
                return CwConvert.TOCW(GetUpVector());
            }
        }
        public LSG.CloudWorx.Interface.CwDouble3D ViewDir
        {
            get
            {
                return CwConvert.TOCW(GetViewDir());
            }
        }
        public double FocalLength
        {
            get
            {
                return GetFocalLength();
            }
        }

        public LSG.CloudWorx.Interface.CwDouble3D Target
        {
            get
            {
                return CwConvert.TOCW(GetTarget());
            }
        }

        /// <summary>
        /// A field of view of 0 makes SetCameraProjection switch to orthographic mode.
        /// </summary>
        public void SetOrthoCamera(LSG.CloudWorx.Interface.CwDouble3D origin, LSG.CloudWorx.Interface.CwDouble3D target, LSG.CloudWorx.Interface.CwDouble3D upDir, double imageHeight, double nearClip, double farClip)
        {
            SetCameraOrientation(origin, target, upDir);
            SetCameraProjection(0, imageHeight, nearClip, farClip);
        }

        /// <summary>
        /// Derives the image height that fills the field of view at the target distance: 2 * dist *
        /// tan(fov/2). Example: with the target 10 away and a fov of PI/2 the height is 20.
        /// GetFocalLength then gives 20 * 0.5 / tan(PI/4) = 10, so GetTarget lands back at the
        /// given target.
        /// </summary>
        public void SetPerspectiveCamera(LSG.CloudWorx.Interface.CwDouble3D origin, LSG.CloudWorx.Interface.CwDouble3D target, LSG.CloudWorx.Interface.CwDouble3D upDir, double fov, double nearClip, double farClip)
        {
            LA.Point3D pt1 = CwConvert.ToPoint3D(origin);
            LA.Point3D pt2 = CwConvert.ToPoint3D(target);

            SetCameraOrientation(origin, target, upDir);
            LA.Vector3D vec = pt1 - pt2;
            double dist = vec.Length;
            double height = 2 * dist * Math.Tan(fov / 2);
            SetCameraProjection(fov, height, nearClip, farClip);
        }

        public void SetCameraOrientation(LSG.CloudWorx.Interface.CwDouble3D origin, LSG.CloudWorx.Interface.CwDouble3D target, LSG.CloudWorx.Interface.CwDouble3D upDir)
        {
            LA.Point3D pt1 = CwConvert.ToPoint3D(origin);
            LA.Point3D pt2 = CwConvert.ToPoint3D(target);
            LA.Vector3D vecUp = CwConvert.ToVector3D(upDir);

            SetCameraOrientation(pt1, pt2, vecUp);
        }

        /// <summary>
        /// Replaces the whole projection state at once. A fov below 0.0001 means orthographic, and
        /// a clip distance of exactly 0 turns that clip off.
        /// </summary>
        public void SetCameraProjection(double fov, double imageHeight, double nearClip, double farClip)
        {
            _FieldOfView = fov;
            _ImageHeight = imageHeight;
            _IsOrthographic = _FieldOfView < 0.0001;
            _NearClip = nearClip;
            _FarClip = farClip;
            _HasNearClip = (_NearClip == 0) ? false : true;
            _HasFarClip = (_FarClip == 0) ? false : true;
            _World2NdcTransform = null;
        }

        public bool HasWorld2NdcTransform
        {
            get
            {
                return _World2NdcTransform != null;
            }
        }

        /// <summary>
        /// Returns the cached transform when present. Otherwise it applies world-to-camera first
        /// and then camera-to-NDC, which is built from the current fields and the default clip
        /// rules.
        /// </summary>
        public LSG.CycloneModel.Core.CmTransform World2NdcTransform
        {
            get
            {
                if (HasWorld2NdcTransform)
                    return _World2NdcTransform;
                return Camera2NdcTransform * World2CameraTransform;
            }
        }

        /// <summary>
        /// Both arrays are read with the same rowMajor flag.
        /// </summary>
        public void SetViewMatrix(double[] modelView, double[] projection, bool rowMajor)
        {
            CM.CmTransform world2Camera = new CM.CmTransform(modelView, rowMajor);
            CM.CmTransform camera2Ndc = new CM.CmTransform(projection, rowMajor);
            InitFromMatrixes(world2Camera, camera2Ndc);
        }

        /// <summary>
        /// Recovers the camera fields by inverting the given matrices: the inverse view matrix
        /// gives the origin and rotation, and the inverse projection turns NDC points back into
        /// camera space. The cache is assigned again at the end because each property setter used
        /// here clears it. Without that last line the given matrices would be thrown away and the
        /// transform rebuilt from the derived fields.
        /// </summary>
        protected virtual void InitFromMatrixes(CM.CmTransform world2Camera, CM.CmTransform camera2Ndc)
        {
            _World2NdcTransform = camera2Ndc * world2Camera;
            // set camera location
            CM.CmTransform cam2World = world2Camera.Inverse();
            CameraOrigin = CwConvert.TOCW(cam2World.Translation);
            CameraRotation = CwConvert.TOCW(cam2World.Rotation);
            // set image pane size

            CM.CmTransform ndc2Cam = camera2Ndc.Inverse();
            // NDC y of +1 and -1 map to the top and bottom of the image, so their camera-space
            // distance apart is the image height.
            LA.Point3D ptCornerA = ndc2Cam * new LA.Point3D(0, 1, 0);
            LA.Point3D ptCornerB = ndc2Cam * new LA.Point3D(0, -1, 0);

            ImageHeight = Math.Abs(ptCornerA.Y - ptCornerB.Y);

            // NDC z of -1 and +1 map to the near and far planes. Their camera-space Z is negative
            // because the camera looks down -Z, so it is negated to give positive distances.
            LA.Point3D ptClipA = ndc2Cam * new LA.Point3D(0, 0, -1);
            LA.Point3D ptClipB = ndc2Cam * new LA.Point3D(0, 0, 1);

            // These setters only store the distances; the HasNearClip and HasFarClip flags keep
            // their earlier values.
            NearClip = -ptClipA.Z;
            FarClip = -ptClipB.Z;

            if (camera2Ndc.Perspective)
            {
                // The field of view is the angle at the camera origin between the top and bottom
                // image points. The dot product is clamped to [-1, 1] so that rounding cannot push
                // it outside the range Math.Acos accepts.
                LA.Vector3D dir1 = ptCornerA - LA.Point3D.Origin;
                dir1 = dir1.UnitVector();

                FieldOfView = Math.Acos(Math.Max(-1.0, Math.Min(1.0, dir1.Dot((ptCornerB - LA.Point3D.Origin).UnitVector()))));
                IsOrthographic = false;
            }
            else
            {
                // For orthographic projections a field of view of PI/4 is stored, which matches
                // the PI/8 half-angle GetFocalLength uses.
                FieldOfView = Math.PI/4;
                IsOrthographic = true;
            }
            _World2NdcTransform = camera2Ndc * world2Camera;
        }

        /// <summary>
        /// The two matrix setters can be called in either order. InitFromMatrixes runs once both
        /// parts are stored, and again on every later call to either setter.
        /// </summary>
        public void SetOrientationMatrix(double[] world2CameraMatrix, bool rowMajor)
        {
            _World2CameraMatrix = new CM.CmTransform(world2CameraMatrix, rowMajor);
            if (_ProjectionMatrix != null)
                InitFromMatrixes(_World2CameraMatrix, _ProjectionMatrix);
        }

        public void SetProjectionMatrix(double[] projectionMatrix, bool rowMajor)
        {
            _ProjectionMatrix = new CM.CmTransform(projectionMatrix, rowMajor);
            if (_World2CameraMatrix != null)
                InitFromMatrixes(_World2CameraMatrix, _ProjectionMatrix);
        }

        public CM.CmTransform World2CameraTransform
        {
            get
            {
                return new CM.CmTransform(_CameraOrigin, _CameraRotation); // this is the inverse of the camera transform, 
                                                                           //   we need to use here since the CmTransform
                                                                           //   constructor is implying this.
            }
        }

        /// <summary>
        /// The near and far values come from GetNearClip and GetFarClip, so disabled clips fall
        /// back to distances derived from the focal length rather than to the stored values.
        /// </summary>
        public virtual CM.CmTransform Camera2NdcTransform
        {
            get
            {
                if (_IsOrthographic)
                    return new CM.CmTransform(GetNearClip(), GetFarClip());
                else
                    return new CM.CmTransform(_FieldOfView, GetNearClip(), GetFarClip());
            }
        }

        #endregion

        #region Cyclone native support
        /// <summary>
        /// Builds an orthonormal basis with Z pointing from the target back to the origin, so the
        /// camera looks along -Z toward the target. When the up vector is parallel to Z, the cross
        /// product cannot give an X axis, so any vector perpendicular to Z is used instead. Up is
        /// then recomputed as Z cross X, so it is exactly perpendicular even if the given up vector
        /// was tilted.
        /// </summary>
        private void SetCameraOrientation(LA.Point3D origin, LA.Point3D target, LA.Vector3D upDir)
        {
            LA.Vector3D vecZ = (origin - target);
            LA.Vector3D vecZUnit = vecZ.UnitVector();
            LA.Vector3D vecUpUnit = upDir.UnitVector();

            LA.Vector3D vecX;
            LA.Vector3D vecXUnit;

            if (vecUpUnit.IsParallel(vecZUnit) == false)
            {
                vecX = vecUpUnit.Cross(vecZUnit);
                vecXUnit = vecX.UnitVector();
            }
            else
            {
                vecXUnit = vecZUnit.PerpendicularVector();
            }

            LA.Vector3D vecY = vecZUnit.Cross(vecXUnit);
            vecUpUnit = vecY.UnitVector();

            LA.Matrix3x3 rotationMatrix = new LA.Matrix3x3(vecXUnit, vecUpUnit, vecZUnit);

            // The transposed basis matrix becomes the rotation quaternion.
            _CameraRotation = new LA.Quaternion(rotationMatrix.Transpose());
            _CameraOrigin = origin;
            _World2NdcTransform = null;
        }

        /// <summary>
        /// Returns a camera-space box mapped to world space. It is one image height square in X and
        /// Y and spans from the far distance to the near distance. A missing far clip means 1000; a
        /// missing near clip means -1000 when orthographic, so the box also extends behind the
        /// camera, or 0.01 when perspective. Only the corner is transformed to world space; size
        /// stays in camera axes.
        /// </summary>
        protected virtual void GetViewingArea(
            out LA.Point3D origin, out LA.Vector3D size)
        {
            double zFar = HasFarClip ? FarClip : 1000;
            double zNear = HasNearClip ? NearClip : (IsOrthographic ? -1000 : 0.01);
            double minView = ImageHeight;
            double minView2 = minView / 2;

            origin = new LA.Point3D(-minView2, -minView2, -zFar);
            CM.CmTransform xfrCameraToWorld = World2CameraTransform.Inverse();
            origin = xfrCameraToWorld * origin;
            size = new LA.Vector3D(minView, minView, (zFar - zNear));
        }

        /// <summary>
        /// The image is always square, with a side equal to ImageHeight.
        /// </summary>
        public virtual LA.Vector2D GetImageSize()
        {
            double dim = ImageHeight;
            return new LA.Vector2D(dim, dim);
        }
        /// <summary>
        /// Gives a rectangle centred on zero, for example (-1,-1) to (1,1) for an image height of
        /// 2. It always returns false.
        /// </summary>
        public virtual bool GetImageCorners(out LA.Point2D ll, out LA.Point2D ur)
        {
            LA.Vector2D size = GetImageSize();
            ll = new LA.Point2D(-size.X / 2, -size.Y / 2);
            ur = new LA.Point2D(size.X / 2, size.Y / 2);
            return false;
        }

        /// <summary>
        /// Copies the orientation as origin, target and up, using the derived focal-length target.
        /// The raw clip distances and flags go in as stored. The screen parameters are always set
        /// to 0, 0, 500, 500.
        /// </summary>
        public virtual LSG.CycloneModel.Core.CmCamera BuildCamera()
        {
            LSG.CycloneModel.Core.CmCamera camera = 
                new LSG.CycloneModel.Core.CmCamera();

            camera.IsOrtho = IsOrthographic;
            camera.FocalAngle = IsOrthographic ? 0 : FieldOfView;
            camera.SetViewParam(
                GetOrigin(),
                GetTarget(),
                GetUpVector());
            camera.SetClipPlaneState(HasNearClip, HasFarClip);
            camera.SetClippingDistances(NearClip, FarClip);
            LA.Point2D imgLL, imgUR;
            GetImageCorners(out imgLL, out imgUR);

            camera.SetImageCorners(imgLL, imgUR);

            camera.ScalePolicy = CM.CmCamera.Policy.ScaleFixedFocal;

            camera.SetScreenParam(0, 0, 500, 500);

            return camera;
        }
        #endregion
    }
}
