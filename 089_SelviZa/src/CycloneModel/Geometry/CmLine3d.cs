using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Geometry
{
    #region 3d Line class
    public class CmLine3d : CmCurve3d
    {
        #region Member Data
        // data particular to this class
        private Point3D _StartPoint;			// line starting point
        private Point3D _EndPoint;			// line ending point
        #endregion

        #region Constructors
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="other"></param> other line to base the new one on
        public CmLine3d(CmLine3d other)
            : base(other)
        {
            _StartPoint = other._StartPoint;
            _EndPoint = other._EndPoint;
        }

        /// <summary>
        /// Line by 2 points.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        public CmLine3d(Point3D p1, Point3D p2)
        {
            // Equal points are rejected so that Direction, Length and ClosestPointToLine never
            // divide by zero.
            if (p1 == p2) 
                throw new ArgumentException("Exception constructing line: 2 points equal.");

            _StartPoint = p1;
            _EndPoint = p2;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Start point of the line.
        /// </summary>
        public Point3D StartPoint { get { return _StartPoint; } }

        /// <summary>
        /// End point of the line.
        /// </summary>
        public Point3D EndPoint { get { return _EndPoint; } }

        /// <summary>
        /// Recomputed on each call from the current endpoints.
        /// </summary>
        public Vector3D Direction { get { return (_EndPoint - _StartPoint).UnitVector(); } }

        public double Length { get { return (_EndPoint - _StartPoint).Length; } }
        #endregion

        #region Overrides

        public override bool IsClosed
        {
            get
            {
                return false;
            }
        }

        public override Point3D PointAt(double u)
        {
            // The exact parameters 0 and 1 return the stored endpoints, avoiding rounding error.
            if (u == 0.0) return _StartPoint;
            if (u == 1.0) return _EndPoint;
            else
                return _StartPoint + u * (_EndPoint - _StartPoint);
        }

        protected override Point3D EvalPoint(double param)
        {
            return PointAt(param);
        }

        /// <summary>
        /// Explicitely calculates and returns the start point of the line.
        /// </summary>
        /// <returns></returns> the start point
        public override Point3D GetStartPoint()
        {
            return _StartPoint;
        }

        /// <summary>
        /// Explicitely calculates and returns the end point of the line.
        /// </summary>
        /// <returns></returns> the end point
        public override Point3D GetEndPoint()
        {
            return _EndPoint;
        }

        /// <summary>
        /// Transform in place the line.
        /// </summary>
        /// <param name="transform"></param> the given transform
        public override void TransformBy(CmTransform transform)
        {
            // Each endpoint is mapped by the full transform. The cached bounding box is cleared.
            _StartPoint = transform * _StartPoint;
            _EndPoint = transform * _EndPoint;
            _BoundingBox = null;
        }
        #endregion

        #region Additional Methods
        public override bool GetBoundingBox(out CmBbox3d pBbox)
        {
            if ( _BoundingBox != null )
            {
                pBbox = new CmBbox3d(_BoundingBox);
                return true;
            }

            Point3D[] points = new Point3D[2];

            points[0] = _StartPoint;
            points[1] = _EndPoint;

            pBbox = new CmBbox3d();

            // The box spans exactly the two endpoints. A line along one axis gives zero extent in
            // the other two.
            pBbox.Set(points);

            _BoundingBox = new CmBbox3d(pBbox);

            return true;
        }

        public override bool GetSignedDistanceToSurface(ref Point3D rPoint, out double rDistance, double distSqrCutoff)
        {
            // The distance to the segment is not signed, and the cutoff is ignored.
            rDistance = CmGeomUtils.GetDistFromPointToLineSegment(ref rPoint, ref _StartPoint, ref _EndPoint);

            return true;
        }
        /// <summary>
        /// Returns the closest point on the line to the input point.
        /// 
        /// This method does not return the closest point on the edge, which may not equal the closest point on the line.
        /// </summary>
        /// <param name="p"></param> the given point
        /// <returns></returns> the closest point
        public Point3D ClosestPointToLine(Point3D p)
        {
            Vector3D lineDirection = _EndPoint - _StartPoint;
            // d is the projection parameter and is not clamped to the segment. For example, a line
            // from (0,0,0) to (2,0,0) and p = (3,1,0) gives d = 1.5 and the point (3,0,0).
            double d = lineDirection.Dot(p - _StartPoint) / lineDirection.Dot(lineDirection);
            return _StartPoint + (d * (_EndPoint - _StartPoint));
        }
        #endregion
    }
    #endregion
}
