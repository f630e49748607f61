/*
 * Measures how tightly an oriented box fits the stored points: Eval turns the three angles in x
 * into three axes with CmGeomUtils.GetAxis, projects every point onto each axis and returns the
 * product of the three projection spans.
 */
using System;
using System.Collections.Generic;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.CycloneModel.GeomAlgUtils
{
    /// <summary>
    /// The volume of the box around the points whose axes are given by three rotation angles.
    /// </summary>
    public class CmExclusionVolumeFunctor : CmMultiVariateFunctor
    {
        private readonly List<Point3D> _Points;

        public CmExclusionVolumeFunctor(List<Point3D> points)
        {
            _Points = points;
        }

        public override double Eval(List<double> x)
        {
            Vector3D[] axes = new Vector3D[3];
            CmGeomUtils.GetAxis(x.ToArray(), out axes[0], out axes[1], out axes[2]);
            double volume = 1.0;
            foreach (Vector3D axis in axes)
            {
                double min = double.MaxValue, max = double.MinValue;
                foreach (Point3D point in _Points)
                {
                    double d = axis.Dot((Vector3D)point);
                    min = Math.Min(min, d);
                    max = Math.Max(max, d);
                }
                // With no points, min and max keep their start values, so the span is forced to 0
                // and the whole result is 0. Example: points (0,0,0) and (2,1,3) with the
                // coordinate axes give spans 2, 1 and 3, so the volume is 6.
                volume *= _Points.Count == 0 ? 0.0 : max - min;
            }
            return volume;
        }
    }
}
