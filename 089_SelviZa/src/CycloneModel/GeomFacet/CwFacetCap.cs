/*
 * Tessellates an end cap placed at an origin and facing a direction: a flat disc, a hemisphere, or
 * a semi-ellipsoid that rises half its radius. CmCap only carries the cap parameters.
 * CwFacetCap.Prepare builds one dense vertex and normal grid with 64 segments around. The
 * constructor then derives levels of detail for 64, 16 and 4 segments by subsampling that grid.
 * Disc levels give a single triangle fan. Dome levels give ring-to-ring strips closed by a fan at
 * the pole, plus a wireframe of four meridians.
 */
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Linq;

namespace SelviZa.CycloneModel.GeomFacet
{
    /// <summary>
    /// Fixed cap description: the shape, the base centre, the axis the dome rises along (which is
    /// also the disc normal), the axis where angle zero lies, and the base radius.
    /// </summary>
    class CmCap
    {

        private readonly CmCappableSurface.CapType _CapType;
        private readonly Point3D _Origin;
        private readonly Vector3D _Direction;
        private readonly Vector3D _RefAxis;
        private readonly double _Radius;

        public CmCappableSurface.CapType CapType { get { return _CapType; } }
        public Point3D Origin { get { return _Origin; } }
        public Vector3D Direction { get { return _Direction; } }
        public Vector3D RefAxis { get { return _RefAxis; } }
        public double Radius { get { return _Radius; } }

        public CmCap(CmCappableSurface.CapType capType, Point3D origin, Vector3D direction, Vector3D refAxis, double radius)
        {
            _CapType = capType;
            _Origin = origin;
            _Direction = direction;
            _RefAxis = refAxis;
            _Radius = radius;
        }
    }

    class CwFacetCap
    {
        private readonly CmCap Element;
        private readonly Vector3D Offset;
        private readonly int StepCount;
        
        private Point3D[] _Vertexs;
        private Vector3DFloat[] _Normals;

        private readonly CwTesselationSet _Tesselations;

        public CwTesselationSet Tesselations { get { return _Tesselations; } }

        public CwFacetCap(CmCap element, Vector3D offset)
        {
            Element = element;
            Offset = offset;
            StepCount = 64;

            Prepare();

            _Tesselations = new CwTesselationSet();
            // The halving happens twice per pass, as in the other faceters, so the levels are 64,
            // 16 and 4.
            for (int real_step = StepCount; real_step >= 4; real_step /= 2)
            {
                AddSurfaceLod(real_step);
                if (real_step > 4) real_step /= 2;
            }
        }


