/*
 * Turns an elbow (a circular section swept around an axis, with a second minor radius when it is a
 * reducing elbow) into render tessellations: three surface levels of detail, a centerline polyline
 * and optional end caps, all gathered in one tessellation set. The constructor first picks the
 * sweep resolution, either from a chordal-deviation budget or from the miter count. It then calls
 * Prepare before building any level, because every level resamples the shared _Vertexs, _Normals
 * and _Centers arrays. Mitered elbows read two rings per segment, while smooth elbows read one
 * ring per sweep step and share it between neighbouring steps.
 */
using SelviZa.CycloneModel.Core;
using SelviZa.CycloneModel.Geometry;
using SelviZa.LinearAlgebra;
using System;
using System.Collections.Generic;

namespace SelviZa.CycloneModel.GeomFacet
{
    internal partial class CwFacetElbow
    {
        /// <summary>
        /// Set once in the constructor; when true, Element is cast to CmReducingElbow to reach
        /// MinorRadius2.
        /// </summary>
        private readonly bool IsReducingElbow;
        private readonly CmElbow Element;
        private readonly Vector3D Offset;

        /// <summary>
        /// Vertices per ring at full resolution, fixed at 64 and used as the ring stride when
        /// indexing _Vertexs.
        /// </summary>
        private readonly int stepCount;
        /// <summary>
        /// Sweep steps of the full-resolution data: a power of two from stGetSweepSteps, or the
        /// miter count when mitered (which can be -1).
        /// </summary>
        private readonly int sweepStepCount;
        /// <summary>
        /// Selects the mitered layout in AddSurfaceLod, where each segment owns two separate rings
        /// instead of sharing rings with its neighbours.
        /// </summary>
        private readonly bool mitered;

        /// <summary>
        /// Full-resolution ring vertices, normals and centerline points; each level of detail
        /// copies a subset of them rather than recomputing geometry.
        /// </summary>
        private Point3D[] _Vertexs;
        private Vector3DFloat[] _Normals;
        private Point3D[] _Centers;

        private readonly CwTesselationSet _Tesselations;
        public CwTesselationSet Tesselations
        {
            get { return _Tesselations; }
        }

        /// <summary>
        /// For a plain elbow this is always MinorRadius. For a reducing elbow the angle becomes a
        /// fraction of the sweep and is blended on a quarter ellipse, sqrt((r1·cos t)² + (r2·sin
        /// t)²) with t = frac·π/2. Example: r1 = 1, r2 = 2, frac = 0.5 gives t = π/4 and sqrt(0.5 +
        /// 2) ≈ 1.58, not the linear 1.5.
        /// </summary>
        double RadiusAtAngle(double curr_angle)
        {
            if (!IsReducingElbow)
                return Element.MinorRadius;
            CmReducingElbow elb = (CmReducingElbow)Element;
            // Non-positive sweeps are shifted by whole turns so that the division below has a
            // positive denominator.
            double full = elb.SweepAngle;
            while (full <= 0) full += Math.PI * 2;

            // Angles more than 1e-5 below zero are wrapped forward by whole turns.
            double target = curr_angle;
            while (target < -1e-5) target += Math.PI * 2;
            double frac = target / full;

            // Fractions within 1e-5 of either end snap to the exact end radius; fractions past 1
            // also return MinorRadius2.
            if (frac <= 1e-5) return elb.MinorRadius;
            if (frac >= 1 - 1e-5) return elb.MinorRadius2;
            frac *= Math.PI / 2;
            double c = elb.MinorRadius * Math.Cos(frac);
            double s = elb.MinorRadius2 * Math.Sin(frac);
            return Math.Sqrt(c * c + s * s);
        }

        /// <summary>
        /// arcStep is how many chords a full circle of this radius needs so that each chord's
        /// sagitta r·(1 − cos(θ/2)) stays within absDev, i.e. π / acos(1 − absDev/r); a deviation
        /// at or above the radius falls back to 2. The count starts at 1 (sweeps under π/4) or 2
        /// and doubles, up to 64, while count·1.25 is below the needed steps. Example: r = 10,
        /// absDev = 0.01, sweep π/2 gives arcStep ≈ 70.2 and need ≈ 17.6, so the count goes 2, 4,
        /// 8, 16 and stops because 20 ≥ 17.6.
        /// </summary>
        static int stGetSweepSteps(double absDev, double radius, double sweep_angle)
        {
            double arcStep = absDev >= radius ? 2 : Math.PI / Math.Acos(1 - absDev / radius);
            double stepCnt = sweep_angle / 2 / Math.PI * arcStep;
            int sweepStepCount = sweep_angle < Math.PI / 4 ? 1 : 2;
            while (sweepStepCount < 64 && sweepStepCount * 1.25 < stepCnt) sweepStepCount *= 2;
            return sweepStepCount;
        }

