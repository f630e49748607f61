/*
 * Builds a view frustum from a camera: a view point, a view direction, an image plane with a
 * rectangular parameter port, front and back clip planes, and four side planes through the port's
 * edges. The constructor reads the camera once through Set, which normalizes the clip distances,
 * recenters the port on the image plane, and then derives the side planes from the port's 3D
 * corners. Transform and Scale move the already-built geometry in place, and GetPlane, GetPlanes
 * and RelationWith read it back for clipping. The explicit conversion flattens the frustum into an
 * EvraVan.S_CyFrustum3d with a bit-flag word for the mode and bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace SelviZa.CloudWorx.Cyclone
{
    public class CmFrustum3d
    {
        /// <summary>
        /// Single-bit values, so adding each at most once in the conversion operator gives the same
        /// word as a bitwise OR.
        /// </summary>
        private const int FLAG_ORTHO = 1;
        private const int FLAG_FRONT_CLIP = 2;
        private const int FLAG_REAR_CLIP = 4;
        private const int FLAG_UL_BOUNDED = 8;
        private const int FLAG_UU_BOUNDED = 16;
        private const int FLAG_VL_BOUNDED = 32;
        private const int FLAG_VU_BOUNDED = 64;

        private SelviZa.LinearAlgebra.Point3D _ViewPoint;
        private SelviZa.LinearAlgebra.Vector3D _ViewDir;
        private SelviZa.CycloneModel.Core.CmPlaneWBasis _ImagePlane;
        private SelviZa.CycloneModel.Core.CmParamRectangle _ImagePort;
        private bool _HasFrontClip;
        private bool _HasBackClip;
        private SelviZa.CycloneModel.Core.CmPlane _FrontClipPlane;
        private SelviZa.CycloneModel.Core.CmPlane _BackClipPlane;
        private bool _IsOrthographic;
        private double _OrthographicScale;

        public SelviZa.LinearAlgebra.Point3D ViewPoint { get { return _ViewPoint; } }
        public SelviZa.LinearAlgebra.Vector3D ViewDir { get { return _ViewDir; } }
        public SelviZa.CycloneModel.Core.CmPlaneWBasis ImagePlane { get { return _ImagePlane; } }
        public SelviZa.CycloneModel.Core.CmParamRectangle ImagePort { get { return _ImagePort; } }
        public bool HasFrontClip { get { return _HasFrontClip; } }
        public bool HasBackClip { get { return _HasBackClip; } }
        public SelviZa.CycloneModel.Core.CmPlane FrontClipPlane { get { return _FrontClipPlane; } }
        public SelviZa.CycloneModel.Core.CmPlane BackClipPlane { get { return _BackClipPlane; } }
        public bool IsOrthographic { get { return _IsOrthographic; } }
        public double OrthographicScale { get { return _OrthographicScale; } }

        /// <summary>
        /// One plane per image-port edge, in corner order: index 0 is the lower-V edge, 1 the
        /// upper-U edge, 2 the upper-V edge and 3 the lower-U edge.
        /// </summary>
        private SelviZa.CycloneModel.Core.CmPlane[] _SideClipPlanes = new SelviZa.CycloneModel.Core.CmPlane[4];

        public CmFrustum3d(SelviZa.CycloneModel.Core.CmCamera rCamera)
        {
            Set(rCamera);
        }

        /// <summary>
        /// Order matters: the image plane and port must be final before GetImagePortCorners3D runs,
        /// because the side planes are built from those corners. All camera reads go through a
        /// CmCamera constructed from rCamera.
        /// </summary>
        private void Set(SelviZa.CycloneModel.Core.CmCamera rCamera)
        {
            SelviZa.CycloneModel.Core.CmCamera camera = new SelviZa.CycloneModel.Core.CmCamera(rCamera);
            SelviZa.CycloneModel.Core.CmTransform transform = camera.GetTransformC_W();

            _ViewPoint = (SelviZa.LinearAlgebra.Point3D)transform.Translation;
            // View direction is camera-space -Z mapped through the transform from GetTransformC_W;
            // the view point is that transform's translation.
            _ViewDir = transform * new SelviZa.LinearAlgebra.Vector3D(0.0, 0.0, -1.0);

            double frontClip = camera.GetFrontClip();
            double backClip = camera.GetBackClip();

            // An inverted or near-empty range (difference under 1e-6) is replaced by an open
            // range: from -1e20 to 1e20 for orthographic views and from 0 to 1e20 for perspective
            // ones.
            if (frontClip > backClip || Math.Abs(frontClip - backClip) < 1e-06)
            {
                if (camera.IsOrtho) { frontClip = -1e+20; backClip = 1e+20; }
                else { frontClip = 0.0; backClip = 1e+20; }
            }

            // A disabled clip gets the same open default, so its plane still exists but sits
            // effectively at infinity.
            if (!camera.FrontClipState) frontClip = camera.IsOrtho ? -1e+20 : 0.0;
            if (!camera.BackClipState) backClip = 1e+20;

            _HasFrontClip = camera.FrontClipState;
            // Both clip normals point into the frustum: the front plane faces along ViewDir and
            // the back plane faces back toward the viewer. For example, with view point at the
            // origin, ViewDir (0,0,-1), front 2 and back 10, the planes sit at z=-2 with normal
            // (0,0,-1) and at z=-10 with normal (0,0,1).
            _FrontClipPlane = new SelviZa.CycloneModel.Core.CmPlane(_ViewPoint + frontClip * _ViewDir, _ViewDir);
            _HasBackClip = camera.BackClipState;
            _BackClipPlane = new SelviZa.CycloneModel.Core.CmPlane(_ViewPoint + backClip * _ViewDir, -_ViewDir);
            _IsOrthographic = camera.IsOrtho;

            SelviZa.LinearAlgebra.Point3D imagePlaneOrigin = _ViewPoint + camera.FocalLength * _ViewDir;
            // Image plane lies FocalLength along the view direction, faces the viewer, and takes
            // the camera's X axis as its first in-plane direction.
            _ImagePlane = new SelviZa.CycloneModel.Core.CmPlaneWBasis(
                imagePlaneOrigin, -_ViewDir, transform * new SelviZa.LinearAlgebra.Vector3D(1.0, 0.0, 0.0));

            SelviZa.LinearAlgebra.Point2D imagePortMin, imagePortMax;
            camera.GetImageCorners(out imagePortMin, out imagePortMax);

            // Orthographic: the view point is shifted sideways so that it sits FocalLength behind
            // the port center. The port is then recentered on the origin and multiplied by the
            // ortho scale. For example, corners (0,0)-(4,2) give size (4,2) and center (2,1); the
            // port becomes (-2,-1)-(2,1), and with scale 0.5 it becomes (-1,-0.5)-(1,0.5).
            if (camera.IsOrtho)
            {
                SelviZa.LinearAlgebra.Vector2D size = imagePortMax - imagePortMin;
                SelviZa.LinearAlgebra.Point2D center2D = imagePortMin + 0.5 * size;
                SelviZa.LinearAlgebra.Point3D center3D = _ImagePlane.Point3d(center2D);
                _ViewPoint = center3D - camera.FocalLength * _ViewDir;
                _ImagePlane = new SelviZa.CycloneModel.Core.CmPlaneWBasis(
                    center3D, -_ViewDir, transform * new SelviZa.LinearAlgebra.Vector3D(1.0, 0.0, 0.0));

                imagePortMin = default(SelviZa.LinearAlgebra.Point2D) - 0.5 * size;
                imagePortMax = imagePortMin + size;
                _OrthographicScale = camera.GetOrthoScale();
                imagePortMin = _OrthographicScale * imagePortMin;
                imagePortMax = _OrthographicScale * imagePortMax;
            }
            else
            {
                // Perspective: the view point stays fixed, and ViewDir is re-aimed through the
                // port center so the port becomes symmetric, for example width 4 and height 2 give
                // (-2,-1)-(2,1). The front and back flags are cleared after the clip planes were
                // built, so later GetPlane and GetPlanes calls report only the side planes for
                // perspective frusta.
                SelviZa.LinearAlgebra.Vector2D size = imagePortMax - imagePortMin;
                SelviZa.LinearAlgebra.Point2D center2D = imagePortMin + 0.5 * size;
                SelviZa.LinearAlgebra.Point3D center3D = _ImagePlane.Point3d(center2D);
                _ViewDir = (center3D - _ViewPoint).UnitVector();
                _ImagePlane = new SelviZa.CycloneModel.Core.CmPlaneWBasis(
                    center3D, -_ViewDir, transform * new SelviZa.LinearAlgebra.Vector3D(1.0, 0.0, 0.0));

                double w = size.X, h = size.Y;
                imagePortMin = new SelviZa.LinearAlgebra.Point2D(-w / 2.0, -h / 2.0);
                imagePortMax = new SelviZa.LinearAlgebra.Point2D(w / 2.0, h / 2.0);
                _HasFrontClip = false;
                _HasBackClip = false;
                _OrthographicScale = 1.0;
            }

            _ImagePort = new SelviZa.CycloneModel.Core.CmParamRectangle(
                new SelviZa.CycloneModel.Core.CmParamInterval(imagePortMin.X, imagePortMax.X),
                new SelviZa.CycloneModel.Core.CmParamInterval(imagePortMin.Y, imagePortMax.Y));

            // Side planes: in orthographic mode each plane contains an edge and is parallel to
            // ViewDir. In perspective mode each plane passes through the view point and the edge.
            // The normal is the edge crossed with that direction, and the corner winding fixes
            // which side the normal faces.
            SelviZa.LinearAlgebra.Point3D[] corners3D = GetImagePortCorners3D();
            for (int i = 0; i < 4; i++)
            {
                SelviZa.LinearAlgebra.Vector3D edge = corners3D[(i + 1) % 4] - corners3D[i];
                if (_IsOrthographic)
                {
                    SelviZa.LinearAlgebra.Vector3D normal = edge.Cross(_ViewDir).UnitVector();
                    _SideClipPlanes[i] = new SelviZa.CycloneModel.Core.CmPlane(corners3D[i], normal);
                }
                else
                {
                    SelviZa.LinearAlgebra.Vector3D normal = edge.Cross(corners3D[i] - _ViewPoint).UnitVector();
                    _SideClipPlanes[i] = new SelviZa.CycloneModel.Core.CmPlane(_ViewPoint, normal);
                }
            }
        }

        /// <summary>
        /// Copies the geometry field by field. The image-plane normal is negated so the exported
        /// direction matches ViewDir. mFlags sums the flag bits; for example, an orthographic
        /// frustum with a front clip and all four port bounds gives 1+2+8+16+32+64=123.
        /// </summary>
        public static explicit operator EvraVan.S_CyFrustum3d(CmFrustum3d a)
        {
            EvraVan.S_CyFrustum3d result;
            result = default(EvraVan.S_CyFrustum3d);
            result.mViewPtDx = a._ViewPoint.X;
            result.mViewPtDy = a._ViewPoint.Y;
            result.mViewPtDz = a._ViewPoint.Z;
            result.mViewDx = a._ViewDir.X;
            result.mViewDy = a._ViewDir.Y;
            result.mViewDz = a._ViewDir.Z;
            result.mPxOrigin = a._ImagePlane.PlaneOrigin.X;
            result.mPyOrigin = a._ImagePlane.PlaneOrigin.Y;
            result.mPzOrigin = a._ImagePlane.PlaneOrigin.Z;
            result.mDxNorm = -a._ImagePlane.Normal.X;
            result.mDyNorm = -a._ImagePlane.Normal.Y;
            result.mDzNorm = -a._ImagePlane.Normal.Z;
            SelviZa.LinearAlgebra.Vector3D basis = a._ImagePlane.FirstOrt;
            result.mBasisDx = basis.X;
            result.mBasisDy = basis.Y;
            result.mBasisDz = basis.Z;
            result.mUMin = a._ImagePort.UInterval.LowerBound;
            result.mUMax = a._ImagePort.UInterval.UpperBound;
            result.mVMin = a._ImagePort.VInterval.LowerBound;
            result.mVMax = a._ImagePort.VInterval.UpperBound;
            result.mFcPxOrigin = a._FrontClipPlane.PlaneOrigin.X;
            result.mFcPyOrigin = a._FrontClipPlane.PlaneOrigin.Y;
            result.mFcPzOrigin = a._FrontClipPlane.PlaneOrigin.Z;
            result.mFcDxNorm = a._FrontClipPlane.Normal.X;
            result.mFcDyNorm = a._FrontClipPlane.Normal.Y;
            result.mFcDzNorm = a._FrontClipPlane.Normal.Z;
            result.mRcPxOrigin = a._BackClipPlane.PlaneOrigin.X;
            result.mRcPyOrigin = a._BackClipPlane.PlaneOrigin.Y;
            result.mRcPzOrigin = a._BackClipPlane.PlaneOrigin.Z;
            result.mRcDxNorm = a._BackClipPlane.Normal.X;
            result.mRcDyNorm = a._BackClipPlane.Normal.Y;
            result.mRcDzNorm = a._BackClipPlane.Normal.Z;
            result.mOrthoScale = a._OrthographicScale;
            result.mFlags = 0;
            if (a._IsOrthographic) result.mFlags += FLAG_ORTHO;
            if (a._HasFrontClip) result.mFlags += FLAG_FRONT_CLIP;
            if (a._HasBackClip) result.mFlags += FLAG_REAR_CLIP;
            if (a._ImagePort.UInterval.IsLowerBounded) result.mFlags += FLAG_UL_BOUNDED;
            if (a._ImagePort.UInterval.IsUpperBounded) result.mFlags += FLAG_UU_BOUNDED;
            if (a._ImagePort.VInterval.IsLowerBounded) result.mFlags += FLAG_VL_BOUNDED;
            if (a._ImagePort.VInterval.IsUpperBounded) result.mFlags += FLAG_VU_BOUNDED;
            return result;
        }

        /// <summary>
        /// Applies a rigid transform in place to the view point, the view direction, and the origin
        /// and directions of every plane. It returns at once for null or identity. The image port
        /// is left as is, because its coordinates are relative to the image plane's basis.
        /// </summary>
        public void Transform(SelviZa.CloudWorx.Cyclone.Com.CmRigidTxf txf)
        {
            if (txf == null || txf.IsIdentity) return;
            _ViewPoint = txf * _ViewPoint;
            _ViewDir = txf * _ViewDir;
            SelviZa.LinearAlgebra.Point3D origin = txf * _ImagePlane.PlaneOrigin;
            SelviZa.LinearAlgebra.Vector3D normal = txf * _ImagePlane.Normal;
            SelviZa.LinearAlgebra.Vector3D ort = txf * _ImagePlane.FirstOrt;
            _ImagePlane.Set(origin, normal, ort);

            origin = txf * _FrontClipPlane.PlaneOrigin;
            normal = txf * _FrontClipPlane.Normal;
            _FrontClipPlane.Set(origin, normal);

            origin = txf * _BackClipPlane.PlaneOrigin;
            normal = txf * _BackClipPlane.Normal;
            _BackClipPlane.Set(origin, normal);

            for (int i = 0; i < 4; i++)
            {
                origin = txf * _SideClipPlanes[i].PlaneOrigin;
                normal = txf * _SideClipPlanes[i].Normal;
                _SideClipPlanes[i].Set(origin, normal);
            }
        }

        /// <summary>
        /// Scales positions about the world origin: the port extents, the view point, and each
        /// plane origin. Normals and the view direction keep their values, so for example scale 2
        /// moves a view point at (1,0,0) to (2,0,0) and leaves its direction unchanged. Zero and
        /// one are ignored.
        /// </summary>
        public void Scale(double scale)
        {
            if (scale == 0.0 || scale == 1.0) return;
            _ImagePort.Scale(scale);
            _ViewPoint = scale * _ViewPoint;
            _ImagePlane.PlaneOrigin = scale * _ImagePlane.PlaneOrigin;
            _FrontClipPlane.PlaneOrigin = scale * _FrontClipPlane.PlaneOrigin;
            _BackClipPlane.PlaneOrigin = scale * _BackClipPlane.PlaneOrigin;
            for (int i = 0; i < 4; i++)
                _SideClipPlanes[i].PlaneOrigin = scale * _SideClipPlanes[i].PlaneOrigin;
        }

        /// <summary>
        /// Returns the port as (U lower, V lower) and (U upper, V upper). The orthographic division
        /// undoes the ortho scale applied in Set, so corners are in unscaled image-plane units.
        /// </summary>
        private void GetImagePortMinMax(out SelviZa.LinearAlgebra.Point2D rMin, out SelviZa.LinearAlgebra.Point2D rMax)
        {
            double[] minArr = new double[2];
            double[] maxArr = new double[2];

            if (_IsOrthographic)
            {
                minArr[0] = _ImagePort.UInterval.LowerBound / _OrthographicScale;
                maxArr[0] = _ImagePort.VInterval.LowerBound / _OrthographicScale;
                minArr[1] = _ImagePort.UInterval.UpperBound / _OrthographicScale;
                maxArr[1] = _ImagePort.VInterval.UpperBound / _OrthographicScale;
            }
            else
            {
                minArr[0] = _ImagePort.UInterval.LowerBound;
                maxArr[0] = _ImagePort.VInterval.LowerBound;
                minArr[1] = _ImagePort.UInterval.UpperBound;
                maxArr[1] = _ImagePort.VInterval.UpperBound;
            }

            // A zero-width interval is widened by one on each side, for example [2,2] becomes
            // [1,3], so the side planes get a nonzero edge to cross.
            if (minArr[0] == minArr[1]) { minArr[0] -= 1.0; minArr[1] += 1.0; }
            if (maxArr[0] == maxArr[1]) { maxArr[0] -= 1.0; maxArr[1] += 1.0; }

            rMin = new SelviZa.LinearAlgebra.Point2D(minArr[0], maxArr[0]);
            rMax = new SelviZa.LinearAlgebra.Point2D(minArr[1], maxArr[1]);
        }

        /// <summary>
        /// Corners go counter-clockwise in (U,V): lower-left, lower-right, upper-right, upper-left.
        /// This order fixes which port edge each side-plane index refers to.
        /// </summary>
        private SelviZa.LinearAlgebra.Point2D[] GetImagePortCorners()
        {
            SelviZa.LinearAlgebra.Point2D[] corners = new SelviZa.LinearAlgebra.Point2D[4];
            SelviZa.LinearAlgebra.Point2D min, max;
            GetImagePortMinMax(out min, out max);
            corners[0] = new SelviZa.LinearAlgebra.Point2D(min[0], min[1]);
            corners[1] = new SelviZa.LinearAlgebra.Point2D(max[0], min[1]);
            corners[2] = new SelviZa.LinearAlgebra.Point2D(max[0], max[1]);
            corners[3] = new SelviZa.LinearAlgebra.Point2D(min[0], max[1]);
            return corners;
        }

        private SelviZa.LinearAlgebra.Point3D[] GetImagePortCorners3D()
        {
            SelviZa.LinearAlgebra.Point2D[] corners2D = GetImagePortCorners();
            SelviZa.LinearAlgebra.Point3D[] corners3D = new SelviZa.LinearAlgebra.Point3D[4];
            for (int i = 0; i < 4; i++) corners3D[i] = _ImagePlane.Point3d(corners2D[i]);
            return corners3D;
        }

        /// <summary>
        /// Index 0 is the front plane, 1 the back plane, and 2 to 5 are the side planes 0 to 3. The
        /// return value says whether that plane bounds the frustum: the clip flags for 0 and 1, and
        /// the port interval bound on the matching edge for 2 to 5. Any other index gives a default
        /// plane and false.
        /// </summary>
        public bool GetPlane(int i, out SelviZa.CycloneModel.Core.CmPlane rPlane)
        {
            switch (i)
            {
                case 0:
                    rPlane = _FrontClipPlane;
                    return _HasFrontClip;
                case 1:
                    rPlane = _BackClipPlane;
                    return _HasBackClip;
                case 2:
                    rPlane = new SelviZa.CycloneModel.Core.CmPlane(_SideClipPlanes[i - 2]);
                    return _ImagePort.VInterval.IsLowerBounded;
                case 3:
                    rPlane = new SelviZa.CycloneModel.Core.CmPlane(_SideClipPlanes[i - 2]);
                    return _ImagePort.UInterval.IsUpperBounded;
                case 4:
                    rPlane = new SelviZa.CycloneModel.Core.CmPlane(_SideClipPlanes[i - 2]);
                    return _ImagePort.VInterval.IsUpperBounded;
                case 5:
                    rPlane = new SelviZa.CycloneModel.Core.CmPlane(_SideClipPlanes[i - 2]);
                    return _ImagePort.UInterval.IsLowerBounded;
                default:
                    rPlane = new SelviZa.CycloneModel.Core.CmPlane();
                    return false;
            }
        }

        /// <summary>
        /// Yields four to six planes: the front and back planes only when their flags are set, then
        /// all four side planes regardless of whether the port intervals are bounded.
        /// </summary>
        public System.Collections.Generic.ICollection<SelviZa.CycloneModel.Core.CmPlane> GetPlanes()
        {
            List<SelviZa.CycloneModel.Core.CmPlane> planes = new List<SelviZa.CycloneModel.Core.CmPlane>(6);
            if (_HasFrontClip) planes.Add(new SelviZa.CycloneModel.Core.CmPlane(_FrontClipPlane));
            if (_HasBackClip) planes.Add(new SelviZa.CycloneModel.Core.CmPlane(_BackClipPlane));
            for (int i = 0; i < 4; i++) planes.Add(new SelviZa.CycloneModel.Core.CmPlane(_SideClipPlanes[i]));
            return planes;
        }

        /// <summary>
        /// Classifies a box by counting, for each plane from GetPlanes, how many of its corners
        /// that plane's CmClipPlane Contains. If any plane holds no corner, the result is -1. If
        /// every plane holds all 8 corners, the result is 1, and otherwise it is 0. For example, a
        /// box with three corners past one side plane gives a count of 5 there, which yields 0
        /// unless another plane has a count of 0.
        /// </summary>
        public int RelationWith(SelviZa.CycloneModel.Core.CmBbox3d box)
        {
            List<SelviZa.CycloneModel.Core.CmClipPlane> clipPlaneList = new List<SelviZa.CycloneModel.Core.CmClipPlane>(6);
            foreach (SelviZa.CycloneModel.Core.CmPlane p in GetPlanes())
                clipPlaneList.Add(new SelviZa.CycloneModel.Core.CmClipPlane(p));

            int numPlanes = clipPlaneList.Count;
            int[] counts = new int[numPlanes];
            for (int i = 0; i < numPlanes; i++) counts[i] = 0;

            foreach (SelviZa.LinearAlgebra.Point3D corner in box.Corners)
            {
                for (int i = 0; i < numPlanes; i++)
                    counts[i] += clipPlaneList[i].Contains(corner) ? 1 : 0;
            }

            // The outside test runs over all planes first, so a zero count anywhere returns -1
            // before any partial count can return 0.
            for (int i = 0; i < numPlanes; i++)
                if (counts[i] == 0) return -1;
            for (int i = 0; i < numPlanes; i++)
                if (counts[i] != 8) return 0;
            return 1;
        }

        public static bool TestIntersection = true;
    }
}
