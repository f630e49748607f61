using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    public partial class CmExclusionVolume
    {
        /// <summary>
        /// Adds the points to dest: only the corners of their convex hull when useHull is set
        /// and the hull library gives one, else all of them. The box around either set is the
        /// same.
        /// </summary>
        private static unsafe void AddPointsToConvex(List<Point3D> source, List<Point3D> dest, bool useHull)
        {
            if (useHull && source.Count > 3)
            {
                double[] coordinates = new double[3 * source.Count];
                for (int i = 0; i < source.Count; i++)
                {
                    coordinates[3 * i] = source[i].X;
                    coordinates[3 * i + 1] = source[i].Y;
                    coordinates[3 * i + 2] = source[i].Z;
                }
                try
                {
                    int hullCount;
                    IntPtr hullIndices;
                    int rc;
                    fixed (double* p = coordinates)
                        rc = QuickConvexHull3D(source.Count, p, out hullCount, out hullIndices);
                    if (rc == 0 && hullIndices != IntPtr.Zero)
                    {
                        int[] indices = new int[hullCount];
                        Marshal.Copy(hullIndices, indices, 0, hullCount);
                        QHullFree(hullIndices);
                        foreach (int index in indices)
                            dest.Add(source[index]);
                        return;
                    }
                }
                catch (DllNotFoundException)
                {
                }
                catch (EntryPointNotFoundException)
                {
                }
            }
            dest.AddRange(source);
        }
    }
}
