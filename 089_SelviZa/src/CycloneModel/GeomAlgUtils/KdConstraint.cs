using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// A region that the kd-tree searches for points.
    /// </summary>
    public abstract class KdConstraint
    {
        public abstract bool ContainsPoint(ref Point3D point);

        public abstract KdIntersectionResult ContainsBox(ref CmBbox3d box);

        /// <summary>
        /// Moves the region into the tree's stored coordinates, which lie at -offset from the
        /// caller's.
        /// </summary>
        public abstract void Offset(ref Vector3D offset);
    }
}
