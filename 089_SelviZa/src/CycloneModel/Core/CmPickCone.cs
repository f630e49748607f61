using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// The volume around a pick ray: a cone with its apex at the pick origin and the given
    /// half-angle, or a cylinder of the given radius around the ray. Near and far ends, set as
    /// points along the ray, bound it; a cone has no part behind its apex.
    /// </summary>
    public class CmPickCone : ICmClipping
    {
        private readonly Point3D _Origin;
        private readonly Vector3D _Ray;
        private readonly bool _IsCone;
        private readonly double _CosineAlf;
        private readonly double _RadiusSquared;
        private double _Near;
        private double _Far = double.PositiveInfinity;
        private readonly double _Error;

        /// <param name="origin">Apex of the cone, or a point on the cylinder axis.</param>
        /// <param name="ray">Direction of the pick ray.</param>
        /// <param name="angleOrRadius">Half-angle in radians for a cone, radius for a cylinder.</param>
        /// <param name="isCone">True for a cone, false for a cylinder.</param>
        public CmPickCone(Point3D origin, Vector3D ray, double angleOrRadius, bool isCone)
        {
            _Origin = origin;
            _Ray = ray.UnitVector();
            _IsCone = isCone;
            _Error = angleOrRadius;
            if (isCone)
            {
                _CosineAlf = Math.Cos(angleOrRadius);
            }
            else
            {
                _RadiusSquared = angleOrRadius * angleOrRadius;
                _Near = double.NegativeInfinity;
            }
        }

        public Point3D PickOrigin { get { return _Origin; } }

        public Vector3D PickRay { get { return _Ray; } }

        public bool IsCone { get { return _IsCone; } }

        /// <summary>
        /// The half-angle of the cone, or the radius of the cylinder.
        /// </summary>
        public double Error { get { return _Error; } }

        /// <summary>
        /// Distances of the near and far ends along the ray from the origin.
        /// </summary>
        public double NearDistance { get { return _Near; } }

        public double FarDistance { get { return _Far; } }

        public double CosineAlf { get { return _CosineAlf; } }

        public double RadiusSquared { get { return _RadiusSquared; } }

        public void SetNearEnd(Point3D point)
        {
            _Near = (point - _Origin).Dot(_Ray);
        }

        public void SetFarEnd(Point3D point)
        {
            _Far = (point - _Origin).Dot(_Ray);
        }

        public bool Contains(Point3D point)
        {
            Vector3D d = point - _Origin;
            double t = d.Dot(_Ray);
            if (t < _Near || t > _Far)
                return false;
            if (_IsCone)
            {
                double length = d.Length;
                return length == 0.0 || t >= _CosineAlf * length;
            }
            return d.LengthSquared - t * t <= _RadiusSquared;
        }

        /// <summary>
        /// 1 when all box corners are inside, -1 when none is and the ray's start is not in the
        /// box either, else 0.
        /// </summary>
        public int Intersects(CmBbox3d box)
        {
            int inside = 0;
            Point3D[] corners = box.Corners;
            foreach (Point3D corner in corners)
            {
                if (Contains(corner))
                    inside++;
            }
            if (inside == corners.Length)
                return 1;
            if (inside == 0 && !box.Contains(_Origin))
                return -1;
            return 0;
        }

        public bool IsPlanar { get { return false; } }

        public String Name { get { return _IsCone ? "PickCone" : "PickCylinder"; } }

        /// <summary>
        /// A cone or cylinder has no bounding planes.
        /// </summary>
        public ICollection<CmPlane> GetPlanes()
        {
            return new List<CmPlane>();
        }
    }
}
