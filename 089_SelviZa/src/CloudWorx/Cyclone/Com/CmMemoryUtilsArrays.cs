using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public static partial class CmMemoryUtils
    {
        /// <summary>
        /// Lexicographic compare of up to nItem ints, as the chunked-array overload does.
        /// </summary>
        public static int Compare(int[] srcArray, int srcFrom, int[] dstArray, int dstFrom, int nItem)
        {
            int n1 = srcArray.Length - srcFrom;
            int n2 = dstArray.Length - dstFrom;
            int n = System.Math.Min(System.Math.Min(n1, n2), nItem);
            if (n == 0)
                return 0;
            for (int i = 0; i < n; i++)
            {
                int a = srcArray[srcFrom + i];
                int b = dstArray[dstFrom + i];
                if (a > b) return +1;
                if (a < b) return -1;
            }
            if (n1 > n2) return +1;
            if (n1 < n2) return -1;
            return 0;
        }

        /// <summary>
        /// Sets count items of the array from start to the value.
        /// </summary>
        public static void InitArray(byte[] array, int start, int count, byte value)
        {
            for (int i = start; i < start + count; i++)
                array[i] = value;
        }

        /// <summary>
        /// Copies count points of three doubles each, from the double at srcIndex on.
        /// </summary>
        public static void CopyPoints(double[] src, int srcIndex, Point3D[] dst, int dstIndex, int count)
        {
            for (int i = 0; i < count; i++, srcIndex += 3)
                dst[dstIndex + i] = new Point3D(src[srcIndex], src[srcIndex + 1], src[srcIndex + 2]);
        }

        /// <summary>
        /// Copies count points of three floats each, from the float at srcIndex on.
        /// </summary>
        public static void CopyPoints(float[] src, int srcIndex, Point3DFloat[] dst, int dstIndex, int count)
        {
            for (int i = 0; i < count; i++, srcIndex += 3)
                dst[dstIndex + i] = new Point3DFloat(src[srcIndex], src[srcIndex + 1], src[srcIndex + 2]);
        }
    }
}
