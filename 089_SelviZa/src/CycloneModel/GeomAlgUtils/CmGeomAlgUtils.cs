namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// Small helpers of the geometry algorithms.
    /// </summary>
    public static class CmGeomAlgUtils
    {
        public static void Swap<T>(ref T a, ref T b)
        {
            T t = a;
            a = b;
            b = t;
        }
    }
}
