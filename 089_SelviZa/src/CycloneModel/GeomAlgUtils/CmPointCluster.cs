/*
 * Fits an oriented box to the points once, in the constructor: ComputeBox averages the points,
 * builds the scatter matrix of the centred points, turns two of its eigen results into box axes
 * and measures the extent along each. The getters only return stored results, so later changes to
 * the list never refresh the box.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// A cluster of points with its oriented bounding box: the box axes are the principal axes of
    /// the points, its frame is centred on the box.
    /// </summary>
    public class CmPointCluster
    {
        private readonly List<Point3D> _Points;
        private Transform _BoxFrame;
        private Vector3D _BoxLengths;

        public CmPointCluster(List<Point3D> points)
        {
            _Points = points;
            ComputeBox();
        }

        public int GetSize()
        {
            return _Points.Count;
        }

        public IList<Point3D> GetPoints()
        {
            return _Points;
        }

        public ITransform GetBoxFrame()
        {
            return _BoxFrame;
        }

        public Vector3D GetBoxLengths()
        {
            return _BoxLengths;
        }

        private void ComputeBox()
        {
            Vector3D mean = new Vector3D(0.0, 0.0, 0.0);
            foreach (Point3D p in _Points)
                mean += new Vector3D(p.X, p.Y, p.Z);
            mean = mean / _Points.Count;

            double[] c = new double[9];
            foreach (Point3D p in _Points)
            {
                double[] d = { p.X - mean.X, p.Y - mean.Y, p.Z - mean.Z };
                for (int i = 0; i < 3; ++i)
                    for (int j = 0; j < 3; ++j)
                        c[3 * i + j] += d[i] * d[j];
            }
            Vector3D[] eigen = new Matrix3x3(c).EigenvaluesAndEigenvectors();
            // Entries 1 and 2 become the first two axes, and the third is their cross product,
            // which completes a right-handed frame when the first two are orthogonal unit vectors.
            Vector3D[] axes = { eigen[1].UnitVector(), eigen[2].UnitVector(), eigen[1].UnitVector().Cross(eigen[2].UnitVector()) };

            double[] min = { double.MaxValue, double.MaxValue, double.MaxValue };
            double[] max = { -double.MaxValue, -double.MaxValue, -double.MaxValue };
            foreach (Point3D p in _Points)
            {
                Vector3D d = new Vector3D(p.X - mean.X, p.Y - mean.Y, p.Z - mean.Z);
                for (int i = 0; i < 3; ++i)
                {
                    double t = d.Dot(axes[i]);
                    min[i] = Math.Min(min[i], t);
                    max[i] = Math.Max(max[i], t);
                }
            }
            Vector3D center = mean;
            for (int i = 0; i < 3; ++i)
                center += (min[i] + max[i]) * 0.5 * axes[i];
            _BoxLengths = new Vector3D(max[0] - min[0], max[1] - min[1], max[2] - min[2]);

            // Each vector gathers the X, Y or Z components of all three axes, so the axes run
            // along the matrix's other index.
            var rotation = new Matrix3x3(new Vector3D(axes[0].X, axes[1].X, axes[2].X),
                                         new Vector3D(axes[0].Y, axes[1].Y, axes[2].Y),
                                         new Vector3D(axes[0].Z, axes[1].Z, axes[2].Z));
            _BoxFrame = new Transform(new Quaternion(rotation), center, 1.0);
        }
    }
}
