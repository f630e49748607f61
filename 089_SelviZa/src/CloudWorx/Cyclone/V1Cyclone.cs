using System;
using System.IO;
using System.Collections.Generic;
using EvraVan;
using SelviZa.CloudWorx.Cyclone.Com;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <summary>
    /// Represents a single Cyclone clipping region. Internally, this is the same
    /// structure as the Cyclone CmHideRegion class, which encodes multiple types
    /// of clipping regions.
    /// </summary>
    public class CmHideRegion : ICmClipping, ICmClipTool
    {
        private string _Name;
        private readonly Int32 _IsOrtho;
        private readonly Point3D _Position;
        private readonly Vector3D _ViewDir;
        private readonly Int32 _FenceType;
        private readonly Int32 _FenceOp;
        private readonly Int32 _Active;
        private readonly Int32 _NumPoints;
        private readonly Point3D[] _FencePoints;

        // The CmFenceData object is taken as a standalone object (not within
        // the CmHideRegion object) so we can apply transformations to create
        // correct fence data for the environment. Similarly the clip planes
        // object.
        private CmFenceData _Fence;
        private CmCamera _Camera;
        private CmClipPlanes _ClipPlanes;

        /// <summary>
        /// Determines if the clipping region uses orthogonal camera view. If this
        /// is false, the region uses perspective view.
        /// </summary>
        public Boolean IsOrtho
        {
            get { return _IsOrtho != 0; }
        }

        /// <summary>
        /// The world-space position of the clipping region's camera.
        /// </summary>
        public Point3D Position
        {
            get { return _Position; }
        }

        /// <summary>
        /// The world-space view direction of the clipping region's camera.
        /// </summary>
        public Vector3D ViewDir
        {
            get { return _ViewDir; }
        }

        public Int32 FenceType
        {
            get { return _FenceType; }
        }

        public Int32 FenceOp
        {
            get { return _FenceOp; }
        }

        public Boolean IsActive
        {
            get { return _Active != 0; }
        }

        /// <summary>
        /// The set of world-space points that describe the clip region's fence.
        /// </summary>
        public Point3D[] FencePoints
        {
            get { return _FencePoints; }
        }

        public Int32 NumPoints
        {
            get { return _NumPoints; }
        }

        /// <summary>
        /// The clipping region's 2D screen-space fence data.
        /// </summary>
        public CmFenceData Fence
        {
            get { return _Fence; }
            set { _Fence = value; }
        }

        public CmCamera Camera
        {
            get { return _Camera; }
            set { _Camera = value; }
        }

        /// <summary>
        /// The size of the struct as it is represented on disk.
        /// </summary>
        public static Int32 SizeInBytes
        {
            get { return 840; }
        }


        /// <summary>
        /// Constructor taking UI-level items.
        /// </summary>
        /// <param name="camera">The camera.</param>
        /// <param name="reverse">If true, create a show region.</param>
        /// <param name="fenceType">The type of the fence.</param>
        /// <param name="points">An arbitrary set of world-space points.</param>
        public CmHideRegion(CmCamera camera,
                            Boolean reverse,
                            Int32 fenceType,
                            ICollection<Point3D> points)
        {
            _Name = "HideRegion";

            // redundant camera representation (we can do ll this data manipulation
            // on the fence and on the camera object). but we need both for ease
            // of reading/writing into Cyclone proper.
            _Camera = new CmCamera(camera);
            _IsOrtho = camera.IsOrtho ? 1 : 0;
            _Position = camera.Position;
            _ViewDir = camera.ViewDir;

            // fence data; no necessary corrections besides what the UI does
            _FenceType = fenceType;
            // A _FenceOp of 2 is the only value IsPlanar accepts; 0 has bit 0 clear, so Contains
            // and Intersects treat it as an active, reversed fence.
            _FenceOp = reverse ? 0 : 2;
            _Active = 1;

            // fence data points
            _NumPoints = points.Count;
            // Unlike the stream constructor, this array is sized to the point count, so
            // FencePoints.Length depends on which constructor built the region.
            _FencePoints = new Point3D[_NumPoints];
            int vctr = 0;
            foreach (Point3D p in points)
                _FencePoints[vctr++] = p;

            // the points passed in may not be intersecting the camera 
            // plane, so the camera will be corrected for that. also, 
            // need to define plane normal for construction of plane set.
            BuildFenceData();
            // BuildClipPlanes depends on _Fence from BuildFenceData, so this order cannot be
            // swapped.
            BuildClipPlanes();
        }


        /// <summary>
        /// Build the hide region given an input stream and the transform from
        /// base scanner frame to world frame.
        /// </summary>
        public CmHideRegion(BinaryReader reader, CmTransform txf)
        {
            _Name = "HideRegion";

            // Field order here must match the on-disk layout exactly; the trailing numbers are the
            // running byte offset, ending at 840, which is SizeInBytes.
            _IsOrtho = reader.ReadInt32();          // 4
            reader.ReadInt32();                     // 8 skip m_dummy data

            // reading the 3D data from disk
            _Position = txf * new Point3D(reader.ReadDouble(), reader.ReadDouble(),
                                reader.ReadDouble()); // 32
            _ViewDir = txf.Rotation * new Vector3D(reader.ReadDouble(), reader.ReadDouble(),
                                 reader.ReadDouble()); // 56

            _FenceType = reader.ReadInt32();        // 60
            _FenceOp = reader.ReadInt32();          // 64
            _Active = reader.ReadInt32();           // 68
            _NumPoints = reader.ReadInt32();        // 72
            // Rejecting counts above 32 keeps every later index into _FencePoints inside the fixed
            // 32-slot array; a count of zero passes this check.
            if (_NumPoints < 0 || _NumPoints > 32)
                throw new InvalidDataException("Hide region fence point count is out of range.");

            // The fence block on disk always holds 32 points whatever _NumPoints says, so all 32
            // are read to keep the stream aligned with the 840-byte record; only the first
            // _NumPoints are used afterwards.
            _FencePoints = new Point3D[32];
            for (int i = 0; i < 32; ++i)
                _FencePoints[i] = txf * new Point3D(reader.ReadDouble(),
                                        reader.ReadDouble(),
                                        reader.ReadDouble()); // 840

            // build redundant fence and camera params
            BuildCamera();
            // BuildFenceData reads Camera, so BuildCamera must run first; BuildClipPlanes reads
            // _Fence through IsPlanar, so it must run last.
            BuildFenceData();
            BuildClipPlanes();
        }
        /// <summary>
        /// Recover circular fence parameters, if the fence is one.
        /// </summary>
        /// <param name="center">The center of the circular fence, in 3D space.</param>
        /// <param name="radius">The radius of the circular fence.</param>
        public void GetCircularFenceParams(out Point3D center,
                                           out Double radius)
        {
            if (_Fence.IsCircle)
            {
                CmTransform screenXForm = _Camera.GetTransformToScreen();

                // fence center in 2D
                Point3D cam3d = screenXForm * _Camera.Target;

                // fence center in 3D
                center = _Camera.GetTransformToWorld() *
                    new Point3D(_Fence.CenterX, _Fence.CenterY, cam3d.Z);

                // center->center + (radius, 0)
                Point3D edge3d = _Camera.GetTransformToWorld() *
                    new Point3D(_Fence.CenterX + _Fence.Radius, _Fence.CenterY, cam3d.Z);
                // The radius is measured in world units by mapping a point one screen radius to
                // the right back into the world at the target's screen depth.
                radius = (edge3d - center).Length;
            }
            else
            {
                // A non-circular fence yields the origin and a zero radius, not an error.
                center = new Point3D();
                radius = 0;
            }
        }

        // Builds the redundant fence data for post-commit accesses. Despite
        // the internal representation of the hide region, we want to support
        // this class as a sensible standalone component, and so the camera is
        // reproduced here.
        private void BuildCamera()
        {
            if (_IsOrtho == 1)
            {
                // build camera from view direction
                Point3D eye = Point3D.Origin;
                Point3D target = eye + ViewDir;
                Vector3D up = ViewDir.PerpendicularVector();

                _Camera = new CmCamera();
                _Camera.SetViewParam(eye, target, up); // take trouble to create up-normal
                _Camera.IsOrtho = true;                 // and then this trouble
                _Camera.FocalAngle = 0;                 // to set the camera
                // Both camera kinds use a 1000 by 1000 screen, so all 2D fence coordinates are in
                // that screen space.
                _Camera.SetScreenParam(0, 0, 1000, 1000);
            }
            else
            {
                // perspective camera: big pain
                Point3D from = Position;
                // The perspective target is FencePoints[0] projected onto the view axis, which
                // puts the camera's focus plane at the depth of the fence; this needs at least one
                // fence point.
                Vector3D f1 = FencePoints[0] - Position;
                Point3D at = from + f1.Dot(ViewDir) * ViewDir;
                Vector3D up = ViewDir.PerpendicularVector();

                _Camera = new CmCamera();
                _Camera.SetViewParam(from, at, up); // take trouble to create up-normal
                _Camera.IsOrtho = false;                // and the rest
                _Camera.FocalAngle = 1.5;
                _Camera.SetScreenParam(0, 0, 1000, 1000);
            }

            // reset the fence points so they're actually in the camera plane
            Point3D target3d = FencePoints[0];
            Vector3D up3d = _Camera.ViewDir;

            for (int i = 1; i < _NumPoints; ++i)
            {
                Point3D origin3d = FencePoints[i];

                // for orthographic, cast in the screen-wide view direction
                // for perspective, cast in the individual view directions
                Vector3D viewdir3d;
                if (_IsOrtho != 1)
                {
                    Vector3D temp = (origin3d - _Camera.Position);
                    viewdir3d = temp.UnitVector();
                }
                else
                {
                    viewdir3d = _Camera.ViewDir;
                }

                // |d| = dot(a,up)/dot(n,up)
                Vector3D temp3d = origin3d - target3d;
                double dist3d = temp3d.Dot(up3d);
                double cosDist3d = up3d.Dot(viewdir3d);
                // A ray nearly parallel to the plane would give a huge or infinite step, so such
                // points are left where they are.
                if (Math.Abs(cosDist3d) > 1e-5)
                    FencePoints[i] = origin3d - dist3d / cosDist3d * viewdir3d;
            }
        }

        // Create the fence by taking the stored 3D points, transforming into
        // the 2D camera frame to make intersection logic easier.
        private void BuildFenceData()
        {
            // get the 2D fence data by transforming to the camera's screen coords
            CmTransform cam2d = Camera.GetTransformToScreen();
            Double[] fence2d = new Double[2 * _NumPoints];
            for (int i = 0; i < _NumPoints; ++i)
            {
                Point3D pt2d = cam2d * FencePoints[i];
                fence2d[2 * i] = pt2d.X;
                fence2d[2 * i + 1] = pt2d.Y;
            }

            int type = FenceType;
            // For type 3 the first two points are the center and a rim point, and their 2D
            // distance becomes the radius; at least two points are needed.
            if (type == 3)
                // the fence is really made from two points: radius & center
                _Fence = new CmFenceData(fence2d[0], fence2d[1],
                            (new Point2D(fence2d[0], fence2d[1]) -
                             new Point2D(fence2d[2], fence2d[3])).Length);
            else
                _Fence = new CmFenceData(_NumPoints, fence2d, type);
        }

        // Build a set of planes that are a convex hull description of the 
        // clipping areas derived via the camera & fence.
        private void BuildClipPlanes()
        {
            _ClipPlanes = null;
            if (!IsPlanar) return;

            ICollection<CmPlane> planes = GetPlanes();
            if (planes == null) return;

            // This is a 2DOF clip object, so the CmClipPlanes can be constructed
            // arbitrarily.
            _ClipPlanes = new CmClipPlanes(planes);
        }

        /// <summary>
        /// Determines if the clipping region can be used as a standard planar
        /// clipping region, differing concretely via its plane set.
        /// </summary>
        public Boolean IsPlanar
        {
            get
            {
                // Inactive regions and any operation other than 2 never produce planes, and only a
                // convex fence can be written exactly as a plane intersection.
                if (_Active == 0) return false;
                if (_FenceOp != 2) return false;

                // below: planes need to be an actual convex hull
                return _Fence.IsConvex;
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        // ======================================================================
        // PLANAR CONVEX CLIPPING REGION COMPONENTS: use this set of points and
        // these functions to adapt CmHideRegion as a CmPlanarConvexClipper.
        // ======================================================================

        // Given planes, an inside point, and an outside point, tries to
        // add a plane that encapsulates the inside point but not the 
        // outside point, and adds it to the planes object.
        private void AddSidePlane(ICollection<CmPlane> planes, Point3D p1, Point3D p2)
        {
            // Coincident consecutive points give no edge direction, so no plane is added for them;
            // the plane count can therefore be less than the point count.
            if (p1.EqualsWithinRelativeTolerance(p2))
                return;

            // In ortho mode each side plane holds the view direction; in perspective mode it
            // passes through the eye so it follows the viewing frustum.
            if (_IsOrtho != 0)
            {
                // use contraposition of normal
                planes.Add(new CmPlane(p1, _ViewDir.Cross(p2 - p1).UnitVector()));
            }
            else
            {
                // everything projects into perspective mode
                planes.Add(new CmPlane(_Position,
                    (p1 - _Position).Cross(p2 - p1).UnitVector()));
            }
        }

        /// <summary>
        /// Build a set of planes for planar clipping. The consumer can query
        /// this object to determine if it is a convex hull, in which case
        /// this is a valid component of a CmHideRegions clipping object.
        /// </summary>
        public ICollection<CmPlane> GetPlanes()
        {
            if (IsPlanar)
            {
                // get the planes in 3D-space by brute force.
                List<CmPlane> planes = new List<CmPlane>(_NumPoints);

                // determine if the points are clockwise or counter-clockwise. 
                // assume the first two points are from the induction of the
                // rest of the points.
                Vector3D p = _FencePoints[1] - _FencePoints[0];
                Vector3D n = p.Cross(_FencePoints[2] - _FencePoints[1]);
                bool isCCW = (_ViewDir.Dot(n) > 0);

                // note that if the points are CCW and ortho, we need to
                // negate our objective
                if (isCCW)
                {
                    AddSidePlane(planes, _FencePoints[_NumPoints - 1], _FencePoints[0]);
                    for (int i = 1; i < _NumPoints; ++i)
                        AddSidePlane(planes, _FencePoints[i - 1], _FencePoints[i]);
                }
                else
                {
                    AddSidePlane(planes, _FencePoints[0], _FencePoints[_NumPoints - 1]);
                    for (int i = 1; i < _NumPoints; ++i)
                        AddSidePlane(planes, _FencePoints[i], _FencePoints[i - 1]);
                }

                return planes;
            }
            else // isPlanar == false
            {
                // the logic to determine if we're planar is to check for expressly
                // bad cases.
                // (1) if the clip region isn't there, return a null planar set.
                if (_Active == 0) return null;
                // (2) if this is a reverse operation, return a null planar set.
                //     we don't handle restricted regions at all, so this check
                //     encapsulates all bad cases.
                if (_FenceOp != 2) return null;

                // BUILD THE REGION
                // create a standard plane set for an orthographic camera at the 
                // desired z-axis, using the bounding box of the fence to define interior.
                List<CmPlane> planes = new List<CmPlane>(4);

                // get desired plane in camera frame
                CmBbox2d fbox = _Fence.GetBoundingBox();
                Point2D[] corners = fbox.Corners;

                // need the camera rotated so it's pointing down the Z axis
                CmTransform cam2d = Camera.GetTransformToScreen();
                Point3D scan3d = cam2d * FencePoints[0];
                CmTransform cam3d = Camera.GetTransformToWorld();

                // project bounding box onto plane in world frame
                Point3D[] corners3d = new Point3D[4];
                for (int i = 0; i < 4; ++i)
                    corners3d[i] = cam3d *
                        new Point3D(corners[i].X, corners[i].Y, scan3d.Z);

                // project rest of planes
                AddSidePlane(planes, corners3d[3], corners3d[0]);
                for (int i = 1; i < 4; ++i)
                    AddSidePlane(planes, corners3d[i - 1], corners3d[i]);


                return planes;
            }
        }

        public bool Contains(Point3D point)
        {
            // if we have a 3DOF clip object:
            if (_ClipPlanes != null)
                return _ClipPlanes.Contains(point);

            // otherwise, it's sometimes going to take some thought to
            // determine if the point even exists within our clip region,
            // or if the fencing and default operations are fine.

            // (A) if the clipping is inactive, always return true
            if ((_FenceOp & 1) != 0)
                return true;

            // (B) if the fence mode is not default, turn the test around
            bool reverse = (_FenceOp != 2);

            if (_Camera.IsOrtho)
            {
                // take the point out
                Point3D test2d = _Camera.GetTransformToScreen() * point;
                return _Fence.Contains(test2d) ^ reverse;
            }
            else // perspective camera: extrapolate point by translating along view-ray
            {
                // In perspective mode a point behind the eye can never be inside the fence, so it
                // takes the reversed result directly.
                if ((point - _Camera.Position).Dot(_Camera.ViewDir) < 0) return reverse;

                // test in 3D-coords that the point could be on the entry
                // plane only, projecting back into the camera plane.
                Point3D test2d = _Camera.GetTransformToScreen() * point;
                return _Fence.Contains(test2d) ^ reverse;
            }
        }

        public int Intersects(CmBbox3d box)
        {
            // if we have a 3DOF clip object:
            if (_ClipPlanes != null)
                return _ClipPlanes.Intersects(box);

            // handle default no-query.
            if ((_FenceOp & 1) != 0)
                return 1;

            // any fence mode other than the default is reversed
            bool isReverse = (_FenceOp != 2);

            // first determine the desired logic for clipping according to the
            // magic transform. is there a better way to frame this
            CmTransform cam2d = _Camera.GetTransformToScreen();
            Point3D[] boxCorners = box.Corners;

            // test all corners
            int nIn = 0;
            int nOut = 0;
            for (int i = 0; i < 8; ++i)
            {
                if (Contains(boxCorners[i])) ++nIn;
                else ++nOut;
            }

            // transform box to camera space for testing against fence
            for (int i = 0; i < 8; ++i)
                boxCorners[i] = cam2d * boxCorners[i];

            // if reverse operations
            if (isReverse)
            {
                // Return codes are 1 for inside, -1 for outside and 0 for overlap; when every
                // corner agrees, a box that still touches the fence bounds is reported as overlap
                // because an edge can cross the fence between corners.
                if (nIn == 0)       return -1;
                if (nOut == 0)      // if all corners interior : inside or overlap
                {
                    // box corners in two-space
                    CmBbox2d boxCorners2d = new CmBbox2d(8, boxCorners);
                    CmBbox2d fbox = _Fence.GetBoundingBox();
                    if (boxCorners2d.IsIntersecting(fbox))
                        return 0;
                    else
                        return 1;
                }
            }
            // else normal operations
            else
            {
                if (nOut == 0)      return 1;
                if (nIn == 0)       // if all corners exterior: outside or overlap
                {
                    CmBbox2d boxCorners2d = new CmBbox2d(8, boxCorners);
                    CmBbox2d fbox = _Fence.GetBoundingBox();
                    if (boxCorners2d.IsIntersecting(fbox))
                        return 0;
                    else
                        return -1;
                }
            }

            // FALL THROUGH => OVERLAP BY CONSTRUCTION
            return 0;
        }
    }

    /// <summary>
    /// Represents a collection of clipping regions that are put together to
    /// approximate an arbitrary clipping region. The 'cells' of the clipping
    /// region must not overlap, and typically they are convex hulls.
    /// <para>
    /// Clipping regions can "remove" each other's interiors and exteriors, so
    /// a "donut" can be represented as two clipping regions:
    /// <list type="number">
    ///     <item>The first clip region is a single clip rectangle that encompasses
    ///     the entire donut.</item>
    ///     <item>The second clip region is a single clip region in reverse fencing
    ///     mode, with points tracing around the inner and outer circles.</item>
    /// </list>
    /// </para>
    /// </summary>
    public partial class CmHideRegions : List<CmHideRegion>, ICmExportClipping
    {
        private readonly CmProject _Owner;
        private string _Name;
        public CmProject Owner
        {
            get { return _Owner; }
        }

        /// <summary>
        /// Name of the hide region set in the project.
        /// </summary>
        public string Name
        {
            get { return _Name; }
        }

        /// <summary>
        /// Identify the number of bytes that identifies the class/struct on
        /// disk.
        /// </summary>
        public static int SizeInBytes
        {
            get { return 48; }
        }

        /// <summary>
        /// Constructor for the clipping set. This builds a set of clipping
        /// regions that will work in Cyclone 5.0.
        /// </summary>
        /// <param name="owner">The owner of the clipping region.</param>
        public CmHideRegions(CmProject owner)
        {
            _Owner = owner;
            _Name = "MsHideRegions";
            // Capacity is only a starting size; more regions can still be added.
            Capacity = 16;
        }


        /// <summary>
        /// Read the project from the current open document in the database.
        /// </summary>
        public void ReadFromCycloneDb()
        {
            Clear();

            try
            { 
                using (CmComAutoRelease autoRelease = new CmComAutoRelease())
                {
                ICyModelSpaceView view = (ICyModelSpaceView)CmOpContext.GetObjIfc(Owner.ModelSpaceViewRef,
                                                   IID.ICyModelSpaceView);
                    autoRelease.Add(view);
                object name = "CloudWorx_HideRgn1.1";
                    ICyDArrayChar array = (ICyDArrayChar)view.GetAuxiliary(ref name);
                    autoRelease.Add(array);
                    if (array != null)
                {
                    // make sure that the auxiliary object is a big enough
                        // container; if it is large enough, read it into the
                        // buffer and separate chunks out.
                        Int32 size = array.Size;
                        // A read happens only when the array holds the 48-byte header plus at
                        // least one 840-byte region; a smaller array leaves the list empty.
                        if (size - CmHideRegions.SizeInBytes >= CmHideRegion.SizeInBytes)
                    {
                        Byte[] buf = (Byte[])array.Read(0, size);
                        ReadFromBuffer(buf);
                    }
                }
            }
            }
            catch(Exception ex)
            {
                // Any failure leaves the list empty, not partly filled.
                CmLog.WriteException("Exception in HideRegions.ReadFromCycloneDb.", ex);            
                Clear();
            }
        }

        /// <summary>
        /// Get the set of clipping regions that are in CmHideRegion form.
        /// </summary>
        /// <returns></returns>
        public ICollection<ICmClipping> GetHideRegions()
        {
            List<ICmClipping> list = new List<ICmClipping>();
            foreach (CmHideRegion cr in this)
            {
                // Only active regions with bit 0 of the operation clear are handed out as clipping
                // regions.
                if ((cr.FenceOp & 1) == 0 && cr.IsActive)
                    list.Add(cr);
            }

            return list;
        }

        /// <summary>
        /// <see cref="ICmExportClipping.GetClipping"/>.
        /// </summary>
        /// <returns>Returns null: unsupported.</returns>
        public ICmClipTool GetClipping()
        {
            return null;
        }

        /// <summary>
        /// <see cref="ICmClipTool.GetPlanes"/>.
        /// </summary>
        /// <returns>Returns null: unsupported.</returns>
        public ICollection<CmPlane> GetPlanes()
        {
            return null;
        }
    }
}
