using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// The points of a kd-tree: the caller's points by their own index, and a storage order that
    /// the tree build permutes, with the caller's index of each stored point.
    /// </summary>
    public class CmKdTreeData
    {
        private readonly Point3D[] _Points;
        private readonly Point3D[] _Stored;
        private readonly int[] _Indices;

        /// <param name="points">The caller's points.</param>
        /// <param name="copyPoints">Copy the points, so the caller's array is left as it is.</param>
        /// <param name="keepIndices">Keep the caller's index of each stored point.</param>
        public CmKdTreeData(Point3D[] points, bool copyPoints, bool keepIndices)
        {
            _Points = copyPoints ? (Point3D[])points.Clone() : points;
            _Stored = (Point3D[])points.Clone();
            _Indices = new int[points.Length];
            for (int i = 0; i < _Indices.Length; i++)
                _Indices[i] = i;
        }

        public int Count()
        {
            return _Stored.Length;
        }

        /// <summary>
        /// The caller's point with the given index.
        /// </summary>
        public Point3D GetPoint(int index)
        {
            return _Points[index];
        }

        /// <summary>
        /// The point at the given storage position.
        /// </summary>
        public Point3D GetKdPoint(int position)
        {
            return _Stored[position];
        }

        /// <summary>
        /// The caller's index of the point at the given storage position.
        /// </summary>
        public int GetIndex(int position)
        {
            return _Indices[position];
        }

        public void Swap(int a, int b)
        {
            CmGeomAlgUtils.Swap(ref _Stored[a], ref _Stored[b]);
            CmGeomAlgUtils.Swap(ref _Indices[a], ref _Indices[b]);
        }
    }
}
