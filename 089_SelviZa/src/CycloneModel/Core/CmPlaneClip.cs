using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// A clipping plane: points on the side its normal points to, or on the plane, are kept.
    /// </summary>
    public class CmPlaneClip : CmPlane, ICmClipTool
    {
        public CmPlaneClip()
        {
        }

        public CmPlaneClip(CmPlane plane)
            : base(plane)
        {
        }

        public bool Contains(Point3D point)
        {
            return DistanceTo(point) >= 0.0;
        }

        /// <summary>
        /// 1 when the box is wholly kept, -1 when wholly clipped, 0 when the plane cuts it.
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
            return inside == corners.Length ? 1 : inside == 0 ? -1 : 0;
        }
    }
}
