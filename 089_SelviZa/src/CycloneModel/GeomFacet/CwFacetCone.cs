/*
 * Tessellates a truncated cone along its Z axis, from bottom radius Radius1 to top radius Radius2.
 * Prepare builds 64 points on each rim, one slanted normal per angular column and the two axis
 * centres, all shifted by Offset. AddSurfaceLod subsamples these for 64, 16 and 4 segments into a
 * side strip plus a wireframe. AddCenterlineLod adds a bare axis segment, and caps that are
 * present are tessellated by CwFacetCap and added last.
 */
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Linq;

namespace SelviZa.CycloneModel.GeomFacet
{
    class CwFacetCone
    {
        private readonly CmCone Element;
        private readonly Vector3D Offset;
        private readonly int StepCount;
        
        private Point3D[] _Vertexs;
        private Vector3DFloat[] _Normals;
        private Point3D[] _Centers;

        private readonly CwTesselationSet _Tesselations;

        public CwTesselationSet Tesselations { get { return _Tesselations; } }

        public CwFacetCone(CmCone entity, Vector3D offset)
        {
            Element = entity;
            Offset = offset;
            StepCount = 64;

            Prepare();

            _Tesselations = new CwTesselationSet();
            for (int real_step = StepCount; real_step >= 4; real_step /= 2)
            {
                AddSurfaceLod(real_step);
                if (real_step > 4) real_step /= 2;
            }

            AddCenterlineLod();

            // Offset is applied here once, so the caps receive a zero offset.
            Point3D origin = Element.Origin - Offset;
            if (Element.Cap0 != CmCappableSurface.CapType.None)
            {
            // The bottom cap faces −Z with Radius1. The top cap sits one height up, faces +Z and
            // uses Radius2.
            var cap0 = new CmCap(Element.Cap0, origin, -Element.ZAxis, Element.XAxis, Element.Radius1);
            var cap0_fct = new CwFacetCap(cap0, Vector3D.ZeroVector);
            Tesselations.Add(cap0_fct.Tesselations);
            }
            if (Element.Cap1 != CmCappableSurface.CapType.None)
            {
            var cap1 = new CmCap(Element.Cap1, origin + Element.Height * Element.ZAxis, Element.ZAxis, Element.XAxis, Element.Radius2);
            var cap1_fct = new CwFacetCap(cap1, Vector3D.ZeroVector);
            Tesselations.Add(cap1_fct.Tesselations);
            }
        }

        private void Prepare()
        {
            Point3D origin = Element.Origin;
            double height = Element.Height;
            double radius0 = Element.Radius1;
            double radius1 = Element.Radius2;
            // The slope triangle has a radial drop Δr = Radius1 − Radius2 over height h, with sine
            // = h/slant and cosine = Δr/slant. For Radius1 = 2, Radius2 = 1 and h = 1, slant ≈
            // 1.414 and both values are ≈ 0.707.
            double radius  = radius0 - radius1;
            double hyp    = Math.Sqrt(radius * radius + height * height);
            double cosine = radius / hyp;
            double sine   = height / hyp;
            int mult = 64 / StepCount;

            // Layout: indices 0..63 are the bottom rim and 64..127 the top rim at the same angles.
            // Normals are stored per column.
            _Vertexs = new Point3D[2 * StepCount];
            _Normals = new Vector3DFloat[StepCount];
            _Centers = new Point3D[2];
            Vector3D xAxis = Element.XAxis;
            Vector3D yAxis = Element.YAxis;
            Vector3D zAxis = Element.ZAxis;

            Point3D center_down = origin - Offset;
            Point3D center_up = center_down + height * zAxis;

            for (int step = 0, cycl = 0; step < StepCount; step++, cycl += mult)
            {
                Vector3D radjus = CwConicFacetUtils.Cos(cycl) * xAxis + CwConicFacetUtils.Sin(cycl) * yAxis;
                _Vertexs[step] = center_down + radjus * radius0;
                _Vertexs[step + StepCount] = center_up + radjus * radius1;
                // This normal is perpendicular to the side line from (Radius1, 0) to (Radius2, h).
                // Its dot product with (−Δr, h) is −sine·Δr + cosine·h = 0.
                _Normals[step] = (Vector3DFloat)(sine * radjus + cosine * zAxis);
            }

            _Centers[0] = center_down;
            _Centers[1] = center_up;
        }
        
