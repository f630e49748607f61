/*
 * Builds clipping regions for the COM API from raw inputs. Boxes, half spaces and slices come from
 * world-space points and normals; fences come either from screen pixels through a view camera or
 * from world points with a camera built on the spot; plane sets use a four-coefficient layout.
 * Construction validates a license first, so a factory cannot exist without one. The pixel-based
 * fences share one recipe: find the view-space depth of the camera target, place the pixel corners
 * at that depth, and map them back with the inverse transform. Degenerate input mostly yields null
 * rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.InteropServices;
using SelviZa.CloudWorx.Interface;
using l3da = SelviZa.LinearAlgebra;
using SelviZa.CycloneModel.Core;
using System.ComponentModel;
using SelviZa.Licensing;

namespace SelviZa.CloudWorx.CoClass
{
	/// <summary>
	/// Factory for creating geometry extraction objects.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(ICwClippingFactory))]
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    [LicenseProvider(typeof(SelviZa.Licensing.AuthorizationComponent))]
    public class CwClippingFactory : CwFactory, ICwClippingFactory, IModuleLicensing
    {
        /// <summary>
        /// License name of this module.
        /// </summary>
        public string LicenseModuleName { get { return "CWSDK"; } }

        /// <summary>
        /// Class name.
        /// </summary>
        public const string ClassName = "Clipping";

        /// <summary>
        /// Returns the name of the factory.
        /// </summary>
        protected override string GetName()
        {
            return ClassName;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.ComponentModel.LicenseManager.Validate(System.Type,System.Object)")]
		public CwClippingFactory() : base()
		{
            // The license context must be set before Validate, which throws when no license can be
            // granted and so aborts construction. The using block disposes the granted license at
            // once.
            LicenseManager.CurrentContext = LicenseUtilities.License;
            using (LicenseManager.Validate(this.GetType(), this))
            {
            }
		}

        /// <summary>
        /// Creates a limit box clipping region.
        /// </summary>
        /// <param name="corners">An array of 4 3D points in the clockwise orders on the two opposite faces of the box. </param>
        public ICwLimitBox CreateLimitBox(CwDouble3D[] corners)
        {
            // Only the first four entries are read; an array shorter than four throws
            // IndexOutOfRangeException.
            l3da.Point3D p1 = CwConvert.ToPoint3D(corners[0]);
            l3da.Point3D p2 = CwConvert.ToPoint3D(corners[1]);
            l3da.Point3D p3 = CwConvert.ToPoint3D(corners[2]);
            l3da.Point3D p4 = CwConvert.ToPoint3D(corners[3]);
            return new CwLimitBox(p1, p2, p3, p4);
        }

        /// <summary>
        /// Creates a limit box clipping region.
        /// </summary>
        /// <param name="rotation">Rotation of the limit box.</param>
        /// <param name="center">Center of the clip box.</param>
        /// <param name="size">Size of the limit box.</param>
        public ICwLimitBox CreateLimitBox(CwQuat4D rotation, CwDouble3D center, CwDouble3D size)
        {
            l3da.Point3D p1 = CwConvert.ToPoint3D(center);
            l3da.Vector3D p2 = CwConvert.ToVector3D(size);
            l3da.Quaternion q = CwConvert.ToQuaternion(rotation);
            return new CwLimitBox(q, p1, p2);
        }

        /// <summary>
        /// Creates a half space.
        /// </summary>
        /// <param name="center">Center.</param>
        /// <param name="normal">Normal, not necessarily a unit vector.</param>
        public ICwHalfSpace CreateHalfSpace(CwDouble3D center, CwDouble3D normal)
        {
            // Normalizing lets callers pass a normal of any non-zero length; for example, (0,0,5)
            // becomes (0,0,1).
            l3da.Vector3D unitNormal = CwConvert.ToVector3D(normal).UnitVector();
            l3da.Point3D origin = CwConvert.ToPoint3D(center);
            return new CwHalfSpace(unitNormal, origin);
        }

        /// <summary>
        /// Creates a slice of space.
        /// </summary>
        /// <param name="center">Center of the slice.</param>
        /// <param name="normal">Normal, not necessarily a unit vector.</param>
        /// <param name="thickness">Thickness of the slice.</param>
        public ICwSlice CreateSlice(CwDouble3D center, CwDouble3D normal, double thickness)
        {
            l3da.Vector3D unitNormal = CwConvert.ToVector3D(normal).UnitVector();
            l3da.Point3D origin = CwConvert.ToPoint3D(center);
            // v is the signed distance of the center along the unit normal, so the slice spans v ±
            // thickness/2. Example: normal (0,0,2), center (0,0,5) and thickness 2 give unit
            // normal (0,0,1), v = 5 and bounds 4 and 6.
            double v = unitNormal.Dot((l3da.Vector3D)origin);
            return new CwSlice(unitNormal, v - thickness / 2, v + thickness / 2);
        }

        /// <summary>
        /// Creates a slice of space.
        /// </summary>
        /// <param name="origin1">First central point.</param>
        /// <param name="origin2">Second central point.</param>
        /// <param name="normal">Normal, not necessarily a unit vector.</param>
        public ICwSlice CreateSliceFromPoints(CwDouble3D origin1, CwDouble3D origin2, CwDouble3D normal)
        {
            l3da.Vector3D unitNormal = CwConvert.ToVector3D(normal).UnitVector();
            l3da.Point3D p1 = CwConvert.ToPoint3D(origin1);
            l3da.Point3D p2 = CwConvert.ToPoint3D(origin2);
            return new CwSlice(unitNormal, p1, p2);
        }

        /// <summary>
        /// Create a pick fence with squre shape.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="x">Center x position in pixels.</param>
        /// <param name="y">Center y position in pixels.</param>
        /// <param name="aperture">Range of pick aperture in pixels.</param>
        /// <returns>The new fence clipping object if succeeds, or null otherwise.</returns>
        public ICwFence CreatePickAperture(ICwViewCamera camera, int x, int y, int aperture)
        {
            // The camera target is mapped through World2ViewTransform to get a depth z. The pixel
            // corners are placed at that depth and mapped back with the inverse transform.
            CmTransform view2World = ((CwViewCamera)camera).World2ViewTransform;
            CmTransform world2View = view2World.Inverse();

            aperture = Math.Abs(aperture); // must > 0.

            l3da.Point3D center = view2World * ((CwViewCamera)camera).GetTarget();
            double z = center.Z;

            l3da.Point3D[] pts = new l3da.Point3D[4];
            // The corners form a square of side 2·aperture around (x, y); for example, x=100, y=50
            // and aperture=3 cover pixels 97..103 by 47..53.
            pts[0] = world2View * new l3da.Point3D(x - aperture, y - aperture, z);
            pts[1] = world2View * new l3da.Point3D(x + aperture, y - aperture, z);
            pts[2] = world2View * new l3da.Point3D(x + aperture, y + aperture, z);
            pts[3] = world2View * new l3da.Point3D(x - aperture, y + aperture, z);

            return new CwFence(camera, pts, CwFence.FenceType.Polygon);
        }

        /// <summary>
        /// Create a fence with rectangle shape.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="x1">First corner x position in pixels.</param>
        /// <param name="y1">First corner y position in pixels.</param>
        /// <param name="x2">Opposite corner x position in pixels.</param>
        /// <param name="y2">Opposite corner y position in pixels.</param>
        /// <returns>The clipping information.</returns>
        public ICwFence CreateRectangle(ICwViewCamera camera, int x1, int y1, int x2, int y2)
        {
            CmTransform view2World = ((CwViewCamera)camera).World2ViewTransform;

            CmTransform world2View = view2World.Inverse();

            l3da.Point3D center = view2World * ((CwViewCamera)camera).GetTarget();
            double z = center.Z;

            // Sorting the coordinates makes the corner order the same whichever corner was given
            // first. A width or height under one pixel returns null.
            int minX = Math.Min(x1, x2);
            int maxX = Math.Max(x1, x2);
            int minY = Math.Min(y1, y2);
            int maxY = Math.Max(y1, y2);
            if (maxX - minX < 1 || maxY - minY < 1) return null;
            l3da.Point3D[] pts = new l3da.Point3D[4];
            pts[0] = world2View * new l3da.Point3D(minX, minY, z);
            pts[1] = world2View * new l3da.Point3D(maxX, minY, z);
            pts[2] = world2View * new l3da.Point3D(maxX, maxY, z);
            pts[3] = world2View * new l3da.Point3D(minX, maxY, z);

            return new CwFence(camera, pts, CwFence.FenceType.Rectangle);
        }

        /// <summary>
        /// Create a polygon.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="vertexCount">Number of vertices of the polygon.</param>
        /// <param name="ptlist">An array containing the vertices, (x,y) in pixels.</param>
        /// <returns>The clipping information.</returns>
        public ICwFence CreatePolygon(ICwViewCamera camera, int vertexCount, int[] ptlist)
        {
            // Values are read in (x, y) pairs, and a trailing odd value is ignored. ptlist must
            // hold at least one pair, because the first pair is read unconditionally.
            int n = ptlist.Length / 2;
            List<int> pts = new List<int>(n * 2);
            pts.Add(ptlist[0]); pts.Add(ptlist[1]);

            // The loop drops any vertex equal to the one before it, and stops at the first vertex
            // that repeats the start, so a closed outline is not doubled. Example:
            // (0,0),(10,0),(10,0),(10,10),(0,0) keeps (0,0),(10,0),(10,10), giving nc = 3.
            int i = 1, idx = 2;
            while (i < n)
            {
                if (ptlist[idx] == pts[0] && ptlist[idx + 1] == pts[1])
                    break;
                if (ptlist[idx] == ptlist[idx - 2] && ptlist[idx + 1] == ptlist[idx - 1])
                    ;
                else
                {
                    pts.Add(ptlist[idx]); pts.Add(ptlist[idx + 1]);
                }
                ++i; idx += 2;
            }

            int nc = pts.Count / 2;
            // Fewer than three distinct vertices cannot bound an area, so null is returned before
            // the camera is used.
            if (nc < 3) return null;

            CmTransform view2World = ((CwViewCamera)camera).World2ViewTransform;

            CmTransform world2View = view2World.Inverse();

            l3da.Point3D center = view2World * ((CwViewCamera)camera).GetTarget();
            double z = center.Z;

            l3da.Point3D[] ps = new l3da.Point3D[nc];
            for (int pidx = 0; pidx < nc; pidx++) ps[pidx] = world2View * new l3da.Point3D(pts[2 * pidx], pts[2 * pidx + 1], z);

            return new CwFence(camera, ps, CwFence.FenceType.Polygon);
        }

        /// <summary>
        /// Create a pick fence with circle shape.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="x">Center x position in pixels.</param>
        /// <param name="y">Center y position in pixels.</param>
        /// <param name="radius">Radius of the circle in pixels.</param>
        /// <returns>The clipping information.</returns>
        public ICwFence CreateCircle(ICwViewCamera camera, int x, int y, int radius)
        {
            // Radii below one pixel return null before any transform work is done.
            if (radius < 1) return null;

            CmTransform view2World = ((CwViewCamera)camera).World2ViewTransform;

            CmTransform world2View = view2World.Inverse();

            l3da.Point3D center = view2World * ((CwViewCamera)camera).GetTarget();
            double z = center.Z;

            // Each segment subtends 2·acos((r-1)/r), the angle whose chord sags one pixel inside
            // the arc, so pi/acos counts the segments needed. Example: r=100 gives
            // acos(0.99)≈0.1415 and 22 points; r=10 gives 6, which is raised to 8; r=1000 gives
            // about 70, which is capped at 30.
            int nPoints = (int)(Math.PI / Math.Acos((radius - 1) / ((double)radius)));
            nPoints = Math.Max(8, Math.Min(30, nPoints));
            // keep it even
            nPoints = (nPoints >> 1) << 1;

            List<l3da.Point3D> pts = new List<l3da.Point3D>(nPoints);
            for (int i = 0; i < nPoints; i++)
            {
                // The angle rises from 0, so the first point is (x+radius, y) and the points go
                // once around the circle.
                double a = 2 * Math.PI * i / nPoints;
                pts.Add(world2View * new l3da.Point3D(x + radius * Math.Cos(a), y + radius * Math.Sin(a), z));
            }

            // The radius is measured again in world units, as the distance between the mapped
            // center and the mapped point (x+radius, y), so the fence carries a world-space radius
            // with its polygon.
            l3da.Point3D origin = world2View * new l3da.Point3D(x, y, z);
            l3da.Point3D outPoint = world2View * new l3da.Point3D(x + radius, y, z);
            l3da.Vector3D dif = origin - outPoint;
            double r = dif.Length;

            return new CwCircularFence(camera,
                                        pts,
                                        origin,
                                        r);
        }

        /// <summary>
        /// Creates a clipping information.
        /// </summary>
        /// <param name="surface">A surface.</param>
        /// <returns>Clipping information.</returns>
        public ICwClipping CreateFromSurface(ICwSurface surface)
        {
            // Throws ArgumentException when the surface cannot become a clipping. A surface that
            // is not a CwSurface fails the cast with InvalidCastException.
            if (!((CwSurface)surface).SupportClipping()) throw new ArgumentException();
            return ((CwSurface)surface).GetClipping();
            
        }

        /// <summary>
        /// Create clipping from a surface.
        /// </summary>
        /// <param name="surface">Geometry.</param>
        /// <param name="isAccurate">Flag if the returned clipping is equivalent to the surface.</param>
        public ICwClipping CreateFromSurface(ICwSurface surface, out bool isAccurate)
        {
            // Unlike the other overload, this one does not throw: the clipping is returned even
            // when SupportClipping is false, and isAccurate reports that.
            isAccurate = ((CwSurface)surface).SupportClipping();
            return ((CwSurface)surface).GetClipping();
        }

        /// <summary>
        /// Create a pick ray.
        /// </summary>
        /// <param name="pickOrigin">Origin of the pick ray.</param>
        /// <param name="pickDirection">Direction of the pick ray.</param>
        /// <param name="aperture">Pick range from center to corners.</param>
        /// <param name="perspective">Indicates if this ray will be used in perspective view.</param>
        /// <param name="nearClip">Near clip distance.</param>
        /// <param name="farClip">Far clip distance.</param>
        /// <returns>The new clipping built.</returns>
        public ICwPickRay CreatePickRay(CwDouble3D pickOrigin,
                                        CwDouble3D pickDirection,
                                        double aperture,
                                        bool perspective,
                                        double nearClip,
                                        double farClip)
        {
            // The direction is passed on as given, without the normalizing applied to normals
            // elsewhere in this factory.
            l3da.Point3D origin = CwConvert.ToPoint3D(pickOrigin);
            l3da.Vector3D direction = CwConvert.ToVector3D(pickDirection);
            return new CwPickRay(origin, direction, aperture, perspective, nearClip, farClip);
        }

        /// <summary>
        /// Creates a fence (screen rectangle polygon) clipping in any world view instead of ViewCamera.V2WTransform-write view.
        /// </summary>
        /// <param name="eye">Eye position.</param>
        /// <param name="viewDir">Forward view direction.</param>
        /// <param name="isPerspective">Flag if the projection is perspective, otherwise orthogonal.</param>
        /// <param name="pts">Corner points of the quadrangle or n-sided polygon on the projection plane, not more than 30 corners.</param>
        /// <returns>A fence clipping object, null if the parameters are inproper.</returns>
        public ICwFence CreateFence(CwDouble3D eye, CwDouble3D viewDir, bool isPerspective, CwDouble3D[] pts)
        {
            // The camera is built before the point count is checked; with fewer than three points
            // it is discarded and null is returned.
            CwCamera cam = new CwCamera();
            if (isPerspective)
            {
                CwDouble3D EyePos = eye;
                CwDouble3D Tgt = EyePos + viewDir;
                l3da.Vector3D vd = CwConvert.ToVector3D(viewDir);
                CwDouble3D Up = CwConvert.TOCW(vd.PerpendicularVectorAligned());
                // The target lies one viewDir ahead of the eye, and the up vector is chosen
                // perpendicular to viewDir.
                cam.SetPerspectiveCamera(eye, Tgt, Up, 1.0, 0.0, 1.0e10);
            }
            else
            {
                CwDouble3D CamPos = eye;
                CwDouble3D Tgt = CamPos - viewDir;
                l3da.Vector3D vd8 = CwConvert.ToVector3D(viewDir);
                CwDouble3D Up = CwConvert.TOCW(vd8.PerpendicularVectorAligned());

                //y vector --> already normalized becuase veiwdir and UP are normalized
                CwDouble3D vDir = -viewDir;
                CwDouble3D vY = Up;

                //compute x vector
                CwDouble3D vX = vY.Cross(vDir);
                // Norm is the unit cross product of up and the reversed view direction. vY is then
                // recomputed from vDir and Norm, so the two axes used for projection are
                // orthogonal to the view direction.
                CwDouble3D Norm = vX.UnitVector();

                //compute new orthonormal basis
                vY = vDir.Cross(Norm);

                //find min and max
                CmBbox2d Box = new CmBbox2d();
                foreach (CwDouble3D p in pts)
                {
                    // Each corner is projected onto the Norm and vY axes, and the 2D box of those
                    // projections gives the footprint of the fence.
                    Box.Add(new l3da.Point2D(p.Dot(Norm), p.Dot(vY)));
                }

                // The larger side of that box becomes the ortho extent; for example, a 10 by 4
                // footprint yields 10.
                double dExt = Math.Max(Box.Size.X, Box.Size.Y); //aspect is not used

                cam.SetOrthoCamera(Tgt, CamPos, Up, dExt, -1.0E10, 1.0E10);
            }

            int ptCount = pts.Length;

            if (ptCount < 3) return null;

            l3da.Point3D[] ps = new l3da.Point3D[ptCount];
            for (int j = 0; j < ptCount; j++) ps[j] = CwConvert.ToPoint3D(pts[j]);

            // check the type of the fence
            CwFence.FenceType type = CwFence.FenceType.Polygon;
            // rectangle
            if (ptCount == 4)
            {
                // check the 4 corners' projects to see if this is a rectangle
                l3da.Vector3D v21 = ps[1] - ps[0];
                l3da.Vector3D n21 = v21.UnitVector();
                v21 = ps[2] - ps[1];
                l3da.Vector3D n32 = v21.UnitVector();
                v21 = ps[3] - ps[2];
                l3da.Vector3D n43 = v21.UnitVector();
                v21 = ps[0] - ps[3];
                l3da.Vector3D n14 = v21.UnitVector();

                double c12 = n21.Dot(n32);
                double c23 = n32.Dot(n43);
                double c34 = n43.Dot(n14);

                // Edge directions whose cosine has magnitude below 0.04, that is within about 2.3
                // degrees of perpendicular, mark the quadrilateral as a rectangle. Only the angles
                // at the second, third and fourth corners are tested.
                if (Math.Abs(c12) < 0.04 && Math.Abs(c23) < 0.04 && Math.Abs(c34) < 0.04)
                    type = CwFence.FenceType.Rectangle;
            }

            // check if it is a circle
            if (ptCount >= 10)
            {
                // With ten or more points, the centroid is the mean vertex. If every vertex lies
                // within 5% of the first vertex's distance from it, the type becomes Circle,
                // replacing Polygon. Example: d1 = 20 allows distances from 19 to 21.
                l3da.Point3D center = new l3da.Point3D(0.0);
                for (int i = 0; i < ptCount; i++) center = center + ps[i];
                center /= (double)ptCount;

                double d1 = (ps[0] - center).Length;
                bool bc = true;
                double eps = 0.05 * d1;
                for (int i = 1; i < ptCount; i++)
                {
                    double d = (ps[i] - center).Length;
                    if (Math.Abs(d-d1) > eps)
                    {
                        bc = false;
                        break;
                    }
                }
                if (bc) type = CwFence.FenceType.Circle;
            }

            return new CwFence(cam, ps, type);
        }

        /// <summary>
        /// Create a clipping from a given set of clip planes containing outward normals.
        /// </summary>
        /// <param name="clipPlanes">inward normals, p.x * normal_x + p.y * normal_y + p.z * normal_z + d = 0 (as in OpenGL).</param>
        public ICwClipping CreateFromPlanes(double[] clipPlanes)
        {
            // Each plane takes four doubles a, b, c, d. A trailing partial group is ignored, and
            // fewer than four values return null.
            int n = clipPlanes.Length / 4;
            if (n <= 0) return null;

            List<ICwPlane> ps = new List<ICwPlane>(n);
            for (int i = 0, idx = 0; i < n; i++, idx += 4)
            {
                l3da.Vector3D abc = new l3da.Vector3D(clipPlanes[idx], clipPlanes[idx + 1], clipPlanes[idx + 2]);
                
                // A zero normal cannot be normalized, so that plane is skipped. If every plane is
                // skipped, an empty CwClipPlanes is still returned.
                if (abc.IsZeroLength) continue;

                // d is divided by the normal's length so the plane equation is unchanged after
                // normalizing: (0,0,2,4) becomes normal (0,0,1) with d = 2.
                double d = clipPlanes[idx + 3] / abc.Length;
                ps.Add(new CwPlane(abc.UnitVector(), d));
            }

            return new CwClipPlanes(ps);
        }

        /// <summary>
        /// Gets all the clip planes.
        /// </summary>
        /// <param name="p_clipping">A clipping object, which can be a limit box, half space, plane, or their combinations.</param>
        /// <param name="p_clipPlanes">Clip planes, which record the outward normals.</param>
        /// <returns>Flag when the result is exact (that is, the clipping is all planar).</returns>
        public bool GetPlanes(ICwClipping p_clipping, out double[] p_clipPlanes)
        {
            // The out array is empty, never null, on every early false return.
            p_clipPlanes = new double[0];

            CwClipping cl = p_clipping as CwClipping;
            if (cl == null) return false;

            // IsPlanar decides the return value; false means the planes only approximate the
            // clipping.
            bool isExact = cl.IsPlanar;

            ICollection<ICwPlane> planes = cl.GetPlanes();
            if (planes == null || planes.Count == 0) return false;

            p_clipPlanes = new double[4 * planes.Count];
            int idx = 0;
            foreach (ICwPlane plane in planes)
            {
                p_clipPlanes[idx++] = plane.Abcd[0];
                p_clipPlanes[idx++] = plane.Abcd[1];
                p_clipPlanes[idx++] = plane.Abcd[2];

                // The fourth coefficient is written negated, while the first three are copied as
                // stored.
                p_clipPlanes[idx++] = -plane.Abcd[3];
            }

            return isExact;
        }

    }
}
