/*
 * Runs point-cloud fitting through the Cyclone COM fitting toolkits: cylinders, flanges, planar
 * patches, steel sections, 2D polyline curves, and the joining of cylinder centerlines into a
 * polyline. Each public method gets a toolkit interface by IID from CmCycloneCom.OpContext and
 * registers it with a CmComAutoRelease scope. Inputs are mapped into toolkit space through the
 * owner's InvTransform and division by Scale, and results are mapped back with Transform and
 * multiplication by Scale. Find-style methods that receive null refs derive cloud references from
 * the seeds and pass the owner's clip planes. A toolkit false result or any exception is logged
 * and returned as false.
 */
using System;
using System.Collections.Generic;

using EvraVan;

using SelviZa.CycloneModel.Geometry;
using SelviZa.CycloneModel.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.CloudWorx.Cyclone.Com
{
    public class CmFittingTools
    {
        /// <summary>
        /// Integer patch-type codes; FitPatch and FindPatch forward their patchType argument to the
        /// toolkit unchanged.
        /// </summary>
        public const int ConvexPatch = 0;
        public const int MiniRectPatch = 1;

        /// <summary>
        /// The owner project supplies Transform and InvTransform, Scale, ClipManager, PointBlocks
        /// and PointClouds, and every conversion in this class depends on them.
        /// </summary>
        readonly CmProject _Owner;

        /// <summary>
        /// Read only by GetDbRefsOfSeeds; the public Find methods take their own noiseOneSigma
        /// argument instead.
        /// </summary>
        public double NoiseOneSigma = 0.006;

        public CmFittingTools(CmProject owner)
        {
            _Owner = owner;
        }

        /// <summary>
        /// Each clip plane's origin goes through the full InvTransform, but its normal gets only
        /// the rotation, because a direction must not be translated. Origins and normals are
        /// appended in the same loop, so index i of one variant pairs with index i of the other.
        /// With no clip planes, both variants hold empty lists.
        /// </summary>
        void GetClippingPlanes(out object clipOrigins, out object clipNormals)
        {
            List<Point3D> origins = new List<Point3D>();
            List<Vector3D> normals = new List<Vector3D>();

            foreach (CmPlane plane in _Owner.ClipManager.GetPlanes())
            {
                origins.Add(_Owner.InvTransform * plane.PlaneOrigin);
                normals.Add(_Owner.InvTransform.Rotation * plane.Normal);
            }

            clipOrigins = CyCom.Point3DListToVariant(origins);
            clipNormals = CyCom.Vector3DListToVariant(normals);
        }

        /// <summary>
        /// Puts a limit box around every seed and segments the owner's point blocks with those
        /// boxes to collect the cloud references they touch. Example: NoiseOneSigma 0.006 and Scale
        /// 1 give a box extent of 0.006 * 4 * 1 = 0.024 on each axis. Seeds are used as given,
        /// without InvTransform.
        /// </summary>
        IList<CmDbRef> GetDbRefsOfSeeds(IEnumerable<Point3D> seeds)
        {
            double noise = NoiseOneSigma * 4 * _Owner.Scale;
            List<ICmClipping> clippings = new List<ICmClipping>();
            CmLimitBox clipping;
            foreach (Point3D pt in seeds)
            {
                clipping = new CmLimitBox(pt, new Vector3D(noise), new Quaternion());
                clippings.Add(clipping);
            }

            List<Point3D> nearPts = new List<Point3D>(2000);
            CmSet<CmDbRef> refSet = new CmSet<CmDbRef>();
            // SegmentByClippings fills refSet, and its return value decides below whether those
            // references are used.
            int nBlocks = _Owner.PointBlocks.SegmentByClippings(clippings, nearPts, refSet);

            // refSet is used only when nBlocks is 0 and at least one reference was found. In every
            // other case the method falls back to the owner's point-cloud list.
            if (nBlocks == 0 && refSet.Count > 0)
            {
                List<CmDbRef> refs = new List<CmDbRef>(refSet.Count);
                foreach (CmDbRef r in refSet)
                    refs.Add(r);
                return refs;
            }

            // When seeds are in the boundary of point clouds, original point blocks may can't help find representative clouds.
            CmPointClouds pcs = _Owner.PointClouds;
            List<CmDbRef> realRefs;
            // The fallback takes whatever GetCloudsIf returns for these three flags, so it does
            // not depend on where the seeds lie.
            pcs.GetCloudsIf(true, true, false, out realRefs);

            return realRefs;
        }

        /// <summary>
        /// Finds a cylinder near the seeds within refs, or within references derived from the seeds
        /// when refs is null. The toolkit returns two end centers and a radius in its own space.
        /// The centers come back through Transform and the radius is multiplied by Scale. cylinder
        /// stays null when the toolkit returns false or anything throws.
        /// </summary>
        public bool FindCylinder(IList<CmDbRef> refs, IList<Point3D> seeds, double noiseOneSigma, out CmCylinder cylinder)
        {
            cylinder = null;
            // auto is disposed when the using block exits, after the catch has run, so whatever it
            // does for the registered toolkit happens on the success, false and exception paths
            // alike.
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    // The toolkit is requested by interface GUID, passed by ref as GetToolkitByIID
                    // requires. Cylinder methods use ICyCwFittingTools1.
                    Guid iid = new Guid(IID.ICyCwFittingTools1);
                    ICyCwFittingTools1 tools = (ICyCwFittingTools1)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    if (refs == null)
                        refs = GetDbRefsOfSeeds(seeds);

                    object vrefs = CyCom.DbRefListToVariant(refs);
                    // Seeds go through the full InvTransform into toolkit space, matching the clip
                    // planes built by GetClippingPlanes.
                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);
                    // Noise lengths are divided by Scale on the way in. Example: noiseOneSigma
                    // 0.006 with Scale 2 sends 0.003.
                    double noise = noiseOneSigma / _Owner.Scale;
                    object clipOrigins, clipNormals;
                    GetClippingPlanes(out clipOrigins, out clipNormals);

                    S_CyVec3Dbl c1, c2;
                    double radius;
                    if (tools.FindCylinderFromPointsMultipleEx(ref vrefs, ref vseeds, ref clipOrigins, ref clipNormals, noise, out c1, out c2, out radius))
                    {
                        Point3D newc1 = _Owner.Transform * CyCom.ToPoint3D(c1);
                        Point3D newc2 = _Owner.Transform * CyCom.ToPoint3D(c2);
                        // Radius is a length, so it is only scaled and not transformed. Example:
                        // toolkit radius 0.5 with Scale 2 gives 1.0.
                        double newRadius = _Owner.Scale * radius;
                        cylinder = new CmCylinder(newc1, newc2, newRadius);

                        // The logged height is the distance between the two end centers after the
                        // conversion back.
                        CmLog.WriteLine("FindCylinder is successful (radius={0:g6}, height={1:g6})", newRadius, (newc1 - newc2).Length);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FindCylinder.", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Fits a cylinder to the seeds alone, with no cloud references, clip planes or noise
        /// value. Besides the cylinder, it returns the toolkit's standard deviation converted to
        /// owner units by Scale. On failure, cylinder is null and deviation is 0.
        /// </summary>
        public bool FitCylinder(IList<Point3D> seeds, out CmCylinder cylinder, out double deviation)
        {
            cylinder = null;
            deviation = 0d;
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools1);
                    ICyCwFittingTools1 tools = (ICyCwFittingTools1)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);
                    S_CyVec3Dbl c1, c2;
                    double radius, stdDeviation;

                    if (tools.FindCylinderFromSeedsEx(ref vseeds, out c1, out c2, out radius, out stdDeviation))
                    {
                        Point3D newc1 = _Owner.Transform * CyCom.ToPoint3D(c1);
                        Point3D newc2 = _Owner.Transform * CyCom.ToPoint3D(c2);
                        double newRadius = _Owner.Scale * radius;
                        cylinder = new CmCylinder(newc1, newc2, newRadius);
                        deviation = _Owner.Scale * stdDeviation;

                        CmLog.WriteLine("FitCylinder is successful deviation={0:g6} (radius={1:g6}, height={2:g6})", deviation, newRadius, (newc1 - newc2).Length);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FitCylinder.", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Treats endPoints as consecutive pairs, one segment per pair, and walks them while
        /// keeping one current segment pt1-pt2. Each next segment within 2 degrees of the current
        /// direction is absorbed into it. Otherwise the current segment is emitted and the next one
        /// becomes current. A trailing odd point is ignored, and fewer than two segments return the
        /// input list itself.
        /// </summary>
        internal static IList<Point3D> MergeParallelSegments(IList<Point3D> endPoints)
        {
            int numSegs = endPoints.Count / 2;
            if (numSegs < 2)
                return endPoints;

            Point3D pt1 = endPoints[0];
            Point3D pt2 = endPoints[1];
            List<Point3D> lst = new List<Point3D>(endPoints.Count);

            for (int i = 1; i < numSegs; i++)// scan the rest segments
            {
                Point3D pt3 = endPoints[2 * i];
                Point3D pt4 = endPoints[2 * i + 1];
                Vector3D vect1 = pt2 - pt1;
                Vector3D vect2 = pt4 - pt3;
                double mag1 = vect1.Length;
                double mag2 = vect2.Length;

                // A segment shorter than 1e-6, whether the current one or the next, has no usable
                // direction, and the whole merge returns null.
                if (mag1 < 1e-6)
                    return null;
                if (mag2 < 1e-6)
                    return null;

                vect1 = vect1.UnitVector();
                vect2 = vect2.UnitVector();
                // The tolerance is 2 * pi / 180, about 0.0349 radians. Only the directions are
                // tested; the merged span is laid on the line through pt1 whatever the lateral
                // offset of the second segment.
                if (vect1.IsParallel(vect2, 2d * System.Math.PI / 180))// rotation between the 2 directions < 2 degrees
                {
                    // A second segment longer than 1.5 times the current one supplies the
                    // direction. When the dot product is negative, the sign is flipped so the
                    // direction keeps the current segment's orientation.
                    if (mag2 > 1.5d * mag1)// longer segment seg2 dominates the direction
                    {
                        if (vect1.Dot(vect2) < 0)// 2 vectors antiparallel, should use -vect2
                            vect1 = -vect2;
                        else
                            vect1 = vect2;
                    }

                    // Projects pt1, pt2, pt3 and pt4 onto the chosen direction, measured from pt1,
                    // so dist[0] is always 0. Example: pt1=(0,0,0), pt2=(1,0,0), pt3=(1.5,0,0),
                    // pt4=(3,0,0) gives mag2 1.5, which is not above 1.5 * 1, so the direction
                    // stays (1,0,0). dist is {0,1,1.5,3} and the merged segment becomes
                    // (0,0,0)-(3,0,0).
                    double[] dist = new double[4]{0d, (pt2 - pt1).Dot(vect1), (pt3 - pt1).Dot(vect1), (pt4 - pt1).Dot(vect1)};
                    double distMin = dist[0];
                    double distMax = dist[0];
                    for (int j = 1; j < 4; j++)
                    {
                        if (dist[j] < distMin)
                            distMin = dist[j];
                        if (dist[j] > distMax)
                            distMax = dist[j];
                    }
                    // The extreme projections become the new current segment, which covers the
                    // span of all four points along vect1.
                    pt3 = pt1 + distMin * vect1;
                    pt4 = pt1 + distMax * vect1;
                    pt1 = pt3;
                    pt2 = pt4;
                }
                else
                {
                    // For a non-parallel segment, the finished current segment is written out and
                    // the next pair becomes current.
                    lst.Add(pt1);
                    lst.Add(pt2);
                    pt1 = pt3;
                    pt2 = pt4;
                }
            }
            // The last current segment is never written inside the loop, so it is appended here.
            // The output therefore holds between one pair and as many pairs as the input.
            lst.Add(pt1);
            lst.Add(pt2);

            return lst;
        }

        /// <summary>
        /// Returns a new list with each value multiplied by scale; the input collection is not
        /// modified.
        /// </summary>
        static IList<double> ScaleList(double scale, ICollection<double> values)
        {
            List<double> list = new List<double>(values.Count);
            foreach (double v in values)
                list.Add(scale * v);
            return list;
        }

        /// <summary>
        /// Joins cylinder centerline segments into one polyline after merging near-parallel
        /// segments. A single remaining segment is returned directly in owner coordinates with one
        /// zero deviation, and the toolkit is not called. Otherwise the toolkit's polyline is
        /// mapped back with Transform. stdDeviations always holds one 0 per polyline segment.
        /// </summary>
        public bool ConnectCylinders(IList<Point3D> endPoints, IList<double> radii, double noiseOneSigma, IList<CmDbRef> refs,
                                     out IList<Point3D> polyline, out IList<double> stdDeviations)
        {
            polyline = null;
            stdDeviations = null;

            // merge nearly parallel segments
            IList<Point3D> pts = MergeParallelSegments(endPoints);
            if (pts == null)
                return false;
            else if (pts.Count == 2)
            {
                polyline = new List<Point3D>(2);
                polyline.Add(pts[0]);
                polyline.Add(pts[1]);
                stdDeviations = new List<double>(1);
                stdDeviations.Add(0d);
                return true;
            }

            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools1);
                    ICyCwFittingTools1 tools = (ICyCwFittingTools1)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    // From here on pts holds toolkit-space points; the early two-point branch
                    // above returned owner-space points unchanged.
                    pts = _Owner.InvTransform * pts;
                    IList<double> nRadii = ScaleList(1d / _Owner.Scale, radii);

                    object vPts = CyCom.Point3DListToVariant(pts);
                    Vector3D translation = (Vector3D)pts[0];
                    // If the first toolkit-space point has a coordinate whose magnitude exceeds
                    // 1000, every point is shifted by that point before the call, and the shift is
                    // added back to the result. Example: a first point (5000,0,0) becomes the
                    // origin, and every other point moves by -5000 in X.
                    bool large = translation.LargestAbsoluteComponent > 1000d;
                    Vector3D traMat = large ? (Vector3D)pts[0] : Vector3D.ZeroVector;
                    if (large)
                    {
                        for (int i = 0; i < pts.Count; i++)
                            pts[i] -= traMat;
                        // The variant is rebuilt because vPts was created from the unshifted
                        // points.
                        vPts = CyCom.Point3DListToVariant(pts);
                    }

                    object newVPts;
                    if (tools.ConnectCylinderCenterlines(ref vPts, out newVPts))
                    {
                        IList<Point3D> newPts = CyCom.VariantToPoint3DList(newVPts);
                        if (large)
                        {
                            // The shift is undone on the returned points before Transform, so the
                            // output uses the same frame as the input.
                            for (int i = 0; i < newPts.Count; i++)
                                newPts[i] += traMat;
                        }

                        int newNumSegs = newPts.Count - 1;
                        IList<double> sDevs = new List<double>(newNumSegs);
                        for (int i = 0; i < newNumSegs; i++)
                            sDevs.Add(0d);

                        // A polyline needs at least two points; otherwise the method falls through
                        // to false with polyline and stdDeviations left null.
                        if (newPts.Count >= 2 && sDevs.Count >= 1)
                        {
                            polyline = new List<Point3D>();
                            foreach (Point3D pt in newPts)
                                polyline.Add(_Owner.Transform * pt);
                            stdDeviations = new List<double>();
                            foreach (double sd in sDevs)
                                stdDeviations.Add(0d);

                            CmLog.WriteLine("ConnectCylinders_1 is successful.");
                            return true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in ConnectCylinders_1.", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Fits a planar patch to the seeds alone, passing patchType through. The normal is only
        /// rotated back, with no translation or scale. The points go through the full Transform,
        /// and the integer list is returned as the toolkit gave it.
        /// </summary>
        public bool FitPatch(IList<Point3D> seeds, int patchType, out Vector3D planeNormal, out IList<Point3D> planePoints, out IList<int> polygonLens, out double deviation)
        {
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools2);
                    ICyCwFittingTools2 tools = (ICyCwFittingTools2)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);

                    S_CyVec3Dbl vplaneNormal;
                    object vplanePoints;
                    object vpolygonLens;
                    double sd;

                    if (tools.FitPatchEx(ref vseeds, patchType, out vplaneNormal, out vplanePoints, out vpolygonLens, out sd))
                    {
                        planeNormal = _Owner.Transform.Rotation * CyCom.ToVector3D(vplaneNormal);

                        IList<Point3D> inPts = CyCom.VariantToPoint3DList(vplanePoints);
                        planePoints = new List<Point3D>(inPts.Count);
                        foreach (Point3D pt in inPts)
                            planePoints.Add(_Owner.Transform * pt);

                        polygonLens = CyCom.VariantToIntList(vpolygonLens);

                        deviation = _Owner.Scale * sd;

                        CmLog.WriteLine("FitPatch is successful deviation={0:g6} (normal={1:g6},{2:g6},{3:g6}, nv={4:g6})",
                            deviation, planeNormal.X, planeNormal.Y, planeNormal.Z, inPts.Count);
                        // A toolkit success with an empty point list or empty integer list still
                        // returns false, but the out values stay as set here instead of the
                        // defaults below.
                        return planePoints.Count > 0 && polygonLens.Count > 0;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FitPatch.", ex);
                }
            }
            // Defaults for the toolkit-false and exception paths: a Z-axis normal, null lists and
            // zero deviation.
            planeNormal = Vector3D.ZAxis;
            planePoints = null;
            polygonLens = null;
            deviation = 0d;
            return false;
        }

        /// <summary>
        /// Works like FitPatch but searches within cloud references and clip planes with a noise
        /// level. When refs is null, references are derived from the seeds. Outputs and defaults
        /// follow the same rules as FitPatch.
        /// </summary>
        public bool FindPatch(IList<CmDbRef> refs, IList<Point3D> seeds, double noiseOneSigma, int patchType, out Vector3D planeNormal, out IList<Point3D> planePoints, out IList<int> polygonLens, out double deviation)
        {
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools2);
                    ICyCwFittingTools2 tools = (ICyCwFittingTools2)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    if (refs == null)
                        refs = GetDbRefsOfSeeds(seeds);

                    object vrefs = CyCom.DbRefListToVariant(refs);
                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);
                    // The noise is boxed into an object because FindPatchEx takes it by ref as an
                    // object, unlike the double used by the cylinder and flange calls.
                    object noise = noiseOneSigma / _Owner.Scale;
                    object clipOrigins, clipNormals;
                    GetClippingPlanes(out clipOrigins, out clipNormals);

                    S_CyVec3Dbl vplaneNormal;
                    object vplanePoints;
                    object vpolygonLens;
                    double sd;

                    if (tools.FindPatchEx(ref vrefs, ref vseeds, ref clipOrigins, ref clipNormals, patchType,
                        ref noise, out vplaneNormal, out vplanePoints, out vpolygonLens, out sd))
                    {
                        planeNormal = _Owner.Transform.Rotation * CyCom.ToVector3D(vplaneNormal);
                        IList<Point3D> inPts = CyCom.VariantToPoint3DList(vplanePoints);
                        planePoints = new List<Point3D>(inPts.Count);
                        foreach (Point3D pt in inPts)
                            planePoints.Add(_Owner.Transform * pt);

                        polygonLens = CyCom.VariantToIntList(vpolygonLens);
                        deviation = _Owner.Scale * sd;

                        CmLog.WriteLine("FindPatch is successful (normal={0:g6},{1:g6},{2:g6}, nv={3:g6})", planeNormal.X, planeNormal.Y, planeNormal.Z, inPts.Count);
                        return planePoints.Count > 0 && polygonLens.Count > 0;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FindPatch.", ex);
                }
            }
            planeNormal = Vector3D.ZAxis;
            planePoints = null;
            polygonLens = null;
            deviation = 0d;
            return false;
        }
            
        /// <summary>
        /// Fits a 2D curve, with curvePts and curvePtTypes serving as both input and output. Their
        /// current contents are sent to the toolkit, then the same list objects are cleared and
        /// refilled, so both must be non-null and mutable. Points and length tolerances are only
        /// divided by Scale, with no InvTransform, and the results are only multiplied back.
        /// </summary>
        public bool FitPolylineCurve2d(IList<Point2D> seeds, bool rigid, double stdDeviation,
            double curveAccuracy, double intsTol, double perpTol, double angularGridSpacing, double spacialGridSpacing,
            ref IList<Point2D> curvePts, ref IList<int> curvePtTypes)
        {
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools2);
                    ICyCwFittingTools2 tools = (ICyCwFittingTools2)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    List<Point2D> sds = new List<Point2D>(seeds.Count);
                    foreach (Point2D sd in seeds)
                        sds.Add(sd / _Owner.Scale);
                    object vseeds = CyCom.Point2DListToVariant(sds);
                    double sd2 = stdDeviation / _Owner.Scale;
                    double crvAcc = curveAccuracy / _Owner.Scale;
                    double intTol = intsTol / _Owner.Scale;
                    // perpTol and angularGridSpacing are passed unscaled, while the other lengths
                    // above are divided by Scale.
                    double perTol = perpTol;
                    double angGrid = angularGridSpacing;
                    double spcGrid = spacialGridSpacing / _Owner.Scale;
                    object canvasBBox = null;

                    List<Point2D> inCrvpts = new List<Point2D>(curvePts.Count);
                    foreach (Point2D pt in curvePts)
                        inCrvpts.Add(pt / _Owner.Scale);
                    object vcrvpts = CyCom.Point2DListToVariant(inCrvpts);
                    object vcrvptTypes = CyCom.IntListToVariant(curvePtTypes);

                    // The toolkit's return value is not examined, so this method returns true
                    // whenever no exception is thrown.
                    tools.FitPolylineCurve2d(ref vseeds, rigid, sd2,
                            crvAcc, intTol, perTol, angGrid, spcGrid, ref canvasBBox, ref vcrvpts, ref vcrvptTypes);

                    IList<Point2D> outCrvpts = CyCom.VariantToPoint2DList(vcrvpts);
                    // curvePts is replaced before the types are converted. An exception after this
                    // point leaves new points next to the old types.
                    curvePts.Clear();
                    foreach (Point2D pt in outCrvpts)
                        curvePts.Add(_Owner.Scale * pt);

                    IList<int> outcrvptTypes = CyCom.VariantToIntList(vcrvptTypes);
                    curvePtTypes.Clear();
                    foreach (int pt in outcrvptTypes)
                        curvePtTypes.Add(pt);

                    CmLog.WriteLine("FitPolylineCurve2d is successful (curvePts={0})", curvePts.Count);
                    return true;
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FitPolylineCurve2d.", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Mirrors FindCylinder with ICyCwFittingTools3 and adds a reference axis. Being a
        /// direction, the axis is only rotated into toolkit space. Two end centers and a radius
        /// come back and are converted into a CmFlange; flange stays null on failure.
        /// </summary>
        public bool FindFlange(IList<CmDbRef> refs, IList<Point3D> seeds, Vector3D referenceAxis, double noiseOneSigma, out CmFlange flange)
        {
            flange = null;
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools3);
                    ICyCwFittingTools3 tools = (ICyCwFittingTools3)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    if (refs == null)
                        refs = GetDbRefsOfSeeds(seeds);

                    object vrefs = CyCom.DbRefListToVariant(refs);
                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);
                    S_CyVec3Dbl vrefaxis = CyCom.ToVec3Dbl(_Owner.InvTransform.Rotation * referenceAxis);
                    double noise = noiseOneSigma / _Owner.Scale;
                    object clipOrigins, clipNormals;
                    GetClippingPlanes(out clipOrigins, out clipNormals);

                    S_CyVec3Dbl c1, c2;
                    double radius;
                    if (tools.FindFlangeEx(ref vrefs, ref vseeds, ref vrefaxis, ref clipOrigins, ref clipNormals, noise, out c1, out c2, out radius))
                    {
                        Point3D newc1 = _Owner.Transform * CyCom.ToPoint3D(c1);
                        Point3D newc2 = _Owner.Transform * CyCom.ToPoint3D(c2);
                        double newRadius = _Owner.Scale * radius;
                        flange = new CmFlange(newc1, newc2, newRadius);

                        CmLog.WriteLine("FindFlange is successful (radius={0:g6}, height={1:g6})", newRadius, (newc1 - newc2).Length);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FindFlange.", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Maps a section name to the toolkit's SteelType through
        /// CmStdShapeExtrusion.SteelShapeFromName. Bar and any unlisted shape both give
        /// RectangleType.
        /// </summary>
        SteelType SteelTypeFromName(string section)
        {
            switch(CmStdShapeExtrusion.SteelShapeFromName(section))
            {
                default:
                case CmStdShapeExtrusion.SteelShape.Bar:
                    return SteelType.RectangleType;
                case CmStdShapeExtrusion.SteelShape.RectangularTube:
                    return SteelType.TubularType;
                case CmStdShapeExtrusion.SteelShape.Angle:
                    return SteelType.AngleType;
                case CmStdShapeExtrusion.SteelShape.Channel:
                    return SteelType.ChannelType;
                case CmStdShapeExtrusion.SteelShape.Tee:
                    return SteelType.TeeType;
                case CmStdShapeExtrusion.SteelShape.WideFlange:
                    return SteelType.IbeamType;
            }
        }

        /// <summary>
        /// Maps a toolkit SteelType back to an extrusion name. SquareType and RectangleType both
        /// give "SteelBar", and any unlisted value gives "SteelWideFlange".
        /// </summary>
        string SteelTypeToName(SteelType section)
        {
            switch (section)
            {
                default:
                case SteelType.IbeamType:
                    return "SteelWideFlange";
                case SteelType.ChannelType:
                    return "SteelChannel";
                case SteelType.TubularType:
                    return "SteelRectangularTube";
                case SteelType.SquareType:
                case SteelType.RectangleType:
                    return "SteelBar";
                case SteelType.TeeType:
                    return "SteelTee";
                case SteelType.AngleType:
                    return "SteelAngle";
            }
        }

        /// <summary>
        /// Finds a steel section near the seeds within refs, with clip planes and noise, using
        /// ICyCwFittingTools4. The toolkit returns a rigid transform and a parameter list that is
        /// read at indexes 0 to 5. The method offsets the transform, converts it to owner space,
        /// scales the five size parameters, and builds a CmStdShapeExtrusion named after the type
        /// the toolkit reported.
        /// </summary>
        public bool FindSteel(IList<CmDbRef> refs, IList<Point3D> seeds, string steelTypeName, double noiseOneSigma, out CmStdShapeExtrusion extrusion)
        {
            extrusion = null;
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools4);
                    ICyCwFittingTools4 tools = (ICyCwFittingTools4)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    if (refs == null)
                        refs = GetDbRefsOfSeeds(seeds);
                    
                    object vrefs = CyCom.DbRefListToVariant(refs);
                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);
                    double noise = noiseOneSigma / _Owner.Scale;
                    object clipOrigins, clipNormals;
                    GetClippingPlanes(out clipOrigins, out clipNormals);

                    // The requested name becomes an integer type code for the toolkit. The
                    // result's type is read back from the parameters and may differ from the
                    // request.
                    int type = (int)SteelTypeFromName(steelTypeName);

                    EvraVan.S_CyRgdBdyTxf transform;
                    object vparams;

                    if (tools.FindSteelSection2PEx(ref vrefs, ref vseeds, type, ref clipOrigins, ref clipNormals, noise, out transform, out vparams))
                    {
                        IList<double> oldParameters = CyCom.VariantToDoubleList(vparams);
                        // Composes the toolkit transform with a local translation of minus half of
                        // parameters 0, 1 and 4. The offset is therefore applied in the toolkit
                        // frame's own axes. Example: parameters 0.2, 0.1 and 3 give an offset of
                        // (-0.1, -0.05, -1.5). It uses unscaled values, because _Owner.Transform
                        // has not been applied yet.
                        CmRigidTxf t = new CmRigidTxf(transform) * new CmRigidTxf(new Quaternion(),
                            new Vector3D(
                                -oldParameters[0]/2d,
                                -oldParameters[1]/2d,
                                -oldParameters[4]/2d));
                        // Owner transform, then the offset translation, then the rotation, which
                        // maps the toolkit frame into owner space.
                        CmTransform result = _Owner.Transform * new CmTransform(t.Translation) * new CmTransform(t.Rotation);

                        // Parameters 0 to 4 become owner lengths only after the offset above was
                        // computed in toolkit units. Index 5 holds the type code and is not
                        // scaled.
                        oldParameters[0] = _Owner.Scale * oldParameters[0];
                        oldParameters[1] = _Owner.Scale * oldParameters[1];
                        oldParameters[2] = _Owner.Scale * oldParameters[2];
                        oldParameters[3] = _Owner.Scale * oldParameters[3];
                        oldParameters[4] = _Owner.Scale * oldParameters[4];

                        SteelType oldType = (SteelType)(int)oldParameters[5];

                        CmLog.WriteLine("FindSteel is successful (param={0:g6},{1:g6},{2:g6},{3:g6},{4:g6})",
                            oldParameters[0], oldParameters[1], oldParameters[2], oldParameters[3], oldParameters[4]);

                        // The constructor receives the parameters in the order 4, 1, 0, 2, 3, not
                        // by index.
                        string extrName = SteelTypeToName(oldType);
                        extrusion = new CmStdShapeExtrusion((Point3D)result.Translation, result.Rotation, extrName, oldParameters[4], oldParameters[1], oldParameters[0],
                            oldParameters[2], oldParameters[3]);
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FindSteel.", ex);
                }
            }
            return false;
        }

        /// <summary>
        /// Fits a steel section to the seeds alone, without references, clip planes or noise. The
        /// offset, conversion and parameter handling are the same as in FindSteel, and the
        /// toolkit's standard deviation is returned multiplied by Scale.
        /// </summary>
        public bool FitSteel(IList<Point3D> seeds, string steelTypeName, out CmStdShapeExtrusion extrusion, out double deviation)
        {
            extrusion = null;
            deviation = 0d;
            using (CmComAutoRelease auto = new CmComAutoRelease())
            {
                try
                {
                    Guid iid = new Guid(IID.ICyCwFittingTools4);
                    ICyCwFittingTools4 tools = (ICyCwFittingTools4)CmCycloneCom.OpContext.GetToolkitByIID(ref iid);
                    auto.Add(tools);

                    object vseeds = CyCom.Point3DListToVariant(_Owner.InvTransform * seeds);

                    int type = (int)SteelTypeFromName(steelTypeName);

                    EvraVan.S_CyRgdBdyTxf transform;
                    object vparams;
                    double sd;

                    if (tools.FitPointsToSteelSectionEx(ref vseeds, type, out transform, out vparams, out sd))
                    {
                        IList<double> oldParameters = CyCom.VariantToDoubleList(vparams);
                        CmRigidTxf t = new CmRigidTxf(transform) * new CmRigidTxf(new Quaternion(),
                            new Vector3D(
                                -oldParameters[0]/2d,
                                -oldParameters[1]/2d,
                                -oldParameters[4]/2d));
                        // As in FindSteel, the half-size offset is in toolkit units and precedes
                        // the owner transform.
                        CmTransform result = _Owner.Transform * new CmTransform(t.Translation) * new CmTransform(t.Rotation);

                        oldParameters[0] = _Owner.Scale * oldParameters[0];
                        oldParameters[1] = _Owner.Scale * oldParameters[1];
                        oldParameters[2] = _Owner.Scale * oldParameters[2];
                        oldParameters[3] = _Owner.Scale * oldParameters[3];
                        oldParameters[4] = _Owner.Scale * oldParameters[4];

                        SteelType oldType = (SteelType)(int)oldParameters[5];

                        CmLog.WriteLine("FitSteel is successful (param={0:g6},{1:g6},{2:g6},{3:g6},{4:g6})",
                            oldParameters[0], oldParameters[1], oldParameters[2], oldParameters[3], oldParameters[4]);

                        string extrName = SteelTypeToName(oldType);
                        extrusion = new CmStdShapeExtrusion((Point3D)result.Translation, result.Rotation, extrName, oldParameters[4], oldParameters[1], oldParameters[0],
                            oldParameters[2], oldParameters[3]);
                        deviation = _Owner.Scale * sd;
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CmLog.WriteException("Failure in FitSteel.", ex);
                }
            }
            return false;
        }
    }
}
