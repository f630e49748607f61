/*
 * Classifies points and axis-aligned boxes against a ball by comparing squared distances, so no
 * square root is needed; Offset moves the centre by minus offset.
 */
using System;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// A ball given by its centre and squared radius.
    /// </summary>
    public class KdSphere : KdConstraint
    {
        private Point3D _Center;
        private readonly double _RadiusSq;

        public KdSphere(ref Point3D center, double radiusSq)
        {
            _Center = center;
            _RadiusSq = radiusSq;
        }

        public override bool ContainsPoint(ref Point3D point)
        {
            return _Center.DistanceSquaredTo(point) <= _RadiusSq;
        }

        public override KdIntersectionResult ContainsBox(ref CmBbox3d box)
        {
            if (box.IsEmpty)
                return KdIntersectionResult.IMP_IS_OUTSIDE;
            Point3D min = box.MinCorner, max = box.MaxCorner;
            double near = 0.0, far = 0.0;
            for (int i = 0; i < 3; i++)
            {
                double c = _Center[i];
                double dn = c < min[i] ? min[i] - c : c > max[i] ? c - max[i] : 0.0;
                // near adds the squared gap from the centre to the box on each axis, which is zero
                // inside the slab, giving the closest box point; far uses the farther face on each
                // axis, giving the farthest corner.
                double df = Math.Max(Math.Abs(c - min[i]), Math.Abs(c - max[i]));
                near += dn * dn;
                far += df * df;
            }
            // Example: centre at the origin and box [1,2] on every axis give near 3 and far 12, so
            // radiusSq 12 is inside, 2 is outside and 5 is overlapping.
            if (far <= _RadiusSq)
                return KdIntersectionResult.IMP_IS_INSIDE;
            if (near > _RadiusSq)
                return KdIntersectionResult.IMP_IS_OUTSIDE;
            return KdIntersectionResult.IMP_IS_OVERLAPPING;
        }

        public override void Offset(ref Vector3D offset)
        {
            _Center = _Center - offset;
        }
    }
}
