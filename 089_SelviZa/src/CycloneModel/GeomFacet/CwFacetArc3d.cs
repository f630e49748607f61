/*
 * Turns a 3D arc into line tessellations at three levels of detail. Prepare samples the arc once
 * on a 64-step grid, shifted by Offset, and appends the exact end point when the sweep is not a
 * whole number of steps. The constructor then calls AddSurfaceLod for 64, 16 and 4 segments per
 * full turn, and each call picks every (64/n)-th prepared point. Each level yields a
 * CwTriTesselation and a CwLineTesselation that share one vertex array and record the chord
 * sagitta as their error.
 */
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelviZa.CycloneModel.GeomFacet
{
    class CwFacetArc3d
    {
        private readonly CmArc3d Element;
        private readonly Vector3D Offset;
        private readonly int StepCount;

        private Point3D _Center;
        private List<Point3D> _Vertexs;
        private List<Vector3DFloat> _Normals;

        private readonly CwTesselationSet _Tesselations;

        public CwTesselationSet Tesselations { get { return _Tesselations; } }

        public CwFacetArc3d(CmArc3d entity, Vector3D offset)
        {
            Element = entity;
            Offset = offset;
            _Tesselations = new CwTesselationSet();
            StepCount = 64;

            Prepare();

            _Tesselations = new CwTesselationSet();
            // real_step is halved twice per pass, once in the body and once in the increment, so
            // the levels are 64, 16 and 4 (64→32→16, 16→8→4, 4→2 ends the loop).
            for (int real_step = StepCount; real_step >= 4; real_step /= 2)
            {
                AddSurfaceLod(real_step);
                if (real_step > 4) real_step /= 2;
            }
        }

        private void Prepare()
        {
            double sweepAngle = Element.SweepAngle;
            double stepAngle = 2 * Math.PI / StepCount;

            // Example: a sweep of 1.0 rad gives stepAngle ≈ 0.0982, stepCount 10 and vertexCount
            // 11. Because 1.0 exceeds 10·0.0982, a twelfth vertex, the arc end point, is appended.
            int stepCount = (int)(sweepAngle / stepAngle);
            int vertexCount = stepCount + 1;
            int realVertexCount = vertexCount;
            if (sweepAngle > stepAngle * stepCount) realVertexCount++;
            _Vertexs = new List<Point3D>(realVertexCount);
            _Normals = new List<Vector3DFloat>();
            
            int stepMult = 64 / StepCount;

            Point3D center = Element.Center - Offset;
            double radius = Element.Radius;

            Point3D endp = Element.PointAt(1) - Offset;

            Vector3D start_dir = Element.XAxis;
            Vector3D normal = Element.Normal;
            Vector3D trs_dir = normal.Cross(start_dir);
            // step is passed to CwConicFacetUtils in units of the 64-step grid, and the loop stops
            // at the last whole step inside the sweep.
            for (int vert = 0, step = 0; vert < vertexCount; vert++, step += stepMult)
            {
                double cos = CwConicFacetUtils.Cos(step);
                double sin = CwConicFacetUtils.Sin(step);
                Vector3D vec = cos * radius * start_dir + sin * radius * trs_dir;
                _Vertexs.Add(center + vec);
            }
            if (realVertexCount > vertexCount) _Vertexs.Add(endp);
            _Center = center;
        }
        
        private void AddSurfaceLod(int real_step)
        {
            // This is the sagitta of a chord spanning 2π/n. For n = 16 and radius 1 it is 1 −
            // cos(π/16) ≈ 0.019.
            double approximateDistance = Element.Radius * (1 - Math.Cos(Math.PI / real_step));

            int stepMult = StepCount / real_step;
            stepMult = Math.Max(1, stepMult);

            double sweepAngle = Element.SweepAngle;
            double stepAngle = 2 * Math.PI / real_step;

            int stepCount = (int)(sweepAngle / stepAngle);
            int vertexCount = stepCount + 1;
            int realVertexCount = vertexCount;
            if (sweepAngle > stepAngle * stepCount) realVertexCount++;

            // The extra slot after the arc points holds the centre, which AddPoint references for
            // sweeps of at least π.
            Point3D[] vertexs = new Point3D[realVertexCount + 1];

            for (int step = 0; step < vertexCount; step++)
                vertexs[step] = _Vertexs[step * stepMult];
            if (realVertexCount > vertexCount)
                vertexs[vertexCount] = _Vertexs[_Vertexs.Count - 1];

            vertexs[realVertexCount] = _Center;

            var tmp = new CwTriTesselation(vertexs, _Normals);
            tmp.EntityId = Element.GetHashCode();
            tmp.ApproximationError = approximateDistance;
            tmp.AddLineStrip(CwLineStrip.CreateLineStrip(0, realVertexCount));
            // Only arcs of at least half a turn also emit their centre as a point.
            if (Element.SweepAngle >= Math.PI)
                tmp.AddPoint(realVertexCount);

            Tesselations.Add(tmp);

            //Тут подготавливается тесселяция в виде линии
            var tmp1 = new CwLineTesselation(vertexs);
            tmp1.EntityId = Element.GetHashCode();
            tmp1.ApproximationError = approximateDistance;
            tmp1.AddLineStrip(CwLineStrip.CreateLineStrip(0, realVertexCount));
            if (Element.SweepAngle >= Math.PI)
                tmp1.AddPoint(realVertexCount);

            Tesselations.Add(tmp1);
        }
    }
}
