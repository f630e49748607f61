using System;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// A plane through an origin point with a unit normal, and an orthonormal in-plane basis
    /// (u, v) with u x v the normal. Points map to plane coordinates along u and v from the
    /// origin. Without a given first axis, u is taken from the world X axis (Y when the normal
    /// is close to X).
    /// </summary>
    public class CmPlane
    {
        private Point3D _Origin;
        private Vector3D _Normal = Vector3D.ZAxis;
        private Vector3D _U = Vector3D.XAxis;
        private Vector3D _V = Vector3D.YAxis;

        public CmPlane()
        {
        }

        public CmPlane(Point3D origin, Vector3D normal)
        {
            Set(origin, normal);
        }

        public CmPlane(CmPlane other)
        {
            _Origin = other._Origin;
            _Normal = other._Normal;
            _U = other._U;
            _V = other._V;
        }

        public Point3D PlaneOrigin { get { return _Origin; } set { _Origin = value; } }

        /// <summary>
        /// Signed distance of the plane from the world origin along its normal.
        /// </summary>
        public double DistanceToOrigin { get { return (_Origin - Point3D.Origin).Dot(_Normal); } }

        /// <summary>
        /// The first in-plane basis axis.
        /// </summary>
        public Vector3D FirstOrt { get { return _U; } }

        public Vector3D Normal { get { return _Normal; } }

        public void Set(Point3D origin, Vector3D normal)
        {
            _Origin = origin;
            _Normal = normal.UnitVector();
            SetFirstOrt(_U);
        }

        /// <summary>
        /// Takes the part of the axis that lies in the plane as the first basis vector; an axis
        /// along the normal is replaced by a world axis across it.
        /// </summary>
        public void SetFirstOrt(Vector3D axis)
        {
            Vector3D u = axis - axis.Dot(_Normal) * _Normal;
            if (u.LengthSquared <= Tolerances.LengthSquared)
            {
                Vector3D other = Math.Abs(_Normal.X) < 0.9 ? Vector3D.XAxis : Vector3D.YAxis;
                u = other - other.Dot(_Normal) * _Normal;
            }
            _U = u.UnitVector();
            _V = _Normal.Cross(_U);
        }

        public void GetBasis(out Vector3D u, out Vector3D v)
        {
            u = _U;
            v = _V;
        }

        /// <summary>
        /// Signed distance of the point from the plane, positive on the side the normal points to.
        /// </summary>
        public double DistanceTo(Point3D point)
        {
            return (point - _Origin).Dot(_Normal);
        }

        public Point3D ClosestPointTo(Point3D point)
        {
            return point - DistanceTo(point) * _Normal;
        }

        public bool IsOn(Point3D point)
        {
            return Math.Abs(DistanceTo(point)) <= Tolerances.Length;
        }

        public Point2D Project(Point3D point)
        {
            Vector3D d = point - _Origin;
            return new Point2D(d.Dot(_U), d.Dot(_V));
        }

        public Point3D Point3d(Point2D point)
        {
            return _Origin + point.X * _U + point.Y * _V;
        }

        /// <summary>
        /// The rotation taking the world axes X, Y, Z onto u, v and the normal.
        /// </summary>
        public Matrix3x3 GetRotationMatrix()
        {
            Matrix3x3 rotation = new Matrix3x3();
            rotation.Column0 = _U;
            rotation.Column1 = _V;
            rotation.Column2 = _Normal;
            return rotation;
        }

        /// <summary>
        /// The same plane facing the other way.
        /// </summary>
        public static CmPlane operator -(CmPlane plane)
        {
            CmPlane reversed = new CmPlane(plane);
            reversed._Normal = -plane._Normal;
            reversed._V = -plane._V;
            return reversed;
        }
    }
}