        public CwFacetElbow(CmElbow entity, Vector3D offset)
        {
            Element = entity;
            Offset = offset;

            IsReducingElbow = entity is CmReducingElbow;

            stepCount = 64;
            // Deviation of a 64-gon from the minor circle, r·(1 − cos(π/64)); the sweep resolution
            // keeps the same error along the bend, measured at MajorRadius plus half the minor
            // radius.
            double absDev = Element.MinorRadius * (1 - Math.Cos(Math.PI / stepCount));
            double sweep_angle = Element.SweepAngle;
            double avgr = Element.MajorRadius + Element.MinorRadius / 2;
            sweepStepCount = stGetSweepSteps(absDev, avgr, sweep_angle);

            // A miter count overrides the computed steps: above 2 it always does, while counts of
            // 2, 1 or -1 do so only when the sweep is below 1.75π, 0.8π or 0.75π respectively;
            // every other case keeps the smooth layout.
            mitered = false;
            if (Element.MiterCount > 2)
            {
                sweepStepCount = Element.MiterCount;
                mitered = true;
            }
            else if (Element.MiterCount == 2 && sweep_angle < 1.75 * Math.PI)
            {
                sweepStepCount = Element.MiterCount;
                mitered = true;
            }
            else if (Element.MiterCount == 1 && sweep_angle < 0.8 * Math.PI)
            {
                sweepStepCount = Element.MiterCount;
                mitered = true;
            }
            else if (Element.MiterCount == -1 && sweep_angle < 0.75 * Math.PI)
            {
                sweepStepCount = Element.MiterCount;
                mitered = true;
            }

            // Prepare runs before the level builders, which read _Vertexs, _Normals and _Centers.
            Prepare();
            _Tesselations = new CwTesselationSet();
            // Ring resolutions run 64, 16, 4: each pass halves, then halves again while still
            // above 4, so 64→16→4, and the next value 2 ends the loop; each pass adds one triangle
            // and one line tessellation.
            for (int real_step = stepCount; real_step >= 4;) 
            {
                AddSurfaceLod(real_step);

                real_step /= 2;
                if (real_step > 4) real_step /= 2;
            }
            AddCenterlineLod();

            // A sweep at or above this threshold, which lies just below 2π, returns here and gets
            // no caps.
            if (Element.SweepAngle >= 6.282871147914228)
                return;

            // The start cap sits at sweep angle 0, with normal XAxis and centre MajorRadius along
            // it; Offset is already subtracted here, so CwFacetCap gets a zero offset to avoid
            // shifting twice.
            if (Element.Cap0 != CmCappableSurface.CapType.None)
            {
                Vector3D capNormal = Element.XAxis;
                Vector3D zAxis = capNormal.Cross(Element.ZAxis);
                Point3D origin = Element.Origin - Offset + Element.MajorRadius * capNormal;
                double r = Element.MinorRadius;
                CmCap cap = new CmCap(Element.Cap0, origin, zAxis, capNormal, r);
                CwFacetCap facetCap = new CwFacetCap(cap, Vector3D.ZeroVector);
                Tesselations.Add(facetCap.Tesselations);
            }
            if (Element.Cap1 != CmCappableSurface.CapType.None)
            {
                // The end cap normal is XAxis rotated by the sweep angle within the X–Y plane.
                Vector3D capNormal = Math.Cos(Element.SweepAngle) * Element.XAxis + Math.Sin(Element.SweepAngle) * Element.YAxis;
                Vector3D zAxis = Element.ZAxis;
                Vector3D yAxis = zAxis.Cross(capNormal);
                Point3D origin = Element.Origin - Offset + Element.MajorRadius * capNormal;
                // A reducing elbow closes with its second minor radius.
                double r = IsReducingElbow ? ((CmReducingElbow)Element).MinorRadius2 : Element.MinorRadius;

                CmCap cap = new CmCap(Element.Cap1, origin, yAxis, capNormal, r);
                CwFacetCap facetCap = new CwFacetCap(cap, Vector3D.ZeroVector);
                Tesselations.Add(facetCap.Tesselations);
            }
        }

