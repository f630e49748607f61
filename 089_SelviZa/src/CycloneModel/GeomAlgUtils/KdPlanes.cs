/*
 * Tests points and boxes against the region that all the clipping planes keep; the planes are
 * passed through the CmPlaneClip constructor when built, and Offset calls Set only on these held
 * instances.
 */
using System.Collections.Generic;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// The points that every clipping plane keeps.
    /// </summary>
    public class KdPlanes : KdConstraint
    {
        private readonly List<CmPlaneClip> _Planes = new List<CmPlaneClip>();

        public KdPlanes(IEnumerable<CmPlaneClip> planes)
        {
            foreach (CmPlaneClip plane in planes)
                _Planes.Add(new CmPlaneClip(plane));
        }

        public override bool ContainsPoint(ref Point3D point)
        {
            foreach (CmPlaneClip plane in _Planes)
            {
                if (!plane.Contains(point))
                    return false;
            }
            // With no planes, every point is contained.
            return true;
        }

        public override KdIntersectionResult ContainsBox(ref CmBbox3d box)
        {
            if (box.IsEmpty)
                return KdIntersectionResult.IMP_IS_OUTSIDE;
            bool inside = true;
            foreach (CmPlaneClip plane in _Planes)
            {
                // A negative result is read as the box lying wholly outside this plane, which ends
                // the test; zero is read as the box crossing it, so the best possible answer
                // becomes overlapping.
                int result = plane.Intersects(box);
                if (result < 0)
                    return KdIntersectionResult.IMP_IS_OUTSIDE;
                if (result == 0)
                    inside = false;
            }
            return inside ? KdIntersectionResult.IMP_IS_INSIDE : KdIntersectionResult.IMP_IS_OVERLAPPING;
        }

        public override void Offset(ref Vector3D offset)
        {
            foreach (CmPlaneClip plane in _Planes)
                plane.Set(plane.PlaneOrigin - offset, plane.Normal);
        }
    }
}
