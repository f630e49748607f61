/*
 * Converts managed features, points, curves and meshes into local grid coordinates and native
 * kernel structures, and supplies tolerances, distance limits and cut-fill results for comparing
 * surfaces. Feature outlines go from AddFeaturePolylines through ToLocalGridFeature and
 * CreateMultiLine into a native contour table via AddMultiLineToCollection. The
 * CoordinateReferenceSystem passed by reference is shared state: a helper that converts an input
 * not already in the local grid sets it to Undefined. Native meshes are built from indexed-face
 * shapes. Cut-fill values can be copied onto a comparison map or used as vertex heights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Geomatics.Contracts.CoordinateSystems;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Pcl.Contracts;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Persistence.Contracts;
using Shapes = Alrinor.Sprout.Geometry.Shapes;
using Evaluators = Alrinor.Sprout.Geometry.Evaluators;

internal unsafe partial class Module1
{
    /// <summary>
    /// Win32 call used by ReleaseCriticalSection; the section passed in must be one the calling
    /// thread has entered.
    /// </summary>
    [DllImport(@"kernel32.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

    /// <summary>
    /// Appends an element pointer to a native table; AddMultiLineToCollection returns this call's
    /// result unchanged.
    /// </summary>
    [DllImport(@"", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    internal static extern uint AddTableElement(RshKernel.Collection.TableSimple* p0, void* p1);

    /// <summary>
    /// Returns true when the point is rejected by any one of three tests; a null frustum or plane
    /// pointer switches its test off. Example: with only an inclusion frustum given and the point
    /// inside it, no test fires and the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsPointOutsideFrustums(Alrinor.Sprout.Pcl.Core.PclFrustum* exclusionFrustum, Alrinor.Sprout.Pcl.Core.PclFrustum* inclusionFrustum, std.PclPlaneVector* exclusionClipPlanes, std.PclPlaneVector* inclusionClipPlanes, double x, double y, double z)
    {
        // Exclusion frustum test: a point inside the exclusion frustum is rejected unless the
        // exclusion clip planes clip it, so those planes carve out a part of the frustum whose
        // points are kept.
        if (exclusionFrustum != null && (exclusionClipPlanes == null || !IsClippedByPlanes(exclusionClipPlanes, x, y, z)) && IsInsideFrustum(exclusionFrustum, x, y, z))
        {
            return true;
        }
        // With inclusion clip planes, any point they clip is rejected even if it lies inside the
        // inclusion frustum.
        if (inclusionClipPlanes != null && IsClippedByPlanes(inclusionClipPlanes, x, y, z))
        {
            return true;
        }
        // Last test: with an inclusion frustum, any point outside it is rejected.
        if (inclusionFrustum != null && !IsInsideFrustum(inclusionFrustum, x, y, z))
        {
            return true;
        }
        return false;
    }

    internal static void ReleaseCriticalSection(Alrinor.Sprout.Pcl.Reshaper.Native.PointContainer.Lock* a)
    {
        // The Lock's first field is read as a pointer to the critical section, and that pointer is
        // what gets released.
        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)a);
    }

    /// <summary>
    /// Populates the comparison map with values from the cut fill map.
    /// </summary>
    internal static void CopyCutFillToComparison(ICutFillMap cutFillMap, IComparisonMap comparisonMap)
    {
        // The shape, the overall values and the cut and fill totals are copied whatever the
        // calculation options are.
        comparisonMap.CutFillValues = cutFillMap.CutFillValues;
        comparisonMap.StandardDeviationCutFill = cutFillMap.StandardDeviationCutFill;
        comparisonMap.MinCutFillValue = cutFillMap.MinCutFillValue;
        comparisonMap.MaxCutFillValue = cutFillMap.MaxCutFillValue;
        ((IFeature)comparisonMap).Shape = ((IFeature)cutFillMap).Shape;
        comparisonMap.CutArea = cutFillMap.CutArea;
        comparisonMap.FillArea = cutFillMap.FillArea;
        comparisonMap.CutVolume = cutFillMap.CutVolume;
        comparisonMap.FillVolume = cutFillMap.FillVolume;

        // The tolerance-based values are copied only when the comparison map asks for them;
        // otherwise those properties on the comparison map keep their previous values.
        if (comparisonMap.CalculationOptions.HasFlag(ComparisonMapCalculationOptions.Tolerance))
        {
            // If both maps share one contour list, Clear would empty the source before AddRange,
            // losing every contour, so the copy is skipped.
            if (!ReferenceEquals(comparisonMap.Contours, cutFillMap.Contours))
            {
                comparisonMap.Contours.Clear();
                comparisonMap.Contours.AddRange(cutFillMap.Contours);
            }
            comparisonMap.CutAreaByTolerance = cutFillMap.CutAreaByTolerance;
            comparisonMap.FillAreaByTolerance = cutFillMap.FillAreaByTolerance;
            comparisonMap.CutVolumeByTolerance = cutFillMap.CutVolumeByTolerance;
            comparisonMap.FillVolumeByTolerance = cutFillMap.FillVolumeByTolerance;
            comparisonMap.InToleranceRatio = cutFillMap.InToleranceRatio;
            comparisonMap.StandardDeviationCutFillByTolerance = cutFillMap.StandardDeviationCutFillByTolerance;
        }
    }

    /// <summary>
    /// Uses MaxDistance only when ClipDistance is set and the value is not NaN. Example: flag set
    /// and MaxDistance 5 gives 5; flag cleared or NaN gives the large fallback 1.0E9.
    /// </summary>
    internal static double GetComparisonMaxDistance(IComparisonMap comparisonMap) => ((comparisonMap.CalculationOptions & ComparisonMapCalculationOptions.ClipDistance) != 0 && !double.IsNaN(comparisonMap.MaxDistance)) ? comparisonMap.MaxDistance : 1.0E9;

    /// <summary>
    /// Same rule as GetComparisonMaxDistance applied to a cut-fill map; changes to one should be
    /// mirrored in the other.
    /// </summary>
    internal static double GetCutFillMaxDistance(ICutFillMap cutFillMap) => ((cutFillMap.CalculationOptions & ComparisonMapCalculationOptions.ClipDistance) != 0 && !double.IsNaN(cutFillMap.MaxDistance)) ? cutFillMap.MaxDistance : 1.0E9;

    /// <summary>
    /// Returns the area of the triangle cut from vertex <paramref name="pA"/> by the given level,
    /// interpolating along the edges towards <paramref name="pB"/> and <paramref name="pC"/>,
    /// or NaN when one of these edges has no length.
    /// </summary>
    internal static double IntersectTriangleAtLevel(IPoint3 pA, IPoint3 pB, IPoint3 pC, double va, double vb, double vc, double level)
    {
        Vector3D v1;
        // pA as a vector is the base point that both interpolated points are offset from.
        Vector3D vector3d = Shapes.Point3.ToVector3(pA);
        v1 = default(Vector3D);
        Shapes.Point3.VectorFromPoints(pA, pB, ref v1);
        // A zero-length first edge skips straight to the NaN result.
        double length = v1.Length();
        Vector3D v2;
        if (length > 0.0)
        {
            // The same numerator level - va is used for both edges, so each point lies where the
            // linear value along its edge reaches the level.
            double scale = level - va;
            // Example: edge length 10, va 0, vb 4, level 1 gives the fraction 1/4 of the edge,
            // 2.5 units along it, so the fraction scales the unnormalised edge vector.
            v2 = scale / (vb - va) * v1 + vector3d;
            // v1 is reused for the edge from pA to pC, and its length is checked the same way.
            Shapes.Point3.VectorFromPoints(pA, pC, ref v1);
            length = v1.Length();
            if (length > 0.0)
            {
                Vector3D point3 = scale / (vc - va) * v1 + vector3d;
                // The area is taken in three dimensions, so slope of the triangle counts.
                return new Shapes.Triangle(pA, new Shapes.Point3(v2, DimensionKind.Three), new Shapes.Point3(point3, DimensionKind.Three), DimensionKind.Three).GetArea(DimensionKind.Three);
            }
        }
        return double.NaN;
    }

    /// <summary>
    /// Gets all unique geometrical representations of a surface to update its statistics.
    /// </summary>
    /// <param name="surface">The surface for which to obtain geometrical representations.</param>
    internal static IEnumerable<IShape> CollectSurfaceShapes(ISurface surface)
    {
        ISurfaceReference current;
        Scan scan;
        IPointCloudRevision cloudRevision;
        // The set is returned as the result, so callers enumerate it directly.
        Alrinor.Sprout.Utility.Collections.IdentitySet<IShape> shapes = new Alrinor.Sprout.Utility.Collections.IdentitySet<IShape>();
        // References are refreshed before reading them, so the loop sees the surface's current
        // references.
        surface.UpdateReferencesIfRequired();
        if (surface.References != null)
        {
            foreach (ISurfaceReference reference in surface.References)
            {
                current = reference;
                // A reference whose feature is a Scan has its point cloud revision brought onto
                // the scan's current transform before the shape is collected.
                scan = current.Feature as Scan;
                if (scan != null && scan.Shape != null)
                {
                    cloudRevision = current.Shape as IPointCloudRevision;
                    if (cloudRevision != null)
                    {
                        // The scan's shape is cast directly, so a scan shape that is not an
                        // IPointCloudRevision throws InvalidCastException here.
                        cloudRevision.Transform = ((IPointCloudRevision)scan.Shape).Transform;
                    }
                }
                // A shape is kept if it has a feature or is a technical point, position or vertex
                // container; this filter matches the one in HasMeasurableReference.
                if ((current.Shape != null) && ((current.Feature != null) || (current.Shape is ITechnicalPoint) || (current.Shape is IPosition) || (current.Shape is IContainsVertices)))
                {
                    shapes.Add(current.Shape);
                }
            }
        }

        return shapes;
    }

    /// <summary>
    /// Returns true at the first reference that CollectSurfaceShapes would keep, and false when
    /// References is null or none qualify.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasMeasurableReference(ISurface surface)
    {
        surface.UpdateReferencesIfRequired();
        if (surface.References != null)
        {
            foreach (ISurfaceReference surfaceReference in surface.References)
            {
                if (surfaceReference.Shape != null && (surfaceReference.Feature != null || surfaceReference.Shape is ITechnicalPoint || surfaceReference.Shape is IPosition || surfaceReference.Shape is IContainsVertices))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Technical points and positions are converted to the local grid; any other point is returned
    /// unchanged. The result can be null when a conversion is needed but the provider yields no
    /// value.
    /// </summary>
    internal static IPoint3 ToLocalGridPoint(Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource dataSource, IPoint3 point, ref CoordinateReferenceSystem crs)
    {
        IPoint3 result;
        ITechnicalPoint technicalPoint = point as ITechnicalPoint;
        if (technicalPoint != null)
        {
            result = ToLocalGridPoint(transformationSetProvider, technicalPoint, ref crs);
        }
        else
        {
            IPosition position = point as IPosition;
            result = ((position != null) ? ToLocalGridPosition(transformationSetProvider, dataSource, position, ref crs) : point);
        }
        return result;
    }

    /// <summary>
    /// Returns the feature unchanged when it has no shape or no construction vertex is a technical
    /// point outside the local grid. Otherwise returns a transformed clone, or null if the
    /// transform fails.
    /// </summary>
    internal static IFeature ToLocalGridFeature(Lazy<ITransformationSetProvider> transformationSetProvider, IFeature feature, ref CoordinateReferenceSystem crs)
    {
        if (feature != null && feature.Shape != null)
        {
            bool needsPreTransform = false;

            foreach (IPoint3 constructionVertex in feature.Shape.GetConstructionVertices())
            {
                ITechnicalPoint technicalPointCandidate = constructionVertex as ITechnicalPoint;
                // A single technical point outside the local grid is enough to transform the whole
                // shape, so the scan stops at the first one.
                if (technicalPointCandidate != null && !technicalPointCandidate.Position.IsLocalGrid())
                {
                    needsPreTransform = true;
                    break;
                }
            }

            if (needsPreTransform)
            {
                // The clone is transformed so the caller's feature keeps its original coordinates.
                feature = Alrinor.Sprout.Utility.CloneFactoryExtensions.Clone<IFeature>(feature);
                if (!feature.Shape.Transform(new Alrinor.Sprout.Geomatics.CoordinateSystems.ShapeTransform(feature, transformationSetProvider.Value)))
                {
                    // Callers treat null as a feature to skip.
                    return null;
                }
                // Marks that a conversion happened; it is only set after a successful transform.
                crs = CoordinateReferenceSystem.Undefined;
            }
        }

        return feature;
    }

    /// <summary>
    /// Flattens curves by recursion: polylines expand into their preprocessed curves, evaluable
    /// curves into their evaluated output, and other curves into their line segments.
    /// </summary>
    internal static void AddCurvesToMultiLine(RshKernel.PolyLine.GMultiLine* multiline, IEnumerable<ICurve> curves)
    {
        // Default smoothness is one degree expressed in radians.
        double kDefaultSmoothness = MathUtil.ToRadians(1.0);
        foreach (ICurve curve in curves)
        {
            Shapes.Polyline polyline = curve as Shapes.Polyline;
            if (polyline != null)
            {
                AddCurvesToMultiLine(multiline, polyline.PreprocessedCurves);
            }
            else
            {
                IShapeEvaluator curveEvaluator = Evaluators.ShapeEvaluatorProvider.GetEvaluator((IShape)curve);
                if (curveEvaluator != null)
                {
                    double smoothness = kDefaultSmoothness;
                    Shapes.ArcBase curveArc = curve as Shapes.ArcBase;
                    if (curveArc != null)
                    {
                        double length = curveArc.GetLength();
                        double radius = curveArc.Radius;
                        if (length > 0.0 && radius > 0.0)
                        {
                            // Example: radius 10, sector angle 1.5708 and length 15.708 give
                            // 1.5708 / (15.708 * 20 / 10) = 0.05.
                            smoothness = curveArc.SectorAngle / (length * 20.0 / radius);
                        }
                    }

                    // Spline evaluators always get 5.0 instead of the angle computed above.
                    curveEvaluator.Smoothness = (curveEvaluator is Evaluators.SplineEvaluatorBase) ? 5.0 : smoothness;

                    AddCurvesToMultiLine(multiline, curveEvaluator.Evaluate());
                }
                else
                {
                    // Curves without an evaluator are cast directly, so a curve that is not
                    // IContainsLineSegments throws InvalidCastException.
                    AddCurvesToMultiLine(multiline, ((IContainsLineSegments)curve).GetLineSegments());
                }
            }
        }
    }

    /// <summary>
    /// Copies source format, transform and raw transform from the input cloud; the overload takes
    /// transform before raw transform.
    /// </summary>
    internal static PointCloudRevision CreatePointCloudRevision(ICatalogOperationUnit operationUnit, Alrinor.Sprout.Pcl.Core.NativeEncoderSource* encoderSource, PointCloudRevision inputCloud)
    {
        Matrix4D rawTransform = inputCloud.RawTransform;
        Matrix4D transform = inputCloud.Transform;
        return CreatePointCloudRevision(operationUnit, encoderSource, inputCloud.SourceFormat, transform, rawTransform);
    }

    /// <summary>
    /// Calls the full overload with scratch eigen vectors whose results are discarded.
    /// </summary>
    internal static Shapes.TinMesh CreateTinMesh(RshKernel.Mesh.GPolyhedron* polyhedron, MeshNormalCalculationMethod normalCalculationMethod)
    {
        Vector3D eigenVector;
        eigenVector = default(Vector3D);
        Vector3D eigenValue;
        eigenValue = default(Vector3D);
        return CreateTinMesh(polyhedron, normalCalculationMethod, ref eigenVector, ref eigenValue);
    }

    /// <summary>
    /// Same as the overload above with FaceAndPoint as the normal method.
    /// </summary>
    internal static Shapes.TinMesh CreateTinMesh(RshKernel.Mesh.GPolyhedron* polyhedron)
    {
        Vector3D eigenVector;
        eigenVector = default(Vector3D);
        Vector3D eigenValue;
        eigenValue = default(Vector3D);
        return CreateTinMesh(polyhedron, MeshNormalCalculationMethod.FaceAndPoint, ref eigenVector, ref eigenValue);
    }

    /// <summary>
    /// Builds the mesh with no data source and no per-vertex values, discarding the bounds; throws
    /// ArgumentException when the mesh has no indexed faces.
    /// </summary>
    internal static RshKernel.Mesh.GPolyhedron* CreateNativeMesh(IMesh mesh)
    {
        IContainsIndexedFaces geometry = mesh as IContainsIndexedFaces;
        if (geometry == null) throw new ArgumentException("Mesh is not an instance of IContainsIndexedFaces", nameof(mesh));

        Vector3D min;
        min = default(Vector3D);
        Vector3D max;
        max = default(Vector3D);
        return CreateNativeMesh(new Lazy<ITransformationSetProvider>(), (IDataSource)null, geometry, (double[])null, ref min, ref max);
    }

    /// <summary>
    /// Uses the surface's data source for any coordinate conversion and discards the bounds.
    /// </summary>
    internal static RshKernel.Mesh.GPolyhedron* CreateNativeMesh(Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface)
    {
        IContainsIndexedFaces geometry = ((IFeature)surface).Shape as IContainsIndexedFaces;
        if (geometry == null) throw new ArgumentException("Shape is not an instance of IContainsIndexedFaces", nameof(surface));

        Vector3D min;
        min = default(Vector3D);
        Vector3D max;
        max = default(Vector3D);
        return CreateNativeMesh(transformationSetProvider, ((IGroupable)surface).DataSource, geometry, (double[])null, ref min, ref max);
    }

    /// <summary>
    /// Same as the overload above, but min and max are passed through so the caller receives the
    /// bounds.
    /// </summary>
    internal static RshKernel.Mesh.GPolyhedron* CreateNativeMesh(Lazy<ITransformationSetProvider> transformationSetProvider, ISurface surface, ref Vector3D min, ref Vector3D max)
    {
        IContainsIndexedFaces geometry = ((IFeature)surface).Shape as IContainsIndexedFaces;
        if (geometry == null) throw new ArgumentException("Shape is not an instance of IContainsIndexedFaces", nameof(surface));

        return CreateNativeMesh(transformationSetProvider, ((IGroupable)surface).DataSource, geometry, (double[])null, ref min, ref max);
    }

    /// <summary>
    /// Passes the map's cut-fill values along with the geometry as per-vertex values.
    /// </summary>
    internal static RshKernel.Mesh.GPolyhedron* CreateNativeMesh(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap)
    {
        IContainsIndexedFaces geometry = ((IFeature)cutFillMap).Shape as IContainsIndexedFaces;
        if (geometry == null) throw new ArgumentException("Shape is not an instance of IContainsIndexedFaces", nameof(cutFillMap));

        Vector3D min;
        min = default(Vector3D);
        Vector3D max;
        max = default(Vector3D);
        return CreateNativeMesh(transformationSetProvider, ((IGroupable)cutFillMap).DataSource, geometry, cutFillMap.CutFillValues, ref min, ref max);
    }

    /// <summary>
    /// Returns a mesh (in the form of a polyhedron) from the given surface (cut plan or volume map). 
    /// The returned mesh has the same faces and vertices than the original but the Z coordinate of each vertex has been adjusted to match the cut fill depth.
    /// </summary>
    internal static RshKernel.Mesh.GPolyhedron* CreateCutFillDepthMesh(Lazy<ITransformationSetProvider> transformationSetProvider, ICutFillMap cutFillMap)
    {
        // The shape must be a TinMesh; the following lines read its counts, vertices and faces.
        Shapes.TinMesh subMesh = ((IFeature)cutFillMap).Shape as Shapes.TinMesh;

        // A new mesh is filled so the map's own shape is not altered when heights are replaced.
        Shapes.TinMesh origTinMesh = new Shapes.TinMesh(DimensionKind.Three);
        origTinMesh.VertexCapacity = subMesh.VertexCount;
        origTinMesh.FaceCapacity = subMesh.FaceCount;
        origTinMesh.Add(subMesh.GetVertices(), subMesh.GetFaces(), 0);
        double[] cutFillValues = cutFillMap.CutFillValues;
        // Each vertex keeps X and Y and takes its cut-fill value as Z, so the array needs one
        // value per vertex. Example: vertex (3, 4, 100) with value -0.5 becomes (3, 4, -0.5).
        for (int index = 0; index < origTinMesh.VertexCount; ++index)
        {
            IPoint3 vertex = subMesh.Vertices[index];
            origTinMesh.Vertices[index] = new Shapes.Point3(((IPoint2)vertex).GetX(), ((IPoint2)vertex).GetY(), cutFillValues[index], DimensionKind.Three);
        }
        Vector3D min;
        min = default(Vector3D);
        Vector3D max;
        max = default(Vector3D);
        // No separate value array is passed because the depths are now the Z coordinates.
        return CreateNativeMesh(transformationSetProvider, ((IGroupable)cutFillMap).DataSource, origTinMesh, (double[])null, ref min, ref max);
    }

    /// <summary>
    /// Gets the tolerance to use on intersections with the specified surface.
    /// </summary>
    /// <param name="mesh">The surface with the geometry representation.</param>
    internal static double GetMeshTolerance(IMesh mesh)
    {
        // Tolerance is 2% of the bounding-box diagonal. Example: a box from (0,0,0) to (30,40,0)
        // has diagonal 50, giving 1.0. A null mesh gives NaN.
        if (mesh != null)
        {
            Alrinor.Sprout.Geometry.AxisAlignedBox aabb = ((IShape)mesh).GetBoundingBox();
            return Vector3D.Distance(aabb.Min, aabb.Max) * 0.02;
        }

        return double.NaN;
    }

    /// <summary>
    /// Gets the tolerance to use on intersections between the specified surfaces.
    /// </summary>
    /// <param name="mesh1">The first surface with the geometry representation.</param>
    /// <param name="mesh2">The second surface with the geometry representation.</param>
    internal static double GetMeshPairTolerance(IMesh mesh1, IMesh mesh2)
    {
        // With both meshes, takes the smaller tolerance but at least a tenth of the larger one.
        // Example: 1.0 and 0.05 give max(0.05, 0.1) = 0.1; 1.0 and 0.5 give 0.5. With one mesh its
        // own tolerance is used; with none, NaN.
        if (mesh1 != null)
        {
            if (mesh2 != null)
            {
                double tol1 = GetMeshTolerance(mesh1);
                double tol2 = GetMeshTolerance(mesh2);
                double max = System.Math.Max(tol1, tol2);
                return System.Math.Max(System.Math.Min(tol1, tol2), max / 10.0);
            }
            return GetMeshTolerance(mesh1);
        }
        else if (mesh2 != null)
        {
            return GetMeshTolerance(mesh2);
        }
        return double.NaN;
    }

    /// <summary>
    /// Adds line and area polylines of the specified features to a multiline collection.
    /// </summary>
    internal static void AddFeaturePolylines(Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<IFeature> features, RshKernel.Collection.NativeContourList* multilines, ref CoordinateReferenceSystem crs)
    {
        // Lines are added before areas; a feature that is both an ILine and an IArea goes through
        // both overloads.
        if (features != null)
        {
            // OfType fixes the static element type, which selects the ILine or IArea overload
            // instead of recursing into this one.
            AddFeaturePolylines(transformationSetProvider, features.OfType<ILine>(), multilines, ref crs);
            AddFeaturePolylines(transformationSetProvider, features.OfType<IArea>(), multilines, ref crs);
        }
    }

    /// <summary>
    /// Adds line polylines of the specified features to a multiline collection.
    /// </summary>
    internal static void AddFeaturePolylines(Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<ILine> lines, RshKernel.Collection.NativeContourList* multilines, ref CoordinateReferenceSystem crs)
    {
        if (lines != null)
        {
            // The loop variable is IFeature, so foreach casts each line and throws
            // InvalidCastException for a line that is not a feature.
            foreach (IFeature line in lines)
            {
                // May return a transformed clone or null; a failed transform drops only this line.
                IFeature preTransformedFeature = ToLocalGridFeature(transformationSetProvider, line, ref crs);

                if (preTransformedFeature != null)
                {
                    ICurve curve = preTransformedFeature.Shape as ICurve;
                    if (curve != null)
                    {
                        // A curve that yields no native multiline adds nothing to the collection.
                        RshKernel.PolyLine.GMultiLine* multiline = CreateMultiLine(curve);
                        if (multiline != null)
                        {
                            AddMultiLineToCollection((RshKernel.Collection.NativeContourCollection*)multilines, multiline);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Adds area polylines of the specified features to a multiline collection.
    /// </summary>
    internal static void AddFeaturePolylines(Lazy<ITransformationSetProvider> transformationSetProvider, IEnumerable<IArea> areas, RshKernel.Collection.NativeContourList* multilines, ref CoordinateReferenceSystem crs)
    {
        if (areas != null)
        {
            foreach (IArea area in areas)
            {
                IFeature preTransformedFeature = ToLocalGridFeature(transformationSetProvider, area, ref crs);
                if (preTransformedFeature != null)
                {
                    IFace face = preTransformedFeature.Shape as IFace;
                    if (face != null)
                    {
                        foreach (IBoundary boundary in face.GetBoundaries())
                        {
                            // Only outer boundaries are added; inner boundaries are skipped.
                            if (boundary != null && boundary.BoundaryKind == BoundaryKind.Outer)
                            {
                                RshKernel.PolyLine.GMultiLine* multiline = CreateMultiLine(boundary);
                                if (multiline != null)
                                {
                                    AddMultiLineToCollection((RshKernel.Collection.NativeContourCollection*)multilines, multiline);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Treats the contour collection as a native table and forwards the element pointer.
    /// </summary>
    internal static uint AddMultiLineToCollection(RshKernel.Collection.NativeContourCollection* a, RshKernel.PolyLine.GMultiLine* AddressOfElm)
    {
        return AddTableElement((RshKernel.Collection.TableSimple*)a, AddressOfElm);
    }

    /// <summary>
    /// Returns the point itself when it is already in the local grid. Otherwise crs becomes
    /// Undefined, even when the provider yields no value and null is returned.
    /// </summary>
    internal static IPoint3 ToLocalGridPoint(Lazy<ITransformationSetProvider> transformationSetProvider, ITechnicalPoint technicalPoint, ref CoordinateReferenceSystem crs)
    {
        if (technicalPoint.Position.IsLocalGrid())
        {
            return technicalPoint;
        }

        crs = CoordinateReferenceSystem.Undefined;
        return (transformationSetProvider.Value != null) ? transformationSetProvider.Value.Convert(technicalPoint).LocalGridPosition : null;
    }

    /// <summary>
    /// Same as the technical-point overload, with the data source also passed to the conversion.
    /// </summary>
    internal static IPoint3 ToLocalGridPosition(Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource dataSource, IPosition position, ref CoordinateReferenceSystem crs)
    {
        if (position.IsLocalGrid())
        {
            return position;
        }

        crs = CoordinateReferenceSystem.Undefined;
        return (transformationSetProvider.Value != null) ? transformationSetProvider.Value.Convert(dataSource, position).LocalGridPosition : null;
    }

    /// <summary>
    /// Converts the specified points into the local grid using the specified transformation set provider.
    /// </summary>
    internal static List<IPoint3> ToLocalGridPoints(Lazy<ITransformationSetProvider> transformationSetProvider, IDataSource dataSource, IEnumerable<IPoint3> points)
    {
        // Null conversions are left out, so the list can be shorter than the input; null points
        // give an empty list. The crs value is local and not returned to the caller.
        IPoint3 item;
        CoordinateReferenceSystem crs = null;
        List<IPoint3> list = new List<IPoint3>();
        if (points != null)
        {
            crs = null;
            foreach (IPoint3 point in points)
            {
                item = ToLocalGridPoint(transformationSetProvider, dataSource, point, ref crs);
                if (item != null)
                {
                    list.Add(item);
                }
            }
        }
        return list;
    }
}
