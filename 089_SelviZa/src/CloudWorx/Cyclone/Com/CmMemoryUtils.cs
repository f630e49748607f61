/*
 * Compares an int range held in a ChunkedArray with one held in a plain array, and copies blocks
 * of primitive values between raw pointers through the C runtime's memcpy. Each MemoryCopy
 * overload takes an element count and turns it into a byte count using the element size.
 */
using System;
using System.Runtime.InteropServices;
using SelviZa.PrivateUtilities;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public static partial class CmMemoryUtils
    {
        [DllImport("msvcrt.dll")]
        private static extern unsafe void memset(byte* dest, int c, int count);

        [DllImport("msvcrt.dll")]
        private static extern unsafe void memcpy(byte* dest, byte* src, int count);

        /// <summary>
        /// Orders two int ranges lexicographically: the first unequal pair decides, giving +1 when
        /// the source item is larger and -1 when it is smaller. At most nItem items are compared,
        /// limited by what remains in each array after its start.
        /// </summary>
        public static int Compare(ChunkedArray<int> srcArray, int srcFrom, int[] dstArray, int dstFrom, int nItem)
        {
            int n1 = srcArray.Length - srcFrom;
            int n2 = dstArray.Length - dstFrom;
            // Example: a source of 10 items read from 2 has 8 left, and a destination of 6 read
            // from 1 has 5 left, so nItem 7 gives n = 5.
            int n = Math.Min(Math.Min(n1, n2), nItem);

            // When either array has nothing left past its start, or nItem is 0, the ranges count
            // as equal and the lengths are not checked.
            if (n == 0)
                return 0;

            for (int i = 0; i < n; i++)
            {
                int a = srcArray.Get(srcFrom + i);
                int b = dstArray[dstFrom + i];

                if (a > b) return +1;
                if (a < b) return -1;
            }

            // A full run of nItem equal items counts as a match even if one array holds more items
            // after it.
            if (n == nItem)
                return 0;

            // Reached only when all compared items match and fewer than nItem were compared: the
            // array with more items past its start orders after the other, e.g. 5 left against 3
            // left gives +1.
            if (n1 > n2) return +1;
            if (n1 < n2) return -1;
            return 0;
        }

        public static unsafe void MemoryCopy(char* src, char* dest, int count)
        {
            if (count > 0) memcpy((byte*)dest, (byte*)src, count);
        }

        public static unsafe void MemoryCopy(byte* src, byte* dest, int count)
        {
            if (count > 0) memcpy(dest, src, count);
        }

        public static unsafe void MemoryCopy(short* src, short* dest, int count)
        {
            // The count is in elements and memcpy is given the element size times count, e.g. 10
            // shorts copy 20 bytes; a zero or negative count copies nothing.
            if (count > 0) memcpy((byte*)dest, (byte*)src, 2 * count);
        }

        public static unsafe void MemoryCopy(ushort* src, ushort* dest, int count)
        {
            if (count > 0) memcpy((byte*)dest, (byte*)src, 2 * count);
        }

        public static unsafe void MemoryCopy(uint* src, uint* dest, int count)
        {
            if (count > 0) memcpy((byte*)dest, (byte*)src, 4 * count);
        }

        public static unsafe void MemoryCopy(int* src, int* dest, int count)
        {
            if (count > 0) memcpy((byte*)dest, (byte*)src, 4 * count);
        }

        public static unsafe void MemoryCopy(float* src, float* dest, int count)
        {
            if (count > 0) memcpy((byte*)dest, (byte*)src, 4 * count);
        }

        public static unsafe void MemoryCopy(double* src, double* dest, int count)
        {
            // Doubles are 8 bytes each, so a count of 3 copies 24 bytes.
            if (count > 0) memcpy((byte*)dest, (byte*)src, 8 * count);
        }
    }
}
