using System;
using System.Linq;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;

namespace SelviZa.CloudWorx.Cyclone
{
    /// <remarks>
    /// Here we are copying arrays of data that are logically multidimensional,
    /// such as arrays of Points or arrays of Vectors.
    /// It is assumed that what we care about is a contiguous chunk of memory with
    /// a total size, not the array dimensions.
    /// </remarks>
    public class CmChunkedArrayUtils
    {
        /// <typeparam name="T">Any value type.</typeparam>
        /// <param name="src">The array from which data should be copied from.</param>
        /// <param name="dest">The array to which data should be copied.</param>
        public static void CopyArray<T>(ChunkedArray<T> src, ChunkedArray<T> dest, int size) where T : struct
        {
            // Copies elements 0..size-1 one at a time through Get/Set, so both arrays must hold at
            // least size elements; a size of zero or less copies nothing.
            for(int i = 0; i < size; ++i) 
                dest.Set(i, src.Get(i));            
        }

        /// <typeparam name="T">Any value type.</typeparam>
        /// <param name="src">The array from which data should be copied from.</param>
        /// <param name="dest">The array to which data should be copied.</param>
        public static void CopyArray<T>(T[] src, ChunkedArray<T> dest, int size) where T : struct
        {
            // Only the first size elements of src are read, so a size larger than src.Length
            // throws IndexOutOfRangeException from the plain array access.
            for(int i = 0; i < size; ++i) 
                dest.Set(i, src[i]);            
        }

        /// <typeparam name="T">Any value type.</typeparam>
        /// <param name="sourceArray">The array from which data should be copied from.</param>
        /// <param name="destinationArray">The array to which data should be copied.</param>
        public static void CopyArray<T>(ChunkedArray<T> sourceArray, int sourceIndex, ChunkedArray<T> destinationArray,
            int destinationIndex, int length) where T : struct
        {
            // A negative length is rejected, while zero simply copies nothing; the index ranges
            // are not checked here.
            if(length < 0) throw new ArgumentOutOfRangeException();

            for(int i = 0; i < length; ++i) {
                // The elements go forward from the lowest index, so overlapping ranges in the same
                // array with destinationIndex above sourceIndex overwrite source items before they
                // are read.
                destinationArray.Set(destinationIndex + i, sourceArray.Get(sourceIndex + i));
            }
        }

        /// <typeparam name="T">Any value type.</typeparam>
        /// <param name="sourceArray">The array from which data should be copied from.</param>
        /// <param name="destinationArray">The array to which data should be copied.</param>
        public static void CopyArray<T>(T[] sourceArray, int sourceIndex, ChunkedArray<T> destinationArray,
            int destinationIndex, int length) where T : struct
        {
            // A negative length is rejected; sourceIndex + length must not exceed
            // sourceArray.Length.
            if(length < 0) throw new ArgumentOutOfRangeException();

            for(int i = 0; i < length; ++i) {
                destinationArray.Set(destinationIndex + i, sourceArray[sourceIndex + i]);
            }
        }

        /// <param name="sourceArray">The array from which data should be copied from.</param>
        /// <param name="destinationArray">The array to which data should be copied.</param>
        public static void CopyDoubleArrayToPoint3D(double[] sourceArray, int sourceIndex,
            ChunkedArray<Point3D> destinationArray, int destinationIndex, int length)
        {
            if(length < 0) throw new ArgumentOutOfRangeException();

            for(int i = 0; i < length; ++i) {
                // The source is packed x,y,z triples, so point i starts at sourceIndex + 3*i; for
                // example, sourceIndex 6 and i 2 read elements 12, 13 and 14.
                int total = sourceIndex + 3 * i;
                // The array must hold at least sourceIndex + 3*length doubles, and each triple
                // becomes one destination point.
                destinationArray.Set(destinationIndex + i,
                    new Point3D(sourceArray[total], sourceArray[total + 1], sourceArray[total + 2]));
            }
        }

        /// <param name="sourceArray">The array from which data should be copied from.</param>
        /// <param name="destinationArray">The array to which data should be copied.</param>
        public static void CopyFloatArrayToPoint3D(float[] sourceArray, int sourceIndex,
            ChunkedArray<Point3DFloat> destinationArray, int destinationIndex, int length)
        {
            if(length < 0) throw new ArgumentOutOfRangeException();

            for(int i = 0; i < length; ++i) {
                // Same packed x,y,z layout as the double version: point i reads sourceIndex + 3*i
                // through sourceIndex + 3*i + 2.
                int total = sourceIndex + 3 * i;
                destinationArray.Set(destinationIndex + i,
                    new Point3DFloat(sourceArray[total], sourceArray[total + 1], sourceArray[total + 2]));
            }
        }

        /// <param name="rgbArray">The array to extract the RGB values from.</param>
        /// <param name="offset">The offset index in the array to extract the RGB values.</param>
        /// <returns>The RGBA object containing the RGB values extracted from the specified array.</returns>
        public static RGBA FromRgbArray(ChunkedArray<byte> rgbArray, int offset)
        {
            // Reads three consecutive bytes in R, G, B order starting at offset, so offset + 2
            // must be inside the array.
            return new RGBA(rgbArray.Get(offset), rgbArray.Get(offset + 1), rgbArray.Get(offset + 2));
        }

        /// <summary>
        /// Adds the specified points to the bounding box.
        /// </summary>
        /// <param name="box">The bounding box.</param>
        /// <param name="np">The number of points.</param>
        /// <param name="points">The list of points.</param>
        public static void Add(CmBbox3d box, int np, ChunkedArray<Point3D> points)
        {
            // Only the first np points are added, so np must not exceed the number of points
            // stored.
            for(int i=0; i < np; ++i)
                box.Add(points.Get(i));
        }

        /// <summary>
        /// Adds the specified points to the bounding box.
        /// </summary>
        /// <param name="box">The bounding box.</param>
        /// <param name="np">The number of points.</param>
        /// <param name="points">The list of points.</param>
        public static void Add(CmBbox3d box, int np, ChunkedArray<Point3DFloat> points)
        {
            for (int i = 0; i < np; ++i)
                box.Add(points.Get(i));
        }
    }
}
