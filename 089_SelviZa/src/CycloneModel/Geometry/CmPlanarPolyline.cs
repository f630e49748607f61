/*
 * Represents an open or closed planar polyline stored as 2D vertices in its own local frame (an
 * origin and a rotation) and exposed as a 3D curve. Several constructors build their vertices by
 * way of CmPlanarPatch or CmStdShapeExtrusion, so the closing and orientation rules of those
 * classes carry over to the result. World vertices and cumulative segment lengths are cached on
 * first use. TransformBy folds the rigid part of a transform into the frame, scales the local
 * coordinates, and clears every cache. Point evaluation is by normalised arc length through
 * PointAt.
 */
using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
	/// <summary>
	/// Give a series of planar points with the local coordinate system info.
	/// for a polyline patch.
	/// </summary>
	public class CmPlanarPolyline : CmCurve3d
    {
        #region Fields

        /// <summary>
        /// The vertex array is readonly but its elements are not; TransformBy rescales them in
        /// place.
        /// </summary>
        private readonly Point2D[]    _Vertices;
        private Point3D[] _Vertices3D;
        private Point3D   _Origin;
        private Quaternion _Rotation;

        /// <summary>
        /// Total length and per-vertex cumulative lengths, built together by the first PointAt call
        /// with u strictly inside (0, 1).
        /// </summary>
        private double         _CurveLength;
        private double[]         _AccumulateCurveLength;

        #endregion

        #region  Properties
        public int VertexCount { get { return _Vertices.Length; } }

        public Point2D this[int index]
        {
            get { return _Vertices[index]; }
        }

        /// <summary>
        /// Fills the whole world-vertex cache on first use from the current frame; TransformBy
        /// resets it.
        /// </summary>
        public Point3D Vertex(int index)
        {
            if (_Vertices3D == null)
            {
                _Vertices3D = new Point3D[_Vertices.Length];
                for (int i = 0; i < _Vertices.Length; ++i)
                {
                    _Vertices3D[i] = _Origin + _Rotation * new Vector3D(_Vertices[i].X, _Vertices[i].Y, 0);
                }
            }

            return _Vertices3D[index];
        }

        public IEnumerable<Point2D> Point2DList
        {
            get { return _Vertices; }
        }

        public IEnumerable<Point3D> Point3DList
        {
            get 
            {
                foreach (var p in _Vertices)
                {
                    Point3D pnt = _Origin + _Rotation * new Vector3D(p.X, p.Y, 0);
                    yield return pnt;
                }
            }
        }

        public Point3D Origin
        {
            get { return _Origin; }
        }

        public Quaternion Rotation
        {
            get { return _Rotation; }
        }

        public Vector3D XAxis
        {
            get { return _Rotation * Vector3D.XAxis; }
        }

        public Vector3D YAxis
        {
            get { return _Rotation * Vector3D.YAxis; }
        }

        public Vector3D ZAxis
        {
            get { return _Rotation * Vector3D.ZAxis; }
        }
        #endregion

        #region Methods
        public CmPlanarPolyline Inverse()
        {
            // The patch constructor closes the boundary and makes it counter-clockwise before the
            // patch's Inverse reverses it and flips the normal, so the result is a closed loop
            // even when this polyline is open.
            CmPlanarPatch cmPlanarPatch = new CmPlanarPatch(_Vertices, _Origin, _Rotation).Inverse();
            return new CmPlanarPolyline(cmPlanarPatch);
        }

        #endregion

        #region Constructors

        /// <summary>
		/// Copy constructor, needed for cloning.
		/// </summary>
        public CmPlanarPolyline(CmPlanarPolyline other)
            : base(other)
		{
			// Only the vertices and frame are copied; the caches start empty and are rebuilt on
			// demand.
			_Vertices = (Point2D[]) other._Vertices.Clone();

            _Origin   = other._Origin;
            _Rotation = other._Rotation;
		}

        /// <summary>
        /// Constructor that takes a series of 2d point and the origin and rotation which construct a plane in 3d space.
        /// </summary>
        public CmPlanarPolyline(IList<Point2D> points, Point3D origin, Quaternion rotation)
		{
			// Unlike the patch constructors, the vertices are kept as given, in their order,
			// without closing or reorienting.
			_Origin   = origin;
			_Rotation = new Quaternion(rotation);

		    int count = points.Count;
            _Vertices = new Point2D[count];
            for (int i = 0; i < count; ++i)
                _Vertices[i] = points[i];
		}

        /// <summary>
        /// Constructor that takes a series of 2d point and the origin and rotation which construct a plane in 3d space.
        /// </summary>
        public CmPlanarPolyline(IList<Point2D> points, CmPlane plane)
        {
            _Origin   = plane.PlaneOrigin;
            _Rotation = new Quaternion(plane.GetRotationMatrix());

            int count = points.Count;
            _Vertices = new Point2D[count];
            for (int i = 0; i < count; ++i)
                _Vertices[i] = points[i];
        }

        /// <summary>
        /// Constructor of planar patch from 3D points in plane
        /// </summary>
        /// <param name="points"></param>
        public CmPlanarPolyline(IList<Point3D> points)
        {
            // Plane fitting and orientation come from CmPlanarPatch, so the resulting polyline is
            // closed and its order may be reversed relative to the input.
            CmPlanarPatch planar = new CmPlanarPatch(points);

            _Origin = planar.Origin;
            _Rotation = new Quaternion(planar.Rotation);

            int pointCount = planar.VertexCount;
            _Vertices = new Point2D[pointCount];

            for (int i = 0; i < pointCount; ++i)
            {
                _Vertices[i] = planar[i];
            }
        }

        public CmPlanarPolyline(CmPlanarPatch patch)
        {
            // Copies the patch's frame and its boundary, which the patch keeps closed.
            _Origin = patch.Origin;
            _Rotation = new Quaternion(patch.Rotation);

            int pointCount = patch.VertexCount;
            _Vertices = new Point2D[pointCount];
            for (int i = 0; i < pointCount; ++i)
            {
                _Vertices[i] = patch[i];
            }
        }

        public CmPlanarPolyline(Point3D origin, Quaternion rotation, string sectionType, double depth, double width, 
            double flangeThickness, double webThickness)
        {
            // The extrusion is built only to supply the vertices for the given section type and
            // dimensions; those vertices are then placed in the supplied frame.
            CmStdShapeExtrusion dummyExtrusion = new CmStdShapeExtrusion(origin, rotation, sectionType, depth,
                depth, width, flangeThickness, webThickness);

            _Origin = origin;
            _Rotation = new Quaternion(rotation);

            int pointCount = dummyExtrusion.VertexCount;
            _Vertices = new Point2D[pointCount];
            for (int i = 0; i < pointCount; ++i)
            {
                _Vertices[i] = dummyExtrusion[i];
            }
        }
        #endregion

        #region Curve3d overrides
        public override bool IsClosed
        {
            // Exact comparison of the first and last vertex; nothing here forces closure.
            get { return _Vertices[0] == _Vertices[VertexCount - 1]; }
        }

        public override Point3D PointAt(double u)
        {
            // The endpoints return directly, without building the length cache.
            if (u == 0.0)
                return Vertex(0);
            if (u == 1.0)
                return Vertex(VertexCount - 1);
            if ((u < 0.0) || (u > 1.0))
                throw new System.ArgumentException("Curve U value should be in [0, 1] range.");

            // Resetting _CurveLength inside this block matters because TransformBy clears only the
            // array; otherwise the new total would be added to the old one.
            if (_AccumulateCurveLength == null)
            {
                _CurveLength = 0.0;
                _AccumulateCurveLength = new double[VertexCount];
                _AccumulateCurveLength[0] = 0.0;

                for (int i = 1; i < VertexCount; ++i)
                {
                    _CurveLength += (_Vertices[i] - _Vertices[i - 1]).Length;
                    _AccumulateCurveLength[i] = _CurveLength;
                }
            }

            // Converts the normalised parameter to a distance along the polyline.
            double uVal = u * _CurveLength;
            int uIndex = 1;
            // Finds the first vertex whose cumulative length reaches the target; for vertices
            // (0,0), (3,0), (3,4) the lengths are 0, 3, 7, so u = 0.5 gives 3.5 and stops at index
            // 2.
            while (uVal > _AccumulateCurveLength[uIndex])
                uIndex++;
            double offset = uVal - _AccumulateCurveLength[uIndex - 1];

            // Steps the remaining distance along the unit direction of that segment; continuing
            // the example, the offset is 0.5 from (3,0), which gives (3,0.5) before the mapping to
            // world space.
            Point2D p2D = _Vertices[uIndex - 1] + offset * (_Vertices[uIndex] - _Vertices[uIndex - 1]).UnitVector();
            return _Origin + _Rotation * new Vector3D(p2D.X, p2D.Y, 0); 
        }

        protected override Point3D EvalPoint(double param)
        {
            // Evaluation by parameter goes through PointAt; this path is not supported.
            throw new NotSupportedException();
        }

        public override Point3D GetStartPoint()
        {
            return Vertex(0);
        }

        public override Point3D GetEndPoint()
        {
            return Vertex(_Vertices.Length - 1);
        }
        #endregion

        #region CmGeomObject overrides
        public override void TransformBy(CmTransform transform)
        {
            // First update our origin and orientation if we move
            CmTransform transform2 = transform * new CmTransform((Vector3D)_Origin) * new CmTransform(_Rotation);

            // The composed transform's translation and rotation become the new frame, so the rigid
            // motion is applied to the frame rather than to the local coordinates.
            _Origin   = (Point3D)transform2.Translation;
            _Rotation = transform2.Rotation;

            // Get the ScaleFactor
            double scaleFactor = transform.Scale;

            // Scale our vertices
            for (int i = 0; i < _Vertices.Length; ++i)
                _Vertices[i] = _Vertices[i] * scaleFactor;

            // All caches depend on the frame or the scaled vertices, so all must be rebuilt.
            _Vertices3D = null;
            _AccumulateCurveLength = null;
            _BoundingBox = null;
        }

        public override bool GetBoundingBox(out CmBbox3d pBbox)
        {
            if (_BoundingBox != null)
            {
                pBbox = new CmBbox3d(_BoundingBox); // Return a copy
                return true;
            }

            pBbox = new CmBbox3d();

            int pntCnt = _Vertices.Length;

            Point3D[] pnt3Ds = new Point3D[pntCnt];
            for (int i = 0; i < pntCnt; ++i)
                pnt3Ds[i] = Vertex(i);

            pBbox.Set(pnt3Ds);

            _BoundingBox = new CmBbox3d(pBbox);  // Store the result
            return true;
        }

        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            int len = _Vertices.Length;

            double minimumDist = double.MaxValue;

            int pntCnt = _Vertices.Length;
            Point3D[] pnt3Ds = new Point3D[pntCnt];
            for (int i = 0; i < pntCnt; ++i)
                pnt3Ds[i] = Vertex(i);

            // Takes the smallest distance to any consecutive pair of world vertices; the result is
            // unsigned, and with a single vertex no segment exists and double.MaxValue is
            // returned.
            for (int i = 0; i < len - 1; ++i)
            {
                double distance = CmGeomUtils.GetDistFromPointToLineSegment(ref rPoint, ref pnt3Ds[i], ref pnt3Ds[i + 1]);
                if (minimumDist > distance)
                {
                    minimumDist = distance;
                }
            }

            rDistance = minimumDist;
            return true;
        }
        #endregion
    }
}
