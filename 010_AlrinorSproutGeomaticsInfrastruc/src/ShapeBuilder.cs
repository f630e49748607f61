/*
 * Builds curves and point sets for road alignments. Horizontal alignment segments become plan
 * curves, and vertical segments become profile curves in XY, where X is distance along and Y is
 * height. Each vertical segment may take its start gradient from the outgoing tangent of the
 * previous curve, so segments must be processed in order. Partition() splits a horizontal
 * alignment into (offset, sub-alignment) pairs, and most public methods add that offset to
 * startDistanceAlong before delegating to CurveUtils. Mesh sampling casts upward rays from below a
 * cropped octree of triangles, and callback lambdas group the hits into line strips, starting a
 * new strip after a miss.
 */
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Infrastructure;
using Alrinor.Sprout.Dom.Infrastructure.Road;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Contracts;
using Alrinor.Sprout.Geometry.Shapes;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alrinor.Sprout.Geomatics.Infrastructure
{
    /// <summary>
    /// Holds only constants and static methods, and is not instantiated in the code shown.
    /// </summary>
    public abstract class ShapeBuilder
    {
        #region Constants

        /// <summary>
        /// Minimum plan deflection passed to CurveUtils.CreateTangencyPoints by both internal
        /// CreateTangencyPoints overloads.
        /// </summary>
        public const double MinDrawingHorizontalDeflectionAngle = 0.015707963267948967;
        /// <summary>
        /// Minimum profile deflection passed to CurveUtils.CreateVerticalTangencyPoints by
        /// CreateVerticalTangencyPoints(ICurve).
        /// </summary>
        public const double MinDrawingVerticalDeflectionAngle = 0.015707963267948967;
        /// <summary>
        /// Chord tolerance used when sampling alignments into points and when thinning those points
        /// into a LineSegmentStrip in the five-argument CreateCurve.
        /// </summary>
        public const double MaxChordTolerance = 0.001;
        /// <summary>
        /// Edge length limit passed together with MaxChordTolerance to
        /// LineSegmentStrip.CreateWithMaximalChordTolerance.
        /// </summary>
        public const double MaxEdgeLengthForChordToleranceCheck = 1.0;
        /// <summary>
        /// Edge length and deflection limits that CreateMesh passes to CurveUtils.CreateMesh.
        /// </summary>
        public const double MaxEdgeLengthForMaterialSurfaceMeshing = 1.0;
        public const double MaxLengthForDeflectionAngleCheck = 5.0;
        public const double MaxDeflectionAngleForMaterialSurfaceMeshing = 0.06283185307179587;
        public const double MinDeflectionAngle = 1.5707963267948967e-06;

        public const double MinHorizontalLength = 0.001;

        /// <summary>
        /// The cosine of a tiny angle is just below 1, so this is a very small positive number,
        /// roughly half the square of MinDeflectionAngle.
        /// </summary>
        public static readonly double MaxCollinearityError = 1 - System.Math.Cos(MinDeflectionAngle);

        #endregion

        #region Static methods

        /// <summary>
        /// Builds a 3D curve from a plan and a profile. Each horizontal partition is sampled on its
        /// own, starting at startDistanceAlong plus the partition offset and using the vertical
        /// alignment's AlignmentOffset. For example, a start of 100 with partitions at 0 and 250
        /// gives pieces starting at 100 and 350. Pieces that come back null are dropped. One piece
        /// is returned unwrapped, several are returned as a polyline, and none gives null.
        /// </summary>
        public static ICurve CreateCurve
        (
            IHorizontalAlignment horizontalAlignment,
            IVerticalAlignment verticalAlignment,
            double startDistanceAlong
        )
		{
			ICurve verticalAlignmentShape;

            if (horizontalAlignment != null)
            {
                if (verticalAlignment != null)
                {
                    // The profile shape is required here, so the cached Shape is used when
                    // present; otherwise the profile is rebuilt from the vertical segments.
                    verticalAlignmentShape = verticalAlignment.Shape ?? CreateCurve(verticalAlignment);
                }
                else
                {
                    throw new ArgumentNullException(nameof(verticalAlignment));
                }

                var result = new Polyline
                (
                    (from path in horizontalAlignment.Partition()
                    select CreateCurve(path.Second.Shape, verticalAlignmentShape, startDistanceAlong + path.First, verticalAlignment.AlignmentOffset, 0)).WhereNotNull(),
                    DimensionKind.XYZ
                );

                if (result.Count == 1)
                {
                    return result[0];
                }

                if (result.Count > 1)
                {
                    return result;
                }

                return null;
            }
            throw new ArgumentNullException(nameof(horizontalAlignment));
		}

        /// <summary>
        /// Samples 3D points from the plan and profile curves, then thins them so that no chord
        /// deviates more than MaxChordTolerance on edges up to MaxEdgeLengthForChordToleranceCheck.
        /// </summary>
        public static ICurve CreateCurve
        (
            ICurve horizontalAlignment,
            ICurve verticalAlignment,
            double startDistanceAlong,
            double distanceOffset,
            double verticalOffset
        )
        {
            var result = LineSegmentStrip.CreateWithMaximalChordTolerance
            (
                CreatePoints(horizontalAlignment, verticalAlignment, startDistanceAlong, distanceOffset, verticalOffset),
                MaxChordTolerance,
                MaxEdgeLengthForChordToleranceCheck
            );

            // A strip with at most two entries is reduced to its first line segment, and
            // FirstOrDefault gives null when the strip holds no segment.
            if (result.Count <= 2)
            {
                var segment=result.GetLineSegments().FirstOrDefault();
                return segment;
            }
            return result;
        }

        /// <summary>
        /// Builds the plan curve of an alignment from its own transform and segment list.
        /// </summary>
        public static ICurve CreateCurve
        (
            IHorizontalAlignment horizontalAlignment
        )
		{
            if (horizontalAlignment != null)
            {
                return CreateCurve(horizontalAlignment.Transform, horizontalAlignment.Segments);
            }
            throw new ArgumentNullException(nameof(horizontalAlignment));
		}

        /// <summary>
        /// Null segments are skipped. Each remaining segment is turned into its geometry shape by
        /// Create(object), and CurveUtils combines these under the transform. The Select is lazy,
        /// so segments are read when CurveUtils enumerates them.
        /// </summary>
        public static ICurve CreateCurve
        (
            Math.Matrix4D transform,
            IEnumerable<IHorizontalAlignmentSegment> segments
        )
        {
            if (segments == null)
            {
                throw new ArgumentNullException(nameof(segments));
            }

            return CurveUtils.CreateCurve(transform, segments
                .WhereNotNull()
                .Select(s => Create(s)));
        }

        public static ICurve CreateCurve
        (
            IVerticalAlignment verticalAlignment
        )
        {
            // Rebuilds the profile from the segments and ignores any cached Shape.
            if (verticalAlignment != null)
            {
                return CreateCurve(verticalAlignment.Segments);
            }
            throw new ArgumentNullException(nameof(verticalAlignment));
        }

        /// <summary>
        /// Combines the chained profile curves into one XY polyline. A single curve is returned
        /// unwrapped, and no curves gives null.
        /// </summary>
        public static ICurve CreateCurve
        (
            IEnumerable<IVerticalAlignmentSegment> segments
        )
        {
            if (segments == null)
            {
                throw new ArgumentNullException(nameof(segments));
            }

            Polyline result = new Polyline(CreateCurves(segments), DimensionKind.XY);

            if (result.Count > 1)
            {
                return result;
            }

            if (result.Count == 1)
            {
                return result[0];
            }

            return null;
        }

        /// <summary>
        /// This is an iterator, so the null check on segments runs only when enumeration starts,
        /// not at the call.
        /// </summary>
        public static IEnumerable<ICurve> CreateCurves
        (
            IEnumerable<IVerticalAlignmentSegment> segments
        )
        {
            if (segments == null)
            {
                throw new ArgumentNullException(nameof(segments));
            }

            // Holds the last curve that built successfully. A segment that yields null is skipped,
            // and the next segment chains to the curve before it.
            ICurve previousCurve = null;

            foreach (var segment in segments.WhereNotNull())
            {
                var curve = Create(segment, previousCurve);

                if (curve != null)
                {
                    yield return curve;

                    previousCurve = curve;
                }
            }
        }

        /// <summary>
        /// Samples a mesh along the plan of an alignment, using its cached Shape or rebuilding it.
        /// </summary>
        public static ICurve CreateIntersectionAlong
        (
            IHorizontalAlignment horizontalAlignment,
            IEnumerable<Triangle> mesh,
            double distanceBetweenConsecutivePoints
        )
        {
            if (horizontalAlignment != null)
            {
                return CreateIntersectionAlong(horizontalAlignment.Shape ?? CreateCurve(horizontalAlignment), mesh, distanceBetweenConsecutivePoints);
            }
            throw new ArgumentNullException(nameof(horizontalAlignment));
        }

        public static ICurve CreateIntersectionAlong
        (
            ICurve curve,
            IEnumerable<Triangle> mesh,
            double distanceBetweenConsecutivePoints
        )
        {
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            if (mesh == null)
            {
                throw new ArgumentNullException(nameof(mesh));
            }

            // Builds a new octree over all triangles on each call. Callers that sample the same
            // mesh repeatedly can pass an Octree to the overload below instead.
            return CreateIntersectionAlong(curve, new Octree<Triangle>(mesh, new OctreeParameter<Triangle>(64, 32)), distanceBetweenConsecutivePoints);
        }

        /// <summary>
        /// Returns the mesh surface under the curve as 3D strips. A hit adds the ray's XY with the
        /// hit height, which is the ray start Z plus the distance along the upward ray. A miss
        /// closes the current strip when it holds at least two points.
        /// </summary>
        public static ICurve CreateIntersectionAlong
        (
            ICurve curve,
            Octree<Triangle> mesh,
            double distanceBetweenConsecutivePoints
        )
        {
            Polyline result = new Polyline(DimensionKind.XYZ);

            LineSegmentStrip strip = new LineSegmentStrip(DimensionKind.XYZ);

            // NaN start and end lengths make the sampler cover the whole XY length of the curve.
            CreateIntersectionAlong(curve, double.NaN, double.NaN, mesh, distanceBetweenConsecutivePoints, ((l, r, i) =>
            {
                if (i != null)
                {
                    Math.Vector3D o = r.Position;

                    strip.Add(new Point3(o.X, o.Y, o.Z + i.DistanceOnRay, DimensionKind.XYZ));

                    return;
                }

                if (strip.Count > 1)
                {
                    result.Add(strip);

                    strip = new LineSegmentStrip(DimensionKind.XYZ);
                }
            }));

            // The last strip is still open after the final sample, so it is added here.
            if (strip.Count > 1)
            {
                result.Add(strip);
            }

            // One strip is returned unwrapped, several are returned as a polyline, and no strips
            // gives null.
            if (result.Count == 1)
            {
                return result.Curves.Single();
            }

            if (result.Count > 1)
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Collects the curve shapes that feed a road element's surface mesh, then meshes them
        /// inside the element boundary.
        /// </summary>
        public static IShape CreateMesh
        (
            IRoad road,
            IRoadElement roadElement
        )
        {
            if (road == null)
            {
                throw new ArgumentNullException(nameof(road));
            }

            if (roadElement == null)
            {
                throw new ArgumentNullException(nameof(roadElement));
            }

            // Keeps the shapes of components that are not excluded and whose feature shape is a
            // curve. The query is lazy and is enumerated inside CurveUtils.CreateMesh.
            IEnumerable<ICurve> curves = roadElement.Components
                .Where(c => !c.ExcludeFromSurface() && c.Feature?.Shape != null)
                .Select(c => c.Feature.Shape)
                .OfType<ICurve>();

            if (!roadElement.ExcludeLocatedByFromSurface())
            {
                // The LocatedBy curve is added unless the element excludes it, and only when its
                // shape is a curve.
                ICurve locatedBy = roadElement.LocatedBy?.Shape as ICurve;

                if (locatedBy != null)
                {
                    curves = curves.Concat(new[] { locatedBy });
                }
            }

            // A direct cast, so a non-null Boundary of another shape type throws
            // InvalidCastException, while a null Boundary passes on as null.
            Polygon boundary = (Polygon)roadElement.Boundary;

            return CurveUtils.CreateMesh(curves, null, boundary, 0.0001, MaxEdgeLengthForMaterialSurfaceMeshing, MaxDeflectionAngleForMaterialSurfaceMeshing);
        }

        /// <summary>
        /// Finds the point at distanceAlong by trying each horizontal partition in turn, as the
        /// internal CreatePoint overload does.
        /// </summary>
        public static CurveUtils.PointAlongCurve CreatePoint
		(
			IHorizontalAlignment horizontalAlignment,
            IVerticalAlignment verticalAlignment,
			double startDistanceAlong,
			double distanceAlong,
			double verticalOffset
		)
		{
			return CreatePoint(horizontalAlignment.Partition(), verticalAlignment, startDistanceAlong, distanceAlong, verticalOffset);
		}

        /// <summary>
        /// Lazily flattens the points sampled from every partition from distanceAlongFrom to
        /// distanceAlongTo in steps of distanceStep. A null vertical alignment passes a null
        /// profile shape.
        /// </summary>
        public static IEnumerable<CurveUtils.PointAlongCurve> CreatePoints
		(
			IHorizontalAlignment horizontalAlignment,
			IVerticalAlignment verticalAlignment,
			double startDistanceAlong,
			double distanceAlongFrom,
			double distanceAlongTo,
			double distanceStep,
			double verticalOffset
		)
		{
			var verticalAlignmentShape = verticalAlignment == null ? null : verticalAlignment.Shape ?? CreateCurve(verticalAlignment);

			return
				from path in horizontalAlignment.Partition()
				from pointAlong in CurveUtils.CreatePoints(path.Second.Shape, verticalAlignmentShape, startDistanceAlong + path.First, distanceAlongFrom, distanceAlongTo, distanceStep, verticalOffset, ShapeBuilder.MaxChordTolerance)
				select pointAlong;
		}

        /// <summary>
        /// Partitions with fewer than two segments are skipped. The distance offset is the vertical
        /// AlignmentOffset, or 0 when there is no vertical alignment.
        /// </summary>
        public static IEnumerable<CurveUtils.TangencyIntersectionPoint> CreateTangencyIntersectionPoints
		(
            IHorizontalAlignment horizontalAlignment,
			IVerticalAlignment verticalAlignment,
			double startDistanceAlong
		)
		{
			if (horizontalAlignment == null)
			{
				throw new ArgumentNullException(nameof(horizontalAlignment));
			}

            var verticalAlignmentShape = verticalAlignment == null ? null : verticalAlignment.Shape ?? CreateCurve(verticalAlignment);

			// The query is deferred, so the partitions and the profile shape are used only when
			// the caller enumerates the result.
			return
				from path in horizontalAlignment.Partition()
                where path.Second.Segments.Count > 1
				from i in CreateTangencyIntersectionPoints(path.Second.Shape, verticalAlignmentShape, startDistanceAlong + path.First, verticalAlignment?.AlignmentOffset ?? 0, 0)
				select i;
		}

        /// <summary>
        /// Same as above for the plan only. A partition without a cached Shape is rebuilt from its
        /// segments.
        /// </summary>
        public static IEnumerable<CurveUtils.TangencyIntersectionPoint> CreateTangencyIntersectionPoints
        (
            IHorizontalAlignment horizontalAlignment
        )
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            return
                from path in horizontalAlignment.Partition()
                where path.Second.Segments.Count > 1
                from i in CreateTangencyIntersectionPoints(path.Second.Shape ?? CreateCurve(path.Second))
                select i;
        }

        /// <summary>
        /// This is an iterator, so the null check runs on first enumeration. Partitions without
        /// segments are skipped.
        /// </summary>
        public static IEnumerable<CurveUtils.TangencyPoint> CreateTangencyPoints
        (
            IHorizontalAlignment horizontalAlignment,
            IVerticalAlignment verticalAlignment,
            double startDistanceAlong)
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            var verticalAlignmentShape = verticalAlignment == null ? null : verticalAlignment.Shape ?? CreateCurve(verticalAlignment);

            foreach (var path in horizontalAlignment.Partition().Where(p => p.Second.Segments.Count > 0))
            {
                foreach (var successor in ShapeBuilder.CreateTangencyPoints(path.Second.Shape, verticalAlignmentShape, startDistanceAlong + path.First, verticalAlignment?.AlignmentOffset ?? 0, 0.0))
                {
                    var tangencyPoint = successor;

                    // Only the partition at offset 0 keeps a POB marker. A later partition's begin
                    // point is reset to the enum's zero value, so a joined alignment reports a
                    // single begin.
                    if (tangencyPoint.PointOfInterest == PointOfInterest.POB && path.First > 0)
                    {
                        tangencyPoint.PointOfInterest = 0;
                    }

                    yield return tangencyPoint;
                }
            }
        }

        /// <summary>
        /// Same as above without a profile. verticalOffset is passed through to CurveUtils.
        /// </summary>
        public static IEnumerable<CurveUtils.TangencyPoint> CreateTangencyPoints
        (
            IHorizontalAlignment horizontalAlignment,
            double startDistanceAlong,
            double verticalOffset)
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            foreach (var path in horizontalAlignment.Partition().Where(p => p.Second.Segments.Count > 0))
            {
                foreach (var successor in ShapeBuilder.CreateTangencyPoints(path.Second.Shape, startDistanceAlong + path.First, verticalOffset))
                {
                    var tangencyPoint = successor;

                    if (tangencyPoint.PointOfInterest == PointOfInterest.POB && path.First > 0)
                    {
                        tangencyPoint.PointOfInterest = 0;
                    }

                    yield return tangencyPoint;
                }
            }
        }

        /// <summary>
        /// Builds a cross-section of the mesh at distanceAlong, perpendicular to the alignment in
        /// plan. Each point is (offset across, height, NaN). Misses split the section into separate
        /// strips.
        /// </summary>
        public static ICurve CreateVerticalIntersectionAcross
		(
			IAlignment alignment,
			double distanceAlong,
			double startLengthAcross,
			double endLengthAcross,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints,
            bool relativeToPointAlong
		)
		{
			Polyline result = new Polyline(DimensionKind.XYZ);

			LineSegmentStrip strip = new LineSegmentStrip(DimensionKind.XYZ);

			CreateIntersectionAcross(alignment, distanceAlong, startLengthAcross, endLengthAcross, mesh, distanceBetweenConsecutivePoints, (p, l, r, i) =>
			{
				if (i != null)
				{
					Math.Vector3D o = r.Position;

					// When relativeToPointAlong is set, the alignment point's Z is subtracted, so
					// a value of 0 means level with the alignment.
					strip.Add(new Point3(l, o.Z + i.DistanceOnRay - (relativeToPointAlong ? p.GetZ() : 0), double.NaN, DimensionKind.XYZ));

					return;
				}

				if (strip.Count > 1)
				{
					result.Add(strip);

					strip = new LineSegmentStrip(DimensionKind.XYZ);
				}
			});

            if (strip.Count > 1)
            {
                result.Add(strip);
            }

            if (result.Count == 1)
			{
				return result.Curves.Single();
			}

			if (result.Count > 1)
			{
				return result;
			}

			return null;
		}

		/// <summary>
		/// Builds a long-section of the mesh along the plan of an alignment.
		/// </summary>
		public static ICurve CreateVerticalIntersectionAlong
		(
			IHorizontalAlignment horizontalAlignment,
			IEnumerable<Triangle> mesh,
			double distanceBetweenConsecutivePoints
		)
		{
            if (horizontalAlignment != null)
            {
                return CreateVerticalIntersectionAlong(horizontalAlignment.Shape ?? CreateCurve(horizontalAlignment), mesh, distanceBetweenConsecutivePoints);
            }
            throw new ArgumentNullException(nameof(horizontalAlignment));
		}

		public static ICurve CreateVerticalIntersectionAlong
		(
			ICurve curve,
			IEnumerable<Triangle> mesh,
			double distanceBetweenConsecutivePoints
		)
		{
			if (curve == null)
			{
				throw new ArgumentNullException(nameof(curve));
			}

			if (mesh == null)
			{
				throw new ArgumentNullException(nameof(mesh));
			}

			// The octree is rebuilt from the triangle list on each call.
			return CreateVerticalIntersectionAlong(curve, new Octree<Triangle>(mesh, new OctreeParameter<Triangle>(64, 32)), distanceBetweenConsecutivePoints);
		}

		/// <summary>
		/// Like CreateIntersectionAlong, but each point is (length along the curve, surface height,
		/// NaN), so the result is a profile rather than a 3D curve.
		/// </summary>
		public static ICurve CreateVerticalIntersectionAlong
		(
			ICurve curve,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints
		)
		{
			Polyline result = new Polyline(DimensionKind.XYZ);

			LineSegmentStrip strip = new LineSegmentStrip(DimensionKind.XYZ);

			CreateIntersectionAlong(curve, double.NaN, double.NaN, mesh, distanceBetweenConsecutivePoints, ((l, r, i) =>
			{
				if (i != null)
				{
					Math.Vector3D o = r.Position;

					strip.Add(new Point3(l, o.Z + i.DistanceOnRay, double.NaN, DimensionKind.XYZ));

					return;
				}

				if (strip.Count > 1)
				{
					result.Add(strip);

					strip = new LineSegmentStrip(DimensionKind.XYZ);
				}
			}));

            if (strip.Count > 1)
            {
                result.Add(strip);
            }

            if (result.Count == 1)
			{
				return result.Curves.Single();
			}

			if (result.Count > 1)
			{
				return result;
			}

			return null;
		}

		/// <summary>
		/// Needs at least two segments; fewer give an empty sequence without building the profile.
		/// </summary>
		public static IEnumerable<CurveUtils.TangencyIntersectionPoint> CreateVerticalTangencyIntersectionPoints
		(
			IVerticalAlignment verticalAlignment
		)
		{
			if (verticalAlignment == null)
			{
				throw new ArgumentNullException(nameof(verticalAlignment));
			}

			if (verticalAlignment.Segments.Count <= 1)
			{
				return Enumerable.Empty<CurveUtils.TangencyIntersectionPoint>();
			}

			return CreateVerticalTangencyIntersectionPoints(verticalAlignment.Shape ?? CreateCurve(verticalAlignment));
		}

		public static IEnumerable<CurveUtils.TangencyIntersectionPoint> CreateVerticalTangencyIntersectionPoints
		(
			ICurve verticalAlignment
		)
		{
			if (verticalAlignment == null)
			{
				throw new ArgumentNullException(nameof(verticalAlignment));
			}

			// Works on the profile curve only; distances are its X values.
			return CurveUtils.CreateVerticalTangencyIntersectionPoints(verticalAlignment);
		}

		/// <summary>
		/// Needs at least two segments, like the tangency intersection method above.
		/// </summary>
		public static IEnumerable<CurveUtils.TangencyPoint> CreateVerticalTangencyPoints
		(
			IVerticalAlignment verticalAlignment
		)
		{
			if (verticalAlignment == null)
			{
				throw new ArgumentNullException(nameof(verticalAlignment));
			}

			if (verticalAlignment.Segments.Count <= 1)
			{
				return Enumerable.Empty<CurveUtils.TangencyPoint>();
			}

			return CreateVerticalTangencyPoints(verticalAlignment.Shape ?? CreateCurve(verticalAlignment));
		}

		public static IEnumerable<CurveUtils.TangencyPoint> CreateVerticalTangencyPoints
		(
			ICurve verticalAlignment
		)
		{
			if (verticalAlignment == null)
			{
				throw new ArgumentNullException(nameof(verticalAlignment));
			}

			// Passes 0 and the drawing deflection limit to CurveUtils.
			return CurveUtils.CreateVerticalTangencyPoints(verticalAlignment, 0, MinDrawingVerticalDeflectionAngle);
		}

        #endregion

        #region Static methods not part of public API

        /// <summary>
        /// Returns the shape of a horizontal segment's geometry, or null when it has no geometry.
        /// The argument must be an IHorizontalAlignmentSegment, otherwise the cast throws.
        /// </summary>
        internal static ICurve Create
        (
            object segment
        )
        {
			if (segment == null)
			{
				throw new ArgumentNullException(nameof(segment));
			}

            IHorizontalCurveSegment geometry = ((IHorizontalAlignmentSegment)segment).Geometry;

            if (geometry == null)
            {
                return null;
            }

			return geometry.Shape;
        }

        /// <summary>
        /// Builds the profile curve of one vertical segment, picking the builder by geometry type.
        /// Types that are not handled give null.
        /// </summary>
        internal static ICurve Create
        (
            object segment, object predecessor)
        {
            if (segment == null)
            {
                throw new ArgumentNullException(nameof(segment));
            }

            IVerticalCurveSegment geometry = ((IVerticalAlignmentSegment)segment).Geometry;

            if (geometry == null)
            {
                return null;
            }

            var startGradient = geometry.StartGradient;

            // Only a NaN gradient on a segment flagged TangentialContinuity is inherited. The
            // slope is the predecessor's outgoing tangent Y over X; for example, a tangent of (2,
            // 0.04) gives 0.02. A gradient still NaN makes every builder return null.
            if (predecessor != null && double.IsNaN(startGradient) && ((IVerticalAlignmentSegment)segment).TangentialContinuity)
            {
                Math.Vector3D tangent = ((ICurve)predecessor).GetTangentOut();

                startGradient = tangent.Y / tangent.X;
            }

            if (geometry is IVerticalLineSegment b)
            {
                return CreateLineCurve(b, startGradient);
            }

            if (geometry is IVerticalArcSegment a)
            {
                return CreateArcCurve(a, startGradient);
            }

            // Parabolic segments go to the Create(object, double) overload, not to a specially
            // named method.
            if (geometry is IVerticalParabolicArcSegment c)
            {
                return Create(c, startGradient);
            }

            return null;
        }

        /// <summary>
        /// Builds a parabola from the start point, horizontal length, start gradient and K. NaN in
        /// the gradient, length or K gives null.
        /// </summary>
        internal static ICurve Create
        (
            object verticalParabolicArcSegment,
            double startGradient
        )
        {
            if (double.IsNaN(startGradient))
            {
                return null;
            }

            IVerticalParabolicArcSegment segment = (IVerticalParabolicArcSegment)verticalParabolicArcSegment;

            if (double.IsNaN(segment.HorizontalLength))
            {
                return null;
            }

            if (double.IsNaN(segment.K))
            {
                return null;
            }

            // Profile points are (distance along, height) with Z left as NaN, in XY.
            Point3 startPoint = new Point3(segment.StartDistanceAlong, segment.StartHeight, double.NaN, DimensionKind.XY);

            return new Parabola(Vector3D.UnitZ, startPoint, segment.HorizontalLength, startGradient, segment.K, DimensionKind.XY);
        }

        /// <summary>
        /// Builds a circular profile arc through its start, middle and end points. A positive
        /// Radius puts the centre above the start and makes a sag curve; a negative one puts it
        /// below and makes a crest.
        /// </summary>
        internal static ICurve CreateArcCurve
        (
            object verticalArcSegment,
            double startGradient
        )
        {
            if (double.IsNaN(startGradient))
            {
                return null;
            }

            IVerticalArcSegment segment = (IVerticalArcSegment)verticalArcSegment;

            if (double.IsNaN(segment.HorizontalLength))
            {
                return null;
            }

            if (double.IsNaN(segment.Radius))
            {
                return null;
            }

            Point3 p = new Point3(segment.StartDistanceAlong, segment.StartHeight, double.NaN, DimensionKind.XY);

            // The sign of HorizontalLength is folded into the radius, so a segment with a negative
            // length mirrors the centre placement.
            int s = System.Math.Sign(segment.HorizontalLength);

            Double radius = s * segment.Radius;

            Double a = System.Math.Sqrt(1.0 + startGradient * startGradient);

            // The centre lies one radius from the start along the unit normal (-g, 1)/sqrt(1+g^2)
            // of the start tangent. For example, start (0, 10), g = 0 and Radius 100 give a centre
            // at (0, 110).
            Point3 c = new Point3(p.X - radius * startGradient / a, p.Y + radius / a, double.NaN, DimensionKind.XY);

            // The end height comes from the circle at the end's X offset from the centre. In the
            // example, length 10 gives 110 - sqrt(9900) ≈ 10.5013. A length with |x| larger than
            // the radius makes Sqrt return NaN.
            Double x = p.X + segment.HorizontalLength - c.X;

            Double y = System.Math.Sqrt(radius * radius - x * x);

            Point3 e = new Point3(p.X + segment.HorizontalLength, c.Y + s * (segment.Radius > 0 ? -y : y), double.NaN, DimensionKind.XY);

            // The middle point uses half the length; in the example, 110 - sqrt(9975) ≈ 10.1251.
            x = p.X + segment.HorizontalLength / 2.0 - c.X;

            y = System.Math.Sqrt(radius * radius - x * x);

            Point3 m = new Point3(p.X + segment.HorizontalLength / 2.0, c.Y + s * (segment.Radius > 0 ? -y : y), double.NaN, DimensionKind.XY);

            return new Arc(p, m, e, DimensionKind.XY);
        }

        /// <summary>
        /// Builds a straight profile line from the start point and gradient. The end height is
        /// derived, not read from the segment; for example, start (50, 20), gradient 0.02 and
        /// length 100 end at (150, 22).
        /// </summary>
        internal static ICurve CreateLineCurve
        (
            object verticalLineSegment,
            double startGradient
        )
        {
            if (double.IsNaN(startGradient))
            {
                return null;
            }

            IVerticalLineSegment segment = (IVerticalLineSegment)verticalLineSegment;

            if (double.IsNaN(segment.HorizontalLength))
            {
                return null;
            }

            Point3 startPoint = new Point3(segment.StartDistanceAlong, segment.StartHeight, double.NaN, DimensionKind.XY);

            Point3 endPoint = new Point3(startPoint.X + segment.HorizontalLength, startPoint.Y + startGradient * segment.HorizontalLength, double.NaN, DimensionKind.XY);

            return new LineSegment(startPoint, endPoint, DimensionKind.XY);

        }

        /// <summary>
        /// Returns the result of the first partition whose CurveUtils.CreatePoint gives a position,
        /// checking partitions in order. When none does, it returns default, whose Position is
        /// null. The vertical alignment is optional.
        /// </summary>
        internal static CurveUtils.PointAlongCurve CreatePoint
        (
            IEnumerable<Pair<double, IHorizontalAlignment>> horizontalAlignmentPartitions,
            object verticalAlignment,
			double startDistanceAlong,
			double distanceAlong,
			double verticalOffset
        )
        {
            var verticalAlignmentShape = verticalAlignment == null ? null : ((IVerticalAlignment)verticalAlignment).Shape ?? CreateCurve((IVerticalAlignment)verticalAlignment);

            foreach (Pair<double, IHorizontalAlignment> path in horizontalAlignmentPartitions)
            {
                CurveUtils.PointAlongCurve result = CurveUtils.CreatePoint(path.Second.Shape, verticalAlignmentShape, startDistanceAlong + path.First, distanceAlong, verticalOffset, MaxChordTolerance);

                if (result.Position != null)
                {
                    return result;
                }
            }

            return default;
        }

        /// <summary>
        /// Both arguments are cast to ICurve. The vertical one may be null and is passed on as
        /// null.
        /// </summary>
        internal static IEnumerable<IPoint3> CreatePoints
        (
            object horizontalAlignment,
            object verticalAlignment,
            double startDistanceAlong,
            double distanceOffset,
            double verticalOffset)
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            return CurveUtils.CreatePoints(((ICurve)horizontalAlignment), ((ICurve)verticalAlignment), startDistanceAlong, distanceOffset, verticalOffset, ShapeBuilder.MaxChordTolerance);
		}

        /// <summary>
        /// Plan-only tangency intersections of one curve.
        /// </summary>
        internal static IEnumerable<CurveUtils.TangencyIntersectionPoint> CreateTangencyIntersectionPoints(
            object horizontalAlignment)
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            return CurveUtils.CreateTangencyIntersectionPoints((ICurve)horizontalAlignment);
		}

        /// <summary>
        /// Delegates to CurveUtils.IterateTangencyIntersectionPoints; the vertical curve may be
        /// null.
        /// </summary>
        internal static IEnumerable<CurveUtils.TangencyIntersectionPoint> CreateTangencyIntersectionPoints
        (
            object horizontalAlignment,
			object verticalAlignment,
			double startDistanceAlong,
			double distanceOffset,
			double verticalOffset
        )
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            return CurveUtils.IterateTangencyIntersectionPoints((ICurve)horizontalAlignment, (ICurve)verticalAlignment, startDistanceAlong, distanceOffset, verticalOffset, MaxChordTolerance);
		}

        /// <summary>
        /// Uses the plan curve with an optional profile, sampled at MaxChordTolerance.
        /// </summary>
        internal static IEnumerable<CurveUtils.TangencyPoint> CreateTangencyPoints
        (
            object horizontalAlignment,
			object verticalAlignment,
			double startDistanceAlong,
			double distanceOffset,
			double verticalOffset
        )
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            return CurveUtils.CreateTangencyPoints((ICurve)horizontalAlignment, (ICurve)verticalAlignment, startDistanceAlong, distanceOffset, verticalOffset, MaxChordTolerance, MinDrawingHorizontalDeflectionAngle);
		}

        /// <summary>
        /// Plan-only variant with the horizontal drawing deflection limit.
        /// </summary>
        internal static IEnumerable<CurveUtils.TangencyPoint> CreateTangencyPoints
        (
            object horizontalAlignment,
			double startDistanceAlong,
			double verticalOffset
        )
        {
            if (horizontalAlignment == null)
            {
                throw new ArgumentNullException(nameof(horizontalAlignment));
            }

            return CurveUtils.CreateTangencyPoints((ICurve)horizontalAlignment, startDistanceAlong, verticalOffset, MinDrawingHorizontalDeflectionAngle);
		}

		/// <summary>
		/// Same strip collection as the public cross-section method, but the point along is found
		/// on a bare curve, measured from startDistanceAlong.
		/// </summary>
		internal static ICurve CreateVerticalIntersectionAcross
		(
            object curve,
			double startDistanceAlong,
			double distanceAlong,
			double startLengthAcross,
			double endLengthAcross,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints,
            bool relativeToPointAlong
		)
		{
			Polyline result = new Polyline(DimensionKind.XYZ);

			LineSegmentStrip strip = new LineSegmentStrip(DimensionKind.XYZ);

			CreateIntersectionAcross(curve, startDistanceAlong, distanceAlong, startLengthAcross, endLengthAcross, mesh, distanceBetweenConsecutivePoints, (p, l, r, i) =>
			{
				if (i != null)
				{
					Math.Vector3D o = r.Position;

					strip.Add(new Point3(l, o.Z + i.DistanceOnRay - (relativeToPointAlong ? p.GetZ() : 0), double.NaN, DimensionKind.XYZ));

					return;
				}

				if (strip.Count > 1)
				{
					result.Add(strip);

					strip = new LineSegmentStrip(DimensionKind.XYZ);
				}
			});

            if (strip.Count > 1)
            {
                result.Add(strip);
            }

            if (result.Count == 1)
			{
				return result.Curves.Single();
			}

			if (result.Count > 1)
			{
				return result;
			}

			return null;
		}

        /// <summary>
        /// Thin wrapper over the octree's ray intersection that discards the ray parameter.
        /// </summary>
        internal static bool IntersectTargetSurface(
            Ray3 ray, Octree<Triangle> mesh, out Math.Vector3D point, out double distance)
        {
            if (mesh == null)
            {
                throw new ArgumentNullException(nameof(mesh));
            }

            double parameter;

            return mesh.Intersect(ray, out point, out distance, out parameter);
        }

        /// <summary>
        /// Finds the alignment point at distanceAlong across all horizontal partitions, with zero
        /// vertical offset. When no partition yields a position, nothing is traced and the action
        /// is never called.
        /// </summary>
        private static void CreateIntersectionAcross
		(
			object alignment,
			double distanceAlong,
			double startLength,
			double endLength,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints,
			Action<IPoint3, double, Ray3, IntersectionResult<Triangle>> action
		)
		{
			if (alignment == null)
			{
				throw new ArgumentNullException(nameof(alignment));
			}

			CurveUtils.PointAlongCurve pointAlong = CreatePoint(((IAlignment)alignment).Horizontal, ((IAlignment)alignment).Vertical, ((IAlignment)alignment).StartDistanceAlong, distanceAlong, 0);

			IPoint3 begin = pointAlong.Position;

			if (begin != null)
			{
				// The tangent is passed through ValueNaNAware with 0 before it is used to aim the
				// cross rays.
				Math.Vector3D tangent = MathUtil.ValueNaNAware(pointAlong.Tangent, 0);

				CreateIntersectionAcross(((IAlignment)alignment).Horizontal.Shape ?? CreateCurve(((IAlignment)alignment).Horizontal), begin, tangent, startLength, endLength, mesh, distanceBetweenConsecutivePoints, action);
			}
		}

		/// <summary>
		/// The curve length is distanceAlong minus startDistanceAlong; for example, 1250 with a
		/// start of 1000 samples at length 250.
		/// </summary>
		private static void CreateIntersectionAcross
		(
            object curve,
            double startDistanceAlong,
			double distanceAlong,
			double startLength,
			double endLength,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints,
			Action<IPoint3, double, Ray3, IntersectionResult<Triangle>> action
		)
		{
			if (curve == null)
			{
				throw new ArgumentNullException(nameof(curve));
			}

			Math.Vector3D tangent = default;

			IPoint3 pointAlong = ((ICurve)curve).GetPointAtLength(distanceAlong - startDistanceAlong, DimensionKind.XY, out tangent);

			CreateIntersectionAcross(curve, pointAlong, tangent, startLength, endLength, mesh, distanceBetweenConsecutivePoints, action);
		}

		/// <summary>
		/// Shoots two horizontal rays from the point along, perpendicular to the tangent in
		/// opposite directions, to the edges of the mesh box. It then samples the ground line
		/// between the two exits and reports each sample's signed offset from the point along.
		/// </summary>
		private static void CreateIntersectionAcross
		(
			object curve,
			object pointAlong,
			Math.Vector3D tangent,
			double startLength,
			double endLength,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints,
			Action<IPoint3, double, Ray3, IntersectionResult<Triangle>> action
		)
		{
			if (curve == null)
			{
				throw new ArgumentNullException(nameof(curve));
			}

			if (pointAlong == null)
			{
				throw new ArgumentNullException(nameof(pointAlong));
			}

			if (mesh == null)
			{
				throw new ArgumentNullException(nameof(mesh));
			}

			tangent = MathUtil.ValueNaNAware(tangent, 0);

			// (tangent.Y, -tangent.X) is the tangent rotated a quarter turn clockwise in plan.
			Math.Vector3D normal = new Vector3D(tangent.Y, -tangent.X, 0.0);

			normal.Normalize();

			AxisAlignedBox box = mesh.Box;

			box.Min.Z = -1.0;

			box.Max.Z = 1.0;

			double a;

			double b;

			Ray3 left = new Ray3(((IPoint3)pointAlong).ToVector3(), normal) { Position = { Z = 0 } };

			Ray3 right = new Ray3(((IPoint3)pointAlong).ToVector3(), -normal) { Position = { Z = 0 } };

			// Both rays start at the point along with Z forced to 0 against a box flattened to Z
			// in [-1, 1], so the hits are plan-view exits from the mesh extent. When the two exits
			// are almost the same point (a = -b), no cross line is traced and the action is never
			// called.
			if (box.Intersects(ref left, out a, 0.0) && box.Intersects(ref right, out b, 0.0) && !MathPrecision.AlmostEqual(a, -b))
			{
				Math.Vector3D l = left.Position + left.Direction * a;

				Math.Vector3D r = right.Position + right.Direction * b;

				LineSegment ground = new LineSegment(new Point3(l), new Point3(r), DimensionKind.XYZ);

				// Offset is minus the distance from the point along to the first exit, so across
				// coordinates are 0 at the point along. For example, an exit 30 away gives -30, a
				// sample 10 along the ground line reports -20, and a startLength of -5 maps to
				// ground length 25.
				Double offset = -(l - left.Position).Length();

				// NaN start or end lengths are passed unchanged, so the whole ground line between
				// the exits is sampled.
				CreateIntersectionAlong(ground, !double.IsNaN(startLength) ? (startLength - offset) : startLength, !double.IsNaN(endLength) ? (endLength - offset) : endLength, mesh, distanceBetweenConsecutivePoints, (l2, r2, i) =>
				{
					action((IPoint3)pointAlong, l2 + offset, r2, i);
				});
			}
		}

		/// <summary>
		/// Samples the mesh height along a curve in plan, calling action with the length, the
		/// upward ray and the nearest hit (null on a miss). distanceBetweenConsecutivePoints must
		/// be positive for the loop to end. When no triangle lies in the curve's region, the action
		/// is never called.
		/// </summary>
		private static void CreateIntersectionAlong
		(
            object curve,
			double startLength,
			double endLength,
			Octree<Triangle> mesh,
			double distanceBetweenConsecutivePoints,
			Action<double, Ray3, IntersectionResult<Triangle>> action
		)
		{
            if (curve == null)
            {
                throw new ArgumentNullException(nameof(curve));
            }

            if (mesh == null)
			{
				throw new ArgumentNullException(nameof(mesh));
			}

            AxisAlignedBox verticalAxisAlignedBox = ((ICurve)curve).GetBoundingBox();

			// The curve's box is widened in Z to cover the mesh's full height plus a margin of
			// 1E-06 of |Z|, so no triangle above or below the curve is cropped away. A Z of 0 gets
			// no margin.
			verticalAxisAlignedBox.Min.Z = System.Math.Min(verticalAxisAlignedBox.Min.Z, mesh.Box.Min.Z - System.Math.Abs(1E-06 * mesh.Box.Min.Z));

			verticalAxisAlignedBox.Max.Z = System.Math.Max(verticalAxisAlignedBox.Max.Z, mesh.Box.Max.Z + System.Math.Abs(1E-06 * mesh.Box.Max.Z));

			// A smaller octree of only the triangles in that box keeps each ray test local.
			Octree<Triangle> targetSurface = new Octree<Triangle>(mesh.Intersect(verticalAxisAlignedBox, 0.0).Select(i => i.Item), new OctreeParameter<Triangle>(16, 32));

			if (targetSurface.Count > 0)
			{
				// Rays start just below the lowest triangle and point along +Z, so DistanceOnRay
				// added to this Z gives the hit height.
				double z = targetSurface.Box.Min.Z - System.Math.Abs(1E-06 * targetSurface.Box.Min.Z);

				if (double.IsNaN(startLength))
				{
					startLength = 0;
				}

				if (double.IsNaN(endLength))
				{
					endLength = ((ICurve)curve).GetLength(DimensionKind.XY);
				}

				Double d;

				IPoint3 position;

				Ray3 ray;

				// Samples from startLength in fixed steps while below endLength; for example, 0 to
				// 10 in steps of 4 gives 0, 4, 8.
				for (d = startLength; d < endLength; d += distanceBetweenConsecutivePoints)
				{
					position = ((ICurve)curve).GetPointAtLength(d, DimensionKind.XY);

					ray = new Ray3(new Math.Vector3D(position.GetX(), position.GetY(), z), Vector3D.UnitZ);

					action(d, ray, targetSurface.Intersect(ray, null).OrderBy(i => i.DistanceOnRay).FirstOrDefault());
				}

				// The end length is always sampled once more, so the example above ends at 10 even
				// though it is not a whole number of steps.
				position = ((ICurve)curve).GetPointAtLength(endLength, DimensionKind.XY);

				ray = new Ray3(new Math.Vector3D(position.GetX(), position.GetY(), z), Vector3D.UnitZ);

				// The nearest hit is taken because the ray may cross several triangles.
				// FirstOrDefault passes null on a miss, and callers treat that as a gap.
				action(endLength, ray, targetSurface.Intersect(ray, null).OrderBy(i => i.DistanceOnRay).FirstOrDefault());
			}
		}

		#endregion
	}
}