        private void Prepare()
        {
            Point3D origin = Element.Origin;
            double  radius = Element.Radius;
            Vector3D refAxis   = Element.RefAxis;
            Vector3D direction = Element.Direction;
            // tuAxis completes the in-plane frame so that step 0 lies on refAxis.
            Vector3D tuAxis    = direction.Cross(refAxis);
            // mult is 1 while StepCount is 64, so step indexes the 64-step grid directly.
            int mult = 64 / StepCount;

            if (Element.CapType == CmCappableSurface.CapType.Disc)
            {
                // Disc layout: indices 0..63 are rim points and index 64 is the centre. Every
                // normal equals the cap direction.
                _Vertexs = new Point3D[StepCount + 1];
                _Normals = new Vector3DFloat[StepCount + 1];
                Point3D center = origin - Offset;
                for (int vertex = 0, step = 0; vertex < StepCount; vertex++, step += mult)
                {
                    _Normals[vertex] = (Vector3DFloat)direction;

                    Vector3D vec = CwConicFacetUtils.Cos(step) * refAxis + CwConicFacetUtils.Sin(step) * tuAxis;
                    _Vertexs[vertex] = center + radius * vec;
                }
                _Vertexs[StepCount] = center;
                _Normals[StepCount] = _Normals[0];
            }
            else if (Element.CapType == CmCappableSurface.CapType.Hemispheric)
            {
                // There are 16 latitude rings, from the base (theta 0) up to theta 15π/32. The
                // pole is stored separately in the last slot, so the grid has 64·16 + 1 = 1025
                // entries.
                int stepCount = StepCount / 4;
                _Vertexs = new Point3D[StepCount * stepCount + 1];
                _Normals = new Vector3DFloat[StepCount * stepCount + 1];
                Point3D center = origin - Offset;
                // shift is ring·64, so vertex k of a ring lives at ring·64 + k.
                for (int step = 0, shift = 0; step < stepCount; step++, shift += StepCount)
                {
                    double theta = (step * Math.PI / 2.0) / stepCount;
                    double cos_t = Math.Cos(theta);
                    double sin_t = Math.Sin(theta);

                    double radius_t = radius * cos_t;

                    // The ring radius shrinks as R·cos θ while the ring centre rises R·sin θ along
                    // direction. Together they trace a sphere of radius R about the base centre.
                    Point3D center_t = center + radius * sin_t * direction;
                    for (int vert = 0, rstp = 0; vert < StepCount; vert++, rstp += mult)
                    {
                        Vector3D vect = CwConicFacetUtils.Cos(rstp) * refAxis + CwConicFacetUtils.Sin(rstp) * tuAxis;

                        Point3D vert_t = center_t + radius_t * vect;

                        _Vertexs[shift + vert] = vert_t;
                        // On a sphere the normal is the unit vector from the centre to the point.
                        _Normals[shift + vert] = (Vector3DFloat)(vert_t - center).UnitVector();
                    }
                }
                _Vertexs[StepCount * stepCount] = center + radius * direction;
                _Normals[StepCount * stepCount] = (Vector3DFloat)direction;
            }
            else if (Element.CapType == CmCappableSurface.CapType.SemiElliptic)
            {
                // The semi-ellipsoid keeps the base radius R but its height is only R/2.
                double radius_h = radius / 2.0;
                int stepCount = StepCount / 4;
                _Vertexs = new Point3D[StepCount * stepCount + 1];
                _Normals = new Vector3DFloat[StepCount * stepCount + 1];
                Point3D center = origin - Offset;
                for (int step = 0, shift = 0; step < stepCount; step++, shift += StepCount)
                {
                    double theta = (step * Math.PI / 2.0) / stepCount;
                    double cos_t = Math.Cos(theta);
                    double sin_t = Math.Sin(theta);

                    double radius_t = radius * cos_t;

                    Point3D center_t = center + radius_h * sin_t * direction;
                    for (int vert = 0, rstp = 0; vert < StepCount; vert++, rstp += mult)
                    {
                        Vector3D vect = CwConicFacetUtils.Cos(rstp) * refAxis + CwConicFacetUtils.Sin(rstp) * tuAxis;

                        Point3D vert_t = center_t + radius_t * vect;

                        _Vertexs[shift + vert] = vert_t;
                        // The surface x²/R² + z²/(R/2)² = 1 at (R cos θ, (R/2) sin θ) has a
                        // gradient proportional to (cos θ, 2 sin θ). That is why the direction
                        // term carries the factor 2.
                        _Normals[shift + vert] = (Vector3DFloat)(cos_t * vect + 2 * sin_t * direction).UnitVector();
                    }
                }
                _Vertexs[StepCount * stepCount] = center + radius_h * direction;
                _Normals[StepCount * stepCount] = (Vector3DFloat)direction;
            }
        }


        private void AddSurfaceLod(int real_step)
        {
            // Every type other than Disc takes the ring layout, which Prepare builds for
            // Hemispheric and SemiElliptic.
            if (Element.CapType == CmCappableSurface.CapType.Disc) AddSurfaceLodDisc(real_step);
            else AddSurfaceLodHemisphere(real_step);
        }

        private void AddSurfaceLodDisc(int real_step)
        {
            double approximateDistance = Element.Radius * (1 - Math.Cos(Math.PI / real_step));

            int stepMult = StepCount / real_step;
            stepMult = Math.Max(1, stepMult);

            // The fan uses n rim points, one repeated first point to close it, and the centre. For
            // n = 16 that is 18 vertices.
            int vertexCount = real_step + 2;
            var vertexs = new Point3D[vertexCount];
            var normals = new Vector3DFloat[vertexCount];
            int step = 0;
            for (int vert = 0; vert <= real_step; vert++)
            {
                vertexs[vert] = _Vertexs[step];
                normals[vert] = _Normals[step];
                step += stepMult;
                // Wrapping to 0 makes the final rim vertex a copy of the first, which closes the
                // fan.
                if (step >= StepCount) step = 0;
            }

            // The centre is the last prepared entry.
            vertexs[vertexCount - 1] = _Vertexs[_Vertexs.Length - 1];
            normals[vertexCount - 1] = _Normals[_Normals.Length - 1];

            var tmp = new CwTriTesselation(vertexs, normals);
            tmp.EntityId = Element.GetHashCode();
            tmp.ApproximationError = approximateDistance;
            // The fan is centred on the last vertex and runs over the n + 1 rim vertices.
            tmp.AddTriStrip(CwTriStrip.CreateFanStrip(vertexCount - 1, 0, real_step + 1));

            Tesselations.Add(tmp);
        }



