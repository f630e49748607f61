using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.Core
{
    /// <summary>
    /// A plane whose first basis axis is given rather than taken from the world axes.
    /// </summary>
    public class CmPlaneWBasis : CmPlane
    {
        public CmPlaneWBasis()
        {
        }

        public CmPlaneWBasis(Point3D origin, Vector3D normal, Vector3D firstAxis)
            : base(origin, normal)
        {
            SetFirstOrt(firstAxis);
        }

        public CmPlaneWBasis(CmPlaneWBasis other)
            : base(other)
        {
        }

        public void Set(Point3D origin, Vector3D normal, Vector3D firstAxis)
        {
            Set(origin, normal);
            SetFirstOrt(firstAxis);
        }
    }
}
