using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// Predicates that tell whether a point lies below a centre along one axis, for splitting a
    /// box into octants.
    /// </summary>
    public class CmPoint3DComparison
    {
        private readonly Point3D _Center;

        public CmPoint3DComparison(Point3D center)
        {
            _Center = center;
        }

        public bool CompareByX(ref Point3D point) { return point.X < _Center.X; }

        public bool CompareByY(ref Point3D point) { return point.Y < _Center.Y; }

        public bool CompareByZ(ref Point3D point) { return point.Z < _Center.Z; }
    }
}