        private void AddSurfaceLodHemisphere(int real_step)
        {
            double approximateDistance = Element.Radius * (1 - Math.Cos(Math.PI / real_step));

            int startStep = StepCount;
            int stepLen = real_step + 1;
            // Each kept ring holds n + 1 vertices, closed by a repeat of column 0, and n/4 rings
            // are kept. n = 16 keeps 4 rings; n = 4 keeps only the base ring.
            int stepCount = real_step / 4;
            int stepMult = StepCount / real_step;
            int stepMuSt = stepMult;
            stepMult = Math.Max(1, stepMult);
            stepMuSt = Math.Max(1, stepMuSt);

            // For n = 16 this is 4·17 + 1 = 69 vertices, with the pole last.
            int vertexCount = stepCount * stepLen + 1;
            var vertexs = new Point3D[vertexCount];
            var normals = new Vector3DFloat[vertexCount];

            int stepRow = 0;
            // Ring col takes prepared ring col·(64/n). For n = 16 that means prepared rings 0, 4,
            // 8 and 12, sampled at columns 0, 4, …, 60 and then 0 again.
            for (int col = 0; col < stepCount; col++, stepRow += stepMuSt)
            {
                int indx = stepRow * startStep;
                int bndx = col * stepLen;
                int tmp_rw = 0;
                for (int step = 0; step <= real_step; step++)
                {
                    vertexs[bndx + step] = _Vertexs[indx + tmp_rw];
                    normals[bndx + step] = _Normals[indx + tmp_rw];
                    tmp_rw += stepMult;
                    if (tmp_rw >= StepCount) tmp_rw = 0;
                }
            }

            vertexs[vertexCount - 1] = _Vertexs[_Vertexs.Length - 1];
            normals[vertexCount - 1] = _Normals[_Normals.Length - 1];





            var tmp = new CwTriTesselation(vertexs, normals);
            tmp.EntityId = Element.GetHashCode();
            tmp.ApproximationError = approximateDistance;

            // Each strip joins ring step_col to the ring below it. With a single ring (n = 4) no
            // strip is made and only the pole fan remains.
            for (int step_col = 1; step_col < stepCount; step_col++)
            {
                int shift = step_col * stepLen;
                tmp.AddTriStrip(CwTriStrip.CreateDoubleLineStrip(shift, shift - stepLen, stepLen));
            }

            // This fan runs from the pole over the topmost kept ring, which starts at
            // stepLen·(stepCount − 1).
            tmp.AddTriStrip(CwTriStrip.CreateFanStrip(vertexCount - 1, stepLen * (stepCount - 1), stepLen, 1));
            Tesselations.Add(tmp);

            
            var tmp1 = new CwLineTesselation(vertexs);
            tmp1.EntityId = Element.GetHashCode();
            tmp1.ApproximationError = approximateDistance;
            
            // The wireframe has four meridians, at columns 0, n/4, n/2 and 3n/4. They are drawn as
            // segments between adjacent rings and finally from the topmost ring to the pole. No
            // ring circles are drawn.
            for (int step_col = 1; step_col <= stepCount; step_col++)
            {
                int shift = step_col * stepLen;
                if (step_col < stepCount)
                {
                    for (int step_row = real_step / 4, indx = 0; indx < real_step; indx += step_row) tmp1.AddSegment(shift + indx, shift + indx - stepLen);
                    continue;
                }
                for (int step_row = real_step / 4, indx = 0; indx < real_step; indx += step_row) tmp1.AddSegment(vertexCount - 1, shift + indx - stepLen);
            }
            Tesselations.Add(tmp1);
        }
    }
}