        /// <summary>
        /// Builds one level with real_step ring vertices by taking every (64/real_step)-th
        /// full-resolution vertex. Each ring gets real_step + 1 points because the index wraps to
        /// 0, repeating the first vertex to close the strip seam. Adds a triangle tessellation
        /// (rings plus centerline) and a line tessellation (ring outlines, four lengthwise lines
        /// per step, centerline).
        /// </summary>
        private void AddSurfaceLod(int real_step)
        {
            // Ring deviation at this resolution, reported as the approximation error.
            double absDev = Element.MinorRadius * (1 - Math.Cos(Math.PI / real_step));
            int lenstep = stepCount;
            int lensect = real_step + 1;

            if (mitered)
            {
                // A miter count of -1 is laid out as two segments.
                int lensweep = sweepStepCount < 0 ? 2 : sweepStepCount;
                int lenstep_ratio = stepCount / real_step;

                // Two rings of lensect points per segment, then lensweep + 1 centerline points;
                // e.g. real_step 16 with 3 segments gives lensect 17, half_cnt 102 and total_cnt
                // 106.
                int half_cnt = 2 * lensweep * lensect;
                int total_cnt = half_cnt + (lensweep + 1);
                Point3D[] points = new Point3D[total_cnt];
                Vector3DFloat[] normals = new Vector3DFloat[half_cnt];
                for (int istep = 0, iseg = 0; istep < lensweep; istep++, iseg++)
                {
                    // data for 1 section
                    int src_start = iseg * 2 * lenstep;
                    // Source segments are 2·lenstep apart: the first ring starts at src_start and
                    // the second starts one lenstep later.
                    int dst_start = istep * 2 * lensect;
                    for (int isect = 0, jseg = 0; isect <= real_step; isect++)
                    {
                        points[dst_start + isect] = _Vertexs[src_start + jseg];
                        normals[dst_start + isect] = _Normals[src_start + jseg];

                        points[dst_start + lensect + isect] = _Vertexs[src_start + lenstep + jseg];
                        normals[dst_start + lensect + isect] = _Normals[src_start + lenstep + jseg];

                        jseg += lenstep_ratio;
                        // Wrapping to 0 makes each ring's last point equal to its first.
                        if (jseg >= stepCount) jseg = 0;
                    }
                }
                // Centerline points follow the ring points; the normals array stops at half_cnt,
                // so they get no normals.
                Array.Copy(_Centers, 0, points, total_cnt - (lensweep + 1), lensweep + 1);

                CwTriTesselation triTess = new CwTriTesselation(points, normals);
                triTess.EntityId = Element.GetHashCode();
                triTess.ApproximationError = absDev;
                for (int istep = 0; istep < lensweep; istep++)
                {
                    int off = istep * 2 * lensect;
                    // Each strip zips a segment's second ring to its first, so consecutive
                    // segments share no vertices.
                    CwTriStrip strip = new CwTriStrip(false, 2 * lensect);
                    for (int jsect = 0; jsect <= real_step; jsect++)
                    {
                        strip.AddVertex(off + lensect + jsect);
                        strip.AddVertex(off + jsect);
                    }
                    triTess.AddTriStrip(strip);
                }
                triTess.AddLineStrip(CwLineStrip.CreateLineStrip(total_cnt - (lensweep + 1), lensweep + 1));
                Tesselations.Add(triTess);

                CwLineTesselation lineTess = new CwLineTesselation(points);
                lineTess.EntityId = Element.GetHashCode();
                lineTess.ApproximationError = absDev;
                // Outlines the first ring of every segment; when istep reaches lensweep it
                // outlines the last segment's second ring at (2·lensweep − 1)·lensect.
                for (int istep = 0; istep <= lensweep; istep++)
                {
                    if (istep == lensweep)
                    {
                        int off1 = (istep * 2 - 1) * lensect;
                        lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(off1, lensect));
                    }
                    else
                    {
                        int off1 = istep * 2 * lensect;

                        lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(off1, lensect));

                        // Four lengthwise lines per segment at quarter-ring spacing; at real_step
                        // 4, dStep is 1.
                        int dStep = real_step / 4;
                        for (int jsect = 0; jsect < real_step; jsect += dStep)
                            lineTess.AddSegment(off1 + jsect, off1 + jsect + lensect);
                    }
                }
                lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(total_cnt - (lensweep + 1), lensweep + 1));
                Tesselations.Add(lineTess);
            }
            else
            {
                double sweep_angle = Element.SweepAngle;
                double avgr = Element.MajorRadius + Element.MinorRadius / 2;
                // Sweep steps for this level follow its coarser ring deviation, capped at the
                // full-resolution count so that rings can be sampled from existing data.
                int sweepStepCount = stGetSweepSteps(absDev, avgr, sweep_angle);

                if (sweepStepCount > this.sweepStepCount)
                    sweepStepCount = this.sweepStepCount;
                {
                    // Deviation along the sweep for the chosen step count, and the larger of the
                    // two errors is reported; e.g. avgr 10, sweep π/2 and 4 steps give 10·(1 −
                    // cos(π/16)) ≈ 0.19.
                    double absDev2 = avgr * (1 - Math.Cos(sweep_angle / sweepStepCount / 2));
                    absDev = Math.Max(absDev, absDev2);
                }

                int lenstep_ratio = stepCount / real_step;
                // Both counts are powers of two on this path, so the ratio is exact; e.g. 16 full
                // steps and 4 here take every 4th ring.
                int lensweep_ratio = this.sweepStepCount / sweepStepCount;

                lenstep_ratio = Math.Max(1, lenstep_ratio);
                lensweep_ratio = Math.Max(1, lensweep_ratio);

                // sweepStepCount + 1 rings shared between adjacent steps, then one centerline
                // point per ring.
                int half_cnt = (sweepStepCount + 1) * lensect;
                int total_cnt = half_cnt + (sweepStepCount + 1);
                Point3D[] points = new Point3D[total_cnt];
                Vector3DFloat[] normals = new Vector3DFloat[half_cnt];
                for (int istep = 0, iseg = 0; istep <= sweepStepCount; istep++, iseg += lensweep_ratio)
                {
                    // data for 1 section
                    int src_start = iseg * lenstep;
                    // Source rings are one lenstep apart, and iseg advances by lensweep_ratio
                    // rings per step.
                    int dst_start = istep * lensect;
                    for (int isect = 0, jseg = 0; isect <= real_step; isect++)
                    {
                        points[dst_start + isect] = _Vertexs[src_start + jseg];
                        normals[dst_start + isect] = _Normals[src_start + jseg];

                        jseg += lenstep_ratio;
                        if (jseg >= stepCount) jseg = 0;
                    }
                }

                // Centers are sampled at the same ratio; the last one comes straight from the
                // final full-resolution center.
                for (int i = 0; i < sweepStepCount; ++i)
                    points[half_cnt + i] = _Centers[i * lensweep_ratio];
                points[half_cnt + sweepStepCount] = _Centers[this.sweepStepCount];

                CwTriTesselation triTess = new CwTriTesselation(points, normals);
                triTess.EntityId = Element.GetHashCode();
                triTess.ApproximationError = absDev;
                for (int istep = 0; istep < sweepStepCount; istep++)
                {
                    int off = istep * lensect;
                    CwTriStrip strip = new CwTriStrip(false, 2 * lensect);
                    for (int jsect = 0; jsect <= real_step; jsect++)
                    {
                        strip.AddVertex(off + lensect + jsect);
                        strip.AddVertex(off + jsect);
                    }
                    triTess.AddTriStrip(strip);
                }
                triTess.AddLineStrip(CwLineStrip.CreateLineStrip(half_cnt, sweepStepCount + 1));
                Tesselations.Add(triTess);

                CwLineTesselation lineTess = new CwLineTesselation(points);
                lineTess.EntityId = Element.GetHashCode();
                lineTess.ApproximationError = absDev;
                // Only the first and last rings are outlined; every step adds four lengthwise
                // lines.
                for (int istep = 0; istep <= sweepStepCount; istep++)
                {
                    int off1 = istep * lensect;
                    if (istep == 0 || istep == sweepStepCount)
                        lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(off1, lensect));

                    if (istep < sweepStepCount)
                    {
                        int dStep = real_step / 4;
                        for (int jsect = 0; jsect < real_step; jsect += dStep)
                            lineTess.AddSegment(off1 + jsect, off1 + jsect + lensect);
                    }
                }
                lineTess.AddLineStrip(CwLineStrip.CreateLineStrip(half_cnt, sweepStepCount + 1));
                Tesselations.Add(lineTess);
            }
        }

        /// <summary>
        /// Coarsest level: just the centerline as a line strip, with the minor radius as its error;
        /// every normal is set to ZAxis, and the tessellation holds no faces.
        /// </summary>
        private void AddCenterlineLod()
        {
            int vertexCount = _Centers.Length;
            //
            // Vertex List
            //
            Point3D[] vl = new Point3D[vertexCount];
            Vector3DFloat[] nl = new Vector3DFloat[vertexCount];
            for (int i = 0; i < vertexCount; i++)
            {
                vl[i] = _Centers[i];
                nl[i] = Vector3DFloat.ZAxis;
            }

            CwTriTesselation trimesh = new CwTriTesselation(vl, nl);
            trimesh.EntityId = Element.GetHashCode();
            trimesh.ApproximationError = Element.MinorRadius;
            trimesh.AddLineStrip(CwLineStrip.CreateLineStrip(0, vertexCount));
            Tesselations.Add(trimesh);
        }

    }
}
