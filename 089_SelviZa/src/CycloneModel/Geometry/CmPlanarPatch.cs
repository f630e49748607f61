/*
 * Represents a flat polygonal patch whose boundary is kept as 2D vertices in a local plane frame,
 * with the frame held as an Origin and Rotation on the CmSurface base. Every constructor produces
 * a closed boundary: the first vertex is repeated at the end if needed. The 2D constructors and
 * the polyline constructor make the boundary counter-clockwise by reversing it when the
 * signed-area test fails, while the 3D constructor fits a plane to the points and checks the turn
 * at the topmost vertex instead. World-space vertices and the cumulative edge lengths are built
 * lazily and cached, and TransformBy discards both caches. Distance queries project a point onto
 * the plane, test it against the boundary with a winding number plus a near-edge tolerance, and
 * fall back to the distance to the 3D boundary segments.
 */
using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    public class CmPlanarPatch : CmSurface
    {
        #region Fields
        /// <summary>
        /// Boundary vertices in the local plane frame; after construction the last entry equals the
        /// first.
        /// </summary>
        private Point2D[]    _Vertices;

        // This list is a transformed copy of the _Vertices list.
        private Point3D[] _Vertices3D;

        /// <summary>
        /// Cumulative chord length at each vertex, built on first use by KnotVectors and cleared by
        /// TransformBy.
        /// </summary>
        private double[] _KnotVectors;
        #endregion

        #region Properties
        public int VertexCount { get { return _Vertices.Length; } }

        public Point2D this[int index] { get { return _Vertices[index]; } }

        /// <summary>
        /// Builds every world-space vertex at once on first call by mapping (X, Y, 0) through
        /// Rotation and adding Origin, then serves later calls from the cache until TransformBy
        /// clears it.
        /// </summary>
        public Point3D Vertex(int index)
        {
            if (_Vertices3D == null)
            {
                _Vertices3D = new Point3D[_Vertices.Length];
                for (var i = 0; i < _Vertices.Length; ++i)
                {
                    _Vertices3D[i] = Origin + Rotation * new Vector3D(_Vertices[i].X, _Vertices[i].Y, 0);
                }
            }
            
            return _Vertices3D[index];
        }

        public Point2D[] Point2DList
        {
            get { return _Vertices; }
        }

        /// <summary>
        /// Computes each world point again on every enumeration rather than reading the Vertex
        /// cache, so it reflects the current Origin and Rotation.
        /// </summary>
        public IEnumerable<Point3D> Point3DList
        {
            get
            {
                foreach (var p in _Vertices)
                {
                    Point3D pnt = Origin + Rotation*new Vector3D(p.X, p.Y, 0);
                    yield return pnt;
                }
            }
        }

        /// <summary>
        /// Uses exact equality of the first and last vertex, so two endpoints that differ only by
        /// rounding count as open.
        /// </summary>
        public bool IsClosed
        {
            get { return _Vertices[0] == _Vertices[VertexCount - 1]; }
        }

        /// <summary>
        /// Appends a copy of the first vertex when the boundary is open; for an already closed list
        /// nothing changes.
        /// </summary>
        private void GuaranteeClosed()
        {
            //See if the patch is closed, if not, adding a closed point to the boundary of patch
            if (!IsClosed)
            {
                Point2D[] newPointList = new Point2D[_Vertices.Length + 1];
                Array.Copy(_Vertices, newPointList, _Vertices.Length);
                newPointList[_Vertices.Length] = _Vertices[0];
                _Vertices = newPointList;
            }
        }

        /// <summary>
        /// Gives each vertex its arc-length position along the boundary; for vertices (0,0), (3,0),
        /// (3,4) the knots are 0, 3, 7.
        /// </summary>
        private double[] KnotVectors
        {
            get
            {
                if (_KnotVectors == null)
                {
                    int pointCount = _Vertices.Length;
                    _KnotVectors = new double[pointCount];
                    _KnotVectors[0] = 0.0;
                    for (int i = 1; i < pointCount; ++i)
                        _KnotVectors[i] = _KnotVectors[i - 1] + _Vertices[i].DistanceTo(_Vertices[i - 1]);
                }

                return _KnotVectors;
            }
        }
        #endregion

        #region Methods

        /************************************************************************/
        /* Create an inverse boundary patch
        /************************************************************************/
        public CmPlanarPatch Inverse()
        {
            // Reverses the world-space vertex order, so the traversal direction flips together
            // with the plane normal.
            Point3D[] point = new Point3D[VertexCount];
            for (int i = 0; i < VertexCount; ++i)
                point[VertexCount - 1 - i] = Vertex(i);
            // Flipping the normal while keeping the X axis mirrors the local Y axis, and
            // projecting the reversed points into this frame gives the reversed loop in the new
            // frame's coordinates.
            CmPlaneWBasis plane = new CmPlaneWBasis(Origin, -ZAxis, XAxis);
            Point2D[] point2D = new Point2D[VertexCount];
            for (int i = 0; i < VertexCount; ++i)
                point2D[i] = plane.Project(point[i]);

            return new CmPlanarPatch(point2D, plane);
        }

        /************************************************************************/
        /* Check the boundary points to make sure that they are in CCW, if not,
         * guarantee it
        /************************************************************************/
        private void GuaranteeCCW()
        {
            // Reverses in place through a temporary array; because the first and last vertex are
            // equal, a closed boundary stays closed after the reversal.
            if (!IsCCW())
            {
                Point2D[] newPointList = new Point2D[VertexCount];
                for (int j = 0; j < VertexCount; ++j)
                    newPointList[VertexCount - 1 - j] = _Vertices[j];
                for (int j = 0; j < VertexCount; ++j)
                    _Vertices[j] = newPointList[j];
            }
        }

        /// <summary>
        /// Shoelace-style sum over edges, wrapping from the last vertex back to the first; the sum
        /// is negative exactly when the signed area is positive, so a negative sum means
        /// counter-clockwise.
        /// </summary>
        private bool IsCCW()
        {
            double sum = 0;
            for (int i = 0; i < VertexCount; ++i)
            {
                int j = (i + 1) % VertexCount;
                // For the square (0,0), (1,0), (1,1), (0,1) only the edge from (1,1) to (0,1) adds
                // a nonzero term, (0-1)*(1+1) = -2, so the sum is negative and the order is kept.
                sum += (_Vertices[j].X - _Vertices[i].X) * (_Vertices[j].Y + _Vertices[i].Y);
            }
            return sum < 0;
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Only the vertices are cloned; the world-vertex and knot caches start as null in the new
        /// object and are rebuilt on demand.
        /// </summary>
        public CmPlanarPatch(CmPlanarPatch other)
            : base(other)
        {
            _Vertices = (Point2D[])other._Vertices.Clone();
        }

        /// <summary>
        /// Copies the points into a fresh array so the caller's list is not altered when the
        /// boundary is closed or reversed.
        /// </summary>
        public CmPlanarPatch(IList<Point2D> points, Point3D origin, Quaternion rotation)
            : base(origin, rotation)
        {
            int count = points.Count;
            _Vertices = new Point2D[count];
            for (int i = 0; i < count; ++i)
                _Vertices[i] = points[i];

            GuaranteeClosed();
            GuaranteeCCW();
        }

        /// <summary>
        /// Takes the frame from the plane's origin and rotation matrix, then applies the same
        /// closing and orientation steps as the other 2D constructor.
        /// </summary>
        public CmPlanarPatch(IList<Point2D> points, CmPlane plane)
        {
            Origin = plane.PlaneOrigin;
            Rotation = new Quaternion(plane.GetRotationMatrix());

            int count = points.Count;
            _Vertices = new Point2D[count];
            for (int i = 0; i < count; ++i)
                _Vertices[i] = points[i];

            GuaranteeClosed();
            GuaranteeCCW();
        }

        /// <summary>
        /// Constructor of planar patch from 3D points in plane
        /// </summary>
        /// <param name="points"></param>
        public CmPlanarPatch(IList<Point3D> points)
        {
            // Fits a plane to 3D points, expresses the points in that plane's 2D frame, orients
            // the boundary, and closes it.
            int pointCount = points.Count;
            _Vertices = new Point2D[pointCount];

            Point3D centroid = Point3D.Origin;
            int i = 0;
            for (; i < pointCount; ++i)
                centroid += points[i];
            centroid /= pointCount;

            // Accumulates the upper triangle of the covariance matrix of the points about their
            // centroid, one row per vector.
            Vector3D sum11 = new Vector3D(0d), sum12 = new Vector3D(0d), sum13 = new Vector3D(0d);
            double xDifference, yDifference, zDifference;
            foreach (Point3D point in points)
            {
                xDifference = point.X - centroid.X;
                yDifference = point.Y - centroid.Y;
                zDifference = point.Z - centroid.Z;
                sum11[0] += xDifference * xDifference;
                sum11[1] += xDifference * yDifference;
                sum11[2] += xDifference * zDifference;
                sum12[1] += yDifference * yDifference;
                sum12[2] += yDifference * zDifference;
                sum13[2] += zDifference * zDifference;
            }
            // The covariance matrix is symmetric, so the lower triangle is filled by mirroring the
            // upper one.
            sum12[0] = sum11[1];
            sum13[0] = sum11[2];
            sum13[1] = sum12[2];
            Matrix3x3 matrix = new Matrix3x3(sum11, sum12, sum13);

            // Index 0 holds the eigenvalues and index 1 the eigenvector taken as the plane normal.
            Vector3D[] eigenvaluesEigenvectors = matrix.EigenvaluesAndEigenvectors();
            Vector3D eigenvalues = eigenvaluesEigenvectors[0];
            // Equal leading eigenvalues mean the spread of the points does not single out one
            // normal direction, so construction fails with an ArgumentException.
            if (MathUtilities.EqualsWithinRelativeTolerance(eigenvalues[0], eigenvalues[1]))
                throw new System.ArgumentException("Exception constructing PlanarPatch: degenerated points, fail to get normal.");

            Vector3D normal = eigenvaluesEigenvectors[1];
            // The local X axis follows the first edge, and Y is the cross product of the normal
            // with it, which gives a right-handed frame (X, Y, normal).
            Vector3D unitXAxis = (points[1] - points[0]).UnitVector();
            Vector3D yAxis = normal.Cross(unitXAxis);

            // The three axes are packed into a matrix and transposed before conversion to the
            // quaternion that becomes Rotation; Origin becomes the centroid.
            Matrix3x3 rotationMat = new Matrix3x3(unitXAxis, yAxis, normal);
            rotationMat = rotationMat.Transpose();

            Quaternion quat = new Quaternion(rotationMat);
            Rotation = quat;
            Origin = centroid;

            // Each point is projected into the fitted frame, which yields its local 2D
            // coordinates.
            CmPlaneWBasis plane = new CmPlaneWBasis(centroid, normal, unitXAxis);
            for (i = 0; i < pointCount; ++i)
                _Vertices[i] = plane.Project(points[i]);

            // Finds the vertex with the largest Y; on ties the strict comparison keeps the first
            // one found.
            int maxYIndex = 0;
            double yValue = _Vertices[maxYIndex].Y;
            for (int j = 1; j < pointCount; ++j)
            {
                if (_Vertices[j].Y > yValue)
                {
                    maxYIndex = j;
                    yValue = _Vertices[j].Y;
                }
            }

            // Walks backward past vertices at the same height, so the incoming edge rises to the
            // top vertex from a strictly lower point.
            int prevIndex = (maxYIndex + pointCount - 1) % pointCount;
            while (_Vertices[prevIndex].Y == yValue)
                prevIndex = (prevIndex + pointCount - 1) % pointCount;

            // Walks forward past exact copies of the top vertex, so the outgoing edge has nonzero
            // length.
            int nextIndex = (maxYIndex + 1) % pointCount;
            while (_Vertices[nextIndex] == _Vertices[maxYIndex])
                nextIndex = (nextIndex + 1) % pointCount;

            Vector2D vec1 = _Vertices[maxYIndex] - _Vertices[prevIndex];
            Vector2D vec2 = _Vertices[nextIndex] - _Vertices[maxYIndex];

            // At the topmost vertex the turn direction gives the orientation of the whole loop;
            // coming up from (0,0) to the top (1,2) and going down to (2,0) gives vec1 = (1,2) and
            // vec2 = (1,-2), whose cross product 1*(-2) - 2*1 = -4 marks a clockwise loop.
            if (vec1.Cross(vec2) < 0)
            {
                // Swaps mirrored pairs from both ends; with an odd count the middle vertex stays
                // where it is.
                int len2 = pointCount / 2;
                for (int j = 0; j < len2; ++j)
                {
                    Point2D swapPoint = _Vertices[j];
                    _Vertices[j] = _Vertices[pointCount - j - 1];
                    _Vertices[pointCount - j - 1] = swapPoint;
                }
            }
            // Closing comes after the reversal here; if the input was already closed, the reversal
            // keeps the first and last vertex equal.
            GuaranteeClosed();
        }

        /// <summary>
        /// Adopts the polyline's frame and vertices, then closes and orients them like the 2D
        /// constructors.
        /// </summary>
        public CmPlanarPatch(CmPlanarPolyline planarPolyline)
        {
            Origin = planarPolyline.Origin;
            Rotation = new Quaternion(planarPolyline.Rotation);
            int vertexCount = planarPolyline.VertexCount;
            _Vertices = new Point2D[vertexCount];
            for (int j = 0; j < vertexCount; ++j)
            {
                _Vertices[j] = planarPolyline[j];
            }

            GuaranteeClosed();
            GuaranteeCCW();
        }
        #endregion

        #region CmGeomObject overrides
        /// <summary>
        /// The base class updates the frame; the local 2D coordinates are multiplied by the uniform
        /// scale so that the patch size follows the transform.
        /// </summary>
        public override void TransformBy(CmTransform transform)
        {
            base.TransformBy(transform);

            // Get the ScaleFactor
            double scaleFactor = transform.Scale;

            // Scale our vertices
            for (int i = 0; i < _Vertices.Length; ++i)
                _Vertices[i] *= scaleFactor;

            // Both caches depend on the frame or on the scaled vertices, so they are dropped and
            // rebuilt on next use.
            _Vertices3D = null;
            _KnotVectors = null;
        }
        #endregion

        #region CmGeomObject virtuals
        public override bool SupportClipping()
        {
            return true;
        }

        /// <summary>
        /// Clips with the half-space bounded by the patch plane, through Origin with normal ZAxis.
        /// </summary>
        public override ICmClipping GetClipping()
        {
            CmPlane plane = new CmPlane(Origin, ZAxis);
            return new CmHalfSpace(plane, false);
        }

        /// <summary>
        /// The box is computed once from the world vertices and cached; both the cached and the
        /// returned boxes are copies, so a caller cannot change the cache.
        /// </summary>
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

        /// <summary>
        /// If the foot of the perpendicular lies on the patch, the result is the length from the
        /// point to that foot; otherwise it is the smallest distance to any boundary segment, so
        /// the value is never negative.
        /// </summary>
        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            // The closest point on the infinite plane is tested first; only the boundary decides
            // whether it belongs to the patch.
            CmPlaneWBasis plane = new CmPlaneWBasis(Origin, ZAxis, XAxis);
            Point3D closePoint = plane.ClosestPointTo(rPoint);

            // first, check if it could be inside
            if (IsInside(ref closePoint))
                rDistance = (closePoint - rPoint).Length;
            else
            {
                // Walks consecutive world-vertex pairs; because the boundary is closed, the last
                // pair covers the closing edge.
                double minimumDist = double.MaxValue;
                int len = _Vertices.Length;
                Point3D firstPoint = Vertex(0);
                for (int i = 1; i < len; ++i)
                {
                    Point3D point = Vertex(i);
                    double distance = CmGeomUtils.GetDistFromPointToLineSegment(ref rPoint, ref firstPoint, ref point);
                    if (minimumDist > distance)
                        minimumDist = distance;
                    firstPoint = point;
                }
                rDistance = minimumDist;
            }
                

            return true;
        }
        #endregion

        #region Helper methods
        /// <summary>
        /// Returns true if the given point lies on the patch plane and inside the patch boundary.
        /// </summary>
        /// <param name="pnt"></param>
        /// <returns></returns>
        private bool IsInside(ref Point3D pnt)
        {
            // A point off the plane is rejected before any 2D work; a point on it is tested in
            // plane coordinates.
            CmPlaneWBasis planeBasis = new CmPlaneWBasis(this.Origin, this.ZAxis, this.XAxis);
            if (!planeBasis.IsOn(pnt))
                return false;

            Point2D pnt2D = planeBasis.Project(pnt);

            if (!IsInside(ref pnt2D))
                return false;

            return true;
        }

        /// <summary>
        /// An open boundary has no interior, so every point counts as outside.
        /// </summary>
        private bool IsInside(ref Point2D pnt)
        {
            if (!IsClosed)
            {
                return false;
            }

            double windingNum;
            // When the winding-number helper reports failure, the point is treated as inside.
            if (!CmGeomUtils.WindingNumber(ref pnt, _Vertices, out windingNum))
            {
                return true;
            }

            // A point enclosed once by the loop has a winding number of magnitude 1; the 0.5
            // threshold splits inside from outside.
            if (Math.Abs(windingNum) >= 0.5)
            {
                return true;
            }

            // At the moment, WindingNumber() cannot really detect situations when pnt
            // is very close to the patch boundary; the pnt is treated as outside.
            // In that situation, ClosestPoint check is needed.
            double t;
            double distance = ClosestPoint(ref pnt, out t);
            if (Math.Abs(distance) < 1e-4)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the distance from the given 2D point to the patch boundary. In addition, it returns
        /// the closest point's U value.
        /// </summary>
        /// <param name="pnt"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private double ClosestPoint(ref Point2D pnt, out double param)
        {
            // Scans each segment for the smallest squared distance, recording the segment index
            // and the local parameter t in [0, 1] of the nearest point.
            int last = _Vertices.Length - 1;

            double distanceSquared = pnt.DistanceSquaredTo(_Vertices[0]);
            double t = 0.0;
            int index = 0;
            int prevIndex = 0;
            while (prevIndex < last)
            {
                Vector2D vector = pnt - _Vertices[prevIndex];
                Vector2D segmentVector = _Vertices[prevIndex + 1] - _Vertices[prevIndex];
                double a = vector.LengthSquared;
                double b = segmentVector.LengthSquared;
                double c = vector.Dot(segmentVector);
                double distSquared, tValue;
                
                // A zero-length segment has no direction, so only its end vertex is measured, with
                // t = 1.
                if (segmentVector.IsZeroLength)
                {
                    distSquared = pnt.DistanceSquaredTo(_Vertices[prevIndex + 1]);
                    tValue = 1.0;
                }
                else if (c > b)
                {
                    // When the projection lies past the segment end, the end vertex is the next
                    // segment's start, which that segment or the separate last-vertex check covers
                    // with an equal or smaller distance.
                    prevIndex++;
                    continue;
                }
                else if (c < 0.0)
                {
                    distSquared = a;
                    tValue = 0.0;
                }
                else
                {
                    // Perpendicular case: for pnt (1,1) and segment (0,0) to (2,0), a = 2, b = 4,
                    // c = 2, so the squared distance is 2 - 4/4 = 1 and t = 0.5.
                    distSquared = a - c * c / b;
                    tValue = c / b;
                }

                if (distSquared < distanceSquared)
                {
                    t = tValue;
                    distanceSquared = distSquared;
                    index = prevIndex;
                }

                prevIndex++;
            }

            // treat the last point separately
            {
                // The last vertex is never the start of a segment in the loop, so it is checked
                // here and recorded as t = 1 on the final segment.
                double distSquared = pnt.DistanceSquaredTo(_Vertices[last]);
                if (distSquared < distanceSquared)
                {
                    t = 1.0;
                    distanceSquared = distSquared;
                    index = last - 1;
                }
            }

            // Rounding in a - c*c/b can leave a tiny negative value; clamping keeps Math.Sqrt from
            // returning NaN.
            if (distanceSquared < 0.0)
            {
                distanceSquared = 0.0;
            }

            Vector2D dir = _Vertices[index + 1] - _Vertices[index];
            Point2D p = _Vertices[index] + t * dir;
            Vector2D v = pnt - p;
            double distValue = Math.Sqrt(distanceSquared);
            // The sign follows the side of the segment: a point to the right of the travel
            // direction gets a negative distance, so with a counter-clockwise boundary interior
            // points come out positive.
            if (dir.X * v.Y - dir.Y * v.X < 0.0)
            {
                distValue = -distValue;
            }

            // Maps the segment index and t to arc length along the boundary; with knots 0 and 2 on
            // segment 0 and t = 0.5, param is 1.0.
            param = KnotVectors[index] + t*(KnotVectors[index+1] - KnotVectors[index]);
            return distValue;
        }
        #endregion
    }
}