        private void AddSurfaceLod(int real_step)
        {
            // The error uses the larger rim, where chords deviate most.
            double approximateDistance = Math.Max(Element.Radius1, Element.Radius2) * (1 - Math.Cos(Math.PI / real_step));

            int stepMult = StepCount / real_step;
            stepMult = Math.Max(1, stepMult);

            // The array holds interleaved top/bottom pairs for n + 1 columns (the last repeats
            // column 0), then both centres. n = 16 gives 36 vertices.
            int vertexCount = 2 * (real_step + 1) + 2;
            Point3D[] vertexs = new Point3D[vertexCount];
            Vector3DFloat[] normals = new Vector3DFloat[vertexCount];
            int step = 0, shift = 0;
            for (int vert = 0; vert <= real_step; vert++)
            {
                // Even slots take the top rim and odd slots the bottom rim. Both slots of a column
                // share its normal.
                vertexs[shift] = _Vertexs[step + StepCount];
                vertexs[shift + 1] = _Vertexs[step];
                normals[shift] = _Normals[step];
                normals[shift + 1] = _Normals[step];
                shift += 2;

                step += stepMult;
                if (step >= StepCount) step = 0;
            }

            //представитель нижней крышки
            vertexs[vertexCount - 2] = _Centers[0];

            //представитель верхней крышки
            vertexs[vertexCount - 1] = _Centers[1];

            var tmp = new CwTriTesselation(vertexs, normals);
            tmp.EntityId = Element.GetHashCode();
            tmp.ApproximationError = approximateDistance;
            // The side strip covers only the paired rim vertices. The centres are excluded and are
            // joined by the axis segment instead.
            tmp.AddTriStrip(CwTriStrip.CreateLineStrip(0, vertexCount - 2));

            tmp.AddSegment(vertexCount - 2, vertexCount - 1);

            Tesselations.Add(tmp);


            // The rims use stride 2 starting at slot 0 (top) and slot 1 (bottom). The four
            // generators sit at columns 0, n/4, n/2 and 3n/4, which is slots 0, 8, 16 and 24 for n
            // = 16.
            var tmp1 = new CwLineTesselation(vertexs);
            tmp1.EntityId = Element.GetHashCode();
            tmp1.ApproximationError = approximateDistance;

            //верхняя крышка
            tmp1.AddLineStrip(CwLineStrip.CreateLineStrip(0, real_step + 1, 2));
            //нижняя крышка
            tmp1.AddLineStrip(CwLineStrip.CreateLineStrip(1, real_step + 1, 2));

            //линии конуса
            for (int indx = real_step / 4, segIndx = 0; segIndx < real_step * 2; segIndx += 2 * indx)
                tmp1.AddSegment(segIndx, segIndx + 1);
            tmp1.AddSegment(vertexCount - 2, vertexCount - 1);
            Tesselations.Add(tmp1);
        }

        private void AddCenterlineLod()
        {
            // The coarsest form is the axis alone. Column 0's normal fills both normal slots.
            Point3D[] ctrVrtxs = new Point3D[] {
                _Centers[0],
                _Centers[1] };
            Vector3DFloat[] ctrNmls = new Vector3DFloat[] {
                _Normals[0],
                _Normals[0] };

            var tmp = new CwTriTesselation(ctrVrtxs, ctrNmls);
            tmp.EntityId = Element.GetHashCode();
            // The error is the larger radius, the farthest the surface lies from this axis.
            tmp.ApproximationError = Math.Max(Element.Radius1, Element.Radius2);
            tmp.AddSegment(0, 1);

            Tesselations.Add(tmp);

        }
    }
}
