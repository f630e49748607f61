using SelviZa.LinearAlgebra;
using System;

namespace SelviZa.CycloneModel.GeomFacet
{
    internal partial class CwFacetElbow
    {
        /// <summary>
        /// Builds the full-detail rings that AddSurfaceLod samples. The centreline is the arc of
        /// MajorRadius about Origin in the XY plane, starting on XAxis and turning towards YAxis.
        /// Each ring has stepCount points around the tube, starting outwards from the arc centre
        /// and turning towards ZAxis. Unmitered, there is one ring per sweep step; mitered, each
        /// straight segment has a start ring and an end ring, both lying in the miter planes at
        /// its joints.
        /// </summary>
        private void Prepare()
        {
            Point3D origin = Element.Origin - Offset;
            Vector3D xAxis = Element.XAxis;
            Vector3D yAxis = Element.YAxis;
            Vector3D zAxis = Element.ZAxis;
            double sweep = Element.SweepAngle;
            int segments = sweepStepCount < 0 ? 2 : sweepStepCount;

            _Centers = new Point3D[segments + 1];
            for (int k = 0; k <= segments; k++)
            {
                double a = sweep * k / segments;
                _Centers[k] = origin + Element.MajorRadius * (Math.Cos(a) * xAxis + Math.Sin(a) * yAxis);
            }

            if (!mitered)
            {
                _Vertexs = new Point3D[(segments + 1) * stepCount];
                _Normals = new Vector3DFloat[(segments + 1) * stepCount];
                for (int k = 0; k <= segments; k++)
                {
                    double a = sweep * k / segments;
                    Vector3D radial = Math.Cos(a) * xAxis + Math.Sin(a) * yAxis;
                    double r = RadiusAtAngle(a);
                    for (int j = 0; j < stepCount; j++)
                    {
                        double phi = 2 * Math.PI * j / stepCount;
                        Vector3D n = Math.Cos(phi) * radial + Math.Sin(phi) * zAxis;
                        _Vertexs[k * stepCount + j] = _Centers[k] + r * n;
                        _Normals[k * stepCount + j] = (Vector3DFloat)n;
                    }
                }
                return;
            }

            _Vertexs = new Point3D[2 * segments * stepCount];
            _Normals = new Vector3DFloat[2 * segments * stepCount];
            for (int k = 0; k < segments; k++)
            {
                double mid = sweep * (k + 0.5) / segments;
                Vector3D radial = Math.Cos(mid) * xAxis + Math.Sin(mid) * yAxis;
                Vector3D direction = (_Centers[k + 1] - _Centers[k]).UnitVector();
                double r = RadiusAtAngle(mid);
                for (int end = 0; end < 2; end++)
                {
                    double a = sweep * (k + end) / segments;
                    Vector3D planeNormal = -Math.Sin(a) * xAxis + Math.Cos(a) * yAxis;
                    Point3D center = _Centers[k + end];
                    int start = (2 * k + end) * stepCount;
                    for (int j = 0; j < stepCount; j++)
                    {
                        double phi = 2 * Math.PI * j / stepCount;
                        Vector3D n = Math.Cos(phi) * radial + Math.Sin(phi) * zAxis;
                        Point3D p = center + r * n;
                        double s = -(p - center).Dot(planeNormal) / direction.Dot(planeNormal);
                        _Vertexs[start + j] = p + s * direction;
                        _Normals[start + j] = (Vector3DFloat)n;
                    }
                }
            }
        }
    }
}
